/*
 * A boss bat projectile that works like the enemy arrow but stands alone as a MonoBehaviour with
 * its own damage and game-mode fields. OnInitialize adds a kinematic rigidbody and starts a
 * three-second flight along ArcherDirection. SetDirection aims it at 1.5 units above the target.
 * On contact with an object tagged as a player, it damages the first matching pet, player or
 * AI-player component and spawns a hit effect.
 */
using UnityEngine;
using System.Collections;

public class DHEnemyBossBatShot : MonoBehaviour {

	private Transform m_trans;
	Vector3 ArcherDirection;
	Transform m_CloseTran;

    protected eGameMode m_eGameMode;

	private float Drivespeed = 2.0f;

    protected float WeaponeDemage;

	public void OnInitialize () {
		// The kinematic rigidbody lets trigger contacts be reported while the position is driven
		// by hand.
		this.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		this.gameObject.GetComponent<Rigidbody>().useGravity = false;
		m_eGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
		m_trans = transform;
		StartCoroutine("OnTime");
	}

	public void OnExit(){
		
	}

	public void OnWeaponLevelType(WeaponType  InWeaponeType, eWeapon InWeaponeLevel){


	}

	IEnumerator OnTime(){
		float fTime = Time.time+3f;
		
		while (fTime - Time.time > 0.0f) {
			
			// With Drivespeed 2 and an unnormalized offset, the shot reaches its aim point in half
			// a second. A target 4 units away means 8 units per second.
			m_trans.position += ArcherDirection *  Drivespeed * Time.deltaTime; 
			m_trans.rotation = Quaternion.FromToRotation (Vector3.forward, ArcherDirection);
			yield return new WaitForEndOfFrame ();
		} 
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
	}

	public void OnCheckTriger(Collider hit  = null ,bool InOut = false){
		if(hit.gameObject.tag.Contains("Player"))
		{
			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
			DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);

            if (hit.gameObject.GetComponent<PetAIBase>() != null)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)(WeaponeDemage));
            }
            else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
                hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemy(transform, WeaponeDemage);
            else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
                hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage);

			// The effect is placed 0.75 up and parented to the shot's parent, so destroying the
			// shot leaves the effect in place.
			GameObject go = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), 
				m_trans.position + new Vector3(0,0.75f,0), Quaternion.identity);	
			go.SetActive(true);
			go.transform.parent =  this.gameObject.transform.parent;
            Destroy(this.gameObject);
		}
	}

	public void SetDemage(float InFromMainDemage )
	{
		WeaponeDemage = InFromMainDemage;
	}

	public void SetDirection(Vector3 Direction, Transform Closetran)
	{
		// The aim is taken once, at 1.5 units above the target, so later movement of the target
		// does not change the path.
		ArcherDirection = Closetran.position +  new Vector3(0,1.5f,0) - transform.position;
        if (m_trans == null)
            m_trans = transform;
		m_CloseTran = Closetran;
	}

}
