/*
 * Drives one zombie-style enemy on top of EnemyAIBase, as a set of state coroutines that each loop
 * while eCurrentState matches, pick a follow-up with SetNextState and hand over through NextState.
 * Setup methods fill in ranges, shaders, stats, a NavMeshAgent, a trigger collider, event handlers
 * and a hidden gauge, and SetLevel also starts a coroutine that turns toward the target four times
 * a second. All distance checks compare squared lengths. m_eDeadmanType picks between a short
 * melee attack and a longer attack that spawns a hand effect at the target. Death goes through
 * SetDestroy into DIE_STAND, which runs its steps one frame apart and ends by destroying the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TBDungeonDLL;

public class DHEnemy_DeadMan : EnemyAIBase
{
	/// <summary>
	/// Checked in SetLevel, SetCSV and ATTACKING_STATE; only LONG_DISTANCE_ATTACK changes behaviour
	/// there.
	/// </summary>
	public eDeadmanType m_eDeadmanType;
	public Transform m_DisSolvPosition = null;
	/// <summary>
	/// Squared distances: these defaults are replaced in SetLevel, so 500 means about 22.4 units
	/// before a follower gives up and 80 means about 8.9 units before an idle enemy starts
	/// following.
	/// </summary>
	private float _moveDistanceSquared = 20.0f;
	private float _idleDistanceSquared = 20.0f;
	private float _UndeadDistance = 35.0f;

	private float distToGround;

	public float firingAngle = 45.0f; 	//발사각도
	public float gravity = 8.0f;			//중력
	private int itest = 0;
	private bool bFinish = false;

	public override void SetLevel()
	{
		m_bPlayerDie = false;

		_moveDistanceSquared = 500.0f;
		_idleDistanceSquared = 80.0f;

		// Squared melee range of 2.5, about 1.58 units; for long-distance enemies SetCSV may
		// replace the 30 set below, so whichever of SetLevel and SetCSV runs last decides the
		// range.
		_minAttackEffectRangeSquared = 2.5f;
		if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
		{
			_minAttackEffectRangeSquared = 30.0f;
		}

		originshader = Shader.Find("Mobile/Bumped Diffuse");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");

		if (objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("Base HumanPelvis");
		}

		OnBlink(false, 0);
		
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;
		
		StartCoroutine("IELateUpdate");
	}

	protected override void OnBlink(bool Blink, int id )
	{
		if (objSkinMeshRender == null)
			return;

		// While a hit blink is running, every call returns here until OnBlinkTime clears the flag,
		// so a restore cannot cut the flash short.
		if(m_bHitBlinkWoking == true)  return;

		if (Blink == true)
		{
			foreach (Material m in objSkinMeshRender.renderer.materials)
			{
				m.shader = Blinkshader;
				m.SetColor("_RimColor", new Color(1f, 1f, 1f, 0.0f));
				m.SetFloat("_Brightness", 3f);
				m.SetFloat("_RimPower", 0.2f);	


				m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach (Material m in objSkinMeshRender.renderer.materials)
			{
				// Enemies in the attack area get a red rim outline, all others go back to the
				// plain bumped shader.
				if (m_isInArea == true)
				{
					m.shader = OutLineshader;
					m.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
					m.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					m.shader = originshader;
				}	
			}
		}
	}

	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHEnemyAnimation>();
		// SetCSV reads m_EnemyType, so this must run before it or the switch there falls back to
		// DEADMAN.
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}

	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
	}

	protected override void SetCSV()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			// Done first because the long-distance range at the end of this method reads
			// m_iGameLevel.
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
		
		int iChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);        
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
		}
		
		int iAtkLevel = DHGameBalance.GetAtkLv();
		int iDefLevel = DHGameBalance.GetDefLv();
		int iHpLevel = DHGameBalance.GetHpLevel();
		int iExp = DHGameBalance.GetEXP();
		
		MONSTER id = MONSTER.DEADMAN;

		switch (m_EnemyType)
		{
			case EnemyType.DEADMAN:
				id = MONSTER.DEADMAN;
				break;
			case EnemyType.UNDEADMAN:
				id = MONSTER.UNDEADMAN;
				break;
		}

		// Each stat is the chapter's table value plus the balance level bonus plus the slider
		// bonus; only HP is clamped below at zero.
		enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChapter, id) + iHpLevel + AddHP_By_Slider;
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iChapter, id) + iAtkLevel + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(iChapter, id) + iDefLevel + AddDef_By_Slider;

		// MonsterTable is indexed by the MONSTER value cast to int, so the enum order must match
		// the table rows.
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)id].rewardcoin;
		if (SingltonBase<DHGlobal>.Instance.m_bHardMode == true)
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)id].hard_exp + iExp;
		else
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)id].normal_exp + iExp;
		
		if (enemy_hp <= 0.0f)
			enemy_hp = 0.0f;

		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

		if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
		{
			// Grows with game level: at level 5 the squared range is 30 + 10 = 40, about 6.3
			// units.
			_minAttackEffectRangeSquared = 30 + SingltonBase<DHGlobal>.Instance.m_iGameLevel * 2;
		}
		
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer = 0;
		}
		
		ForTest();
	}

	public override void InitialFindScript()
	{
		isPassAleady = false;
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if( agent == null )
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		// Unity treats lower avoidance numbers as more important, so at 70 this agent tends to
		// give way to agents with smaller values.
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}

	public override void AddEvent()
	{
		if( m_DHDungeonPoolManager == null )
		{	
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		OnEventSound				 += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate( OnEventEnemy );
	}

	public override void SetOption( EnemyOption InEnemyOption )
	{
		if ( InEnemyOption == EnemyOption.BOSS_ZONE )
		{
			_moveDistanceSquared = 40.0f;
		}
	}
	
	private void OnDestroy()
	{
		Destroy(m_Gauge);
		m_Gauge = null;
		// Removal builds new delegates, which still works because C# matches delegates by target
		// and method.
		OnEventSound				 -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate( OnEventEnemy );
		GetHitedMessage				 -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
	}
	
	public override void AddCollider()
	{
		// Starts as a trigger; FOLLOWING_STATE makes it solid while walking and ATTACKING_STATE
		// turns it back into a trigger.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3( 0.0f, 0.5f, 0.0f );
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 3.0f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		distToGround = collider.bounds.extents.y;
	}

	public override void AddGaugeBar()
	{
		m_Gauge = (GameObject)Instantiate( PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity );
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition( transform );
		m_Gauge.transform.localScale = Vector3.one;
		// Created hidden; OnDestroy destroys it along with the enemy.
		m_Gauge.gameObject.SetActive( false );
	}

	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		float fDelayTime = 1.25f;
		
		// Replays the appear animation every 1.25 s until eCurrentState leaves APPEAR.
		while (eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 3);
			yield return new WaitForSeconds(fDelayTime);
		}
		
		NextState();
	}
	
	IEnumerator IDLE_STATE() 
	{
		SetInArea(false);

		if (rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}

		yield return new WaitForEndOfFrame();

		// Range(0, 100) gives 0 to 99, so values 51 to 99 shout: 49 chances in 100.
		int irnd = Random.Range (0, 100);
		if (irnd > 50)
		{
			OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
		}
		
		while (eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			if (!m_bPlayerDie)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				// Attack is tested before follow, so a target inside both ranges is attacked at
				// once.
				if (enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if (enemyDistance < _idleDistanceSquared)
				{
					SetNextState(EnemyState.FOLLOWING, 4);
				}
			}
			
			yield return new WaitForEndOfFrame();
		}

		NextState();
	}

	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		
		if (rigidbody != null)
		{
			rigidbody.WakeUp();
			// Physics is switched on only while moving; the idle and attacking states put the
			// rigidbody back to sleep without gravity.
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}

		if (!m_bCurrentDie())
		{
			if (!agent.enabled) 
				agent.enabled = true;
			agent.Resume();
		}

		yield return new WaitForEndOfFrame();

		while (eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;

			if (agent.enabled)
			{
				// Re-aimed every frame so the agent keeps chasing a moving target.
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
				
			float fDistance = _minAttackEffectRangeSquared;
			
			if (distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}
			else if (distanceSquared < fDistance)
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
		
	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}
	
	IEnumerator DIE_STAND_STATE()
	{
		isEnemyDie = true;
		OnBlink(true, 3);
		OnEventSound(gameObject, eID.MONSTER_DIE);
		// OnBlink(true) has just set m_bHitBlinkWoking when the mesh has materials, so this call
		// returns early and the ghost shader stays on the dying body.
		OnBlink(false, 4);		
		OnDieGroundFX();
		yield return new WaitForEndOfFrame();

		OnDieSkeleton_Explde();
		yield return new WaitForEndOfFrame();

		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		yield return new WaitForEndOfFrame();

		OnGoundOff();
		yield return new WaitForEndOfFrame();

		OnBonus();
		yield return new WaitForEndOfFrame();

		// Destroying the object runs OnDestroy, which removes the event handlers and the gauge.
		Destroy(gameObject);
	}

	IEnumerator ATTACKING_STATE()
	{
		// If m_bHIted is already true on entry, the whole body is skipped and the coroutine only
		// waits one frame.
		if (!m_bHIted)
		{
			SetInArea(true);
			
			if (agent.enabled)
				agent.Stop();
			
			if (rigidbody != null)
			{
				rigidbody.useGravity = false;
				rigidbody.Sleep();
			}
			
			if (collider != null)
				collider.isTrigger = true;

			float fAddDistance = _minAttackEffectRangeSquared;
			float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
			
			while (eCurrentState == EnemyState.ATTACKING)
			{
				if (m_eDeadmanType == eDeadmanType.LONG_DISTANCE_ATTACK)
				{
					if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
					{
						fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

						// Long-distance choice by squared distance: under 4 (2 units) plays
						// ATTACK01, from just over 4 up to the range plays ATTACK02, and anything
						// else, exactly 4 included, leaves the attack state.
						if (4.0f > fDistanceBWN)
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
							yield return new WaitForEndOfFrame();
						}
						else if (fDistanceBWN > 4.0f && fDistanceBWN < fAddDistance)
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
							yield return new WaitForEndOfFrame();
						}
						else
						{
							// The state is written directly here instead of through SetNextState,
							// and the animator is reset to time zero.
							eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?EnemyState.FOLLOWING:EnemyState.IDLE);
							m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
						}
					}
					else
					{
						eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?EnemyState.FOLLOWING:EnemyState.IDLE);
					}

					// Adds a 0.15 s pause to each long-distance loop on top of the frame waits
					// above.
					yield return new WaitForSeconds(0.15f);
				}
				else if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
				{
					if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					}
				}
				else if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
				{
					eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)?EnemyState.FOLLOWING:EnemyState.IDLE);
					m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
				}
				
				m_bHIted = true;
				
				yield return new WaitForEndOfFrame();
			}

			m_bHIted = false;
			NextState();
		}

		yield return new WaitForEndOfFrame();
	}

	public void OnLongDistanceHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
		
		GameObject objEffectParent = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.DEADMAN_HAND_ATK), Vector3.zero, Quaternion.identity);
		objEffectParent.transform.position = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position;
		objEffectParent.transform.rotation = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).rotation;
		
		objEffectParent.SetActive(true);
		// The rotation set above is replaced by the enemy's forward direction in the line after
		// this call.
		objEffectParent.GetComponent<DHDeadMan_HandParent>().OnSendMessageByUndead(m_Transform, OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position);
		
		objEffectParent.transform.forward = m_Transform.forward;
	}

	public void OnEnemyHitPlayerSkill()
	{
		float fDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

		// Range is checked again when the hit lands: a squared distance of 3.2 is about 1.79
		// units, so a target that stepped away takes no damage.
		if (fDistance <= 3.2f)
		{
			OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
			OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
		}
	}

	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}

	private bool OnChangeMount(float fValue)
	{
		foreach (Material m in objSkinMeshRender.renderer.materials)
		{
			m.SetFloat("_Amount", fValue);
		}
		
		if (fValue >= 1.0f)
		{
			return false;
		}
		
		return true;
	}
	
	void OnRidbody()
	{
	}
	
	void Update()
	{
	}

	void LateUpdate()
	{
	}
	
	IEnumerator IELateUpdate()
	{
		// Loop ends once DIE_STAND_STATE sets isEnemyDie, so the enemy stops turning when it dies.
		while (!isEnemyDie)
		{
			LookAtTarget();
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	public void SetDestroy( Transform Inplayer, GameObject InBlood )
	{
		// Makes a second call a no-op; InitialFindScript clears the flag again.
		if (isPassAleady == true)
			return;

		isPassAleady = true;

		GameObject objBlood = (GameObject)Instantiate( InBlood, transform.position + new Vector3(0.0f, 0.5f, 0.0f), Quaternion.identity );
		// Parented to the enemy's parent rather than the enemy, so the blood stays after
		// Destroy(gameObject).
		objBlood.transform.parent = transform.parent;

		SetNextState( EnemyState.DIE_STAND, 13 );
		NextState();
	}
	
	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}
	
	public void SetDestroyFinish()
	{
	}

	IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}

	public bool m_bFinishWork    
	{
		get
		{
			return bFinish;
		}
		set 
		{  
			bFinish = value; 
		}  
	}

	public int GetCount()
	{
		// Returns the base-class HitedCount, which nothing in this class changes.
		return HitedCount;
	}
}
