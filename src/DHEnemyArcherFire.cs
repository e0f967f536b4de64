/*
 * A straight-flying enemy arrow that moves for three seconds and then destroys itself. When it
 * touches something tagged as a player, it deals damage and leaves a hit effect. SetDirection
 * fixes the aim point; the OnTime coroutine reads ArcherDirection each frame, so a direction set
 * after OnInitialize still takes effect, and until then the zero vector keeps the arrow still. On
 * a player hit, OnCheckTriger uses the damage stored by SetDemage and the attacker transform from
 * SetDirection.
 */
using UnityEngine;
using System.Collections;

public class DHEnemyArcherFire : DHSwordBase {

	private Transform m_trans;
	Vector3 ArcherDirection;
	Transform m_CloseTran;
	Transform m_EnemyTran;


	private float Drivespeed = 1.0f;

	public override void OnInitialize () {
		// A kinematic rigidbody lets Unity report trigger contacts for this collider while the
		// coroutine, not physics, moves it.
		this.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		this.gameObject.GetComponent<Rigidbody>().useGravity = false;
		m_eGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
		m_trans = transform;
		StartCoroutine("OnTime");
	}

	public override void OnExit(){
	}

    public void SetDemage(float InFromMainDemage)
    {
        WeaponeDemage = InFromMainDemage;
    }

	public override void OnWeaponLevelType(WeaponType  InWeaponeType, eWeapon InWeaponeLevel){


	}

	IEnumerator OnTime(){
		// The lifetime is three seconds from the first frame of the coroutine; WaitForEndOfFrame
		// makes each loop pass one frame.
		float fTime = Time.time+3f;
		
		while (fTime - Time.time > 0.0f) {
			
			// ArcherDirection is not normalized, so the arrow covers the whole offset to its aim
			// point in 1 / Drivespeed seconds. For example, a target 6 units away gives 6 units
			// per second, and the arrow arrives after one second.
			m_trans.position += ArcherDirection *  Drivespeed * Time.deltaTime; 
			m_trans.rotation = Quaternion.FromToRotation (Vector3.forward, ArcherDirection);
			yield return new WaitForEndOfFrame ();
		} 
		Destroy (this.gameObject);
	}

	public override void OnCheckTriger(Collider hit  = null ,bool InOut = false){
		if(hit.gameObject.tag.Contains("Player"))
		{
			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
			DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);

            // Damage goes to the first matching component, checked in this order: pet, player,
            // then AI player. The pet notification casts to int, so 12.7 damage is sent as 12.
            if (hit.gameObject.GetComponent<PetAIBase>() != null)
            {
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)(WeaponeDemage));
            }
            else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
            {
                hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemy(m_EnemyTran, WeaponeDemage);
            }
            else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
            {
                hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage);
            }

            
			// The effect spawns 0.75 up from the arrow and is reparented to the arrow's parent, so
			// it outlives the Destroy that follows.
			GameObject go = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT), 
				m_trans.position + new Vector3(0,0.75f,0), Quaternion.identity);	
			go.SetActive(true);
			go.transform.parent =  this.gameObject.transform.parent;
			Destroy (this.gameObject);	
		}
	}

	public void SetDirection(Vector3 Direction, Transform Closetran , Transform InenemyTran )
	{
		// The aim point is fixed at the target's position at call time plus 1 unit up, so the
		// arrow does not follow a target that moves later.
		ArcherDirection = Closetran.position +  new Vector3(0,1.0f,0) - transform.position;
        if (m_trans == null)
            m_trans = transform;
		m_CloseTran = Closetran;
        m_EnemyTran = InenemyTran;
	}

}
