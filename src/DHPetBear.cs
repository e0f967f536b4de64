/*
 * Drives a bear pet as a set of state coroutines that share eCurrentState, targetPlayer,
 * targetEnemy and the NavMeshAgent. Initialize reads the game mode, copies stats from DHPetInfo,
 * sets up the agent and shaders, subscribes to hit and death notifications, and enters CUTE. Each
 * state coroutine loops while eCurrentState still equals its own state, asks for a change through
 * SetNextState, and calls NextState once its loop ends. In play the usual path runs IDLE, FOLLOW
 * when the player is far, CLOSE_TO_ENEMY when an enemy is found, then ATTACK, with CHASE_PLAYER
 * when the player gets too far away.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPetBear : PetAIBase {

	/// <summary>
	/// Counts swings within one ATTACK_STATE run; reset to 0 on entry and after every second swing.
	/// </summary>
	int AttackCount;
	/// <summary>
	/// Cleared when ATTACK_STATE starts and set true on every second swing.
	/// </summary>
	bool m_bAttacked;

	public override void Initialize () {
		// Ranking, lobby, boss, store and inventory modes count as not in play; bInGamePlay then
		// keeps the NavMeshAgent disabled and lets IDLE fall back to CUTE.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK || 
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY || 
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.BOSS ||
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE || 
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
		    SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
			bInGamePlay = false;
		else
			bInGamePlay = true;

		// Compared against squared distances, so 2.65 lets the enemy be about 1.63 units away
		// (sqrt 2.65) before ATTACK sends the bear back to CLOSE_TO_ENEMY.
		_AttackDistanceSquared = 2.65f;
		if(m_Lv <= 0)
			m_Lv = 1;

		// A negative selected pet ID is clamped to 0 so Pet_UpdateAbility gets a non-negative ID.
		if(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;

		// Must run before the copies below, which read the DHPetInfo values it refreshes for that
		// ID.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty	 = DHPetInfo.m_ePetProperty;
		
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		
		m_PetAnimation = GetComponent<DHPetBearAnimation>();
		m_Transform = transform;
	
		// Fetched by type name; when missing, one is added and fetched again, so agent is set
		// before it is enabled or disabled below.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null) {
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		if(!bInGamePlay)
			agent.enabled = false;
		else 
			agent.enabled = true;
				
		// Looked up by name; Shader.Find returns null for a name that is not in the build.
		originshader = Shader.Find ("Bumped Diffuse");
		Blinkshader  = Shader.Find ("Character/Ghost Shader");
		DissolveShader = Shader.Find ("HotCake/DisSolve");
	
		// Both subscriptions are removed by the same names in Exit, so the two lists must stay
		// matched.
		DHNotificationCenter.instance.AddObserver(this , OnPetHited ,"OnPetHited");
		DHNotificationCenter.instance.AddObserver(this , OnPetDie ,"OnPetDie");
	
		// Starts in CUTE. StartCoroutine by string needs a coroutine method named exactly
		// IELateUpdate.
		SetNextState(PetState.CUTE,4);
		NextState(0);
		StartCoroutine("IELateUpdate");

	}
	
	#region Add Shadow

	/// <summary>
	/// Uses the dungeon pool's shadow projector when a DungeonManager exists, otherwise loads the
	/// Blob/shadow prefab; either way the copy is parented under m_Dummy_Bottom, turned 270 degrees
	/// on x and scaled 2.5.
	/// </summary>
	protected override void AddShadow() {	
		GameObject _Shadow = null;
		if(DHUIScene.DungeonManager != null )
			_Shadow = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR),new Vector3(0,0,0),Quaternion.identity);
		else
			_Shadow = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Blob/shadow"),new Vector3(0,0,0),Quaternion.identity);
		
		_Shadow.SetActive(true);
		_Shadow.transform.parent 		= m_Dummy_Bottom;
		_Shadow.transform.localPosition = new Vector3(0,0,0);
		_Shadow.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		_Shadow.transform.localScale 	= new Vector3(2.5f,2.5f,2.5f);
		
		// A buff effect is spawned too, placed one unit above m_DummyTOPFX.
		GameObject _FXBuff = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"),new Vector3(0,0,0),Quaternion.identity);
		_FXBuff.transform.parent 		= m_DummyTOPFX;
		_FXBuff.transform.localPosition = new Vector3(0,1,0);
		_FXBuff.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		_FXBuff.transform.localScale 	= new Vector3(1,1,1);
		
	}
	#endregion
	#region Exit
	protected override void Exit(){
		DHNotificationCenter.instance.RemoveObserver(this , "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this , "OnPetDie");
	}
	#endregion
	#region Notify
	/// <summary>
	/// Dead pets ignore hits. obj must be a boxed int holding the HP loss, or the cast throws; the
	/// same amount is re-posted as OnPetHPUI while OnBlinkTime runs beside the HITED state.
	/// </summary>
	void OnPetHited(object obj) {
		if(m_bDead)
			return;
		
		int iHpDecrease			= (int)obj;
		SetNextState(PetState.HITED,5);
		DHNotificationCenter.instance.PostNotification("OnPetHPUI" , iHpDecrease );
		StartCoroutine("OnBlinkTime");
	}	
	
	/// <summary>
	/// The m_bDead guard makes this run once; the flag is set last, after DIE01 and the OnDeadTime
	/// coroutine start.
	/// </summary>
	void OnPetDie(object obj) { 
		if(m_bDead)
			return;
		m_bSubWarriorDead=true;
		Debug.LogWarning ("OnSubWarriorPlayer Die");
		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01,1);
		StartCoroutine("OnDeadTime");
		m_bDead = true;
	}	
	#endregion
	#region CUTE_STATE
	/// <summary>
	/// Waits 0.25 s, then replays CUTE every frame for 2 s before switching to IDLE; if another
	/// state takes over first, the loop exits and NextState is still called.
	/// </summary>
	IEnumerator CUTE_STATE() {
		yield return new WaitForSeconds (0.25f);
		float fTime = Time.time + 2f;
		
		while (eCurrentState == PetState.CUTE) {
			m_PetAnimation.PetAnimation(PetAnimatoin.CUTE,3);
			if(fTime - Time.time < 0){
				SetNextState(PetState.IDLE ,4);
				NextState(0);
				yield break;
			}
		
		
			yield return new WaitForEndOfFrame();
		}
		NextState(0);
		
	}
	#endregion
	#region IDLE_STATE
	IEnumerator IDLE_STATE() {
		
		// The int overload of Random.Range excludes 8, so the cute timer is 5, 6 or 7 seconds.
		float fTime = Time.time + Random.Range(5,8);
		
		if(m_bDead) {
			yield return null;
			yield break;
		}
		
		// Outside play the agent is kept off, and Stop is only called on an enabled agent.
		if(!bInGamePlay)
			agent.enabled = false;
		
		if (agent != null && agent.enabled)
			agent.Stop (true);
		
		yield return new WaitForEndOfFrame ();
		
		if(OnEventSound != null)
			OnEventSound(gameObject ,eID.SND_BEAR_RUN_STOP);
			
		
		int iFindEnemyDis = 4;
		
		while (eCurrentState == PetState.IDLE) {
			if(!bInGamePlay){
				if(fTime - Time.time < 0){
					SetNextState(PetState.CUTE,4);
				}
				else
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);
				
					
			}
			else
				m_PetAnimation.PetAnimation (PetAnimatoin.IDLE ,3);

		
			// Beyond _idleDistanceSquared the bear turns partly toward the player's facing and
			// follows; within it, it searches for the nearest "enemy" with a search value of 4 and
			// heads to any found.
			if(targetPlayer != null) {
				Vector3 difference=(targetPlayer.position - m_Transform.position);	
				
				float distancePetToPlayer =	difference.sqrMagnitude;

				if (distancePetToPlayer > _idleDistanceSquared)
				{
					m_Transform.rotation = Quaternion.Slerp (m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
					SetNextState (PetState.FOLLOW,4);
					// This extra 0.5 s plus the one at the loop end give a full second before the
					// loop condition is checked again.
					yield return new WaitForSeconds (0.5f);
				}
				else {

					targetEnemy = DHUtility.FindNearestTarget (m_Transform ,iFindEnemyDis ,"enemy");
					
					if (targetEnemy != null) {
						m_Transform.rotation = Quaternion.Slerp (m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
						SetNextState (PetState.CLOSE_TO_ENEMY);
					}
				}
			}
			
			yield return new WaitForSeconds(.5f);
		}
		NextState(900);
		yield return new WaitForEndOfFrame ();
	}
	#endregion
	#region CLOSE_TO_ENEMY_STATE

	/// <summary>
	/// Every 0.5 s re-aims the agent at the enemy and faces it; once the squared distance drops
	/// under _EnemyDistanceSquared it switches to ATTACK, and a lost target returns it to IDLE.
	/// </summary>
	IEnumerator CLOSE_TO_ENEMY_STATE() {
		
		
		if(m_bDead)
			yield break;
		while (eCurrentState == PetState.CLOSE_TO_ENEMY) {
			if (targetEnemy == null) {
				SetNextState (PetState.IDLE,5);
			}
			else {
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,5);
				
				Vector3 difference=(targetEnemy.position - m_Transform.position);	
				float distanceSquared =	difference.sqrMagnitude ;
				
				agent.SetDestination (targetEnemy.position);
				
				LookAtTarget ();
		
				if (distanceSquared <_EnemyDistanceSquared)
				{
					SetNextState(PetState.ATTACK,5);
					
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
		
		NextState(0);		
		yield return new WaitForEndOfFrame();
	}
	#endregion
	#region CHASE_PLAYER_STATE
	/// <summary>
	/// Runs to the player's position, re-set every 0.5 s, until the squared distance falls below
	/// _chaseToFollowDistance, then follows. ATTACK enters this state on the same threshold, so
	/// entry and exit share one boundary.
	/// </summary>
	IEnumerator CHASE_PLAYER_STATE() {
		if(m_bDead) {
			yield return new WaitForEndOfFrame();
			yield break;
		}

		if(OnEventSound != null)
			OnEventSound(gameObject ,eID.SND_BEAR_RUN);
		while (eCurrentState == PetState.CHASE_PLAYER) {
			
			m_PetAnimation.PetAnimation(PetAnimatoin.RUN,6);
			
			Vector3 difference=(targetPlayer.position - m_Transform.position);
			
			float distanceSubWarriorToPlayer =	difference.sqrMagnitude ;
			
			agent.SetDestination (targetPlayer.position);
			
			LookAtTarget ();
			
			if (distanceSubWarriorToPlayer <_chaseToFollowDistance)
			{
				SetNextState(PetState.FOLLOW ,5);
			}
		
			yield return new WaitForSeconds(0.5f);
		}
		
		NextState(0);		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
	}
	#endregion
	#region FOLLOW_STATE

	/// <summary>
	/// Steers to a point offset 1.75 units along world x from the player; inside
	/// _idleDistanceSquared it idles, otherwise it keeps looking for an enemy within the search
	/// value of 4.
	/// </summary>
	IEnumerator FOLLOW_STATE() {
		if(m_bDead)
			yield break;
		
	
		if(OnEventSound != null)
			OnEventSound(gameObject ,eID.SND_BEAR_RUN);
		
		yield return new WaitForEndOfFrame ();
		int iFindEnemyDis = 4;
	
		while (eCurrentState == PetState.FOLLOW) {
		
			m_PetAnimation.PetAnimation (PetAnimatoin.RUN ,4);
			
			Vector3 difference=(targetPlayer.position - m_Transform.position);
			
			float distanceSquared =	difference.sqrMagnitude ;

			agent.SetDestination (targetPlayer.position + new Vector3(1.75f,0,0));
			
			if (distanceSquared < _idleDistanceSquared) {
				SetNextState (PetState.IDLE,5);
			} else {
				targetEnemy = DHUtility.FindNearestTarget (m_Transform, iFindEnemyDis, "enemy");
			
				if (targetEnemy != null) {
					SetNextState (PetState.CLOSE_TO_ENEMY);
				}
			}
			
			yield return new WaitForSeconds(.5f);
		}
		
		NextState(700);	
		yield return new WaitForEndOfFrame();
	}
	#endregion
	#region def
	/// <summary>
	/// While closing on an enemy it faces the enemy, or the player if the enemy is gone, with full
	/// pitch; in other states it faces the player and then keeps only the yaw, so the body stays
	/// upright.
	/// </summary>
	void LookAtTarget () {
		if (GetCurrentState(PetState.CLOSE_TO_ENEMY)) {
			if (targetEnemy != null) {
				m_Transform.LookAt (targetEnemy);
			}
			else {
				m_Transform.LookAt (targetPlayer);
			}
		} else {
			m_Transform.LookAt (targetPlayer);
			m_Transform.rotation = Quaternion.Euler(0, m_Transform.rotation.eulerAngles.y, 0);
		}
	}

	void OnDrawGizmos () {
	}
	#endregion
	#region HITED_STATE

	/// <summary>
	/// Plays HIT for one frame and then switches to ATTACK, so a hit makes the bear fight back;
	/// ATTACK drops to FOLLOW if no enemy is targeted.
	/// </summary>
	IEnumerator HITED_STATE() {
		while (eCurrentState == PetState.HITED) {
			m_PetAnimation.PetAnimation(PetAnimatoin.HIT,2);
		yield return new WaitForEndOfFrame();	
			SetNextState (PetState.ATTACK,5);
			
		}
		NextState(0);
		
	}
	#endregion
	#region ATTACK_STATE

	/// <summary>
	/// Both distances start from the positions on entry; afterwards each swing refreshes only one,
	/// the enemy on one swing and the player on the next, as isSwitch flips.
	/// </summary>
	IEnumerator ATTACK_STATE() {
		AttackCount = 0;
	
		m_bAttacked = false;
	
		bool isSwitch = true;
		
		Vector3 Distance = Vector3.zero;
		float distancePetToEnemy = 0;
		
		if (targetEnemy != null)
		{
			Distance =(targetEnemy.position - m_Transform.position);
			distancePetToEnemy = Distance.sqrMagnitude ;
		}
	
		
		Vector3 PlayerBtnPet =(targetPlayer.position - m_Transform.position);
		float distancPetToPlayer =PlayerBtnPet.sqrMagnitude ;
		
		// Values 61 to 99 pass, a 39 in 100 chance of an attack sound; isSwitch is still true
		// here, so ATK1 is the one played.
		int iRnd = Random.Range (0,100);
		if(OnEventSound != null && iRnd > 60)
		{
			if(isSwitch)
				OnEventSound(gameObject ,eID.SND_BEAR_ATK1);
			else
				OnEventSound(gameObject ,eID.SND_BEAR_ATK2);
		}
		
		while (eCurrentState == PetState.ATTACK)
		{
			if (targetEnemy == null) {
				SetNextState(PetState.FOLLOW,5);
			}

			else {
				m_PetAnimation.PetAnimation(PetAnimatoin.ATTACK,5);
				
				if (isSwitch) {
					if (targetEnemy == null) {
						PlayerBtnPet =(targetPlayer.position - m_Transform.position);
						distancPetToPlayer = PlayerBtnPet.sqrMagnitude ;
					}
					else {
						Distance =(targetEnemy.position - m_Transform.position);
						distancePetToEnemy =Distance.sqrMagnitude ;
					}
				}
				else {
					PlayerBtnPet =(targetPlayer.position - m_Transform.position);
					distancPetToPlayer = PlayerBtnPet.sqrMagnitude ;
				}
				
				isSwitch = !isSwitch;
				
				// Turns toward the last computed enemy offset and halts the agent while the swing
				// plays.
				Vector3 direction = Distance .normalized;
				
				m_Transform.rotation = Quaternion.LookRotation (direction);
				agent.Stop (true);
				
				yield return new WaitForSeconds(.5f);
				// Count goes 1, then 2, which sets m_bAttacked and resets it to 0.
				AttackCount++;
				if (AttackCount > 1) {
					m_bAttacked = true;
					AttackCount = 0;
				}
				// Player distance wins: too far from the player means CHASE_PLAYER even with an
				// enemy in reach; otherwise an enemy beyond _AttackDistanceSquared means closing
				// in again.
				if (distancPetToPlayer > _chaseToFollowDistance) {
					SetNextState (PetState.CHASE_PLAYER,56);
				} else if (distancePetToEnemy > _AttackDistanceSquared) {
					SetNextState (PetState.CLOSE_TO_ENEMY,55);
				}
				
				yield return new WaitForEndOfFrame();
			}
			
			yield return new WaitForSeconds(.5f);
		}
		
		NextState(5);
	}
	#endregion
	
}
