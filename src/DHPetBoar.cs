/*
 * Drives a boar pet as state coroutines sharing eCurrentState, targetPlayer, targetEnemy and the
 * NavMeshAgent; each loops while eCurrentState equals its state, asks for changes through
 * SetNextState, and calls NextState when the loop ends. Initialize copies stats from DHPetInfo,
 * sets up the agent, subscribes to three notifications and enters CUTE. In play the pet moves from
 * IDLE to FOLLOW or CLOSE_TO_ENEMY, then ATTACK, with CHASE_PLAYER when the player gets too far.
 * Most states poll every frame, and OnAlarmPlayerDieToPet forces PET_DIE from any state.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPetBoar : PetAIBase {

	/// <summary>
	/// Counts swings within one ATTACK_STATE run; reset on entry and after every second swing.
	/// </summary>
	int AttackCount;
	/// <summary>
	/// Cleared when ATTACK_STATE starts, set true on every second swing.
	/// </summary>
	bool m_bAttacked;
	

	public override void Initialize () {
		
		// These modes mark the pet as not in play, which disables the agent and lets IDLE cycle
		// back to CUTE.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.VIEW_RANK || 
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TIME_ATTACK_LOBBY || 
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.BOSS ||
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PET_STORE || 
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_LOBBY ||
		   SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.INVENTORY)
			bInGamePlay = false;
		else
			bInGamePlay = true;
		
		// Squared threshold: 1.75 allows about 1.32 units (sqrt 1.75) to the enemy before ATTACK
		// returns to CLOSE_TO_ENEMY.
		_AttackDistanceSquared = 1.75f;
		
		if(m_Lv <= 0)
			m_Lv = 1;
		
		// Negative IDs are clamped to 0 before the ability lookup.
		if(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID < 0 )
			SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = 0;
		
		// Refreshes the DHPetInfo values that the following lines copy, so it must come first.
		DHPetInfo.Pet_UpdateAbility(SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID);
		
		Attack = DHPetInfo.iAtk;
		Critical = DHPetInfo.fCritical;
		fDef = DHPetInfo.iDef;
		fHP = DHPetInfo.iHealth;
		m_ePetProperty	 = DHPetInfo.m_ePetProperty;
		
		fAtkUpToPlayer = DHPetInfo.fAtkUpToPlayer;
		fDefUpToPlayer = DHPetInfo.fDefUpToPlayer;
		fHpUpToPlayer = DHPetInfo.fHpUpToPlayer;
		
		m_PetAnimation = GetComponent<DHPetBoarAnimation>();
		m_Transform = transform;
		
		// Looked up by type name; if absent, one is added and fetched again before being enabled
		// or disabled.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null) {
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
	
		if(!bInGamePlay)
			agent.enabled = false;
		else 
			agent.enabled = true;
		// Shader.Find returns null for a name not included in the build.
		originshader = Shader.Find ("Mobile/Bumped Diffuse");
		Blinkshader = Shader.Find ("Character/Ghost Shader");
		DissolveShader = Shader.Find ("HotCake/DisSolve");

		// Three subscriptions, each removed by the same name in Exit.
		DHNotificationCenter.instance.AddObserver(this , OnPetHited ,"OnPetHited");
		DHNotificationCenter.instance.AddObserver(this , OnPetDie ,"OnPetDie");
		DHNotificationCenter.instance.AddObserver(this , OnAlarmPlayerDieToPet ,"OnAlarmPlayerDieToPet");
		
		// StartCoroutine by string needs a coroutine method named exactly IELateUpdate.
		SetNextState(PetState.CUTE,4);
		NextState(0);
		StartCoroutine("IELateUpdate");
	}
	
	#region Add Shadow
	
	/// <summary>
	/// Takes the pooled shadow projector when a DungeonManager exists, else the Blob/shadow prefab;
	/// it is parented under m_Dummy_Bottom, turned 270 degrees on x and scaled 2.5.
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
		
		// The buff effect sits one unit above m_DummyTOPFX.
		GameObject _FXBuff = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FXBuff"),new Vector3(0,0,0),Quaternion.identity);
		_FXBuff.transform.parent 		= m_DummyTOPFX;
		_FXBuff.transform.localPosition = new Vector3(0,1,0);
		_FXBuff.transform.localRotation = Quaternion.Euler(new Vector3(270,0,0));
		_FXBuff.transform.localScale 	= new Vector3(1,1,1);
		
	}
	#endregion
	#region Exit
	/// <summary>
	/// Must list the same three names Initialize subscribed.
	/// </summary>
	protected override void Exit(){
		DHNotificationCenter.instance.RemoveObserver(this , "OnPetHited");
		DHNotificationCenter.instance.RemoveObserver(this , "OnPetDie");
		DHNotificationCenter.instance.RemoveObserver(this , "OnAlarmPlayerDieToPet");
	}
	#endregion
	#region Notify	
	/// <summary>
	/// Ignored once dead; obj must unbox to int. The loss is re-posted as OnPetHPUI and OnBlinkTime
	/// starts beside HITED.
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
	/// Guarded by m_bDead so it runs once; a negative fHP only adds a log warning.
	/// </summary>
	void OnPetDie(object obj) { 
		if(m_bDead)
			return;
		m_bSubWarriorDead=true;
		Debug.LogWarning ("OnSubWarriorPlayer Die");
		m_PetAnimation.PetAnimation(PetAnimatoin.DIE01,1);
		StartCoroutine("OnDeadTime");
		m_bDead = true;
		if(fHP < 0)
			Debug.LogWarning("Destory ---------------------");
	}			
	/// <summary>
	/// Has no dead check and calls NextState at once instead of waiting for the running state loop
	/// to end.
	/// </summary>
	void OnAlarmPlayerDieToPet(object obj){
		SetNextState (PetState.PET_DIE,4);
		NextState(0);
	}
	#endregion
	#region CUTE_STATE
	/// <summary>
	/// After 0.25 s, plays CUTE each frame for 3 s, then switches to IDLE.
	/// </summary>
	IEnumerator CUTE_STATE() {
		yield return new WaitForSeconds (0.25f);
		float fTime = Time.time + 3f;
		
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
		
		// Integer Random.Range excludes 8, giving 5, 6 or 7 seconds.
		float fTime = Time.time + Random.Range(5,8);
		
		if(m_bDead) {
			yield return null;
			yield break;
		}
		
		// Outside play the agent stays off; Stop runs only on an enabled agent.
		if(!bInGamePlay)
			agent.enabled = false;
		
		if (agent != null && agent.enabled)
			agent.Stop (true);
		
		yield return new WaitForEndOfFrame ();
		
		int iFindEnemyDis = 4;
		
		// Checked every frame rather than on a timer.
		while (eCurrentState == PetState.IDLE) {
			if(!bInGamePlay){
				if(fTime - Time.time < 0){
					SetNextState(PetState.CUTE ,4);
				}
				else
					m_PetAnimation.PetAnimation(PetAnimatoin.IDLE,3);					
			}
			else
				m_PetAnimation.PetAnimation (PetAnimatoin.IDLE,3);

			// Far from the player it follows; close by, it looks for an "enemy" with search value
			// 4 and closes on any found.
			if(targetPlayer != null) {
				Vector3 difference=(targetPlayer.position - m_Transform.position);	
				
				float distancePetToPlayer =	difference.sqrMagnitude;

				if (distancePetToPlayer > _idleDistanceSquared)
				{
					m_Transform.rotation = Quaternion.Slerp (m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
					SetNextState (PetState.FOLLOW,4);
					yield return new WaitForEndOfFrame ();
				}
				else {
					

					targetEnemy = DHUtility.FindNearestTarget (m_Transform ,iFindEnemyDis ,"enemy");
					
					if (targetEnemy != null) {
						m_Transform.rotation = Quaternion.Slerp (m_Transform.rotation, targetPlayer.rotation, Time.deltaTime * 2.0f);
						SetNextState (PetState.CLOSE_TO_ENEMY);
					}
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		NextState(900);
		yield return new WaitForEndOfFrame ();
	}
	#endregion
	
	#region CHASE_PLAYER_STATE
	/// <summary>
	/// When dead it yields twice and ends without calling NextState; otherwise it runs to the
	/// player every frame until inside _chaseToFollowDistance, then follows.
	/// </summary>
	IEnumerator CHASE_PLAYER_STATE() {
		if(m_bDead) {
			yield return null;
		}
		else {
			while (eCurrentState == PetState.CHASE_PLAYER) {
				
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
				
				Vector3 difference=(targetPlayer.position - m_Transform.position);
				
				float distanceSubWarriorToPlayer =	difference.sqrMagnitude ;
				
				agent.SetDestination (targetPlayer.position);
				
				LookAtTarget ();
				
				if (distanceSubWarriorToPlayer <_chaseToFollowDistance)
				{
					SetNextState(PetState.FOLLOW ,5);
				}
				
				yield return new WaitForEndOfFrame();
			}
			
			NextState(0);		
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
	}
	#endregion
	
	#region CLOSE_TO_ENEMY_STATE
	
	/// <summary>
	/// Re-aims the agent at the enemy each frame; under _EnemyDistanceSquared it attacks, and a
	/// lost target returns it to IDLE.
	/// </summary>
	IEnumerator CLOSE_TO_ENEMY_STATE() {
		
		
		if(m_bDead) {
			yield return null;
			yield break;
		}
		while (eCurrentState == PetState.CLOSE_TO_ENEMY) {
			if (targetEnemy == null) {
				SetNextState (PetState.IDLE,5);
			}
			else {
				
				m_PetAnimation.PetAnimation(PetAnimatoin.RUN,4);
					
				Vector3 difference=(targetEnemy.position - m_Transform.position);	
				float distanceSquared =	difference.sqrMagnitude ;
					
				agent.SetDestination (targetEnemy.position);
					
				LookAtTarget ();
					
				if (distanceSquared <_EnemyDistanceSquared)
				{
					SetNextState(PetState.ATTACK,5);	
				}
				
			}
			yield return new WaitForEndOfFrame();
		}
		
		NextState(0);		
		yield return new WaitForEndOfFrame();
	}
	#endregion
	#region FOLLOW_STATE
	
	/// <summary>
	/// Unlike IDLE entry, no run sound is played here. Targets a point 1.75 units along world x
	/// from the player.
	/// </summary>
	IEnumerator FOLLOW_STATE() {
		if(m_bDead)
			yield break;
		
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
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState(700);	
		yield return new WaitForEndOfFrame();
	}
	#endregion
	#region def
	/// <summary>
	/// Faces the enemy, or the player if the enemy is gone, while closing in; otherwise faces the
	/// player and keeps only the yaw.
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
	/// One frame of HIT, then ATTACK; with no enemy ATTACK falls to FOLLOW.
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
	/// Distances start at entry; afterwards isSwitch alternates which one a swing refreshes, enemy
	/// then player.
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
				
				Vector3 direction = Distance .normalized;
				
				m_Transform.rotation = Quaternion.LookRotation (direction);
				agent.Stop (true);
				
				// Each swing holds 0.5 s; the second one sets m_bAttacked and resets the count to
				// 0.
				yield return new WaitForSeconds(.5f);
				AttackCount++;
				if (AttackCount > 1) {
					m_bAttacked = true;
					AttackCount = 0;
				}
			
				// A player beyond _chaseToFollowDistance takes priority over an enemy that drifted
				// past _AttackDistanceSquared.
				if (distancPetToPlayer > _chaseToFollowDistance) {
					SetNextState (PetState.CHASE_PLAYER,5);
				} else if (distancePetToEnemy > _AttackDistanceSquared) {
					SetNextState (PetState.CLOSE_TO_ENEMY,5);
				}
				
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState(0);
	}
	#endregion
}
