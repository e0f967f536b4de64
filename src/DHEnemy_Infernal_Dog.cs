/*
 * Runs one melee enemy as a set of state coroutines. SetLevel sets the squared detection ranges
 * and shaders and starts a per-frame look-at loop, and SetCSV derives HP, attack, defense and
 * reward values from the chapter and the monster table row for the enemy type. Each state
 * coroutine (APPEAR, IDLE, FOLLOWING, ATTACKING, DIE_STAND) loops while eCurrentState still names
 * its state, requests a successor through SetNextState, and calls NextState on exit. SetDestroy is
 * the one-shot entry to death. Three flags are shared across these methods: m_bHitBlinkWoking
 * gates OnBlink, isEnemyDie ends the look-at loop, and isPassAleady blocks a second death.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DragonDefence;
using DH_SkillT;
using DH_Enemy_Skull_Attack;

public class DHEnemy_Infernal_Dog : EnemyAIBase
{
	public Transform				m_DisSolvPosition;
	float							distToGround;
	private int itest;
	private bool bFinish;

	/// <summary>
	/// Compared against squared distances, so 20 means about 4.47 units. SetLevel replaces it with
	/// 500, and SetOption replaces it with 40 in a boss zone.
	/// </summary>
	[SerializeField] private float _moveDistanceSquared = 20f;  // 이동 사정 거리
	[SerializeField] private float _idleDistanceSquared = 20f;  // Idle State 사정거리
	[SerializeField] private float _UndeadDistance = 35f;//말타고 이동시 변경되니까..


	public float firingAngle = 45.0f;
	public float gravity = 8.0f;
	
	/// <summary>
	/// The shaders must be loaded before the OnBlink(false) call below, because that call assigns
	/// them to every material.
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;
		
		// These values are squared distances: 500 keeps following out to about 22.4 units, 80
		// starts following within about 8.9 units, and 3 attacks within about 1.73 units.
		_moveDistanceSquared = 500f;             // 이동 유지 거리
		_idleDistanceSquared = 80.0f;            // 발견하면 다가옴 Range
		_minAttackEffectRangeSquared = 3f;     // 좀더 민감하게 반응함

		originshader = Shader.Find("Mobile/Bumped Specular_Alpha");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		DisolveShader = Shader.Find("HotCake/DisSolve");
		
		if (objSkinMeshRender == null)
		{
			// Falls back to the child named "Base HumanPelvis" when no renderer transform was
			// assigned.
			objSkinMeshRender = transform.Find("Base HumanPelvis");
		}
		OnBlink(false, 0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		m_bHIted = false;
		
		isEnemyDie = false;

		// The coroutine is started by its string name, so IELateUpdate must keep that exact name.
		// It runs until isEnemyDie is set.
		StartCoroutine("IELateUpdate");				
	}
	
	protected override void OnBlink(bool Blink, int id)
	{
		if (objSkinMeshRender == null)
			return;
		
		// While a hit blink is active, both the on and the off requests are ignored until
		// OnBlinkTime clears the flag.
		if (m_bHitBlinkWoking)
			return;
		
		if (Blink)
		{
			foreach (Material m in objSkinMeshRender.renderer.materials)
			{
				m.shader = Blinkshader;
				m.SetColor("_RimColor", new Color(1, 1, 1, 0.0f));
				m.SetFloat("_Brightness", 3.0f);
				m.SetFloat("_RimPower", 0.2f);
				// The flag is set inside the loop, so it stays false when the renderer has no
				// materials.
				m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach (Material m in objSkinMeshRender.renderer.materials)
			{
				// Inside the attack area the material gets a red rim outline. Otherwise it gets
				// its base shader back.
				if (m_isInArea)
				{
					m.shader = OutLineshader;
					m.SetColor("_RimColor", new Color(1, 0, 0, 1));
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
		// SetCSV's switch reads this copied type to pick the monster table row.
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
	}
	
	protected override void SetCSV()
	{
		// Boss raids overwrite the global game level before the balance lookups below run.
		if(DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID )
		{
			DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		int nAddHP = DHGameBalance.GetHpLevel();
		int nAddAtk = DHGameBalance.GetAtkLv();
		int nAddDef = DHGameBalance.GetDefLv();
		int nChapter = TPlayerPrefs.GetInt("cur_chap_normal" , 0);
		int nExp = DHGameBalance.GetEXP();
		
		// Crack of time uses the highest chapter reached instead of the current normal chapter.
		if(DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			nChapter = TPlayerPrefs.GetInt("max_chap_lv" , 0);
		}
		
		// Any enemy type not listed in the switch keeps this default row.
		MONSTER eIndex_Monster = MONSTER.INFERNAL_DOG;
		
		switch (m_EnemyType)
		{
			case EnemyType.INFERNAL_DOG :
				eIndex_Monster = MONSTER.INFERNAL_DOG;
				break;
			
			case EnemyType.INFERNAL_DOG_GRAY :
				eIndex_Monster = MONSTER.GREY_INFERNAL_DOG;
				break;
			
			case EnemyType.INFERNAL_DOG_RED :
				eIndex_Monster = MONSTER.RED_INFERNAL_DOG;
				// Only the GetEXP bonus doubles, not the table exp. For example, a bonus of 10
				// with a table normal_exp of 50 gives 50 + 20 = 70.
				nExp *= 2;
				break;
		}

		// Each stat is the chapter-based table value plus the global level bonus plus the slider
		// addition.
		enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(nChapter , eIndex_Monster) + nAddHP + AddHP_By_Slider;
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nChapter , eIndex_Monster) + nAddAtk + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_Monster(nChapter,eIndex_Monster) + nAddDef + AddDef_By_Slider;
		
		
		// MonsterTable is indexed by the enum's integer value.
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[(int)eIndex_Monster].rewardcoin;
		// 몬스터 난이도 시스템 변경
		if(DHGlobal.Instance.m_bHardMode)
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eIndex_Monster ].hard_exp + nExp;
		}
		else
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[ (int)eIndex_Monster ].normal_exp + nExp;
		}
		
		//14/06/08 유저스텟 증가치가 10을 넘어갈때 공격력이 계속 증가할수 있도록 함수화
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

		if(DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			// Runs after both exp branches, so crack of time always grants zero exp.
			iEnemyExpToPlayer = 0;			
		}
		
		ForTest();
	}
	
	public override void InitialFindScript()
	{
		// Cleared here so that SetDestroy can run its death sequence once.
		isPassAleady = false;
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		if (agent == null)
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;

	}
	
	/// <summary>
	/// OnDestroy removes these same handlers. Delegates compare equal by target and method, so
	/// removing a newly built eIDDelegate still matches.
	/// </summary>
	public override  void AddEvent()
	{
		if (m_DHDungeonPoolManager == null)
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}
	
	public override void SetOption(EnemyOption InEnemyOption)
	{
		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			// In a boss zone, following stops beyond about 6.3 units (squared 40).
			_moveDistanceSquared = 40f;             // 이동 유지 거리
		}
	}
	
	void OnDestroy()
	{
		GameObject.Destroy(m_Gauge);
		m_Gauge = null;
		
		OnEventSound 									-= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy-= OnEventEnemy;
		GetHitedMessage -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
	}
	
	public override void AddCollider()
	{
		// The capsule starts as a trigger. FOLLOWING makes it solid and ATTACKING turns it back
		// into a trigger.
		gameObject.AddComponent<CapsuleCollider>().center =new Vector3(0f,0.5f,0f);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 4.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		// For an unscaled object whose only collider is this capsule, this is half the height,
		// 2.25.
		distToGround = collider.bounds.extents.y;
	}
	
	public override void AddGaugeBar()
	{
		// The gauge is created hidden and attached to follow this transform.
		m_Gauge = (GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity)) as GameObject;
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		m_Gauge.transform.localScale = Vector3.one;
		
		m_Gauge.gameObject.SetActive(false);
	}
	
	private IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		float fDelayTime = 1.250f;
		Vector3 VecterTemp = m_Transform.position;
		
		
		// The enemy starts three units below ground and rises to TargetStgartHeight.
		m_Transform.position = new Vector3(VecterTemp.x, -3f ,VecterTemp.z);
		float fDealyTime = Time.time + 1f;
		float fth = 0;
		
		// Reparenting m_Dummy_Bottom to the enemy's parent keeps it at the target height while the
		// enemy rises. It is reattached after the rise.
		m_Dummy_Bottom.parent = m_Transform.parent;
		m_Dummy_Bottom.position =  new Vector3( VecterTemp.x, TargetStgartHeight , VecterTemp.z);
		while (fDealyTime - Time.time > 0)
		{	
			// fth accumulates deltaTime, so it reaches 1 at about the one-second deadline. For
			// example, at 0.5 s the height is -3 + 0.5 × (TargetStgartHeight + 3).
			float ftheight = Mathf.Lerp( -3.0f , TargetStgartHeight , fth += Time.deltaTime);
			m_Transform.position = new Vector3(VecterTemp.x, ftheight , VecterTemp.z);			
			yield return new WaitForEndOfFrame();
		}
		
		m_Dummy_Bottom.parent = m_Transform;
		m_Dummy_Bottom.position =  new Vector3( VecterTemp.x, m_Transform.position.y + 0.1f , VecterTemp.z);		
		yield return new WaitForEndOfFrame();
		while (eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			// IDLE is requested every frame, and the loop ends only when eCurrentState stops
			// reading APPEAR.
			SetNextState(EnemyState.IDLE, 3);
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	private IEnumerator IDLE_STATE()
	{
		SetInArea(false);
		yield return new WaitForEndOfFrame();
		
		// Range(0, 100) returns 0 to 99, so the shout plays for 51 to 99, which is 49 out of 100
		// rolls.
		int irnd = UnityEngine.Random.Range (0, 100);

		if (irnd > 50)
		{
			OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);	
		}

		
		while (eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			if (m_bPlayerDie == false)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
				// The attack check comes first, so a target inside both ranges triggers ATTACKING
				// rather than FOLLOWING.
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
	
	private IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		// While following, the body is physical and solid, so it collides with others instead of
		// passing through.
		if (rigidbody != null)
		{
			rigidbody.WakeUp();
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}
		// The agent is disabled first and re-enabled only if the enemy is alive, so a dead enemy's
		// agent stays off.
		agent.enabled = false;
		if (m_bCurrentDie() == false)
		{
			if (agent.enabled == false)
			{
				agent.enabled = true;
			}
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		
		while (eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;
			if (agent.enabled == false)
			{
				agent.enabled = true;
			}
			
			agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			float fDistance = _minAttackEffectRangeSquared;
			// Beyond the keep-following range the enemy returns to IDLE. Inside the attack range
			// it switches to ATTACKING.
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
	
	private IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);
		// After a quarter second the flag is cleared first, so the following OnBlink(false) is not
		// ignored.
		yield return new WaitForSeconds(.250f);
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}

	
	
	private IEnumerator DIE_STAND_STATE()
	{
		// Setting this ends the IELateUpdate look-at loop.
		isEnemyDie = true;
		OnBlink(true, 3);
		OnEventSound(gameObject, eID.MONSTER_DIE);
		// OnBlink(true) has just set m_bHitBlinkWoking, so this call returns early whenever the
		// renderer has materials.
		OnBlink(false, 4);		
		OnDieGroundFX();
		yield return new WaitForEndOfFrame();
		// Each death step gets its own frame. Destroy comes last and triggers OnDestroy's handler
		// cleanup.
		OnDieSkeleton_Explde();
		yield return new WaitForEndOfFrame();
		// 해골 이팩트 처리 .
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		yield return new WaitForEndOfFrame();                    // 안드로이드 no delete
		OnGoundOff();
		yield return new WaitForEndOfFrame();                   // 안드로이드 no delete
		OnBonus();
		yield return new WaitForEndOfFrame();
		GameObject.Destroy(gameObject);
		
	}
	
	private IEnumerator ATTACKING_STATE()
	{
		// m_bHIted is set each frame of the loop and cleared on exit, so a second start while
		// attacking does nothing.
		if (m_bHIted == false)
		{
			SetInArea(true);
			
			if (agent.enabled == true)
			{
				// Stopping the agent and the physics lets the attack play in place. The collider
				// becomes a trigger again.
				agent.Stop(true);
			}
			if (rigidbody != null)
			{
				rigidbody.useGravity = false;
				rigidbody.Sleep();
			}
			if (collider != null)
			{
				collider.isTrigger = true ;
			}
			float fAddDistance = _minAttackEffectRangeSquared;
			float fDistanceBWN = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;
			while (eCurrentState == EnemyState.ATTACKING)
			{
				if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) != null)
				{
					
					if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < fAddDistance)
					{
						// Inside range the attack animation is restarted whenever it is not
						// playing.
						if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
						{
							m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
						}
					}
					else
					{
						if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
						{
							// Leaving range waits for the current attack animation to finish.
							// Unity's bool conversion picks FOLLOWING when the focus exists and
							// IDLE when it is null or destroyed. The state is written directly
							// rather than through SetNextState.
							eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
							m_Enmeynimation.SetFullCurrentAnimatoin(0);
						}
					}
				}
				else
				{
					if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
					{
						// The focus was null at the check above, so this yields IDLE unless the
						// focus changes between calls.
						eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin(0);
					}
					
				}
				m_bHIted = true;
				yield return new WaitForEndOfFrame();
			}
			m_bHIted = false;
			NextState();
		}
		yield return new WaitForEndOfFrame();
		
	}
	
	// Hit 현재 스킬 어택 
	public void OnEnemyHitPlayerSkill()
	{
		OnEventSound(gameObject, eID.SND_INFERNAL_D0G_ATTACK);
		OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}
	
	// 몬스터가 플레이어를 히트 처리   이펙트 설정 
	protected override void OnInsideHited_FX()
	{
		OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}
	
	// INPUT 0.0f ~ 1.0f 
	private bool OnChangeMount(float fValue)
	{
		// Sets the dissolve amount on every material. It returns true while the value is below 1,
		// so 0.6 gives true and 1.0 gives false.
		foreach (Material m in objSkinMeshRender.renderer.materials)
		{
			m.SetFloat("_Amount", fValue);
		}
		if (fValue >= 1)   //최대
		{
			return false;
		}
		return true;
	}
	
	private void OnRidbody()
	{
	}
	
	private void Update()
	{
	}
	
	private void LateUpdate()
	{
	}
	
	private IEnumerator IELateUpdate()
	{
		// Turns toward the target once per frame until death.
		while (!isEnemyDie)
		{
			LookAtTarget();
			yield return new WaitForEndOfFrame();
		}
	}

	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// Repeated calls after the first are ignored, so only one blood effect and one death
		// sequence occur.
		if (isPassAleady == true)
		{
			return;
		}
		else
		{
			isPassAleady = true;
			
			GameObject objTemp = (GameObject)GameObject.Instantiate(
				InBlood,
				transform.position + new Vector3(0f,0.5f,0f),
				Quaternion.identity
			);
			// The blood effect is parented to the enemy's parent so it survives when this object
			// is destroyed.
			objTemp.transform.parent = transform.parent;
			SetNextState(EnemyState.DIE_STAND, 13);
			// DIE_STAND is requested and then entered at once through NextState.
			NextState();
		}
	}
	
	
	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}
	
	public void SetDestroyFinish()
	{
	}
	
	
	private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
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
		return HitedCount;
	}
}
