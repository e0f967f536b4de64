/*
 * Drives a rhinoceros pet through the same coroutine state machine as DHPetOwl: CUTE, IDLE,
 * FOLLOW, CHASE_PLAYER, CLOSE_TO_ENEMY, ATTACK and HITED, each looping per frame until
 * SetNextState replaces it and then calling NextState. Initialize must run first to load stats,
 * set up the NavMeshAgent and observers, and enter CUTE. It differs in taking its animator from
 * its own object, following a point offset from the player, swinging on a fixed timer, and dying
 * without disabling navigation.
 */
using UnityEngine;
using System.Collections;
using System;
using DungeonDLL;

public class DHPetRhinoceros : PetAIBase
{

    /// <summary>
    /// Counts swings in one ATTACK_STATE run and resets after every second swing.
    /// </summary>
    private int AttackCount;
    private bool m_bAttacked;

    public override void Initialize()
    {
        // The listed lobby, store, ranking, selection and inventory modes mark the pet as outside
        // gameplay, which disables its agent.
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

        // Squared threshold: ATTACK returns to CLOSE_TO_ENEMY once the enemy is more than about
        // 1.32 units away.
        this._AttackDistanceSquared = 1.75f;
        if (m_Lv <= 0)
        {
            m_Lv = 1;
        }

        // Clamps a negative selected pet id to 0 before the ability lookup.
        if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
        {
            SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
        }
        // DHPetInfo is updated first and then copied, so these assignments depend on running after
        // Pet_UpdateAbility.
        DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
        Attack = DHPetInfo.iAtk;
        Critical = DHPetInfo.fCritical;
        fDef = DHPetInfo.iDef;
        fHP = DHPetInfo.iHealth;

        m_ePetProperty = DHPetInfo.m_ePetProperty;
        fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
        fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
        fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;

        
        // The animator is read from this same object, so DHPetRhinocerosAnim must sit beside this
        // script.
        m_PetAnimation = GetComponent<DHPetRhinocerosAnim>();

        m_Transform = transform;
        // Adds a NavMeshAgent when none is present and fetches it again, so agent is non-null from
        // here on.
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
        DissolveShader = Shader.Find("HotCake/DisSolve");

        // Exit removes these two names, so both places must stay in step.
        DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");

        DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

        SetNextState(PetState.CUTE, 4);

        NextState(0);

        StartCoroutine("IELateUpdate");
    }

    protected override void Exit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
    }
    
    /// <summary>
    /// Skipped after death. The payload must be a boxed int; it is forwarded to OnPetHPUI as the
    /// pet enters HITED and starts blinking.
    /// </summary>
    private void OnPetHited(object obj)
    {
        if (m_bDead)
        {
            return;
        }
        int ifPetHited = (int)obj;

        SetNextState(PetState.HITED, 5);
        DHNotificationCenter.instance.PostNotification("OnPetHPUI", ifPetHited);

        StartCoroutine("OnBlinkTime");

    }


    /// <summary>
    /// Marks the pet dead, plays DIE01 and starts OnDeadTime. Unlike the owl, it leaves the
    /// NavMeshAgent enabled and adds no fall component.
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
    /// Pauses 0.25 s, plays CUTE for 3 s, then hands over to IDLE. It calls NextState before
    /// breaking out, so the trailing call only covers an earlier state change.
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
        // The integer Range gives 5, 6 or 7 seconds before an out-of-gameplay idle turns cute.
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);
        if (m_bDead)
        {
            yield return null;
            ;
        }
        else
        {
            // if not in stage then stop agent
            if (!bInGamePlay)
            {
                agent.enabled = false;
            }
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
                    if (fTime - Time.time < 0)
                    {
                        SetNextState(PetState.CUTE, 4);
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

                if (targetPlayer != null)
                {   
                   
                    if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
                    {
                        // The turn toward the player's facing happens only on the frame the state
                        // changes, so a rhino idling near the player keeps its heading.
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2);

                        SetNextState(PetState.FOLLOW, 4);
                        
                        yield return new WaitForEndOfFrame();

                    }
                    else
                    {
                        // Searches a radius of 4 for an "enemy" target only while within idle
                        // distance of the player.
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                        if (targetEnemy != null)
                        {
                            m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2); 
                            SetNextState(PetState.CLOSE_TO_ENEMY, 0);
                        }
                    } 
                }

                yield return new WaitForEndOfFrame();
            }
            NextState(900);
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator CHASE_PLAYER_STATE()
    {
        if (m_bDead)
        {
            yield return null;
            ;
        }
        else
        {
            // Runs to the player until under _chaseToFollowDistance squared, then follows.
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
    /// Closes in on targetEnemy and attacks once under _EnemyDistanceSquared; a lost enemy sends it
    /// back to IDLE.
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
    /// Requires targetPlayer. Follows until within idle range, or switches to CLOSE_TO_ENEMY when
    /// an enemy appears within radius 4. It does not call LookAtTarget.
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
                // The destination is offset 1.75 units along world X, regardless of the player's
                // facing. The stop check above still measures to the player's exact position, so
                // the rhino can switch to IDLE before reaching the offset point.
                agent.SetDestination(targetPlayer.position + new Vector3(1.75f,0,0));

                if (distanceSquared < _idleDistanceSquared)
                {
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    

                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                    if (targetEnemy != null)
                    {
                        SetNextState(PetState.CLOSE_TO_ENEMY, 0);
                    }


                }
                yield return new WaitForEndOfFrame();
            }
            NextState(700);
            yield return new WaitForEndOfFrame();
        }

    }
    /// <summary>
    /// Looks at the enemy while closing in, falling back to the player. In other states it faces
    /// the player with yaw only, keeping the body level.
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
    /// Plays HIT for one frame, then switches to ATTACK.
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
    /// Alternates refreshing the enemy and player distances each swing. It stops the agent, waits a
    /// fixed interval, then picks between attacking again, CHASE_PLAYER and CLOSE_TO_ENEMY,
    /// preferring the chase.
    /// </summary>
    IEnumerator ATTACK_STATE()
    {
        AttackCount = 0;
        m_bAttacked = false;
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
                m_Transform.rotation = Quaternion.LookRotation(direction);

                // stop moving while attacking
                agent.Stop(true);
                // The interval is a fixed 0.5 s rather than a clip length, so two swings, and the
                // m_bAttacked flag, take about 1 s plus frame waits.
                yield return new WaitForSeconds(0.5f);

                AttackCount++;
                if (AttackCount > 1)
                {
                    m_bAttacked = true;
                    AttackCount = 0;
                }

                if (distancPetToPlayer > _chaseToFollowDistance)
                {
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
