/*
 * Deals contact damage to colliders tagged Player. Entering the trigger always hits. Staying
 * inside hits again only while bTime is false; OnHitted sets it true, and the OnTime coroutine
 * clears it every 0.25 seconds for ten seconds after Start. SetDemage supplies the damage and the
 * attacker transform.
 */
using UnityEngine;
using System.Collections;
using BattleSceneLab;

public class DHBossGround : MonoBehaviour
{
    private Transform m_EnemyTran;

    private bool bTime = false;
    /// <summary>
    /// This damage applies until SetDemage replaces it, and m_EnemyTran stays null until then.
    /// </summary>
    private float WeaponeDemage = 10;

    // Use this for initialization
    void Start()
    {
        StartCoroutine("OnTime");
    }

    IEnumerator OnTime()
    {
        float fTime = Time.time + 10;

        while (fTime - Time.time > 0)
        {
            // About forty ticks run before the deadline. After that a hit leaves bTime true, so
            // only a new entry into the trigger deals damage.
            yield return new WaitForSeconds(0.25f);
            bTime = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    // 이녀석은 가만히 있어도 계속 공격한다
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            OnHitted(other);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (bTime == false)
            {
                OnHitted(other);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
        }
    }

    public void SetDemage(float InFromMainDemage, Transform InTransEnmy)
    {
        m_EnemyTran = InTransEnmy;
        WeaponeDemage = InFromMainDemage;
    }

    //! 죽을운명이니라~
    private void OnHitted(Collider hit = null)
    {
        bTime = true;

        DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(gameObject, eID.PLAYER_HITED_BY_ENEMY);

        DHUIScene.DungeonManager.m_PlayerController.OnEventSound.Invoke(null, eID.SND_ARROW_BEHIT);

        // Only the first matching component takes damage. Pets get it through a notification with
        // the value truncated, so 10.7 sends 10, while players and player AI get direct calls.
        if (hit.gameObject.GetComponent<PetAIBase>() != null)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
        }
        else if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
        {
            hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemy(m_EnemyTran, WeaponeDemage);
        }
        else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
        {
            hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
        }

        // 이펙트를 하나 플레이 시킵니다
        GameObject go = (GameObject)Instantiate(
             DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
            hit.gameObject.transform.position + new Vector3(0f, 0.2f, 0f),
            Quaternion.identity);
        go.SetActive(true);
        // The effect appears 0.2 units above the hit object and is parented under this object's
        // parent.
        go.transform.parent = this.gameObject.transform.parent;
    }
}
