/*
 * Drives a crocodile pet through a coroutine state machine. Initialize loads the selected pet's
 * stats, sets up a NavMeshAgent, subscribes to hit and death notifications and starts in CUTE.
 * Each *_STATE coroutine runs once per frame while eCurrentState still matches, requests a
 * successor with SetNextState, and calls NextState once its loop ends. IDLE and FOLLOW look for
 * the nearest "enemy" within 4 units, and CLOSE_TO_ENEMY runs the agent to it. ATTACK strikes
 * every half second and falls back to chasing the player or closing in again, by squared-distance
 * thresholds. Exit removes the two observers Initialize added.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;


/////////////////////////////////////////////////////////////////////////////////
public class DHPetCrocodile :PetAIBase
{
    /// <summary>
    /// Counts strikes within one ATTACK_STATE run. It is reset on entry and wraps back to 0 after
    /// every second strike.
    /// </summary>
    private int AttackCount;
    /// <summary>
    /// Set true on every second strike and cleared when ATTACK_STATE starts.
    /// </summary>
    private bool m_bAttacked;

    /// <summary>
    /// Assigns m_Transform, agent and m_PetAnimation, which every state coroutine uses, so it has
    /// to run before the first state and then starts that state itself.
    /// </summary>
    public override void Initialize()
    {
        // In any of these six modes bInGamePlay is false. That disables the nav agent below and
        // makes IDLE_STATE cycle back to CUTE after a few seconds.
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

        // This is a squared distance, so ATTACK keeps striking while the enemy is within about
        // 1.32 units (the square root of 1.75). Beyond that the pet returns to CLOSE_TO_ENEMY.
        _AttackDistanceSquared = 1.75f;

        if (m_Lv <= 0)
        {
            m_Lv = 1;
        }

        // A negative selection is reset to index 0 in the shared global, so Pet_UpdateAbility is
        // never given a negative ID.
        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
        {
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0; // PetIndex
        }
        //  解析
        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);

        // Copies the values Pet_UpdateAbility filled in for the selected ID, so these lines must
        // follow that call.
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;
        this.m_ePetProperty = DHPetInfo.m_ePetProperty;
        this.fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        this.fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        this.fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;

        m_PetAnimation = GetComponent<DHPetCrocodileAnimation>();

        m_Transform = this.transform;

        // Looked up by type name. If it is absent, one is added and fetched again, so agent refers
        // to the new component.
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

        originshader = Shader.Find("Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        DissolveShader = Shader.Find("LansaDex/DisSolve");

        //	订阅
        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
        // Both subscriptions last until Exit removes them. Both handlers return early once m_bDead
        // is set.
        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

        // CUTE_STATE hands over to IDLE after about three seconds.
        this.SetNextState(PetState.CUTE, 4);
        NextState(0);

        StartCoroutine("IELateUpdate");
    }

    /// <summary>
    /// Undoes the two AddObserver calls from Initialize, using the same notification names.
    /// </summary>
    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }

    /// <summary>
    /// Adds a trigger box only when none exists, so repeated calls keep the first collider. The box
    /// is 1.5 wide, 1.5 tall and 2 long, centered 1 unit up.
    /// </summary>
    protected override void AddBoxCollider()
    {
        if (m_Transform.GetComponent<BoxCollider>() == null)
        {
            m_Transform.gameObject.AddComponent<BoxCollider>();
            m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, 1.0f, 0);
            m_Transform.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 2.0f);
            m_Transform.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// Expects a boxed int damage amount; any other payload throws on the cast. It requests HITED,
    /// reposts the same amount as OnPetHPUI and starts the OnBlinkTime coroutine.
    /// </summary>
    private void OnPetHited(object obj)
    {
        if (m_bDead)
        {
            return;
        }

        int hurt = (int)obj;

        this.SetNextState(PetState.HITED, 5);

        DHNotificationCenter.instance.PostNotification("OnPetHPUI", hurt);

        StartCoroutine("OnBlinkTime");
    }

    /// <summary>
    /// Takes effect at most once while m_bDead stays set, because m_bDead is set at the end and
    /// makes later OnPetDie and OnPetHited calls return early.
    /// </summary>
    private void OnPetDie(object obj)
    {
        if (m_bDead)
        {
            return;
        }

        m_bSubWarriorDead = true;
        Debug.LogWarning("OnSubWarriorPlayer Die");

        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
        StartCoroutine("OnDeadTime");
        m_bDead = true;

        if (fHP < 0)
        {
            Debug.LogWarning("Destory ---------------------");
        }
    }

    /// <summary>
    /// Waits 0.25 s, then replays the CUTE animation every frame. After 3 s it requests IDLE, calls
    /// NextState itself and leaves with yield break, which skips the trailing NextState(0). That
    /// trailing call runs only if the state changed before the 3 s were up.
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

    //
    IEnumerator IDLE_STATE()
    {
        // Random.Range with int arguments excludes the upper bound, so the pose timer is 5, 6 or 7
        // seconds. The timer is used only outside gameplay.
        float fTime =Time.time + UnityEngine.Random.Range(5, 8);

        // A dead pet yields once and ends without calling NextState, so no further state is
        // started from here.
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

            // Halts any path left over from FOLLOW or CHASE_PLAYER so the pet stands still while
            // idling.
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

                // With no player the pet only animates. If the squared distance exceeds
                // _idleDistanceSquared, it turns toward the player's facing and requests FOLLOW.
                // Otherwise it searches within radius 4 and requests CLOSE_TO_ENEMY when an enemy
                // is found.
                if (targetPlayer != null)
                {
                    float distanceToPlayer = (targetPlayer.position - m_Transform.position).sqrMagnitude;
                    if (distanceToPlayer > _idleDistanceSquared)
                    {
                        // Slerp by deltaTime*2 covers a fraction of the turn each frame, about 3%
                        // per frame at 60 fps, so the turn is gradual.
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
                        this.SetNextState(PetState.FOLLOW, 4);
                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                        if (targetEnemy != null)
                        {
                            m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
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
    /// Runs the agent straight to the player's position and faces them yaw-only through
    /// LookAtTarget. It requests FOLLOW once the squared distance drops below
    /// _chaseToFollowDistance. ATTACK sends the pet here when the player gets too far away.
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
    /// Re-aims the agent at targetEnemy every frame. It falls back to IDLE when there is no enemy
    /// and requests ATTACK once the squared distance is under _EnemyDistanceSquared.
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

    /// <summary>
    /// Heads for a point 1.75 units along world X from the player, not the player itself, so the
    /// pet ends up beside them. Unlike CHASE_PLAYER, it does not call LookAtTarget.
    /// </summary>
    IEnumerator FOLLOW_STATE()
    {
        if (!m_bDead)
        {
            yield return new WaitForEndOfFrame();
            int radius = 4; //搜索距离

            while (eCurrentState == PetState.FOLLOW)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);
                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSquared = difference.sqrMagnitude;
                agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0, 0));

                // Close enough drops back to IDLE. Otherwise it searches within 4 units every
                // frame and switches to CLOSE_TO_ENEMY when it finds an enemy.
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
    /// While closing on an enemy, the pet faces that enemy fully, pitch included. In every other
    /// state it faces the player and then zeroes pitch and roll, keeping only yaw.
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
            ///鳄鱼不往上看
            m_Transform.LookAt(targetPlayer);
            m_Transform.rotation = Quaternion.Euler(0.0f, m_Transform.rotation.eulerAngles.y, 0.0f);
        }
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Plays HIT for one frame and then requests ATTACK, so every hit leads to a strike-back.
    /// ATTACK moves on to FOLLOW at once if there is no enemy.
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
        // These counters are reset here, so strike counting restarts each time ATTACK is entered.
        AttackCount = 0;
        m_bAttacked = false;

        bool isSwitch = true; //距离交替，复位

        Vector3 Distance = Vector3.zero;
        Vector3 direction;
        float distancePetToEnemy = 0f;

        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }

        // Player distance is measured before the loop so the Type2 check has a value on the first
        // strike, when the switch refreshes only the enemy distance.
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

                // Enemy distance is refreshed on odd strikes and player distance on even ones, so
                // each Type2 check uses values up to one strike old.
                isSwitch = !isSwitch; //开关距离判断

                // Faces the last measured enemy offset, then stops the agent so the pet does not
                // drift during the strike.
                direction = Distance.normalized;
                m_Transform.rotation = Quaternion.LookRotation(direction);
                agent.Stop(true);
                // Fixed strike interval: together with the end-of-frame yield below, each pass
                // takes at least 0.5 s.
                yield return new WaitForSeconds(0.5f);

                // Example: the first strike makes the count 1 and the second makes it 2. Since 2
                // exceeds 1, m_bAttacked becomes true and the count resets to 0.
                AttackCount++;//计数器-----------
                if (AttackCount > 1)
                {
                    m_bAttacked = true;
                    AttackCount = 0;
                }

                //Type2 状态跳换
                if (distancPetToPlayer > _chaseToFollowDistance)
                {
                    // Player distance is checked first, so a player beyond _chaseToFollowDistance
                    // overrides the fight. Otherwise an enemy beyond squared 1.75 sends the pet
                    // back to CLOSE_TO_ENEMY.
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
