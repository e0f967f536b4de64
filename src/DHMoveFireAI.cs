/*
 * Moves a damaging hazard with a NavMeshAgent and hurts the player-tagged object it touches.
 * OnInitiate sets the damage from the stored chapter and attack level, prepares the agent and
 * starts the IEStartMoveAI coroutine. That coroutine chases the player until a hit sets bTime,
 * then makes four short random steps before checking again. Trigger callbacks hit only while bTime
 * is false, and leaving the trigger clears it, so each contact deals one hit. AIStop and AIReStart
 * toggle m_bWorking and stop or restart the coroutine by name.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHMoveFireAI : DHAIEquipBase
{

    /// <summary>
    /// Keeps the movement loop running; cleared by AIStop.
    /// </summary>
    bool m_bWorking;
    /// <summary>
    /// True from a hit until the player-tagged collider exits; it blocks further hits and ends the
    /// chase phase of the movement loop.
    /// </summary>
    bool bTime;

    Transform m_Transform;
    protected override void OnInitiate()
    {
        m_Transform = transform;
        bTime = false;

        // Chapter index comes from the "cur_chap_normal" preference, 0 if unset; damage is
        // computed as for a DEADMAN monster at that chapter, plus the attack level.
        int iChap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        MONSTER monsterType = MONSTER.DEADMAN;

        int atkLvValue = DHGameBalance.GetAtkLv();
        float fAtk = DHGameBalance.GetAddAtkByChapter_Monster(iChap, monsterType) + atkLvValue;
        WeaponeDemage = DHCharacterInfo.fEnemyAtk(fAtk);

        InitialFindScript();
        AIReStart();

    }

    public override void AIStop()
    {
        m_bWorking = false;
        // Both sides use the string overload because StopCoroutine by name only stops coroutines
        // that were started by name.
        StopCoroutine("IEStartMoveAI");
    }

    public override void AIReStart()
    {
        m_bWorking = true;
        StartCoroutine("IEStartMoveAI");
    }

    public Animation m_animationThorn;
    protected NavMeshAgent agent;
    float WeaponeDemage = 10;

    void InitialFindScript()
    {
        // Adds an agent when none is attached, then fetches it again.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (null == agent)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    IEnumerator IEStartMoveAI()
    {
        // Waits for the end of one frame before the first search for the Player-tagged object.
        yield return new WaitForEndOfFrame();

        int rand = UnityEngine.Random.Range(0, 100);
        Transform targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;

        while (m_bWorking)
        {
            if (null == targetPlayer)
            {
                targetPlayer = GameObject.FindGameObjectWithTag("Player").transform;
            }

            Vector3 difference = targetPlayer.position - m_Transform.position;
            // Chase phase: while no hit has happened, the agent retargets the player's current
            // position once a second.
            while (!bTime)
            {
                if (agent.enabled)
                {
                    agent.SetDestination(targetPlayer.position);
                }

                yield return new WaitForSeconds(1f);
            }

            rand = UnityEngine.Random.Range(0, 100);
            // Range(0, 100) gives 0 to 99, so values 51 to 99 take this branch, 49 times in 100,
            // and the other direction gets 51 in 100.
            if (rand > 50)
            {
                if (agent.enabled)
                {
                    // These destinations are direction vectors added to the hazard's position, so
                    // the agent heads to points about one unit from where it stands.
                    agent.SetDestination(m_Transform.position + m_Transform.right);
                }
            }
            else
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position - m_Transform.right);
                }
            }

            yield return new WaitForSeconds(1f);

            // The second step runs along the player's right axis rather than the hazard's own.
            rand = UnityEngine.Random.Range(0, 100);
            if (rand > 50)
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position - targetPlayer.right);
                }
            }
            else
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position + targetPlayer.right);
                }
            }

            yield return new WaitForSeconds(1.5f);
            rand = UnityEngine.Random.Range(0, 100);
            if (rand > 50)
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position - m_Transform.forward);
                }
            }
            else
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position + m_Transform.forward);
                }
            }

            yield return new WaitForSeconds(1f);


            // The last step uses the player's forward axis; with the 1, 1.5, 1 and 1 second waits,
            // the dodge sequence lasts about 4.5 seconds before bTime is checked again.
            rand = UnityEngine.Random.Range(0, 100);
            if (rand > 50)
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position + targetPlayer.forward);
                }
            }
            else
            {
                if (agent.enabled)
                {
                    agent.SetDestination(m_Transform.position - targetPlayer.forward);
                }
            }

            yield return new WaitForSeconds(1f);
            yield return new WaitForEndOfFrame();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !bTime)
        {
            OnHitted(other);
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Stay repeats the Enter check; since the first hit sets bTime, a continuous contact
        // yields only one hit.
        if (other.tag == "Player" && !bTime)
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
        // Set first so trigger callbacks in later physics steps skip this contact.
        bTime = true;
        //여기서 IncreaseHP 가 전이 된다 
        DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(gameObject, eID.PLAYER_HITED_BY_ENEMY);
        DHUIScene.DungeonManager.m_PlayerController.OnEventSound.Invoke(null, eID.SND_ARROW_BEHIT);

        // Damage goes to the first component found: a pet gets a notification with the damage
        // truncated to int, otherwise a player manager, otherwise a player AI manager. The hit
        // message and sound above are sent in every case.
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

        // The hit effect spawns 0.2 units above the struck object and is parented to this hazard's
        // parent.
        GameObject pGame = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT)
            , hit.gameObject.transform.position + new Vector3(0, 0.2f, 0), Quaternion.identity);

        pGame.SetActive(true);
        pGame.transform.parent = gameObject.transform.parent;

    }
}
