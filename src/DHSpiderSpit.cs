/*
 * Enemy spit projectile aimed at the player. SetDirection fixes a straight flight vector from the
 * spit's current position to one unit above the target, and SetDemage supplies its damage. OnTime
 * moves it along that vector for three seconds, then destroys it. On touching anything whose tag
 * contains "Player" it notifies the player controller, routes damage to a pet, player manager or
 * player AI component, spawns a hit effect and disables its own collider so it cannot hit twice.
 */
using UnityEngine;
using System.Collections;

public class DHSpiderSpit : DHSwordBase
{
	Transform m_trans;
	Vector3 ArcherDirection;
	Transform m_CloseTran;

	float Drivespeed = 1f;
	Transform m_EnemyTran = null;

	public override void OnInitialize()
	{
		gameObject.AddComponent<Rigidbody>().isKinematic = true;
		gameObject.GetComponent<Rigidbody>().useGravity = false;
		m_eGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
		m_trans = transform;
		StartCoroutine("OnTime");
	}

	public void SetDemage(float InFromMainDemage)
	{
		// OnWeaponLevelType below leaves the damage unchanged, so this is the only place the value
		// is set.
		WeaponeDemage = InFromMainDemage;
	}

	public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel)
	{
    }

	private IEnumerator OnTime()
	{
		float fTime = Time.time + 3f;
		while (fTime - Time.time > 0f)
		{
			// The vector is not normalised and speed is 1, so the spit covers its full aim length
			// each second. A target 6 units away is reached after about 1 s, and the spit keeps
			// flying past it for the remaining 2 s.
			m_trans.position += ArcherDirection * Drivespeed * Time.deltaTime;
			m_trans.rotation = Quaternion.FromToRotation(Vector3.forward, ArcherDirection);
			yield return new WaitForEndOfFrame();
		}
		Destroy(gameObject);
	}



	public override void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
		if (hit.gameObject.tag.Contains("Player"))
		{
			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(gameObject, eID.PLAYER_HITED_BY_ENEMY);
            DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);

			Transform mhitTransform = hit.GetComponent<Collider>().transform;
			PetAIBase mPetPlayerAI = mhitTransform.GetComponent<PetAIBase>();

			DHPlayerManager mPlayerManager = mhitTransform.GetComponent<DHPlayerManager>();
			DHPlayerAIManager mPlayerAIManager = mhitTransform.GetComponent<DHPlayerAIManager>();

			// Only the first match in the order pet, player manager, player AI takes damage. Pet
			// damage is posted as an int, so 12.9 becomes 12.
			if (mPetPlayerAI != null)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
			}
			else if (mPlayerManager != null)
			{
				mPlayerManager.GetMessageFromEnemy(m_EnemyTran, WeaponeDemage);
			}else if (mPlayerAIManager != null)
			{
				mPlayerAIManager.OnGiveDemageToPlayerAI(WeaponeDemage, false);
			}

			GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), m_trans.position + new Vector3(0, 0.75f, 0), Quaternion.identity);
			obj.SetActive(true);
			obj.transform.parent = gameObject.transform.parent;



			// Disabling the collider rather than destroying the spit lets it keep flying until
			// OnTime ends it, while blocking further hits.
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}

	public void SetDirection(Vector3 Direction, Transform Closetran, Transform InenemyTran)
	{
		// Closetran must be non-null. transform.position is read here, so this call has to come
		// after the spit is placed at its launch point.
		ArcherDirection = (Closetran.position + new Vector3(0f, 1f, 0f)) - transform.position;
		if (m_trans == null)
		{
			m_trans = transform;
		}

		m_CloseTran = Closetran;
		m_EnemyTran = InenemyTran;
	}
}
