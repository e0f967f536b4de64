using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// Turns the showcased character by horizontal swipe in 120 degree steps, plays a shout on double
/// tap and pinch-zooms the camera.
/// </summary>
public class AutoRotation : MonoBehaviour,ISoundMessage
{

	public Collider m_Collider;             // The collider to be used to register touches
	public Collider m_ColliderChr;
	public Camera	m_Camera;
	public bool	m_bPushBegan = false;

	public	Transform	m_Transform;

	public	Vector3	m_vMovePushPosition = Vector3.zero;
	public	Vector3	m_vPushPosition = Vector3.zero;
	public	Vector3	m_vMovePositoin = Vector3.zero;
	public	GameObject		m_objAnimation;
	private Animation		m_PlayerAnimation = null;
	private	GameObject		m_camAnimatoin = null ;

	public	string	strIdleName = "stand_idle01";
	public	float	m_fCurrentRotationAngle = 0;
	public	bool	m_bWorkingRotate = false;

	protected bool m_bPushTouchTap = false;
	protected int m_TapCount = 0;
	protected float m_fTapTime = 0.0f;

	public GameObject	m_Dust;
	public bool			m_bStopWorking = false;

	// Define various limitations and settings for this control
	public int bottomMargin = 80;
	public float dragSpeed = -0.25f;
	public float perspectiveZoomSpeed = 0.3f;
	public float orthoZoomSpeed = 0.3f;
	private Vector3 dragOrigin;

	// Use this for initialization
	void Start()
	{
		m_Transform = transform;

		// A BoxCollider is added unless one is assigned; the collider is then fetched again below,
		// so a non-box collider assigned in the Inspector ends up replaced.
		if (!(m_Collider is BoxCollider))                       // Determine if the collider to use for touches has been manually selected.
			m_Collider = gameObject.AddComponent<BoxCollider>();  // If not, add a new box collider to this gameobject

		m_PlayerAnimation = m_objAnimation.GetComponent<Animation>();

		m_Collider = gameObject.GetComponent<BoxCollider>();	
		((BoxCollider)m_Collider).center = new Vector3(0.0f, 1.0f, 0.0f);
		((BoxCollider)m_Collider).size = new Vector3(2.0f, 3.0f, 2.0f);

		if (m_Camera == null)                             // Verify that the camrea has been selectd manually
		{
			// m_camAnimatoin is only set here, so OnCamAnimatoin needs m_Camera left unassigned in
			// the inspector.
			m_camAnimatoin = GameObject.FindWithTag("MainCamera");
			m_Camera = m_camAnimatoin.GetComponent<Camera>();

		}

		m_fCurrentRotationAngle = 0.0f;

		m_Dust.SetActive(false) ;
		StartCoroutine("AnimationPlay",0);

		m_PlayerAnimation[strIdleName].layer = 0;

		m_bStopWorking	= false ;
	}

	public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
	{		
		Noti_Player OutEvent = new Noti_Player();
		OutEvent.player = gameObject;
		OutEvent.playerEvent = DHPlayerEvent.Create(EventType);

		DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", OutEvent );
	}

	// Update is called once per frame
	void Update()
	{
		if( m_bStopWorking )
		{
			return ;
		}

		// Tap counting is cleared while a rotation runs, so a swipe never counts toward a double
		// tap.
		if( m_bWorkingRotate )
		{
			DoubleTouchUPReset() ;
		}
		// First, determine if any input (touches or mouse down) has occured this frame, and if so, determine if its location interests this control at all.
		if (!m_bWorkingRotate && Input.GetMouseButtonDown(0))
		{
			Ray hitPoint = m_Camera.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;
			if (Physics.Raycast(hitPoint, out hit))
			{
				if (hit.collider == m_Collider)
				{
					m_fCurrentRotationAngle = transform.eulerAngles.y;
					m_vPushPosition = Input.mousePosition;
					m_bPushBegan = true;
				}
			}
		}
		else if (!m_bWorkingRotate && Input.GetMouseButton(0) && m_bPushBegan)
		{
			// Horizontal movement beyond a few pixels after a press starts a rotation.
			if( Mathf.Abs( m_vPushPosition.x - Input.mousePosition.x ) > 10.0f )
			{
				// Cleared at once so a single press triggers only one rotation.
				m_bPushBegan = false;
				m_vMovePositoin = Input.mousePosition;

				Vector3	_vDistance =(m_vPushPosition - m_vMovePositoin );
				_vDistance =_vDistance.normalized;

				if( _vDistance.x > 0 )
				{
					m_bWorkingRotate = true;
					StartCoroutine(OnRotate(true, m_fCurrentRotationAngle));
				}
				else
				{
					m_bWorkingRotate = true;
					StartCoroutine(OnRotate(false, m_fCurrentRotationAngle));
				}

				StopCoroutine("OnCamAnimatoin");
				StartCoroutine("OnCamAnimatoin");
			}
		}

		// Every release counts as a tap, including releases that end a swipe or land outside the
		// character.
		if (Input.GetMouseButtonUp(0))
		{
			m_bPushBegan = false;
			DoubleTouchUP();
		}

		ZoomInOut();

		
	}

	private void MoveCamera()
	{
		if (Input.GetMouseButtonDown(0))
		{
			dragOrigin = Input.mousePosition;
			return;
		}

		if (!Input.GetMouseButton(0)) return;

		if (dragOrigin.y <= bottomMargin) return;

		Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
		Vector3 move = new Vector3(0, pos.y * dragSpeed * Time.deltaTime, 0);

		m_Camera.transform.Translate(move, Space.World);

	}


	private void ZoomInOut()
	{
		if (Input.touchCount == 2)
		{
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);

			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			// Fingers moving apart make the difference negative and narrow the field of view,
			// zooming in.
			m_Camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed * Time.deltaTime;

			// Clamp the field of view to make sure it's between 20 and 35.
			m_Camera.fieldOfView = Mathf.Clamp(m_Camera.fieldOfView, 20f, 35f);
		}
	}


	private void DoubleTouchUPReset()
	{
		m_fTapTime = 0.0f ;
		m_bPushTouchTap = false;
		m_TapCount = 0;
	}

	private void DoubleTouchUP()
	{
		if (m_bPushTouchTap)
		{
			m_TapCount++;
			// The second tap must land before m_fTapTime, which the first tap set to half a second
			// after it.
			if (m_TapCount >= 2 && (m_fTapTime - Time.time > 0.0f))
			{		
				DoubleTouchUPReset() ;

				// Restarting the coroutine with step 1 plays the shout once, then it falls back to
				// idle.
				StopCoroutine("AnimationPlay") ;
				{
					StartCoroutine("AnimationPlay",1);
				}
				
			}
			else
			{				
				DoubleTouchUPReset() ;
			}
		}
		else
		{
			m_fTapTime = Time.time + 0.5f;		
			m_bPushTouchTap = true;
			m_TapCount++;
		}

	}

	/// <summary>
	/// Runs for the object's lifetime; step 1 plays the shout, shows dust after 0.3 s, waits 0.7 s
	/// more, then keeps idle playing.
	/// </summary>
	IEnumerator AnimationPlay(int nStep)
	{
		for (; ; )
		{
			if (nStep == 1)
			{
				if (!m_PlayerAnimation.IsPlaying("Shout"))
				{
					m_PlayerAnimation.Play("Shout");
					OnSendMessageToEventProcess(DHPlayerEvent.Type.FX_SHOUT_ATTACK);
					yield return new WaitForSeconds(0.3f);
					m_Dust.SetActive(true);
					yield return new WaitForSeconds(0.7f);
					nStep = 0;
				}				
			}
			else
			{
				
				if (!m_PlayerAnimation.IsPlaying(strIdleName))
				{
					m_PlayerAnimation.CrossFade(strIdleName, 0.35f);
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Rotates from the stored angle by 120 degrees over about one second; t grows by deltaTime, so
	/// Lerp reaches the target as t nears 1.
	/// </summary>
	IEnumerator OnRotate(bool Left, float InCurrentAngle)
	{
		float fromAngle = m_fCurrentRotationAngle;

		float ToAngle = 0.0f;
		if (Left)
		{
			ToAngle = m_fCurrentRotationAngle + 120.0f;// 120.0f

			
		}
		else
		{
			ToAngle = m_fCurrentRotationAngle - 120.0f;
		}

		// The target is stored at once so the next swipe starts from where this one ends.
		m_fCurrentRotationAngle = ToAngle;

		yield return new WaitForEndOfFrame() ; 

		float	fTime = Time.time + 1.0f;
		float t = 0.0f ;
		while( Time.time -fTime < 0.0f ) 
		{			
			m_Transform.eulerAngles = new Vector3(0.0f, Mathf.Lerp(fromAngle, ToAngle, t += Time.deltaTime), 0.0f);
			yield return new WaitForEndOfFrame() ;
		}

		// Only after this is a new swipe accepted.
		m_bWorkingRotate = false;
	}

	IEnumerator OnCamAnimatoin()
	{
		// Plays the camera clip backwards from its end, waits its length, then plays it forward
		// again.
		m_camAnimatoin.animation["SelectCharacter2"].speed = -1.0f;
		m_camAnimatoin.animation["SelectCharacter2"].time = m_camAnimatoin.animation["SelectCharacter2"].length;

		m_camAnimatoin.animation.Play("SelectCharacter2");
		float	_fDelay = m_camAnimatoin.animation["SelectCharacter2"].length;

		yield return new WaitForSeconds(_fDelay);
		
		m_camAnimatoin.animation["SelectCharacter2"].speed = 1.0f;
		m_camAnimatoin.animation.CrossFade("SelectCharacter2");
	}


}
