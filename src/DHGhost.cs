/*
 * A ghost that wanders for half a second and then homes in on the object tagged Player. A
 * coroutine runs once per frame: for the first 0.5 s it calls OnGhost, which steers toward a
 * random point in the DirectionRandomMin/Max box and picks a new point every fRedirection seconds,
 * and after that OnMagnet, which moves straight at the player at fSpeed units per second. Touching
 * the Player posts OnEnemyGhost with 1 and destroys the ghost.
 */
using UnityEngine;
using System.Collections;

public class DHGhost : MonoBehaviour
{
	public Vector3 Target = new Vector3(0, 0, 0);
	public Vector3 DirectionRandomMax;
	public Vector3 DirectionRandomMin;

	public float fRedirection = 0.5f;
	float fTimeTemp = 1.0f;
	public float fSpeed = 1.0f;
	
	Transform m_Transform = null;
	Transform m_TargetTransform = null;
	float t = 0.0f;
	protected DHPoolBase m_DHDungeonPoolManager = null;

	void Start ()
	{
		m_Transform = transform;
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
		m_TargetTransform = GameObject.FindGameObjectWithTag("Player").transform; 
		
		StartCoroutine("OnGhostStart");
	}
	
	void Update ()
	{

	}

	void OnGhost()
	{
		//유령의 움직임
		if(Time.time >= fTimeTemp + fRedirection)
		{           
            // fTimeTemp starts at 1, so no new point is picked before Time.time reaches 1 +
            // fRedirection; until then the ghost steers at the initial Target.
            Target = new Vector3(Random.Range(DirectionRandomMin.x, DirectionRandomMax.x),
                                           Random.Range(DirectionRandomMin.y, DirectionRandomMax.y),
                                           Random.Range(DirectionRandomMin.z, DirectionRandomMax.z));
			fTimeTemp = Time.time;
		}
		
        Quaternion  rot = Quaternion.LookRotation(Target - m_Transform.position);
        float fSpeed = Mathf.Min(10.0f * Time.deltaTime, 1.0f);
		m_Transform.rotation = Quaternion.Lerp(transform.rotation, rot, fSpeed);
		m_Transform.position += transform.forward * this.fSpeed * Time.deltaTime;
   }

	void OnMagnet()
	{
      	t += Time.deltaTime;
		m_Transform.position = Vector3.MoveTowards( m_Transform.position, m_TargetTransform.position, fSpeed * Time.deltaTime);
	}


	IEnumerator OnGhostStart()
	{
		yield return new WaitForEndOfFrame();

	    float fTime = Time.time + 0.5f;

		while(true)
		{			
			if( fTime - Time.time > 0.0f )
			{
				OnGhost();
			}
			else
			{
				OnMagnet();
			}
			 yield return new WaitForEndOfFrame();
		}
	}

	public void OnTriggerEnter( Collider other )
	{
		if(  other.gameObject.tag == "Player" )
		{
			FindPlayer();
		}
	}

	void FindPlayer()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEnemyGhost", 1);
		Destroy( gameObject );
	}
}
