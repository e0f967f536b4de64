/*
 * Drives a crow pet through the same coroutine state machine as DHPetCrocodile. Initialize loads
 * the selected pet's stats, prepares a NavMeshAgent, subscribes to hit and death notifications and
 * starts in CUTE. Animation plays through a DHPetCrowAnimation found on m_Dummy_Animation, a
 * separate transform, which is handed to an added DHBirdFallDown component on death. Compared with
 * the crocodile, it closes on enemies to squared distance 1, stops the agent 0.5 units short,
 * faces the player while following, and times each strike by the attack clip's length.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// 乌鸦宠物
/// </summary>
public class DHPetCrow : PetAIBase
{
	/// <summary>
	/// Transform that carries the DHPetCrowAnimation. It must be assigned before Initialize reads
	/// it, and it is passed to DHBirdFallDown on death.
	/// </summary>
	public Transform m_Dummy_Animation;

    /// <summary>
    /// Strike counter for one ATTACK_STATE run. It is reset on entry and wraps to 0 after every
    /// second strike.
    /// </summary>
    private int AttackCount;
    /// <summary>
    /// Set on every second strike and cleared when ATTACK_STATE starts.
    /// </summary>
    private bool m_bAttacked;

    public override void Initialize()
    {
        // Any of these six modes sets bInGamePlay false. That disables the agent and makes
        // IDLE_STATE return to CUTE every few seconds.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK
           || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY
           || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE
           || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE
           || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY
           || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
        {
            this.bInGamePlay = false;
        }
        else
        {
            this.bInGamePlay = true;
        }

        // Both thresholds are squared. ATTACK starts under distance 1, but CLOSE_TO_ENEMY resumes
        // only beyond about 1.32 (the square root of 1.75), so the gap keeps the pet from flipping
        // between the two states at one boundary.
        _AttackDistanceSquared = 1.75f;
        _EnemyDistanceSquared = 1f;

        if (m_Lv <= 0)
        {
            m_Lv = 1;
        }

        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
        {
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0; // PetIndex
        }
        //  解析
        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);

        // Must follow Pet_UpdateAbility, whose results for the selected ID are copied here.
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;
        this.m_ePetProperty = DHPetInfo.m_ePetProperty;
        this.fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        this.fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        this.fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;

        // Read from m_Dummy_Animation, not from this GameObject.
        m_PetAnimation = m_Dummy_Animation.GetComponent<DHPetCrowAnimation>();

        m_Transform = this.transform;

        // Fetched by type name, and added then fetched again when absent.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            this.gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        if (!bInGamePlay)
        {
            agent.enabled = false;
        }
        else
        {
            agent.enabled = true;
        }
        // The agent halts 0.5 units before each destination. This matters in CHASE_PLAYER and
        // FOLLOW, where the destination is the player's own position.
        agent.stoppingDistance = 0.5f;

        originshader = Shader.Find("Transparent/Cutout/Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        DissolveShader = Shader.Find("LansaDex/DisSolve");

        //	订阅
        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
        // Paired with RemoveObserver in Exit. Both handlers return early once m_bDead is set.
        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

        // CUTE hands over to IDLE after about three seconds.
        this.SetNextState(PetState.CUTE, 4);
        NextState(0);

        StartCoroutine("IELateUpdate");
    }

    /// <summary>
    /// Removes the observers added in Initialize, using the same notification names.
    /// </summary>
    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }

    /// <summary>
    /// Adds a trigger box only when none exists. It has a 0.6 by 0.6 footprint, is 1.5 tall and is
    /// centered 1 unit up, much slimmer than the crocodile's.
    /// </summary>
    protected override void AddBoxCollider()
    {
        if (m_Transform.GetComponent<BoxCollider>() == null)
        {
            m_Transform.gameObject.AddComponent<BoxCollider>();
            m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, 1.0f, 0);
            m_Transform.GetComponent<BoxCollider>().size = new Vector3(0.6f, 1.5f, 0.6f);
            m_Transform.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// Casts the payload to int, which throws for any other type. It then requests HITED, reposts
    /// the amount as OnPetHPUI and starts OnBlinkTime.
    /// </summary>
    private void OnPetHited(object obj)
    {
        if (m_bDead)
        {
            return;
        }

        int hurt = (int)obj;

        Debug.LogWarning("Hited --------------------->:" + hurt);
        this.SetNextState(PetState.HITED, 5);

        DHNotificationCenter.instance.PostNotification("OnPetHPUI", hurt);

        StartCoroutine("OnBlinkTime");
    }

    /// <summary>
    /// Only the first notification takes effect while m_bDead stays set.
    /// </summary>
    private void OnPetDie(object obj)
    {
        if (m_bDead)
        {
            return;
        }

        m_bSubWarriorDead = true;

        Debug.Log("m_Transform :" + m_Transform);
		// The agent is disabled so it no longer drives this transform. The added DHBirdFallDown
		// receives the animation transform through SetAnimTrans.
		agent.enabled = false;
		
		var mBirdDownScript01 = m_Transform.gameObject.AddComponent<DHBirdFallDown>();
		mBirdDownScript01.SetAnimTrans (m_Dummy_Animation);

        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
        StartCoroutine("OnDeadTime");
        m_bDead = true;

        if (fHP < 0)
        {
            Debug.LogWarning("Destory ---------------------");
        }
    }

    /// <summary>
    /// Waits 0.25 s, then loops the CUTE animation for 3 s before requesting IDLE and calling
    /// NextState itself. yield break skips the trailing NextState(0), which runs only if the state
    /// was changed first from elsewhere.
    /// </summary>
    IEnumerator CUTE_STATE()
    {
        yield return new WaitForSeconds(0.25f);
        float fTime = Time.time + 3;
        while (eCurrentState == PetState.CUTE)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
            if (fTime - Time.time < 0)
            {
                this.SetNextState(PetState.IDLE, 4);
                NextState(0);
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }
        NextState(0);
    }

    IEnumerator IDLE_STATE()
    {
        // Int Random.Range excludes the maximum, so a crow outside gameplay returns to CUTE after
        // 5, 6 or 7 seconds.
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);

        // A dead pet yields once and stops without starting another state.
        if (m_bDead)
        {
            yield return null;
        }
        else
        {
            if (!bInGamePlay)
            {
                agent.enabled = false;
            }

            if (agent.enabled)
            {
                agent.Stop(true);//after apply root motion or 3d overlay, need stop agent otherewist it won't work
            }
            yield return new WaitForEndOfFrame();

            int radius = 4; //寻敌半径

            while (eCurrentState == PetState.IDLE)
            {
                if (!bInGamePlay)
                {
                    if (fTime - Time.time < 0)
                    {
                        this.SetNextState(PetState.CUTE, 4);
                    }
                    else
                    {
                        m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                    }
                }
                else
                {
                    m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                }

                // The crow eases toward the player's facing on every idle frame, near or far. It
                // then follows when beyond _idleDistanceSquared, or else searches within 4 units
                // for an enemy.
                if (targetPlayer != null)
                {
                    m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
                    float distanceToPlayer = (targetPlayer.position - m_Transform.position).sqrMagnitude;

                    if (distanceToPlayer > _idleDistanceSquared)
                    {
                        this.SetNextState(PetState.FOLLOW, 4);
                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                        if (targetEnemy != null)
                        {
                            this.SetNextState(PetState.CLOSE_TO_ENEMY);
                        }
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            NextState(900);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Heads for the player's exact position, which stoppingDistance leaves 0.5 short. It switches
    /// to FOLLOW once the squared distance is under _chaseToFollowDistance.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE()
    {
        if (m_bDead)
        {
            yield return null;
        }
        else
        {
            while (eCurrentState == PetState.CHASE_PLAYER)
            {
                //简單追蹤
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = difference.sqrMagnitude;

                agent.SetDestination(targetPlayer.position);
                LookAtTarget();

                if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
                {
                    this.SetNextState(PetState.FOLLOW, 5);
                }

                yield return new WaitForEndOfFrame();
            }
            NextState(0);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Re-aims the agent at the enemy every frame. No enemy means IDLE, and a squared distance
    /// under 1 means ATTACK.
    /// </summary>
    IEnumerator CLOSE_TO_ENEMY_STATE()
    {
        if (m_bDead)
        {
            yield return null;
        }
        else
        {
            while (eCurrentState == PetState.CLOSE_TO_ENEMY)
            {
                if (targetEnemy == null)
                {
                    this.SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                    Vector3 difference = targetEnemy.position - m_Transform.position;
                    float distanceSquared = difference.sqrMagnitude;

                    agent.SetDestination(targetEnemy.position);
                    LookAtTarget();

                    if (distanceSquared < _EnemyDistanceSquared)
                    {
                        this.SetNextState(PetState.ATTACK, 5);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            NextState(0);
            yield return new WaitForEndOfFrame();
        }
    }

    //Follow the player
    IEnumerator FOLLOW_STATE()
    {
        // Targets the player directly and calls LookAtTarget, so the crow turns yaw-only toward
        // them while running. Near enough, it idles; otherwise it scans 4 units for enemies every
        // frame.
        if (!m_bDead)
        {
            yield return new WaitForEndOfFrame();
            int radius = 4; //搜索距离

            while (eCurrentState == PetState.FOLLOW)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSquared = difference.sqrMagnitude;
                agent.SetDestination(targetPlayer.position);
                LookAtTarget();

                if (distanceSquared < _idleDistanceSquared)
                {
                    this.SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");
                    if (targetEnemy != null)
                    {
                        this.SetNextState(PetState.CLOSE_TO_ENEMY);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            NextState(700);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Uses a full LookAt at the enemy during CLOSE_TO_ENEMY. Otherwise it faces the player with
    /// pitch and roll zeroed, so a height difference never tilts the bird.
    /// </summary>
    void LookAtTarget()
    {
        if (GetCurrentState(PetState.CLOSE_TO_ENEMY))
        {
            if (targetEnemy != null)
            {
                m_Transform.LookAt(targetEnemy);
            }
            else
            {
                m_Transform.LookAt(targetPlayer);
            }
        }
        else
        {
            m_Transform.LookAt(targetPlayer);
            m_Transform.rotation = Quaternion.Euler(0.0f, m_Transform.rotation.eulerAngles.y, 0.0f);
        }
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// HIT plays for one frame, then ATTACK is requested whether or not an enemy exists. ATTACK
    /// drops to FOLLOW if there is none.
    /// </summary>
    IEnumerator HITED_STATE()
    {
        while (eCurrentState == PetState.HITED)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
            yield return new WaitForEndOfFrame();
            this.SetNextState(PetState.ATTACK, 5);
        }
        NextState(0);
    }

    IEnumerator ATTACK_STATE()
    {
        AttackCount = 0;
        m_bAttacked = false;

        bool isSwitch = true; //距离交替，复位

        Vector3 Distance = Vector3.zero;
        float distancePetToEnemy = 0f;

        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }

        // Measured before the loop so the first Type2 check, which follows a strike that refreshes
        // only the enemy distance, still has a player distance.
        Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

        while (eCurrentState == PetState.ATTACK)
        {
            if (targetEnemy == null)
            {
                this.SetNextState(PetState.FOLLOW, 5);
            }
            else
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);

                //Type1 距离控制
                if (isSwitch)
                {
                    if (targetEnemy == null)
                    {
                        PlayerBtnPet = targetPlayer.position - m_Transform.position;
                        distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
                    }
                    else
                    {
                        Distance = targetEnemy.position - m_Transform.position;
                        distancePetToEnemy = Distance.sqrMagnitude;
                    }
                }
                else
                {
                    PlayerBtnPet = targetPlayer.position - m_Transform.position;
                    distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
                }

                // Enemy and player distances are refreshed on alternate strikes, so the checks
                // below use values up to one strike old.
                isSwitch = !isSwitch; //开关距离判断

                Vector3 direction = Distance.normalized;
                m_Transform.rotation = Quaternion.LookRotation(direction);
                // Guarded because the agent is disabled outside gameplay and after death.
                if (agent.enabled)
                {
                    agent.Stop(true);
                }
				// Waits the ATTACK clip's length as reported by the animation component, so the
				// strike rate follows the clip rather than a fixed delay.
				float fdelatim = m_PetAnimation.GetAnimTime(PetAnimatoin.ATTACK);
				yield return new WaitForSeconds(fdelatim);

                // Example: strikes one and two give counts of 1 and then 2. Since 2 exceeds 1,
                // m_bAttacked is set and the count returns to 0.
                AttackCount++;//计数器-----------
                if (AttackCount > 1)
                {
                    m_bAttacked = true;
                    AttackCount = 0;
                }

                //Type2 状态跳换
                if (distancPetToPlayer > _chaseToFollowDistance)
                {
                    // Player distance wins, so a player beyond _chaseToFollowDistance pulls the
                    // crow into a chase even mid-fight. Otherwise an enemy beyond squared 1.75
                    // sends it back to CLOSE_TO_ENEMY.
                    SetNextState(PetState.CHASE_PLAYER, 5);
                }
                else if (distancePetToEnemy > _AttackDistanceSquared)
                {
                    SetNextState(PetState.CLOSE_TO_ENEMY, 5);
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState(0);
    }
}
