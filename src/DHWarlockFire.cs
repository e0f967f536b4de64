/*
 * Moves a fire projectile for three seconds, homing on a target transform if one was set,
 * otherwise flying straight ahead, then destroys it. OnInitialize adds a kinematic rigidbody and
 * starts the flight coroutine, and SetDirection supplies the starting rotation and target. A hit
 * on an object whose tag contains "enemy" damages it, spawns a hit effect and destroys the
 * projectile.
 */
using UnityEngine;
using System.Collections;

public class DHWarlockFire : DHSwordBase {

	private Transform	m_trans;

	private Transform	m_CloseTran;
	private float Drivespeed = 4f;


	//------------------------------------------------------

	public override void OnInitialize()
	{
		// Trigger contacts need a rigidbody on one side, and kinematic keeps physics from moving
		// the projectile.
		this.gameObject.AddComponent<Rigidbody> ().isKinematic = true;
		this.gameObject.GetComponent<Rigidbody> ().useGravity = false;
		m_trans = this.transform;
		this.StartCoroutine ("OnTime");
	}
																									
	void Update () {
	
	}

	public override void OnWeaponLevelType( WeaponType InWeaponeType, eWeapon InWeaponeLevel )
	{	
		WeaponeDemage = SingltonBase<DHGlobal>.Instance.GetWeaponePower( InWeaponeLevel );
	}




	//------------------------------------------------------

	private IEnumerator OnTime()
	{
		float	fTime = Time.time + 3f;

		while( fTime - Time.time > 0 )
		{
			if (m_CloseTran) {
				// Aims slightly above the target's pivot, and the step scales with distance, so it
				// slows on approach: 2 units away moves 8 units per second.
				Vector3 direction = m_CloseTran.position + new Vector3 (0f, 0.25f, 0f) - m_trans.position;

				m_trans.position += direction * Drivespeed * Time.deltaTime;
				m_trans.rotation = Quaternion.FromToRotation (Vector3.forward, direction);
			} else {
				m_trans.position +=  m_trans.forward * Drivespeed * Time.deltaTime;
			}

			yield return new WaitForEndOfFrame();
		}

		Destroy (this.gameObject);

		yield break;
	}

	public override void OnCheckTriger( Collider hit=null, bool InOut=false )
	{																				
		
		if (hit.gameObject.tag.Contains ("enemy"))
		{	
		
			EnemyAIBase        m_sMobState = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			m_sMobState.OnEnemyGauge( m_RootTransform, HIT_TYPE.eUSE_TREMOR_SKILL, WeaponeDemage, false, eLOOKTARGET.PLYAER );


			GameObject FXS = (GameObject)Instantiate( DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), m_trans.position + new Vector3(0, -0.01f, 0), Quaternion.identity);
			FXS.SetActive (true);
			FXS.transform.parent = this.gameObject.transform.parent;
			
			Destroy( this.gameObject );
			
		}																			

	}

	public void SetDirection( Vector3 Direction, Quaternion Inrot, Transform Closetran )
	{
		// Caches the transform in case this runs before OnInitialize.
		if (m_trans == null) {
			m_trans = this.transform;
		}

		m_trans.rotation = Inrot;
		Debug.Log ("mInrotn:" + Inrot);
		m_CloseTran = Closetran;
	}
}
