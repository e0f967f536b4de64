/*
 * Drives an eagle pet as a coroutine state machine. Initialize loads the selected pet's stats,
 * sets up a NavMeshAgent and hit/death observers, and enters CUTE. Each X_STATE coroutine runs
 * once per frame while eCurrentState matches: it plays an animation, checks distances, requests a
 * new state with SetNextState when a trigger fires, and calls NextState once its loop ends. The
 * pet follows targetPlayer, looks for an enemy within 4 units while close to the player, closes in
 * and attacks, and chases the player again when it falls too far behind. Hit and death
 * notifications interrupt this cycle, and m_bDead stops both handlers and most states.
 */
using DungeonDLL;
using UnityEngine;
using System.Collections;

public class DHPetEagle : PetAIBase
{
	/// <summary>
	/// Child transform holding the DHPetEagleAnimation component. Initialize reads the animation
	/// from it and OnPetDie hands it to DHBirdFallDown, so it must be assigned before Initialize
	/// runs.
	/// </summary>
	public Transform m_Dummy_Animation;

	/// <summary>
	/// Rank view, lobbies, pet store, inventory and NULL modes count as out of gameplay. In those
	/// modes the agent is disabled and IDLE_STATE alternates between IDLE and CUTE instead of
	/// following and fighting.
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
		// Thresholds are squared distances. Entering ATTACK needs a squared distance below 1.0 (1
		// unit); leaving it for CLOSE_TO_ENEMY needs more than 1.75 (about 1.32 units). An enemy
		// between the two keeps whichever state is current.
		_AttackDistanceSquared = 1.75f;

		_EnemyDistanceSquared = 1.0f;

		if (m_Lv <= 0)
		{
			m_Lv = 1;
		}

		// A negative selected ID is clamped to 0 before the stats lookup, and the clamp is written
		// back to the shared DHGlobal instance.
		if (SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0)
		{
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		}

		// Pet_UpdateAbility fills the static DHPetInfo fields for that ID, so the copies below
		// must come after it.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty = DHPetInfo.m_ePetProperty;
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		m_PetAnimation = m_Dummy_Animation.GetComponent<DHPetEagleAnimation>();
		m_Transform = transform;
		// If there is no NavMeshAgent, one is added and fetched again, so agent is non-null for
		// the state coroutines.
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
		originshader = Shader.Find("Transparent/Cutout/Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		DissolveShader = Shader.Find("HotCake/DisSolve");
		// Exit removes both registrations under the same names.
		DHNotificationCenter.instance.AddObserver(this, OnPetHited, "OnPetHited");
		DHNotificationCenter.instance.AddObserver(this, OnPetDie, "OnPetDie");
		// Starts in CUTE with ANYSTATE. CUTE_STATE hands over to IDLE after about 3.25 seconds.
		SetNextState(PetState.CUTE, TransType.ANYSTATE);
		NextState();
		StartCoroutine("IELateUpdate");
	}

	protected override void Exit()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetDie");
	}

	private void OnPetHited(object obj)//Hited detection
	{
		// Hits after death are ignored, so a dying pet never re-enters HITED.
		if (m_bDead)
		{
			return;
		}
		// The payload must be a boxed int or the cast throws. The amount is only forwarded to
		// OnPetHPUI listeners and is not applied to fHP here.
		int hpAmount = (int)obj;
		SetNextState(PetState.HITED, TransType.RESPOND);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI", hpAmount);
		StartCoroutine("OnBlinkTime");
	}

	private void OnPetDie(object obj)//Death detection
	{
		// Runs once: m_bDead is set at the end, and any later death or hit notification returns
		// early.
		if (m_bDead)
		{
			return;
		}
		m_bSubWarriorDead = true;
		Debug.Log("m_Transform :" + m_Transform);
		// Navigation stops before DHBirdFallDown is added to the root, which receives the
		// animation transform through SetAnimTrans.
		agent.enabled = false;
		m_Transform.gameObject.AddComponent<DHBirdFallDown>().SetAnimTrans(m_Dummy_Animation);
		Debug.LogWarning("OnSubWarriorPlayer Die");

		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01, TransType.RESPOND);

		StartCoroutine("OnDeadTime");

		m_bDead = true;
		if (fHP < 0)
		{
			Debug.LogWarning("Destory ---------------------");
		}
	}

	/// <summary>
	/// Waits 0.25 seconds, then plays CUTE for 3 seconds, requests IDLE and calls NextState itself.
	/// The yield break skips the NextState after the loop so it runs only once. If the state
	/// changes earlier, the loop ends and the trailing NextState runs instead.
	/// </summary>
	IEnumerator CUTE_STATE()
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

	IEnumerator IDLE_STATE()
	{
		// Random.Range with int arguments excludes the upper bound, so outside gameplay the pet
		// idles 5, 6 or 7 seconds before switching to CUTE.
		float fTime = Time.time + UnityEngine.Random.Range(5, 8);

		// A dead pet yields one frame and ends without calling NextState.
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
		// Enemies are searched only within this radius of 4, and only while the pet is already
		// close to the player.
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
				// Eases toward the player's facing. With deltaTime 0.016 the factor is about
				// 0.032, so each frame closes roughly 3% of the remaining angle.
				m_Transform.rotation = Quaternion.Slerp(m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
				Vector3 difference = targetPlayer.position - m_Transform.position;
				float distancePetToPlayer = difference.sqrMagnitude;

				// A squared distance beyond _idleDistanceSquared sends the pet to FOLLOW. Inside
				// it, the nearest object tagged enemy decides whether to close in.
				if (distancePetToPlayer > _idleDistanceSquared)
				{
					SetNextState(PetState.FOLLOW, TransType.ANYSTATE);
					yield return new WaitForEndOfFrame();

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
			}
			yield return new WaitForEndOfFrame();
		}
		NextState(900);
		yield return new WaitForEndOfFrame();
	}

	IEnumerator CHASE_PLAYER_STATE()
	{
		// When dead, the coroutine yields once and falls through to the final yield without
		// calling NextState.
		if (m_bDead)
		{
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

				// This compares against a squared distance, so _chaseToFollowDistance is in
				// squared units too. The same threshold in ATTACK_STATE sends the pet into this
				// state.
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
			// An enemy lost mid-approach returns the pet to IDLE rather than FOLLOW.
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

				// Below 1.0 squared (1 unit, set in Initialize) the pet stops approaching and
				// attacks.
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
		// Unlike the other states, a dead pet here ends without yielding a frame.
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

			// Steers toward the player's exact position. FOLLOW and IDLE share
			// _idleDistanceSquared, so the pet switches to IDLE as soon as it gets inside that
			// squared range.
			Vector3 difference = targetPlayer.position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;
			agent.SetDestination(targetPlayer.position);
			LookAtTarget();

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
	/// In CLOSE_TO_ENEMY the pet faces the enemy fully, pitch included, and falls back to the
	/// player if the enemy is gone. In every other state it faces the player with pitch and roll
	/// cleared, so only the y rotation remains.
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


	private void OnDrawGizmos()
	{
	}



	IEnumerator HITED_STATE()
	{
		// Plays HIT for one frame and then requests ATTACK, so every hit leads into the attack
		// state, which falls back to FOLLOW when no enemy is set.
		while (eCurrentState == PetState.HITED)
		{
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT, TransType.ANYWAY);

			yield return new WaitForEndOfFrame();
			SetNextState(PetState.ATTACK, TransType.RESPOND);
		}
		NextState();
	}

	/// <summary>
	/// Counts attack cycles since entering ATTACK. On the second cycle m_bAttacked is set and the
	/// count resets: 0 to 1, then 1 to 2, which sets the flag and returns to 0. The flag is only
	/// cleared when ATTACK_STATE starts again.
	/// </summary>
	private int AttackCount = 0;
	private bool m_bAttacked = false;
	IEnumerator ATTACK_STATE()
	{

		AttackCount = 0;
		m_bAttacked = false;
		// isSwitch alternates which distance is refreshed each cycle, enemy first and then player,
		// so each value is at most one cycle old.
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

				// Faces along the stored enemy offset, either the one computed at entry or the one
				// from the latest enemy-refresh cycle.
				Vector3 direction = Distance.normalized;
				m_Transform.rotation = Quaternion.LookRotation(direction);

				if (agent.enabled)
				{
					agent.Stop(true);
				}
				// Each cycle waits the full length of the ATTACK clip, as reported by the
				// animation component, before checking the distances.
				float fdelatim = m_PetAnimation.GetAnimTime(PetAnimatoin.ATTACK);
				yield return new WaitForSeconds(fdelatim);// Animation time
				AttackCount++;

				if (AttackCount > 1)//攻擊 2 次傷害
				{
					m_bAttacked = true;
					AttackCount = 0;
				}
				// Falling too far behind the player takes priority over the enemy moving out of
				// range. With both in range, the pet stays in ATTACK and starts another cycle.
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
