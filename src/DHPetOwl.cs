/*
 * Drives an owl pet as a set of coroutine states built on PetAIBase: CUTE, IDLE, FOLLOW,
 * CHASE_PLAYER, CLOSE_TO_ENEMY, ATTACK and HITED. Initialize must run first. It reads the selected
 * pet's stats, sets up the NavMeshAgent, shaders and two notification observers, and enters CUTE.
 * Each state coroutine loops once per frame while eCurrentState matches it, calls SetNextState to
 * pick a successor, and calls NextState once its loop ends. The observers can push the pet into
 * HITED or the death sequence from outside that loop, and Exit removes them.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;

public class DHPetOwl : PetAIBase
{
    /// <summary>
    /// Child transform that carries the DHPetOwlAnimation component. Initialize reads the animator
    /// from here and OnPetDie passes it to DHBirdFallDown, so it must be assigned before Initialize
    /// runs.
    /// </summary>
    public Transform m_Dummy_Animation;

    /// <summary>
    /// Counts swings within one ATTACK_STATE run; it is reset to 0 on entry and after every second
    /// swing.
    /// </summary>
    private int AttackCount;
    /// <summary>
    /// Set true on the second swing in ATTACK_STATE and cleared each time ATTACK_STATE starts.
    /// </summary>
    private bool m_bAttacked;

    /// <summary>
    /// Sets up stats, navigation and observers, then starts the state machine in CUTE; the
    /// observers registered here stay until Exit removes them.
    /// </summary>
    public override void Initialize()
    {
        // Ranking, lobby, selection, store and inventory modes count as not in gameplay. This
        // keeps the NavMeshAgent off and lets IDLE fall back to CUTE.
        if (
            SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.GAME_SELECT
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE 
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY
            || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
        {
            bInGamePlay = false;
        }
        else
        {
            bInGamePlay = true;
        }

        // Both are squared distances: 1.75 is about 1.32 units and 1.0 is 1 unit. CLOSE_TO_ENEMY
        // starts attacking under 1 unit, while ATTACK only returns to approaching beyond about
        // 1.32 units. An enemy at 1.2 units (1.44 squared) therefore leaves either state
        // unchanged, which stops the pet flipping between them.
        this._AttackDistanceSquared = 1.75f;
        this._EnemyDistanceSquared = 1.00f;
        if (m_Lv <= 0)
        {
            m_Lv = 1;
        }

        // A negative selected pet id is clamped to 0 in the shared global, so Pet_UpdateAbility
        // gets an id of 0 or more.
        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
        {
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
        }

        // Pet_UpdateAbility fills DHPetInfo's fields, which the following lines copy into this
        // pet, so the copy has to come after the update.
        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;

        m_ePetProperty = DHPetInfo.m_ePetProperty;
        fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;

        m_PetAnimation = m_Dummy_Animation.GetComponent<DHPetOwlAnimation>();

        m_Transform = transform;
        // The agent is looked up by type name; if none exists one is added and looked up again, so
        // agent is set before it is enabled or disabled below.
        agent = ( NavMeshAgent )GetComponent("NavMeshAgent");
        if (agent == null)
        {
            this.gameObject.AddComponent<NavMeshAgent>();
            agent = ( NavMeshAgent )GetComponent("NavMeshAgent");
        }
        if (!bInGamePlay)
        {
            agent.enabled = false;
        }
        else
        {
            agent.enabled = true;
        }

        // Shader.Find returns null for a shader name that is not included in the build.
        originshader = Shader.Find("Transparent/Cutout/Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        DissolveShader = Shader.Find("HotCake/DisSolve");

        // Observers are keyed by these notification names; Exit removes the same two names, so
        // both places must change together.
        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");

        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

        // CUTE is queued and then NextState(0) advances into it; IELateUpdate is started by name,
        // so a coroutine method of that name must exist on this object.
        SetNextState(PetState.CUTE, 4);

        NextState(0);

        StartCoroutine("IELateUpdate");
    }

    /// <summary>
    /// Unregisters both observers added in Initialize, so this pet stops receiving hit and death
    /// notifications.
    /// </summary>
    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }
    /// <summary>
    /// Adds a trigger box only when none exists, so a collider already on the object keeps its
    /// settings. A center y of 1 with a height of 2 spans local y 0 to 2, covering the pet from its
    /// feet up.
    /// </summary>
    protected override void AddBoxCollider()
    {
        if (m_Transform.GetComponent<BoxCollider>() == null)
        {
            m_Transform.gameObject.AddComponent<BoxCollider>();

            m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
            m_Transform.GetComponent<BoxCollider>().size = new Vector3(0.8f, 2f, 0.8f);
            m_Transform.GetComponent<BoxCollider>().isTrigger = true;
        }
    }


    /// <summary>
    /// Ignored once dead. The payload must be a boxed int, or the cast throws. That value is
    /// forwarded unchanged to OnPetHPUI while the pet switches to HITED and starts the OnBlinkTime
    /// blink.
    /// </summary>
    private void OnPetHited(object obj)
    {
        if (m_bDead)
        {
            return;
        }
        int ifPetHited = ( int )obj;

        SetNextState(PetState.HITED, 5);
        DHNotificationCenter.instance.PostNotification("OnPetHPUI", ifPetHited);

        StartCoroutine("OnBlinkTime");

    }


    /// <summary>
    /// m_bDead guards against a second death notification. It is set only after the fall component
    /// and OnDeadTime have started. IDLE, FOLLOW, CHASE_PLAYER and CLOSE_TO_ENEMY check it on
    /// entry.
    /// </summary>
    private void OnPetDie(object obj)
    {
        if (m_bDead)
        {
            return;
        }
        m_bSubWarriorDead = true;

        Debug.Log("m_Transform :" + m_Transform);

        // The agent is disabled first, so navigation stops moving the transform while the fall
        // plays.
        this.agent.enabled = false;

        m_Transform.gameObject.AddComponent<DHBirdFallDown>().SetAnimTrans(m_Dummy_Animation) ;

        Debug.LogWarning("OnSubWarriorPlayer Die");
        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);
        StartCoroutine("OnDeadTime");
        m_bDead = true;
        // An fHP below zero only logs here; this method destroys nothing.
        if (fHP < 0)
        {
            Debug.LogWarning("Destory ---------------------");
        }
    }
    /// <summary>
    /// After a 0.25 s pause, plays CUTE each frame for 3 s and then moves to IDLE. On timeout it
    /// calls NextState itself and breaks out, so the NextState after the loop only runs if another
    /// state replaced CUTE first.
    /// </summary>
    IEnumerator CUTE_STATE()
    {
        yield return new WaitForSeconds(.25f);
        float fTime = Time.time + 3f;
        while (this.eCurrentState == PetState.CUTE)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);
            if(fTime -Time.time < 0)
            {
                SetNextState(PetState.IDLE, 4);
                NextState(0);
                yield break;
            }     
            yield return new WaitForEndOfFrame();
        }
        NextState(0);
    }

    IEnumerator IDLE_STATE()
    {
        // Random.Range with int arguments excludes the upper bound, so the idle spell before CUTE
        // outside gameplay lasts 5, 6 or 7 seconds.
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);
        if (m_bDead)
        {
            yield return null;
            ;
        }
        else
        {
            // if not in stage then stop agent
            if(!bInGamePlay)
            {
                agent.enabled = false;
            }
            // Stop(true) halts the agent on entering IDLE, and it is only called when the agent is
            // enabled.
            if (agent.enabled)
            {
                agent.Stop(true);
            }
            yield return new WaitForEndOfFrame();

            int radius = 4;
            while (eCurrentState == PetState.IDLE)
            {
                if (!bInGamePlay)
                {
                    if(fTime - Time.time <0)
                    {
                        SetNextState(PetState.CUTE,4);
                    }else
                    {
                        m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                    }
                }
                else
                {
                    m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, 3);
                }

                if (targetPlayer != null)
                {
                    // Turns gradually toward the player's own facing, not toward the player. With
                    // deltaTime*2 as the factor, each frame at 60 fps closes about 3% of the
                    // remaining angle.
                    m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);

                    // Beyond _idleDistanceSquared the pet follows; within it, the pet searches a
                    // radius of 4 for an "enemy" target and closes in on any it finds.
                    if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
                    {
                        SetNextState(PetState.FOLLOW,4);
                        yield return new WaitForEndOfFrame();

                    }else
                    {
                        

                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                        if (targetEnemy != null)
                        {
                        
                            SetNextState(PetState.CLOSE_TO_ENEMY,0);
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
    /// Runs to the player each frame until the squared distance drops under _chaseToFollowDistance,
    /// then hands over to FOLLOW. ATTACK uses the same threshold to enter this state.
    /// </summary>
    IEnumerator CHASE_PLAYER_STATE()
    {
        if (m_bDead)
        {
            yield return null;
            ;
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
                    SetNextState(PetState.FOLLOW, 5);
                }

                yield return new WaitForEndOfFrame();
            }
            NextState(0);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();

    }
    /// <summary>
    /// Heads for targetEnemy until it is within 1 unit (1.0 squared), then switches to ATTACK. If
    /// the enemy reference becomes null, it drops back to IDLE.
    /// </summary>
    IEnumerator CLOSE_TO_ENEMY_STATE()
    {
        if (m_bDead)
        {
            yield return null;
            ;
        }
        else
        {
            while (eCurrentState == PetState.CLOSE_TO_ENEMY)
            {
                if (targetEnemy == null)
                {
                    SetNextState(PetState.IDLE, 5);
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
                        SetNextState(PetState.ATTACK, 5);
                    }

                }

                yield return new WaitForEndOfFrame();
            }
            NextState(0);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Requires targetPlayer to be set. Moves to the player each frame and switches to IDLE once
    /// within _idleDistanceSquared. Until then, any enemy within radius 4 switches it to
    /// CLOSE_TO_ENEMY.
    /// </summary>
    IEnumerator FOLLOW_STATE()
    {


        if (!m_bDead)
        {
            yield return new WaitForEndOfFrame();
            int radius = 4;
            while (eCurrentState == PetState.FOLLOW)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSquared = difference.sqrMagnitude;
                agent.SetDestination(targetPlayer.position);
                LookAtTarget();
                if (distanceSquared < _idleDistanceSquared)
                {
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    

                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                    if (targetEnemy != null)
                    {
                        
                        SetNextState(PetState.CLOSE_TO_ENEMY,0);
                    }
                    
                    
                }
                yield return new WaitForEndOfFrame();
            }
            NextState(700);
            yield return new WaitForEndOfFrame();
        }

    }
    /// <summary>
    /// While approaching an enemy, the pet looks straight at it with full pitch, or at the player
    /// if the enemy is gone. Otherwise it faces the player and keeps only the yaw, so it stays
    /// level when the player is higher or lower.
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
            m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
        }
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Plays HIT for one frame and then sets ATTACK, so the loop ends on its next check and the pet
    /// strikes back after each hit.
    /// </summary>
    IEnumerator HITED_STATE()
    {
        while (eCurrentState == PetState.HITED)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
            yield return new WaitForEndOfFrame();
            SetNextState(PetState.ATTACK, 5);
        }
        NextState(0);
    }

    /// <summary>
    /// Each pass plays ATTACK, refreshes one cached distance, faces the enemy, stops the agent and
    /// waits one clip length. It then chooses between attacking again, chasing the player or
    /// closing in. With no enemy it switches to FOLLOW.
    /// </summary>
    IEnumerator ATTACK_STATE()
    {
        AttackCount = 0;
        m_bAttacked = false;
        // isSwitch alternates which distance is refreshed: the enemy distance on odd swings and
        // the player distance on even swings. Each decision therefore uses one fresh value and one
        // that is up to a swing old. The first swing uses the player distance measured before the
        // loop.
        bool isSwitch = true;
        Vector3 Distance = Vector3.zero;
        float distancePetToEnemy = 0f;
        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }
        Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;
        
        while (eCurrentState == PetState.ATTACK)
        {
            if (targetEnemy == null)
            {
                SetNextState(PetState.FOLLOW, 5);
            }
            else
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);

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
                isSwitch = !isSwitch;


                Vector3 direction = Distance.normalized;
                // Faces along the latest enemy offset including its y part, so the pet pitches
                // toward enemies above or below it.
                m_Transform.rotation = Quaternion.LookRotation(direction);

                // stop moving while attacking

                if (agent.enabled)
                {
                    agent.Stop(true);
                }
                // The wait comes from the clip length, so a longer attack animation slows the
                // swing rate.
                float fdelatim = m_PetAnimation.GetAnimTime(PetAnimatoin.ATTACK);
                yield return new WaitForSeconds(fdelatim);
                AttackCount++;
                // The count runs 1, then 2, which sets the flag and resets it to 0. m_bAttacked
                // turns true on the second swing and stays true until ATTACK_STATE restarts.
                if (AttackCount > 1)
                {
                    m_bAttacked = true;
                    AttackCount = 0;
                }

                // The player check wins over the enemy check: if both are too far, the pet chases
                // the player.
                if (distancPetToPlayer > _chaseToFollowDistance)
                {
                    SetNextState(PetState.CHASE_PLAYER, 5);
                }
                else if(distancePetToEnemy>_AttackDistanceSquared)
                {
                    SetNextState(PetState.CLOSE_TO_ENEMY, 5);
                }

            }

            yield return new WaitForEndOfFrame();
        }
        NextState(0);
    }
}
