/*
 * Deals damage to player-tagged objects touching a thorn trap while its m_bWorking flag is set.
 * OnInitiate computes the damage from the chapter and attack level, as for a DEADMAN monster. The
 * flag starts false; AIReStart or DHThornFunction sets it, and AIStop or each hit clears it.
 * Trigger callbacks play the thorn animation and call OnHitted, so the trap deals one hit each
 * time the flag is set.
 */
using UnityEngine;
using DungeonDLL;
public class DHThornAI : DHAIEquipBase
{

    bool bTime;
    /// <summary>
    /// Public so DHThornFunction can arm and disarm the trap.
    /// </summary>
    public bool m_bWorking;
    protected override void OnInitiate()
    {
        m_bWorking = false;

        int iChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        MONSTER monsterType = MONSTER.DEADMAN;

        int atkLvValue = DHGameBalance.GetAtkLv();
        float fAtk = DHGameBalance.GetAddAtkByChapter_Monster(iChap, monsterType) + atkLvValue;
        WeaponeDemage = DHCharacterInfo.fEnemyAtk(fAtk);
    }

    public override void AIStop()
    {
        m_bWorking = false;
    }

    public override void AIReStart()
    {
        m_bWorking = true;
    }

    public Animation m_animationThorn;
    float WeaponeDemage = 10;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("other:" + other.name);
            {
                // Plays the default clip only when "Take_tHORM" isn't already running, so repeated
                // contacts don't restart it.
                if (false == m_animationThorn.IsPlaying("Take_tHORM"))
                {
                    m_animationThorn.Play();
                }
                if (true == m_bWorking)
                {
                    OnHitted(other);
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Unlike Enter, this starts the animation for any collider, not only player-tagged ones.
        if (false == m_animationThorn.IsPlaying("Take_tHORM"))
        {
            m_animationThorn.Play();
        }

        if (other.tag == "Player" && true == m_bWorking)
        {
            OnHitted(other);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            bTime = false;
        }
    }

    void OnHitted(Collider hit = null)
    {
        // Disarms the trap so Stay, which fires every physics step, can't hit again until the flag
        // is set once more.
        m_bWorking = false;
        //여기서 IncreaseHP 가 전이 된다 
        DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(gameObject, eID.PLAYER_HITED_BY_ENEMY);
        DHUIScene.DungeonManager.m_PlayerController.OnEventSound.Invoke(null, eID.SND_ARROW_BEHIT);

        if (hit.gameObject.GetComponent<PetAIBase>() != null)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHited", (int)WeaponeDemage);
        }
        else
            if (hit.gameObject.GetComponent<DHPlayerManager>() != null)
        {
            hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemy(null, WeaponeDemage);
        }
        else if (hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
        {
            hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
        }

        // Same hit effect as the moving hazard: 0.2 units above the target, parented to this
        // object's parent.
        GameObject pGame = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT)
            , hit.gameObject.transform.position + new Vector3(0, 0.2f, 0), Quaternion.identity);

        pGame.SetActive(true);
        pGame.transform.parent = gameObject.transform.parent;

    }
}
