/*
 * Runs one ground hand attack spawned for an enemy. OnStartPosition takes the damage from the
 * enemy's m_DistanceDemage and starts a timed coroutine. The coroutine marks the target spot,
 * raises the hand after 0.75 s, retracts it 0.5 s later and destroys the parent object.
 * OnCheckTriger applies one hit to the first object whose tag contains Player, routes the damage
 * by the component it carries, then disables the collider.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHDeadManHand : DHSwordBase
{
    private Transform m_enemyTrans;
    public  Transform m_GroundRot;
	public  Transform m_TranParent;    

    private bool m_bdefence;
    private Transform m_trans;

    public override void OnInitialize()
    {
        m_bdefence  = false;
        m_trans     = transform;
		// The parent is destroyed when the attack ends, which takes this hand with it.
		m_TranParent = m_trans.parent;
    }

    void Update()
    {
    }

    public override void OnWeaponLevelType(WeaponType InWeaponeType, eWeapon InWeaponeLevel) { }

    public void OnStartPosition(Transform InEnemy, Vector3 InPlayerPos)
    {
		WeaponeDemage 	= InEnemy.GetComponent<EnemyAIBase>().m_DistanceDemage;
		m_enemyTrans	= InEnemy;
		
		// Started by name, the form that StopCoroutine(string) can stop.
		StartCoroutine("OnStartDeadManHand", InPlayerPos);
    }

    IEnumerator OnStartDeadManHand(Vector3 InVec)
    {
        // A kinematic rigidbody without gravity lets the collider report triggers without the hand
        // falling.
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<Rigidbody>().useGravity = false;

        m_GroundRot.position = InVec + new Vector3(0, 0.3f, 0);

        yield return new WaitForSeconds(0.75f);
        animation["hand"].speed = 1;
        animation.Play("hand");

        yield return new WaitForSeconds(0.5f);

        // Hits can land only during the 0.5 s while the hand is raised.
        gameObject.GetComponent<Collider>().enabled = false;

        animation["hand"].speed = -1;
        animation.Play("hand");

        m_GroundRot.gameObject.SetActive(false);

        yield return new WaitForEndOfFrame();
		Destroy(m_TranParent.gameObject);
    }

    public override void OnCheckTriger(Collider hit = null, bool InOut = false)
	{
        if (m_bdefence == false && hit.gameObject.tag.Contains("Player"))
        {
            // UI Effect - noty
            m_bdefence = true;

			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);	

		    DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null, eID.SND_ARROW_BEHIT);
			
			if(hit.gameObject.GetComponent<PetAIBase>() != null)
			{
				// Pets receive the damage through a notification, truncated to int.
				DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
			}
			else if(hit.gameObject.GetComponent<DHPlayerManager>() != null)
			{
				hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemy(m_enemyTrans, WeaponeDemage);
			}
			else if(hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
			{
				hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
			}

            GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
                                                     m_trans.position + new Vector3(0, 0.75f, 0), Quaternion.identity);
            obj.SetActive(true);
			// Parented to the same object that is destroyed at the end of the attack.
			obj.transform.parent = gameObject.transform.parent;

            gameObject.GetComponent<Collider>().enabled = false;
        }
    }
}
