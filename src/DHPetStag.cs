/*
 * Drives a stag pet as a coroutine state machine built on PetAIBase. Initialize copies the
 * selected pet's stats from DHPetInfo, sets up a NavMeshAgent, subscribes to hit and death
 * notifications and requests CUTE as the first state. The *_STATE coroutines loop once per frame
 * while eCurrentState still matches their state, request the next state through SetNextState, and
 * usually call NextState when their loop ends. In gameplay the pet moves through IDLE, FOLLOW,
 * CLOSE_TO_ENEMY, ATTACK and CHASE_PLAYER around targetPlayer and targetEnemy. Outside gameplay
 * the agent is disabled and IDLE returns to CUTE after a timeout. Exit removes the two observers
 * that Initialize adds.
 */
using UnityEngine;
using System.Collections;

public class DHPetStag : PetAIBase {

	/// <summary>
	/// Swings counted in the current ATTACK_STATE run; reset to 0 on entry and after every second
	/// swing.
	/// </summary>
	private int		AttackCount;
	/// <summary>
	/// Turns true once two 0.5 s swings have finished in the current ATTACK_STATE run, and is
	/// cleared again on the next entry.
	/// </summary>
	private bool	m_bAttacked;
	
	public override void Initialize()
	{
		// These six non-combat modes mark the pet as outside gameplay, and any other mode counts
		// as gameplay.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.MODE_NONE || 
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
			bInGamePlay = false;
		else
			bInGamePlay = true;
		
		// This is a squared distance, compared against sqrMagnitude in ATTACK_STATE. A value of
		// 1.75 means the pet leaves ATTACK once the enemy is farther than about 1.32 units.
		_AttackDistanceSquared = 1.75f;
		
		// A level of 0 or below is raised to 1.
		if(m_Lv <= 0) m_Lv = 1;
		// A negative selected pet ID is clamped to 0 in the shared DHGlobal itself, so later
		// readers of the global also see 0.
		if(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0) SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0; 
		
		// The copies below read DHPetInfo only after Pet_UpdateAbility has run for the selected
		// ID, so this call must stay first.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		Attack				= DHPetInfo.iAtk;
		Critical			= DHPetInfo.fCritical;
		fDef				= DHPetInfo.iDef;
		fHP					= DHPetInfo.iHealth;
		
		m_ePetProperty		= DHPetInfo.m_ePetProperty;
		
		fAtkUpToPlayer		= DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer		= DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer		= DHPetInfo.fHpUpToPlayer;

		// The state coroutines call PetAnimation on this component without a null check, so it
		// must sit on the same GameObject.
		m_PetAnimation		= GetComponent<DHPetStagAnimation>();
        
		m_Transform			= transform;
		
		// The agent is looked up by its type name. When none exists, one is added and fetched
		// again, so agent is non-null after this block.
		agent				= (NavMeshAgent) GetComponent("NavMeshAgent");
 	 	
    	if (agent == null)
    	{
			gameObject.AddComponent<NavMeshAgent>();
			agent	 = (NavMeshAgent) GetComponent("NavMeshAgent");
    	}
		// Outside gameplay the agent stays disabled, and IDLE_STATE disables it again on each
		// entry.
		if(!bInGamePlay)
		{
			agent.enabled = false;
		}
		else
		{
			agent.enabled = true;
		}

        // Shader.Find returns null for a name it cannot resolve; the three results are kept in
        // inherited fields.
        originshader = Shader.Find("Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        DissolveShader = Shader.Find("LansaDex/DisSolve");
        // Both handlers are registered by notification name, and Exit removes them under the same
        // two names.
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(OnPetHited), "OnPetHited");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, new DungeonDLL.DHNotificationCenter.NTCFunction(OnPetDie), "OnPetDie");

        SetNextState(PetState.CUTE, 4);
        NextState((int)PetState.NONE);

        // Started by string name, so StopCoroutine with the same string or StopAllCoroutines can
        // end it.
        StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{
        // These names must match the strings passed to AddObserver in Initialize exactly.
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

    private void OnPetHited( object obj)
    {
        // Hits that arrive after death are ignored, so a dead pet neither changes state nor posts
        // HP updates.
        if (m_bDead)
            return;

        // The payload must be a boxed int; any other type makes this unboxing cast throw
        // InvalidCastException.
        int HitDamage = (int)obj;
        SetNextState(PetState.HITED, 5);
        // The damage is forwarded unchanged to OnPetHPUI listeners; this method does not change
        // fHP itself.
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetHPUI", HitDamage);

        // A new coroutine starts on every hit, so rapid hits can run several OnBlinkTime
        // coroutines at once.
        StartCoroutine("OnBlinkTime");
    }

    private void OnPetDie(object obj )
    {
        // With this guard the death sequence runs only once, even if OnPetDie is posted
        // repeatedly. The payload is ignored.
        if (m_bDead)
            return;

        m_bSubWarriorDead = true;
        Debug.LogWarning("OnSubWarriorPlayer Die");

        // DIE01 starts before m_bDead is set below. Both happen in the same call, so no frame
        // passes between them.
        m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, 1);

        StartCoroutine("OnDeadTime");

        m_bDead = true;

        // A negative fHP only logs a warning; nothing is destroyed here.
        if (fHP < 0)
        {
            Debug.LogWarning("Destory ---------------------");
        }
    }

	IEnumerator CUTE_STATE()
	{
        // The timer starts after this wait, so CUTE lasts about 3.25 s. For example, a pet
        // entering at t = 10 gets fTime = 13.25, and the first frame after that requests IDLE.
        yield return new WaitForSeconds(0.25f);

        float fTime = Time.time + 3;

        while (eCurrentState == PetState.CUTE)
        {

            m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, 3);

            // On timeout the coroutine calls NextState itself, and yield break skips the NextState
            // after the loop, so NextState runs only once.
            if (fTime - Time.time < 0)
            {

                SetNextState(PetState.IDLE, 4);

                NextState((int)PetState.NONE);
                yield break;
            }

            yield return new WaitForEndOfFrame();
        }
        // Reached when eCurrentState changed away from CUTE before the timeout.
        NextState((int)PetState.NONE);
	}

    IEnumerator IDLE_STATE()
    {
        // Random.Range with int arguments excludes its upper bound, so the timeout is 5, 6 or 7
        // whole seconds. It is used only outside gameplay.
        float fTime = Time.time + UnityEngine.Random.Range(5, 8);

        // A dead pet yields one frame and ends without requesting another state.
        if (m_bDead == true)
        {
            yield return null;
        }
        else
        {
            // Outside gameplay the agent is disabled here, so the Stop call below runs only during
            // gameplay.
            if (!bInGamePlay)
            {
                agent.enabled = false;
            }

            if (agent.enabled == true)
            {
                // Stop halts the agent so the pet does not keep moving toward a destination set by
                // an earlier state.
                agent.Stop(true);
            }

            yield return new WaitForEndOfFrame();

            // Enemies are searched for within 4 units of the pet, the same radius FOLLOW_STATE
            // uses.
            int radius = 4;

            while (eCurrentState == PetState.IDLE)
            {
                // Outside gameplay, IDLE requests CUTE after the timeout, which gives a CUTE,
                // IDLE, CUTE cycle. During gameplay it keeps looping the IDLE animation with no
                // timeout.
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

                // Distance to the player is checked before any enemy search, so catching up takes
                // priority over fighting. Without a targetPlayer the pet only idles.
                if (targetPlayer != null)
                {
                    if ((targetPlayer.position - m_Transform.position).sqrMagnitude > _idleDistanceSquared)
                    {
                        // One Slerp step of deltaTime * 2 turns the pet only part of the way
                        // toward the player's facing. At 1/60 s per frame that is about 3 % of the
                        // angle.
                        m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
                        SetNextState(PetState.FOLLOW, 4);
                        // This extra yield, together with the one at the end of the loop, makes
                        // the loop wait two frames before it rechecks eCurrentState.
                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        // Reached only while the player is within _idleDistanceSquared. A null
                        // result leaves the pet idle, and the search is retried each frame.
                        targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                        if (targetEnemy != null)
                        {
                            m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
                            SetNextState(PetState.CLOSE_TO_ENEMY, (int)PetState.NONE);
                        }
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            // IDLE passes SUBWARRIOR_IDLE to NextState, unlike the NONE that most other states
            // pass.
            NextState((int)PetState.SUBWARRIOR_IDLE);

            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator CHASE_PLAYER_STATE()
    {
        if (m_bDead == true)
        {
            yield return null;
        }
        else
        {
            while (eCurrentState == PetState.CHASE_PLAYER)
            {
                m_PetAnimation.PetAnimation(PetAnimatoin.RUN, 4);

                // targetPlayer is dereferenced without a null check, so CHASE_PLAYER needs a
                // player to be set.
                Vector3 difference = targetPlayer.position - m_Transform.position;
                float distanceSubWarriorToPlayer = difference.sqrMagnitude;

                // The destination is refreshed every frame, so the agent tracks a moving player.
                agent.SetDestination(targetPlayer.position);

                LookAtTarget();

                // Both sides of this comparison are squared, so _chaseToFollowDistance holds a
                // squared distance. Once the pet is inside it, the pet hands over to FOLLOW.
                if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
                {
                    SetNextState(PetState.FOLLOW, 5);
                }

                yield return new WaitForEndOfFrame();
            }

            NextState((int)PetState.NONE);

            yield return new WaitForEndOfFrame();
        }

        // This final yield runs after either branch, so the coroutine always ends one frame later.
        yield return new WaitForEndOfFrame();
    }

    IEnumerator CLOSE_TO_ENEMY_STATE()
    {
        if (m_bDead == true)
        {
            yield return null;
        }
        else
        {
            while (eCurrentState == PetState.CLOSE_TO_ENEMY)
            {
                // Unity's == also reports a destroyed enemy as null, so a killed target sends the
                // pet back to IDLE.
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

                    // ATTACK is entered using _EnemyDistanceSquared but left using
                    // _AttackDistanceSquared, so the two thresholds are separate.
                    if (distanceSquared < _EnemyDistanceSquared)
                    {
                        SetNextState(PetState.ATTACK, 5);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            NextState((int)PetState.NONE);

            yield return new WaitForEndOfFrame();
        }
    }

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

                // The destination is offset 1.75 units along world X, so the pet walks to the
                // player's side rather than onto the player. The idle check below still measures
                // to the player's own position.
                agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0, 0));

                // Within idle range the pet returns to IDLE. Otherwise an enemy within radius 4
                // sends it to CLOSE_TO_ENEMY, so FOLLOW scans for enemies only while the pet is
                // still far from the player.
                if (distanceSquared < _idleDistanceSquared)
                {
                    SetNextState(PetState.IDLE, 5);
                }
                else
                {
                    targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

                    if (targetEnemy != null)
                    {
                        SetNextState(PetState.CLOSE_TO_ENEMY, (int)PetState.NONE);
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            // FOLLOW passes SUBWARRIOR_IsFollow to NextState when its loop ends.
            NextState((int)PetState.SUBWARRIOR_IsFollow);

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// While approaching, the pet faces the enemy directly, including any height difference. In
    /// other states it faces the player on the horizontal plane only.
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
                // A missing enemy falls back to the player, but without the yaw-only flattening.
                m_Transform.LookAt(targetPlayer);
            }
        }
        else
        {
            m_Transform.LookAt(targetPlayer);
            // Keeps only the yaw, so a player standing higher or lower does not tilt the pet.
            m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
        }
    }

    void OnDrawGizmos()
    {

    }

    IEnumerator HITED_STATE()
    {
        // Plays HIT for one frame and then requests ATTACK. If eCurrentState is still HITED at the
        // next check, the loop repeats both the animation and the request.
        while (eCurrentState == PetState.HITED)
        {
            m_PetAnimation.PetAnimation(PetAnimatoin.HIT, 2);
            yield return new WaitForEndOfFrame();
            SetNextState(PetState.ATTACK, 5);
        }

        NextState((int)PetState.NONE);
    }

    IEnumerator ATTACK_STATE()
    {
        // Both counters reset on every entry, so m_bAttacked reflects only the current attack run.
        AttackCount = 0;

        m_bAttacked = false;

        bool isSwitch = true;

        Vector3 Distance = Vector3.zero;

        float distancePetToEnemy = 0f;

        // With no enemy at entry, Distance stays zero and the enemy distance reads 0.
        if (targetEnemy != null)
        {
            Distance = targetEnemy.position - m_Transform.position;
            distancePetToEnemy = Distance.sqrMagnitude;
        }

        // targetPlayer must be set, because it is read here without a null check.
        Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
        float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

        
        while (eCurrentState == PetState.ATTACK)
        {
            // targetEnemy가 죽었을 경우
            if (targetEnemy == null)
            {
                SetNextState(PetState.FOLLOW, 5);
            }
            else
            {

                m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, 5);

                // The two distances are refreshed on alternate passes: pass 1 updates the enemy
                // distance, pass 2 the player distance, pass 3 the enemy again. Each value can
                // therefore be about one pass old.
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

                // The pet faces along the last measured enemy offset, which can lag the enemy's
                // position by up to one pass.
                m_Transform.rotation = Quaternion.LookRotation(direction);

                // Stopping the agent on every pass keeps the pet in place while it swings.
                agent.Stop(true);

                // This wait sets the swing rate. The distances checked below were measured before
                // it, so they are at least 0.5 s old.
                yield return new WaitForSeconds(0.5f);
                AttackCount++;

                // Pass 1 makes AttackCount 1. Pass 2 makes it 2, which is over 1, so m_bAttacked
                // turns true and the count restarts at 0.
                if (AttackCount > 1)
                {
                    m_bAttacked = true;
                    AttackCount = 0;
                }

                // Falling behind the player takes priority: the enemy distance is checked only
                // within _chaseToFollowDistance. For example, an enemy 1.5 units away gives 2.25 >
                // 1.75, which sends the pet back to CLOSE_TO_ENEMY.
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

        NextState((int)PetState.NONE);
    }
		

}
