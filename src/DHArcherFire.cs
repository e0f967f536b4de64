/*
 * Homing enemy projectile. OnWeaponLevelType sets its damage from the monster and dungeon-level
 * tables, and SetDirection gives it a starting rotation and a target. OnTime flies it toward that
 * target, or straight ahead when there is none, for three seconds and then destroys it. A trigger
 * contact with anything whose tag contains "enemy" applies the damage, spawns a hit effect and
 * destroys the projectile, so each projectile hits at most once.
 */
using UnityEngine;
using System.Collections;

public class DHArcherFire : DHSwordBase
{
	Transform m_trans;
	Transform m_CloseTran;
	float Drivespeed = 4f;

	public override void OnInitialize()
	{
		// A kinematic rigidbody with no gravity lets trigger contacts be reported while only the
		// script moves the object.
		gameObject.AddComponent<Rigidbody>().isKinematic = true;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		
		m_trans = transform;
	}	
		

	public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
	{
		// The weapon parameters are ignored: damage is row 19's attack plus the current game
		// level's Lv_Atk, and the sum is then passed through fEnemyAtk.
		WeaponeDemage = DHGlobal.s_ScriptCSVPool.MonsterTable[19].monAttackDmg + DHGlobal.s_ScriptCSVPool.DungeonLevelTable[SingltonBase<DHGlobal>.Instance.m_iGameLevel].Lv_Atk;
		WeaponeDemage = DHCharacterInfo.fEnemyAtk(WeaponeDemage);
	}
	
	IEnumerator OnTime()
	{
		float fTime = Time.time + 3f;
		while (fTime - Time.time > 0f)
		{
			if (m_CloseTran)
			{
				Vector3 direction = m_CloseTran.position + new Vector3(0f, 0.25f, 0f) - m_trans.position;

				// Each step is proportional to the remaining vector to a point 0.25 above the
				// target. With a frame time of 0.02 it covers 4 × 0.02 = 8% of the gap per frame,
				// so it slows as it closes in.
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
			// The effect copy sits 0.01 below the projectile and is parented to the projectile's
			// parent, so it outlives the Destroy that follows.
			GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), m_trans.position + new Vector3(0, -0.01f, 0), Quaternion.identity);
			obj.SetActive(true);

			obj.transform.parent = gameObject.transform.parent;
			Destroy(gameObject);
		}
	}

	public void SetDirection(Vector3 Direction, Quaternion Inrot, Transform Closetran)
	{
		if (m_trans == null) m_trans = transform;
		m_trans.rotation = Inrot;
		Debug.Log("mInrotn:" + Inrot);

		m_CloseTran = Closetran;
	}
}
