/*
 * Drives a goat pet through coroutine states: CUTE, IDLE, FOLLOW, CHASE_PLAYER, CLOSE_TO_ENEMY,
 * ATTACK and HITED. Each state loops once per frame while eCurrentState still names it, then calls
 * NextState. Initialize copies the selected pet's stats from DHPetInfo, sets up the NavMeshAgent
 * and shaders, registers the hit and death observers, and starts in CUTE. The states share
 * targetPlayer, targetEnemy and squared-distance thresholds from PetAIBase: IDLE and FOLLOW look
 * for an enemy within radius 4, CLOSE_TO_ENEMY walks to it, and ATTACK strikes every half second.
 * Exit removes the two observers Initialize adds.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPetGoat : PetAIBase 
{
	/// <summary>
	/// Counts strikes within one ATTACK_STATE run; it is reset to 0 on entry and again after every
	/// second strike.
	/// </summary>
	private int AttackCount;
	/// <summary>
	/// Set once two strikes have landed in the current ATTACK_STATE run, and cleared each time that
	/// state starts.
	/// </summary>
	private bool m_bAttacked;

	public DHPetGoat()
	{
	}

	/// <summary>
	/// Must run before any state coroutine, because it assigns m_Transform, m_PetAnimation and
	/// agent, which the states dereference without null checks.
	/// </summary>
	public override void Initialize()
	{
		// If the current level is not dungeon, it'll not be affected by player.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NONE ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
			SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY )
		{
			bInGamePlay = false;
		}
		else
		{
			bInGamePlay = true;
		}

		// Compared against squared distances in ATTACK_STATE, so 1.75 means a real distance of
		// about 1.32 units.
		_AttackDistanceSquared = 1.75f;

		// A zero or negative level is raised to 1.
		if(m_Lv <= 0)
		{
			m_Lv = 1;
		}
		// A negative selected pet ID is clamped to 0 and written back to the global before it is
		// used for the stat lookup.
		if(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}
		
		// Refreshes DHPetInfo for the selected pet; the stat copies below read DHPetInfo, so this
		// call has to come first.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);

		// 기본능력치
		Attack 	= DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef 	= DHPetInfo.iDef;
		fHP 	= DHPetInfo.iHealth;

		m_ePetProperty 	= DHPetInfo.m_ePetProperty;
		// Bonuses this pet grants the player, copied alongside the pet's own stats.
		fAtkUpToPlayer	= DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer	= DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer	= DHPetInfo.fHpUpToPlayer;

		m_PetAnimation 	= 	gameObject.GetComponent<DHPetGoatAnimation>();
		m_Transform 	= 	transform;
		// Looking the agent up by type name gives null when none exists, so one is added and
		// fetched again; every later state calls agent directly.
		agent 			= 	(UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");

		if(agent == null)
		{
			gameObject.AddComponent<UnityEngine.NavMeshAgent>();
			agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
		}
		// Outside gameplay the agent is disabled, so the pet does not path on the nav mesh in
		// menus.
		if(bInGamePlay == false)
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

		// Observers are keyed by notification name; Exit removes these same two names.
		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");

		// Starts the state machine in CUTE; IELateUpdate then runs alongside it.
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
	/// The payload is unboxed as an int, so a payload of any other type throws here. A hit switches
	/// to HITED, forwards the damage to the HP UI and starts the blink coroutine.
	/// </summary>
	void OnPetHited( object obj )
	{
		if(m_bDead == true)
			return;

		int damage = (int)obj;
		
		SetNextState(PetState.HITED, 5);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", damage);
		
		StartCoroutine("OnBlinkTime");
	}

	/// <summary>
	/// The death sequence runs once: m_bDead blocks later calls here, in OnPetHited and in the
	/// states that check it.
	/// </summary>
	void OnPetDie( object obj )
	{
		if(m_bDead == true)
			return;


		m_bSubWarriorDead = true;
		Debug.LogWarning("OnSubWarriorPlayer Die");

		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01,1);
		StartCoroutine("OnDeadTime");
		m_bDead = true;
		if(fHP<0)
		{
			Debug.LogWarning("Destory ---------------------");
		}
	}

	/// <summary>
	/// Waits a quarter second, then plays CUTE for 3 seconds before going to IDLE; entered at t=10,
	/// fTime becomes 13.25 and the switch happens on the first frame after that.
	/// </summary>
	IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds(0.25f);
		
		float fTime = Time.time+3.0f;
		while(eCurrentState == PetState.CUTE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE,3);

			if(fTime-Time.time < 0.0f)
			{
				SetNextState(PetState.IDLE, 4);
				NextState(0);
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
		// Reached only when something else changed the state while CUTE was playing.
		NextState(0);
	}

	IEnumerator IDLE_STATE()
	{
		// Random.Range with int arguments excludes the upper bound, so the menu idle lasts 5, 6 or
		// 7 seconds before CUTE returns.
		float fTime = Time.time + Random.Range(5,8);

		if(m_bDead == true)
		{
			yield return null;
		}
		else
		{
			// The agent is re-disabled in menu modes, and Stop is called only on an agent that is
			// still enabled.
			if(bInGamePlay == false)
			{
				agent.enabled = false;
			}
			if(agent.enabled)
			{
				agent.Stop(true);
			}
			yield return new WaitForEndOfFrame();
			
			// Search radius passed to FindNearestTarget when scanning for enemies.
			int radius = 4;
			
			while(eCurrentState == PetState.IDLE)
			{
				// Only menu modes cycle back to CUTE after the timer; in gameplay the pet idles
				// until the player moves away or an enemy appears.
				if(bInGamePlay == false)
				{
					if(fTime-Time.time<0.0f)
					{
						SetNextState(PetState.CUTE,4);
					}
					else
					{
						m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);
					}
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);
				}
				
				// Distance checks are skipped while targetPlayer is unassigned.
				if(targetPlayer != null)
				{
					float distanceSquared		  = (targetPlayer.position - m_Transform.position).sqrMagnitude;
				
					// Squared distances avoid a square root; beyond _idleDistanceSquared the pet
					// turns toward the player's facing and switches to FOLLOW.
					if(distanceSquared > _idleDistanceSquared)
					{
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
						SetNextState(PetState.FOLLOW, 4 );	
						yield return new WaitForEndOfFrame();
					}
					else
					{
						// Enemies are searched for only while the pet is near the player, so it
						// does not wander off from a distance to fight.
						targetEnemy = DHUtility.FindNearestTarget( m_Transform, radius, "enemy");
						if(targetEnemy != null)
						{
							m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2f);
							SetNextState( PetState.CLOSE_TO_ENEMY, 0 );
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
	/// Runs straight at the player's position each frame until the squared distance falls below
	/// _chaseToFollowDistance, then hands over to FOLLOW.
	/// </summary>
	IEnumerator CHASE_PLAYER_STATE()
	{
		if(m_bDead == true) {
			yield return null;
		}
		else {
		
		while ( eCurrentState == PetState.CHASE_PLAYER )
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
			
			Vector3 difference	     	 = targetPlayer.position - m_Transform.position;
			float distanceSubWarriorToPlayer = difference.sqrMagnitude;
			
			agent.SetDestination( targetPlayer.position );
			LookAtTarget();
			

			if ( distanceSubWarriorToPlayer < _chaseToFollowDistance )
			{
				SetNextState( PetState.FOLLOW, 5 );
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState(0);
		
		yield return new WaitForEndOfFrame();
	}
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Paths to targetEnemy each frame and faces it through LookAtTarget; inside
	/// _EnemyDistanceSquared it switches to ATTACK, and it drops back to IDLE once the enemy
	/// reference is gone.
	/// </summary>
	IEnumerator CLOSE_TO_ENEMY_STATE()
	{

		
		if(m_bDead == true) {
			yield return null;
		}
		else {
		while ( eCurrentState == PetState.CLOSE_TO_ENEMY )
		{
			if(targetEnemy == null)
			{
				SetNextState(PetState.IDLE, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
				
				Vector3 difference	       = targetEnemy.position - m_Transform.position;
				float distanceSquared	   = difference.sqrMagnitude;
				
				agent.SetDestination( targetEnemy.position );
				LookAtTarget();
				
				if ( distanceSquared < _EnemyDistanceSquared )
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

	IEnumerator FOLLOW_STATE()
	{
		if(m_bDead == false)
		{
			yield return new WaitForEndOfFrame();
			
			int radius = 4;
			
			while ( eCurrentState == PetState.FOLLOW )
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
				
				Vector3 difference	   = targetPlayer.position - m_Transform.position;
				float distanceSquared  = difference.sqrMagnitude;
				
				// The destination is offset 1.75 units along world X, so the pet trails beside the
				// player rather than running into them.
				agent.SetDestination( targetPlayer.position+new Vector3(1.75f,0,0) );

				// Near enough to the player it idles; otherwise it keeps scanning for an enemy
				// while following.
				if ( distanceSquared < _idleDistanceSquared )
				{
					SetNextState(PetState.IDLE, 5);
				}
				else
				{
					targetEnemy = DHUtility.FindNearestTarget( m_Transform, radius, "enemy");
					if(targetEnemy != null)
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
	/// In CLOSE_TO_ENEMY it faces the enemy, or the player if the enemy is gone. Otherwise it faces
	/// the player and keeps only the yaw, so the pet stays upright when the player stands higher or
	/// lower.
	/// </summary>
	void LookAtTarget()
	{
		if(GetCurrentState(PetState.CLOSE_TO_ENEMY))
		{
			if(targetEnemy != null)
			{
				m_Transform.LookAt( targetEnemy );	
			}
			else
			{
				m_Transform.LookAt( targetPlayer );
			}
		}
		else
		{
			m_Transform.LookAt( targetPlayer );	
			m_Transform.rotation = Quaternion.Euler(0,m_Transform.rotation.eulerAngles.y,0);
		}
	}

	void OnDrawGizmos()
	{

	}

	/// <summary>
	/// Plays the hit animation for one frame, then requests ATTACK, so a pet that is hit strikes
	/// back.
	/// </summary>
	IEnumerator HITED_STATE() 
	{
	
		while(eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT,2);
			
			yield return new WaitForEndOfFrame();
			
			SetNextState( PetState.ATTACK, 5 );
		}
		
		NextState(0);
	}
	
	/// <summary>
	/// Each half-second strike refreshes either the enemy distance or the player distance,
	/// alternating through isSwitch, so each value is up to one strike old. After each strike the
	/// pet chases the player if the player is beyond _chaseToFollowDistance, otherwise closes in if
	/// the enemy is beyond _AttackDistanceSquared, otherwise strikes again.
	/// </summary>
	IEnumerator ATTACK_STATE()
	{
		AttackCount = 0;
		m_bAttacked = false;
	
		bool isSwitch = true;

		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0f;

		// Initial distances. With no enemy, Distance stays zero and the loop goes straight to
		// FOLLOW.
		if(targetEnemy != null)
		{
			Distance = targetEnemy.position - m_Transform.position;
			distancePetToEnemy = Distance.sqrMagnitude;
		}

		Vector3 PlayerBtnPet = targetPlayer.position - m_Transform.position;
		float distancPetToPlayer = PlayerBtnPet.sqrMagnitude;

		while ( eCurrentState == PetState.ATTACK )
		{
			if(targetEnemy == null)
			{
				SetNextState(PetState.FOLLOW, 5);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK,5);
				
				if(isSwitch == true)
				{		
					if(targetEnemy == null)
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
				
				// Distance is refreshed only on enemy turns, so on player turns the pet keeps
				// facing the last known enemy direction.
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);
				
				// Stops the agent so the pet stands still through the strike wait.
				agent.Stop(true);
				
				yield return new WaitForSeconds(0.5f);
				
				AttackCount++;
				// With this reset AttackCount runs 1, 2→0, 1, 2→0, which sets m_bAttacked on every
				// second strike.
				if(AttackCount > 1)
				{
					m_bAttacked = true;
					AttackCount = 0;
				}
				
				// The player distance is checked first, so keeping up with the player wins over
				// pursuing an enemy.
				if(distancPetToPlayer > _chaseToFollowDistance)
				{
					SetNextState(PetState.CHASE_PLAYER, 5 );
				}
				else if(distancePetToEnemy > _AttackDistanceSquared)
				{
					SetNextState(PetState.CLOSE_TO_ENEMY, 5 );	
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState(0);
	}	

}
