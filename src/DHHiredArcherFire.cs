/*
 * Homing projectile whose damage comes from the global weapon power for the given weapon level.
 * OnInitialize starts OnTime right away, which steers toward the target from SetDirection for
 * three seconds and then destroys the object. Touching anything whose tag contains "enemy" deals
 * the damage, leaves a fire-hit effect and destroys the projectile at once.
 */
using UnityEngine;
using System.Collections;

public class DHHiredArcherFire : DHSwordBase
{
	Transform m_trans;
	Vector3 ArcherDirection;
	Transform m_CloseTran;

	float Drivespeed = 4f;

	public override void OnInitialize()
	{
		gameObject.AddComponent<Rigidbody>().isKinematic = true;
		gameObject.GetComponent<Rigidbody>().useGravity = false;

		m_trans = transform;
		// The coroutine is started by name, so renaming OnTime would stop it from starting without
		// any compile-time error.
		StartCoroutine("OnTime");
	}

	void Update()
	{
	}

	public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
	{
		WeaponeDemage = SingltonBase<DHGlobal>.Instance.GetWeaponePower(InWeaponeLevel);
	}

	IEnumerator OnTime()
	{
		float fTime = Time.time + 3f;
		while (fTime - Time.time > 0f)
		{
			if (m_CloseTran)
			{
				Vector3 direction = m_CloseTran.position + new Vector3(0f, 0.25f, 0f) - m_trans.position;

				// Moving by the whole remaining vector times speed and frame time closes a fixed
				// share of the gap each frame, about 8% at 4 × 0.02 s.
				m_trans.position += direction * Drivespeed * Time.deltaTime;
				m_trans.rotation = Quaternion.FromToRotation(Vector3.forward, direction);
			}
			else
			{
				m_trans.position += m_trans.forward * Drivespeed * Time.deltaTime;
			}
			yield return new WaitForEndOfFrame();
		}
		Destroy(gameObject);
	}

	public override void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
		if (hit.gameObject.tag.Contains("enemy"))
		{
			EnemyAIBase tempAI = (EnemyAIBase)hit.GetComponent(typeof(EnemyAIBase));
			tempAI.OnEnemyGauge(m_RootTransform,HIT_TYPE.eUSE_TREMOR_SKILL, WeaponeDemage, false, eLOOKTARGET.PLYAER);
			// The effect is parented to the projectile's parent so it survives the Destroy that
			// follows.
			GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), m_trans.position + new Vector3(0, -0.01f, 0), Quaternion.identity);
			obj.SetActive(true);
			obj.transform.parent = gameObject.transform.parent;
			Destroy(gameObject);
		}
	}

	public void SetDirection(Vector3 Direction, Quaternion Inrot, Transform Closetran)
	{
		ArcherDirection = Direction.normalized;
		if (m_trans == null) m_trans = transform;
		m_trans.rotation = Inrot;

		m_CloseTran = Closetran;
	}
}
