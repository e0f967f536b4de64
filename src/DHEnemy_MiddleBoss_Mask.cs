/*
 * Runs one middle boss enemy on top of EnemyAIBase. SetLevel, SetCSV, InitialFindScript,
 * AddCollider and AddGaugeBar set its shaders, stats, nav agent, capsule and health gauge. Its
 * behaviour is a set of coroutine states (appear, idle, following, attacking, ice, die). Each
 * loops while eCurrentState still matches, picks a successor with SetNextState and hands over
 * through NextState. The skinned mesh's materials get their shaders swapped for hit blinks, the
 * attack-area outline and the intro glow. The shared m_bHitBlinkWoking flag blocks OnBlink while a
 * blink is in progress.
 */
using UnityEngine;
using System;
using System.Collections;
using DungeonDLL;

public class DHEnemy_MiddleBoss_Mask : EnemyAIBase
{
	public GameObject OnFXShowWhrle;
	public GameObject OnFXAnimation;
	public Transform m_DisSolvPosition;
	
	private float distToGround;
	
	private bool bFinish;
	
	//*************************************************** MOVE
	private float _moveDistanceSquared = 20f;
	private float _idleDistanceSquared = 20f;
	
	public float firingAngle = 45.0f;
    public float gravity = 8.0f;
	
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		
		// Squared values: 500 is about 22.4 units before following gives up, 100 is 10 units to
		// start following, and 4.5 is about 2.12 units to attack.
		_moveDistanceSquared = 500.0f;
		_idleDistanceSquared = 100.0f;
		_minAttackEffectRangeSquared = 4.5f;
		originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");
		
		// The child is looked up only when nothing was assigned beforehand.
		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("goblin ranger");
		}
		
		// Must come after the Shader.Find calls, because the non-blink branch assigns
		// OutLineshader or originshader depending on m_isInArea.
		OnBlink(false, 0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;
		// Must be assigned at this point, since this call has no null check.
		OnFXShowWhrle.SetActive(false);
	}
	
	protected override void OnBlink(bool Blink, int id)
	{
		// While a blink is running, every call returns here, including the restoring call with
		// Blink false, until OnBlinkTime clears the flag.
		if (objSkinMeshRender == null) return;
		
		// 아직 복구중임..
		if(m_bHitBlinkWoking)
			return;
						
		if (Blink == false)
		{
			foreach(Material m in objSkinMeshRender.renderer.materials)
			{
				// Inside the attack area the materials get the outline shader with a red rim.
				// Outside it they go back to the base shader.
				if (m_isInArea == true)
				{
					m.shader = OutLineshader;
					m.SetColor("_RimColor", new Color(1f, 0f, 0f, 1.0f));
	            	m.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					m.shader = originshader;
				}
			}
		}
		else
		{
			foreach(Material m in objSkinMeshRender.renderer.materials)
			{
				m.shader = Blinkshader;
				m.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
				m.SetFloat("_Brightness", 3.0f);
	            m.SetFloat("_RimPower", 0.2f);
				
				// Setting the flag makes later OnBlink calls no-ops until it is cleared.
				m_bHitBlinkWoking = true;
			}
		}
	}
	
	public override void AddAnimation()
	{
		// Requires a DHMiddleBossAnimation on the same object; the enemy type is then copied from
		// it.
		m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
		Debug.Log("m_Enmeynimation>>>>" + m_Enmeynimation);
		
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
		
		// Paired with the RemoveObserver call in OnDestroy.
		DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
	}
	
	/// <summary>
	/// Each stat is the chapter bonus for this boss plus the player-derived level from
	/// DHGameBalance plus the slider extra. For example, chapter HP 1000, HP level 50 and slider 0
	/// give 1050. Reward coin and base exp come from the fixed table row 5.
	/// </summary>
	protected override void SetCSV()
	{
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            // In a single boss raid the global game level is replaced before the balance values
            // below are read.
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
		
		int iAttackLv = DHGameBalance.GetAtkLv();						// atk 는 나한테서 온 값이다.
        int iDefenceLv = DHGameBalance.GetDefLv();						// Def
        int iHitPointLv = DHGameBalance.GetHpLevel();					// hp
        int iExpPoint = DHGameBalance.GetEXP();							// 경험치
		int iBossExp = DHGameBalance.GetBossEXP();						// 보스 경험치
		
		int iChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // In CRACK_OF_TIME the chapter comes from the max chapter key instead of the current
            // one.
            iChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
		
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].rewardcoin;

		enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iChapter, MIDDLE_BOSS.MASK)
            	+ iHitPointLv + AddHP_By_Slider;
			
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iChapter, MIDDLE_BOSS.MASK)
            	+ iAttackLv + AddATK_By_Slider;
			
		fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iChapter, MIDDLE_BOSS.MASK)
            	+ iDefenceLv + AddDef_By_Slider;
		
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode == true)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].hard_exp + iExpPoint + iBossExp;
        }
        else
        {
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[5].normal_exp + iExpPoint + iBossExp;
        }
		
		// Uses fOrinAtkDmgByEnemy, so it must stay after that value is computed.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			// Overrides whichever hard or normal exp was chosen above, so this mode grants no exp.
			iEnemyExpToPlayer = 0;
		}
		
		ForTest();
	}

	public override void InitialFindScript()
	{
		isPassAleady = false;
		
		// Gets the agent, or adds one when the object has none, then looks it up again.
		agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
		
		if(agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();

			agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
		}

		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}

	/// <summary>
	/// Every subscription made here is removed in OnDestroy, which relies on DungeonManager still
	/// existing at that time.
	/// </summary>
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	public override void SetOption(EnemyOption InEnemyOption)
	{
		if( InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40;
		}
	}

	void OnDestroy()
	{
		Destroy(m_Gauge);
		
		m_Gauge = null;

		m_DHDungeonPoolManager = null;
		
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
		
		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
	}
	
	public override void AddCollider()
	{
		// A capsule 2.5 high with radius 0.5, centred 0.5 up. The following GetComponent calls
		// fetch this same capsule, assuming no other one is present.
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0,0.5f,0);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger=false;
		
		// Half the collider's world height; for an upright capsule at unit scale this is 1.25.
		distToGround = collider.bounds.extents.y;
	}

	public override void AddGaugeBar()
	{
		m_Gauge = (GameObject)Instantiate(
						PNGResourceLoader.GetPrefab("Enemy/enemygauge"),
						Vector3.zero,
						Quaternion.identity);
		
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
		
		m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
		
		// Instantiated hidden.
		m_Gauge.gameObject.SetActive(false);
	}

	/// <summary>
	/// Freezes the boss for 4 seconds with physics asleep and animation stopped, then forces IDLE.
	/// </summary>
	IEnumerator ICE_STATE ()
	{
		float fTime = Time.time + 4.0f;
			
		SetInArea(false);

		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}
		
		m_Enmeynimation.AnimationStop();
		
		bool isWorking = true;

		while (isWorking)
		{
			// Ends on the first frame where Time.time has passed fTime.
			if (Time.time - fTime > 0.0f)
			{
				isWorking = false;
			}

			yield return new WaitForEndOfFrame();
		}
		
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}
	
	/// <summary>
	/// Every frame the state is still APPEAR, this replays the appear clip, queues IDLE and starts
	/// another run of OnStartAnimationBoss.
	/// </summary>
	IEnumerator APPEAR_STATE ()
	{
		SetInArea(false);
		
		float fDelayTime = 1.25f;
		float fTime = Time.time + 2.0f;
		
		while (eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
		
			SetNextState(EnemyState.IDLE, 5);
			
			StartCoroutine("OnStartAnimationBoss");
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	public void OnStartShowAnimation(object obj)
    {
		StartCoroutine("OnStartAnimationBoss");
	}
		
	/// <summary>
	/// Intro effect: shows the mesh and FX, switches the materials to the blink shader with a red
	/// rim, then fades rim power from 2 towards 0 for 1.5 seconds. ft grows by 0.75 per second, so
	/// the Lerp reaches 0 after about 1.33 seconds and stays clamped there. The base shader with a
	/// dark red rim is then restored.
	/// </summary>
	private IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();

		objSkinMeshRender.gameObject.SetActive(true);
		
			
		if(OnFXShowWhrle != null)
		{
			OnFXShowWhrle.SetActive(true);
		}
			
		if(OnFXAnimation != null)
		{
			// Plays the intro FX clip at 65% speed.
			OnFXAnimation.animation["Take_001"].speed = 0.65f;
		}
		
		foreach(Material m in objSkinMeshRender.renderer.materials)
		{
			m.shader = Blinkshader;
			m.SetColor("_RimColor", new Color(1f, 0f, 0f, 1.0f));
            m.SetFloat("_RimPower", 2.0f);
			m.SetFloat("_Brightness", 3.0f);
		}
		
		float fTime = Time.time + 1.5f;
		float ft = 0.0f;
			
		while(Time.time - fTime < 0.0f)
		{
			ft += Time.deltaTime * 0.75f;
			
			foreach(Material m in objSkinMeshRender.renderer.materials)
			{
	        	m.SetFloat("_RimPower", Mathf.Lerp(2.0f, 0.00f, ft));
			}
			
			
			yield return new WaitForEndOfFrame();
		}
		
		
		foreach(Material m in objSkinMeshRender.renderer.materials)
		{
			m.shader = originshader;
			m.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
	        m.SetFloat("_RimPower", 0.50f);
		}
		
		// Unless the boss is in BOSS_SHOW, the effect ends by moving to IDLE.
		if(eCurrentState != EnemyState.BOSS_SHOW)
		{
			SetNextState(EnemyState.IDLE, 2);
			NextState();
		}
	}

	IEnumerator IDLE_STATE ()
	{
		SetInArea(false);

		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}

		yield return new WaitForEndOfFrame();
		
		// Range(0, 100) gives integers 0 to 99, so values 51 to 99 pass the check: a 49% chance of
		// the shout.
		int irnd = UnityEngine.Random.Range(0, 100);
		
		if(irnd > 50)
		{
			OnEventSound( this.gameObject, eID.MONSTER_ZOMBIE_SHOUT );
		}

		while (eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			if(m_bPlayerDie == false)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

				// The attack check comes first; since 4.5 is below 100, anything in attack range
				// would also pass the follow check.
				if (enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if (enemyDistance < _idleDistanceSquared)
				{
					SetNextState(EnemyState.FOLLOWING, 4);

					yield return new WaitForEndOfFrame();
				}
			}
			
			yield return new WaitForEndOfFrame();
		}

		NextState();
	}

	
	//******************************************************* MOVE_STATE
	IEnumerator FOLLOWING_STATE ()
	{
		SetInArea(false);

		if(rigidbody != null)
		{
			rigidbody.WakeUp();
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
            GetComponent<CapsuleCollider>().isTrigger=false;
		}

		// The agent stays off for one frame and is re-enabled before the loop, so the
		// SetDestination guard below holds.
		agent.enabled = false;
		yield return new WaitForEndOfFrame();

		agent.enabled = true;

		m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 0.5f );


		while (eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;

			float distanceSquared = difference.sqrMagnitude;

			if (agent.enabled == true)
			{
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			// Follow and attack ranges cannot both fire, because the 4.5 attack threshold is far
			// below the move threshold.
			if (distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}

			if (distanceSquared < _minAttackEffectRangeSquared)
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}
			
			yield return new WaitForEndOfFrame();
		}

		NextState();
	}

	/// <summary>
	/// Hit flash lasting 0.25 seconds.
	/// </summary>
	IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
			
		yield return new WaitForSeconds(0.25f);
			
		// The flag must be cleared before the restoring call, otherwise OnBlink would return at
		// its guard.
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}

	
	IEnumerator DIE_STAND_STATE ()
	{
		// yield return null only waits one frame; the death sequence then continues.
		if(collider.enabled == false)
            yield return null;
		
		isEnemyDie = true;
		
		OnBlink(true, 3);
		
		agent.enabled = false;
		
		float startKnockback = Time.time;
		float fBackmove = -0.5f;
		float fBackJumpMove = 0.55f;
		
	
		OnEventSound(this.gameObject, eID.MONSTER_DIE);
		
		// A victory message is posted in single boss raid and default modes. In CRACK_OF_TIME and
		// EXPLORE_FOR_PET none is posted.
		switch( SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID: 		
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
					break;
			case eGameMode.CRACK_OF_TIME:
			case eGameMode.EXPLORE_FOR_PET:
					break;
					
			default:
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
					break;
		}
		
		// The blink call above set m_bHitBlinkWoking, so this call returns at the guard unless the
		// flag is cleared in between.
		OnBlink(false, 4);
		
		OnDieGroundFX();
		OnDieSkeleton_Explde();
		
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		
		OnGoundOff();
		
		OnBonus();
		
		// Destroying the object runs OnDestroy, which removes the event subscriptions and the
		// gauge.
		Destroy(this.gameObject);
	}

	//*************************************************** ATTACK

	IEnumerator ATTACKING_STATE ()
	{
		SetInArea(true);
		
		if (agent.enabled == true)
		{
			agent.Stop();
		}
		
		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}
		
		if(collider != null)
		{
			// The collider becomes a trigger while attacking. FOLLOWING_STATE sets the capsule
			// back to non-trigger only when a rigidbody exists.
			collider.isTrigger=true;
		}

		while (eCurrentState == EnemyState.ATTACKING)
		{
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
			{
				// While the target is within about 2.12 units, ATTACK01 is restarted each time it
				// is not playing.
				if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
				{
					if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					}
				}
				else
				{
					if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
						// Out of range, the state changes only after the current attack clip
						// finishes. eCurrentState is written directly, so the loop exits and
						// NextState follows.
						eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? (EnemyState.FOLLOWING) : (EnemyState.IDLE);
						m_Enmeynimation.SetFullCurrentAnimatoin(0f);
					}
				}
			}
			else
			{
				if(m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
				{
					eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? (EnemyState.FOLLOWING) : (EnemyState.IDLE);
					m_Enmeynimation.SetFullCurrentAnimatoin(0f);
				}
			}

			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	public void OnEnemyHitPlayerSkill()
	{
		OnEventSound(this.gameObject, eID.SND_MASKER_ATTACK);
		
		// Plays the attack sound, then applies the hit to the player.
		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}
	
	protected override void OnInsideHited_FX()
	{
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
	}
		
	/// <summary>
	/// Writes _Amount on every material. It returns true while the value is below 1, and false once
	/// it reaches 1 or more, so a calling loop can stop.
	/// </summary>
	private bool OnChangeMount(float fValue)
	{
		foreach(Material m in objSkinMeshRender.renderer.materials)
		{
			m.SetFloat( "_Amount", fValue);
		}
		
		if(fValue >= 1)
		{
			return false;
		}
		
		return true;
	}

	private void OnRidbody()
	{
	}
	
	void Update ()
	{
	}

	void LateUpdate ()
	{
		// Runs after all Update calls each frame, so the facing uses that frame's positions.
		LookAtTarget();
	}

	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}

	#region USING_TIMER
	
	public void SetDestroyFinish()
	{
	}
	
	IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}
	
	#endregion

	/// <summary>
	/// Plain get and set on bFinish.
	/// </summary>
	public bool m_bFinishWork
	{
		set{bFinish = value;}
		
		get{return bFinish;}
	}
	
	public int GetCount()
	{
		return HitedCount;
	}
	/// <summary>
	/// Knockback over 0.25 seconds. The distance is random, 4.5 to 5.5 for the roll skill and 3 to
	/// 4 otherwise. ft grows by 4 per second, so fbeBack falls linearly from the full distance to 0
	/// over the window. With a distance of 4, after 0.1 seconds ft is 0.4 and fbeBack is 2.4. The
	/// total shift is about distance × 0.125, so roughly 0.5 units per unit of Direction.
	/// </summary>
	protected override IEnumerator EnumMoveBack(Vector3 Direction, HIT_TYPE InHitType)
	{
		float fbeBack = 0.0f;
		float fTime = Time.time + 0.25f;
		
		float fMoveBackDis = 0.25f;
		
		switch(InHitType)
		{
		case HIT_TYPE.eUSING_COMBO:
		case HIT_TYPE.eUSIG_COMBO2: fMoveBackDis = UnityEngine.Random.Range(3f, 4f);		break;
			
		case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK: fMoveBackDis = UnityEngine.Random.Range(4.5f, 5.5f);		break;
			
		default:	fMoveBackDis = UnityEngine.Random.Range(3f, 4f);		break;
		}
		
		float ft = 0.0f;
		int iadd = 4;
		
		while((fTime - Time.time) > 0.0f)
		{
			fbeBack = Mathf.Lerp(fMoveBackDis, 0f, ft += (Time.deltaTime * iadd));
			
			// The position is shifted and sent as the destination only while the agent is enabled;
			// otherwise the boss does not move back.
			if(agent.enabled == true)
			{
				agent.SetDestination(m_Transform.localPosition += Direction * fbeBack * Time.deltaTime
									);
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
}
