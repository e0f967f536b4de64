/*
 * Runs a fox pet with a coroutine state machine. Initialize loads the selected pet's stats, finds
 * or adds a NavMeshAgent, registers hit and death observers, and enters IDLE directly. The idle,
 * follow, approach, attack, chase, hit and cute coroutines each loop once per frame while
 * eCurrentState matches and then call NextState. The fox adds its own box trigger through
 * AddBoxCollider and follows a point offset 1.75 units along world x. Its attack cycle takes a
 * fixed 0.5 seconds, and on death it only plays DIE01 and starts OnDeadTime.
 */
using DungeonDLL;
using UnityEngine;
using System.Collections;

public class DHPetFox : PetAIBase
{
	/// <summary>
	/// Out-of-gameplay modes (rank view, lobbies, pet store, inventory, NULL) disable the agent.
	/// IDLE_STATE then alternates IDLE and CUTE instead of chasing enemies.
	/// </summary>
	public override void Initialize()
	{
		//單機   
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY
			|| SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.NULL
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
		// Only the exit threshold from ATTACK is set here: above 1.45 squared (about 1.2 units)
		// the fox goes back to CLOSE_TO_ENEMY. The entry threshold _EnemyDistanceSquared keeps
		// whatever value it already has.
		_AttackDistanceSquared = 1.45f;

		if (m_Lv <= 0)
		{
			m_Lv = 1;
		}

		// A negative selection is clamped to 0 in the shared DHGlobal before the ability lookup.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}

		// The copies below read static DHPetInfo fields that this call fills, so they must stay
		// after it.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		// The animation component sits on this same GameObject.
		m_PetAnimation = GetComponent<DHPetFoxAnimation>();
		m_Transform = transform;
		// Ensures agent is non-null, adding a NavMeshAgent if none is present.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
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
		originshader = Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		DissolveShader = Shader.Find("HotCake/DisSolve");

		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
		// Starts in IDLE with FIXED. The fox reaches CUTE only from IDLE outside gameplay.
		SetNextState(PetState.IDLE, TransType.FIXED);
		NextState();
		StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

	/// <summary>
	/// Adds a trigger box 0.8 by 1.5 by 0.8, centred 0.5 up, only when none exists, so repeated
	/// calls leave an existing collider untouched.
	/// </summary>
	protected override void AddBoxCollider()
	{
		if (m_Transform.GetComponent<BoxCollider>() == null)
		{
			m_Transform.gameObject.AddComponent<BoxCollider>();
			m_Transform.GetComponent<BoxCollider>().center = new Vector3(0, .5f, 0);
			m_Transform.GetComponent<BoxCollider>().size = new Vector3(.8f, 1.5f, .8f);
			m_Transform.GetComponent<BoxCollider>().isTrigger = true;
		}
	}

	private void OnPetHited(object obj)//Hited detection
	{
		if (m_bDead)
		{
			return;
		}
		// The payload must be a boxed int or the cast throws. The amount only goes to OnPetHPUI
		// listeners while the fox switches to HITED and blinks.
		int hpAmount = (int)obj;
		SetNextState(PetState.HITED, TransType.RESPOND);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", hpAmount);
		StartCoroutine("OnBlinkTime");
	}

	private void OnPetDie(object obj)//Death detection
	{
		// m_bDead is set after OnDeadTime starts, and this check turns later death or hit
		// notifications into no-ops.
		if (m_bDead)
		{
			return;
		}
		m_bSubWarriorDead = true;
		Debug.LogWarning("OnSubWarriorPlayer Die");

		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, TransType.RESPOND);

		StartCoroutine("OnDeadTime");
		m_bDead = true;
		if (fHP < 0)
		{
			Debug.LogWarning("Destory ---------------------");
		}
	}

	IEnumerator IDLE_STATE()
	{
		// Int Random.Range excludes 8, so outside gameplay the fox idles 5 to 7 seconds before
		// CUTE.
		float fTime = Time.time + UnityEngine.Random.Range(5, 8);

		// A dead pet yields one frame and stops without calling NextState.
		if (m_bDead)
		{
			yield return null;
			yield break;
		}
		if (!bInGamePlay)
		{
			agent.enabled = false;
		}
		//設定Player和Pet的距離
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
					SetNextState(PetState.CUTE, TransType.ANYSTATE);
				}
				else
				{
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, TransType.ANYSTATE);
				}
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.IDLE, TransType.ANYSTATE);
			}

			if (targetPlayer != null)
			{
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distancePetToPlayer = difference.sqrMagnitude;

				// The fox turns toward the player's facing with a deltaTime * 2 slerp step only on
				// the frame it leaves IDLE, not on every idle frame.
				if (distancePetToPlayer > _idleDistanceSquared)
				{
					m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
					SetNextState(PetState.FOLLOW, TransType.ANYSTATE);
					yield return new WaitForEndOfFrame();
				}
				else
				{
					//find nearest enemy
					targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

					// An enemy within radius 4 is sought only while the fox is inside
					// _idleDistanceSquared of the player.
					if (targetEnemy != null)
					{
						m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
						SetNextState(PetState.CLOSE_TO_ENEMY, TransType.FIXED);
					}
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState(900);
		yield return new WaitForEndOfFrame();
	}

	IEnumerator CHASE_PLAYER_STATE()
	{
		if (m_bDead)
		{
			// A dead pet yields once and then reaches the final yield without calling NextState.
			yield return null;
		}
		else
		{
			while (eCurrentState == PetState.CHASE_PLAYER)
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, TransType.FIXED);

				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distanceSubWarriorToPlayer = difference.sqrMagnitude;

				agent.SetDestination(targetPlayer.position);
				LookAtTarget();

				// _chaseToFollowDistance is compared with a squared distance. The same limit in
				// ATTACK_STATE sends the fox into this state.
				if (distanceSubWarriorToPlayer < _chaseToFollowDistance)
				{

					SetNextState(PetState.FOLLOW, TransType.RESPOND);
				}
				yield return new WaitForEndOfFrame();
			}
			NextState();
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}

	IEnumerator CLOSE_TO_ENEMY_STATE()
	{
		if (m_bDead)
		{
			yield return null;
			yield break;
		}
		while (eCurrentState == PetState.CLOSE_TO_ENEMY)
		{
			// A vanished target sends the fox back to IDLE.
			if (targetEnemy == null)
			{
				SetNextState(PetState.IDLE, TransType.RESPOND);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN, TransType.FIXED);

				Vector3 difference = targetEnemy.position - m_Transform.position;

				float distanceSquared = difference.sqrMagnitude;

				agent.SetDestination(targetEnemy.position);
				LookAtTarget();

				// Entry into ATTACK uses _EnemyDistanceSquared, which this class does not set.
				if (distanceSquared < _EnemyDistanceSquared)
				{
					SetNextState(PetState.ATTACK, TransType.RESPOND);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState();
		yield return new WaitForEndOfFrame();
	}

	IEnumerator FOLLOW_STATE()
	{
		if (m_bDead)
		{
			yield break;
		}
		//設定Player和Pet的距離
		yield return new WaitForEndOfFrame();
		int radius = 4;
		while (eCurrentState == PetState.FOLLOW)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.RUN, TransType.FIXED);

			Vector3 difference = targetPlayer.position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;
			// The agent aims 1.75 units along world x from the player, but the IDLE check below
			// still measures to the player's own position. This state never calls LookAtTarget.
			agent.SetDestination(targetPlayer.position + new Vector3(1.75f, 0.0f, 0.0f));

			if (distanceSquared < _idleDistanceSquared)
			{
				SetNextState(PetState.IDLE, TransType.RESPOND);
			}
			else
			{
				//find nearest enemy
				targetEnemy = DHUtility.FindNearestTarget(m_Transform, radius, "enemy");

				if (targetEnemy != null)
				{
					SetNextState(PetState.CLOSE_TO_ENEMY, TransType.FIXED);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState(700);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Faces the enemy in CLOSE_TO_ENEMY, or the player if the enemy is gone. Elsewhere it faces
	/// the player and keeps only the y rotation, so the fox stays level.
	/// </summary>
	private void LookAtTarget()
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

	/// <summary>
	/// Waits 0.25 seconds, plays CUTE for 3 seconds, then requests IDLE and calls NextState. The
	/// yield break keeps the trailing NextState from running a second time. This is the only state
	/// here declared protected virtual.
	/// </summary>
	protected virtual IEnumerator CUTE_STATE()
	{
		yield return new WaitForSeconds(0.25f);
		float fTime = Time.time + 3f;
		while (eCurrentState == PetState.CUTE)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE, TransType.ANYSTATE);

			if (fTime - Time.time < 0)
			{
				SetNextState(PetState.IDLE, TransType.ANYSTATE);
				NextState();
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}

	private void OnDrawGizmos()
	{
	}



	IEnumerator HITED_STATE()
	{
		// One frame of HIT, then ATTACK is requested, so a hit leads into an attack or, with no
		// enemy set, on to FOLLOW.
		while (eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT, TransType.ANYWAY);

			yield return new WaitForEndOfFrame();
			SetNextState(PetState.ATTACK, TransType.RESPOND);
		}
		NextState();
	}

	/// <summary>
	/// Reset on each ATTACK entry. The second completed cycle sets m_bAttacked and zeroes the
	/// count: 0 to 1, then 1 to 2, which sets the flag and returns to 0.
	/// </summary>
	private int AttackCount = 0;
	private bool m_bAttacked = false;
	IEnumerator ATTACK_STATE()
	{

		AttackCount = 0;
		m_bAttacked = false;
		// Cycles alternate between refreshing the enemy offset and the player offset, starting
		// with the enemy.
		bool isSwitch = true;
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0.0f;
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
				SetNextState(PetState.FOLLOW, TransType.RESPOND);
			}
			else
			{
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK, TransType.RESPOND);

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

				// Turns to face along the stored enemy offset.
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);

				agent.Stop(true);

				// The fox uses a fixed half-second cycle instead of the clip length.
				yield return new WaitForSeconds(0.5f);// Animation time
				AttackCount++;

				if (AttackCount > 1)//攻擊 2 次傷害
				{
					m_bAttacked = true;
					AttackCount = 0;
				}
				// Player distance is checked first, so losing the player outranks the enemy
				// stepping out of the 1.45 squared range. If neither applies, another cycle
				// starts.
				if (distancPetToPlayer > _chaseToFollowDistance)
				{
					SetNextState(PetState.CHASE_PLAYER, TransType.RESPOND);
				}
				else if (distancePetToEnemy > _AttackDistanceSquared)
				{
					SetNextState(PetState.CLOSE_TO_ENEMY, TransType.RESPOND);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
}
