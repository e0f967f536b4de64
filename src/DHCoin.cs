/*
 * A dropped coin. On Start it adds a Rigidbody and flings itself in a random direction, and each
 * physics step then pulls it toward the object tagged Player while shrinking it, as Update spins
 * its child model. It destroys itself after five seconds, or on touching the Player, when it posts
 * OnPlayerGoldCoin with the amount from SetCoinCount and plays the coin sound through the
 * subscribed delegate. bDestory stops the spin and the pull once destruction is requested.
 */
using UnityEngine;
using DungeonDLL;

public class DHCoin : MonoBehaviour 
{
	public delegate void eIDDelegate( GameObject go, eID IneID);

	public Transform m_Transform = null;
	protected int nCoinCount		= 0;
	public Transform m_CoinTransform = null;
	float fRotate					= 0.0f;
	float fCoinLife					= 0.0f;
	Transform Target				= null;
	bool bDestory					= false;
	protected DHPoolBase PoolManager			= null;
	Vector3 m_vecScaleChange		= Vector3.zero;
	float fForce					= 5.0f;

	public eIDDelegate OnEventSound		= null;

	Rigidbody m_rigidiBody;
	float t = 0.0f;
  
	void Start ()
	{
		if(PoolManager == null)
		{
			PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		
		m_Transform = transform;
		m_vecScaleChange = m_Transform.localScale;

		m_rigidiBody = gameObject.AddComponent<Rigidbody>();
		m_rigidiBody.useGravity = true;
		rigidbody.isKinematic = false;

		// Y is drawn from 50 to 100, so the launch always has an upward part; X and Z can have
		// either sign.
		Vector3 vDir = new Vector3( Random.Range( -100, 100 ), Random.Range( 50, 100 ), Random.Range( -100, 100 ) );
		vDir.Normalize();
		gameObject.name = gameObject.GetInstanceID().ToString();
		m_rigidiBody.AddForce( vDir * 1000.0f );
		m_rigidiBody.drag = 6.5f;
		fCoinLife		= Time.time + 5.0f;
		bDestory		= false;

		Target = GameObject.FindGameObjectWithTag("Player").transform; 
	}

	void OnDestroy()
	{
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	}

	void Update ()
	{
		if( bDestory == true )
			return;


		m_CoinTransform.localRotation = Quaternion.Euler( new Vector3( fRotate, fRotate, 0.0f) );
		// Rotation advances 16 degrees per frame in all and wraps to 0 once past 360.
		fRotate += 15;
		
		fRotate += 1;
		if( fRotate > 360 )
			fRotate = 0;
		
		if( fCoinLife - Time.time < 0.0f)
		{
			bDestory = true;
			Destroy( gameObject );
		}
	}

	void FixedUpdate()
	{
		OnMagnet();
	}

	void OnMagnet()
	{
		if( bDestory == true )
			return;

		float iDistance = Vector3.Distance(Target.position, m_Transform.position);
		
		Vector3 dir = (Target.position + new Vector3( 0.0f, 0.5f, 0.0f) - m_Transform.position).normalized;
		
		t += Time.fixedDeltaTime;
		// Pull grows with elapsed time t and shrinks with distance; e.g. t = 0.5 s, 2 units away
		// and a 0.02 s step move it 0.5 * 2 / 2 * 5 * 0.02 = 0.05 units this step.
		m_Transform.Translate( dir * t * 2.0f / iDistance * fForce* Time.fixedDeltaTime );
		
		if( m_vecScaleChange.y > 0.01f)
		{
			m_vecScaleChange.x -= 0.005f;
			m_vecScaleChange.y -= 0.01f;
			m_vecScaleChange.z -= 0.005f;
			m_Transform.localScale = m_vecScaleChange;
			
			if( m_Transform.position.y <= 0.15f )
			{
				gameObject.GetComponent<Rigidbody>().useGravity = false;
				m_rigidiBody.isKinematic = true;
			}
		}
	}

	public void OnTriggerEnter( Collider other )
	{
		if(  other.gameObject.tag == "Player" )
		{
		   GetItemCoin();
		}
	}
   
	public void SetCoinCount( int nCount )
	{
		nCoinCount = nCount;
	}

	void GetItemCoin()
	{
        
        DHNotificationCenter.instance.PostNotification("OnPlayerGoldCoin", nCoinCount);
		bDestory = true;
		OnEventSound( gameObject, eID.FX_COIN );
		Destroy( gameObject );
	}
}
