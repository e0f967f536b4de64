/*
 * Lets the user spin an object and its optional stand around Y by dragging on its BoxCollider. A
 * press that hits the collider records the starting yaw and mouse position, and while the button
 * is held the yaw follows the horizontal mouse offset. Whenever m_fPower is nonzero and no drag is
 * active, it is added to the yaw each frame and decays by 0.99 until it drops below 0.001, at
 * which point m_bReturn is set. SetState uses m_bReturn to decide when a turn counts as inside.
 */
using UnityEngine;

public class DHRotationMenu : MonoBehaviour {
	
	/// <summary>
	/// Yaw at the moment of the press; drag angles are added to it as offsets.
	/// </summary>
	public float m_fOldRotateAngle = 0;
	enum eAnimState {
		idle = 0,
		attack,
		turn,
	} eAnimState m_eAnimState;
	
	/// <summary>
	/// Vector3.zero here means no drag is in progress, and every branch of Update tests that.
	/// </summary>
	public Vector3 m_vDownPosition = Vector3.zero;
	public Vector3 m_vLastPosition = Vector3.zero; 
	
	public GameObject m_oStand;
	public Collider m_Collider;
	public Camera m_Camera;
	
	public Vector3 m_ColliderPosition = Vector3.zero;
	
	private float m_fPower = 0;
	
	
	private GameObject oPlayer;
	
	private bool m_bReturn = false;
	
	private bool bInside = false;

	// Use this for initialization
	void Start () {

		m_ColliderPosition = new Vector3(0f, 0.88f, 0f);
	
		// If the assigned collider is not a BoxCollider, one is added. The field is then set to
		// the object's BoxCollider either way, so the center offset lands there.
		if( !(m_Collider is BoxCollider) )
			m_Collider = gameObject.AddComponent<BoxCollider>();
		m_Collider = gameObject.GetComponent<BoxCollider>();

		((BoxCollider)m_Collider).center = m_ColliderPosition;
		
		if( m_Camera == null )
		{
			GameObject _oCamera = GameObject.FindWithTag("MainCamera");
			// When no camera is assigned, falls back to the object tagged MainCamera.
			m_Camera = _oCamera.GetComponent<Camera>();		
		}
	}
	
	void OnAnimationStart() {
		
	}
	
	void SetState( eAnimState InAnimState ) {
		m_eAnimState = InAnimState;
		
		switch( m_eAnimState )
		{
		case eAnimState.idle:
			bInside = false;
			break;
			
		case eAnimState.attack:
			bInside = false;
			
			StopCoroutine("AnimationAttack");
			// Stopping before starting restarts "AnimationAttack" instead of leaving two copies
			// running.
			StartCoroutine("AnimationAttack");
			break;
			
		case eAnimState.turn:
			// bInside only turns true for the turn state after the spin has settled and m_bReturn
			// has been set.
			if( bInside==false && m_bReturn==true ) {
				bInside = true;
			}
			break;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown(0))
        {
            Ray _inputRay = m_Camera.ScreenPointToRay(Input.mousePosition);
            
            RaycastHit _hitInfo;
            if(Physics.Raycast(_inputRay, out _hitInfo ))
            {
                // Only a hit on this collider starts a drag; hits on anything else leave the state
                // unchanged.
                if( _hitInfo.collider == m_Collider )
                {
                    m_fPower = 0;
                    m_fOldRotateAngle = transform.eulerAngles.y;
                    m_vDownPosition = m_vLastPosition = Input.mousePosition;
                    m_bReturn = false;
                }
            }        
        }
        else if( m_vDownPosition != Vector3.zero && Input.GetMouseButtonUp(0) )
        {
            // Near-zero power on release sets the return flag and returns before m_vDownPosition
            // is cleared; the last branch clears it on a later frame with no button held.
            if(Mathf.Abs(m_fPower) < 0.1f)
            {
                m_fPower = 0f;
                m_bReturn = true;
                return;
            }
            // Clamps the inertia to at most 10 degrees per frame in either direction.
            if( Mathf.Abs(m_fPower) > 10f )
            {
                if( m_fPower < 0f )
                    m_fPower = -10f;
                else
                    m_fPower = 10f;
            }
            m_vDownPosition = Vector3.zero;
        }
        else if( m_vDownPosition != Vector3.zero && Input.GetMouseButton(0) )
        {
            m_vLastPosition = Input.mousePosition;
            // Uses one degree per pixel: moving 30 pixels left makes down minus last equal +30,
            // adding 30 degrees of yaw.
            transform.eulerAngles = new Vector3(0f, m_fOldRotateAngle + (m_vDownPosition-m_vLastPosition).x, 0f);
            
            if( m_oStand != null )
            {
                m_oStand.transform.eulerAngles = new Vector3( m_oStand.transform.eulerAngles.x, m_fOldRotateAngle + (m_vDownPosition-m_vLastPosition).x, m_oStand.transform.eulerAngles.z );
            }
        }
        else if( m_vDownPosition == Vector3.zero && Mathf.Abs(m_fPower) > float.Epsilon )
        {
            transform.eulerAngles = new Vector3( 0, transform.eulerAngles.y + m_fPower, 0f);
            
            if( m_oStand != null )
            {
                m_oStand.transform.eulerAngles = new Vector3( m_oStand.transform.eulerAngles.x, m_oStand.transform.eulerAngles.y + m_fPower, m_oStand.transform.eulerAngles.z );
            }
            // Decay per frame: starting from 10, the power is about 3.66 after 100 frames and
            // drops below 0.001 after about 917 frames.
            m_fPower *= 0.99f;
            
            if(Mathf.Abs(m_fPower) < 0.001f)
            {
                m_fPower = 0f;
                m_bReturn = true;
            }
        }
        else if( m_vDownPosition != Vector3.zero )
        {
            m_vDownPosition = Vector3.zero;
        }
	}
}//public class DHRotationMenu : MonoBehaviour {
