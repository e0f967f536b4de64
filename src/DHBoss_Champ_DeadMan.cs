/*
 * Runs a champion boss enemy as a set of state coroutines on top of EnemyAIBase (appear, idle,
 * follow, attack, ice, die), and swaps material shaders to show hit blinks and an intro rim fade.
 * SetLevel and SetCSV fill in distance thresholds, shaders and stats from the balance tables and
 * the game mode. AddEvent and Initialize subscribe to the sound, player and notification events
 * that OnDestroy later removes. Each state coroutine loops while eCurrentState still matches,
 * requests the next state with SetNextState and calls NextState once its loop ends.
 * OnSpecialAttack alternates between two projectile slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHBoss_Champ_DeadMan : EnemyAIBase
{
	public GameObject OnFXShowWhrle;
	public GameObject OnFXAnimation;
	public Transform m_DisSolvPosition;
	/// <summary>
	/// Set in AddCollider to half the collider's world-space bounds height.
	/// </summary>
	float distToGround;
	public Transform m_LeftHand;
	private GameObject FX_objLeftHand;
	private GameObject FX_objLeftHand2;
	/// <summary>
	/// Chooses which hand slot OnSpecialAttack uses: 0 means FX_objLeftHand and 1 means
	/// FX_objLeftHand2. It flips after each release, so one projectile can still be flying while
	/// the next is being readied.
	/// </summary>
	private int iSwitch = 0;
	bool bFinish = false;
	
	private float _moveDistanceSquared = 20; // 범위가 7이면 제곱하여 49
	private float _idleDistanceSquared = 20;
	public float firingAngle = 45.0f;
    public float gravity = 8.0f;
	
	
	/// <summary>
	/// All range fields hold squared distances. Here 500 is about 22.4 units, 100 is 10 units and
	/// 5.5 is about 2.35 units.
	/// </summary>
	public override void SetLevel() 
	{
		m_bPlayerDie = false;
		_moveDistanceSquared = 500;
		_idleDistanceSquared = 100;
		_minAttackEffectRangeSquared = 5.5f;
		
		// The shaders must be assigned before the OnBlink call below, because that call applies
		// originshader or OutLineshader.
		originshader = Shader.Find("Mobile/Bumped Diffuse");// 원래 쉐이더
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");//컬링 쉐이더
		DisolveShader = Shader.Find("LansaDex/DisSolve");//삭제시 사용되는 셰이더
		
		if(objSkinMeshRender == null)
		{
			objSkinMeshRender = transform.Find("goblin ranger");
		}

		
		OnBlink(false,0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		
		m_bHIted = false;
		isEnemyDie = false;		
		// The intro effect and m_Biped stay hidden until OnStartAnimationBoss reveals them.
		OnFXShowWhrle.SetActive(false);
		m_Biped.gameObject.SetActive(false);
		
	}

	protected override void OnBlink(bool Blink, int id) //깜빡임
	{
		if(objSkinMeshRender == null)
			return;

		// Once a blink starts, every later call is ignored, including the one that turns it off,
		// until m_bHitBlinkWoking is cleared. OnBlinkTime clears it before restoring.
		if(m_bHitBlinkWoking)
			return;
		
		if(Blink == true)
		{
			foreach(Material material in objSkinMeshRender.renderer.materials)
			{	
					material.shader = Blinkshader;	
					material.SetColor("_RimColor", new Color(1,1,1, 0.0f));
					material.SetFloat("_Brightness",3f);
					material.SetFloat("_RimPower", 0.2f);
					m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach(Material material in objSkinMeshRender.renderer.materials)
			{
					// m_isInArea is true while attacking, so the boss gets a red outline only
					// during ATTACKING_STATE.
					if(m_isInArea == true)
					{
						material.shader = OutLineshader;
						material.SetColor("_RimColor", new Color(1,0,0, 1.0f));
						material.SetFloat("_RimPower", 1.5f);
					}
					else
						material.shader = originshader;

			}
		}
	}

	 public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHChampBossAnimation>();
		m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{
		m_bHitBlinkWoking = false;
		DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
	}
	
	protected override void SetCSV()
	{
		// In boss raid mode the game level is assigned first, before the level lookups below run.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

		int AtkLv = DHGameBalance.GetAtkLv();
		int DefLv = DHGameBalance.GetDefLv();
		int HpLv = DHGameBalance.GetHpLevel();
		int EXPSlider = DHGameBalance.GetEXP();
		
		// The chapter comes from the normal progress key, or from the max chapter key in
		// crack-of-time mode.
		int  iCurrentChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			iCurrentChapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
		
		
		Debug.Log("iCurrentChapter>>>>>"+iCurrentChapter);
		
		//------------------------------ Gold
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.ChampBossTable[1].rewardcoin;
		
		//------------------------------ 체력
		enemy_hp = DHGameBalance.GetAddHPByChapter_ChampBoss(iCurrentChapter, CHAMP_BOSS.BIG_DEADMAN) + HpLv + AddHP_By_Slider;
		// In final explore mode HP is multiplied by (1 + ExploreLv). For example, 1000 HP with
		// ExploreLv 2 gives 3000.
		if(m_bIamFinalExplodeMode_Boss == true)
		{
			int iExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);
			enemy_hp = enemy_hp + ((enemy_hp) * iExploreLv);
		}
		
		// Crack-of-time adds another 20% on top of that, so 3000 becomes 3600.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			enemy_hp = enemy_hp + ((enemy_hp) * 0.2f);
		
		//------------------------------ 공격력.
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_ChampBoss(iCurrentChapter, CHAMP_BOSS.BIG_DEADMAN) + AtkLv + AddATK_By_Slider;
		fEnemyDef = DHGameBalance.GetAddDefByChapter_ChampBoss(iCurrentChapter, CHAMP_BOSS.BIG_DEADMAN) + DefLv + AddDef_By_Slider;
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		//------------------------------ exp
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[1].hard_exp + EXPSlider;
		else
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[1].normal_exp + EXPSlider;
		
		
		// Crack-of-time grants no experience, whatever the table holds.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			iEnemyExpToPlayer = 0;
		
		// 테스트용
		ForTest();
		
	}

	public override void InitialFindScript()
	{
		isPassAleady = false;
		// If no agent exists, one is added and then looked up again, so agent is not null below.
		agent= GetComponent("NavMeshAgent") as NavMeshAgent;
		if(agent == null)
		{
			this.gameObject.AddComponent<NavMeshAgent>();
			agent= GetComponent("NavMeshAgent") as NavMeshAgent;
		}

		
		agent.avoidancePriority = 70;
		agent.stoppingDistance =0.5f;
	}
	
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		
		// OnDestroy removes both of these subscriptions.
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}
	
	 public override void SetOption(EnemyOption InEnemyOption)
	{
		// The boss zone narrows the give-up distance to 40 squared, about 6.3 units.
		if(InEnemyOption ==  EnemyOption.BOSS_ZONE)
			_moveDistanceSquared = 50 -10;
	}

	void OnDestroy()
    {
		Destroy(m_Gauge);
		m_Gauge = null;
		
		m_DHDungeonPoolManager = null;
		
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
		
		// Removes the observer that Initialize registered.
		DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
    }
	 public override void AddCollider()
	{
		
		// The GetComponent calls below return the capsule added on this line.
		this.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
		this.gameObject.GetComponent<CapsuleCollider>().radius =0.5f;
		this.gameObject.GetComponent<CapsuleCollider>().height =2.5f;
		this.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
		
		distToGround =collider.bounds.extents.y;
	}

	 public override void AddGaugeBar()
	{
		// The gauge starts hidden.
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
		m_Gauge.transform.localScale = new Vector3(1.6f,1.6f,1.6f);
		m_Gauge.gameObject.SetActive(false);
	}
	
	IEnumerator ICE_STATE()
	{
		// The loop polls each frame until 4 seconds have passed, with physics asleep and animation
		// stopped, and then forces IDLE.
		float fTime = Time.time + 4f;
		SetInArea(false);
		
		if(this.rigidbody != null)
		{
			this.rigidbody.useGravity =  false;
			this.rigidbody.Sleep();
		}
		
		m_Enmeynimation.AnimationStop();
		
		bool isWorking  = true;
		while(isWorking)
		{
			if(Time.time - fTime >0.0f)
				isWorking  = false;
			yield return new WaitForEndOfFrame();
		}

		
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}
	
	IEnumerator APPEAR_STATE()
	{
		SetInArea(false);
		float fDelayTime = 1.25f;
		
		// Each pass replays the appear clip, requests IDLE and starts another intro coroutine,
		// then waits 1.25 seconds before checking the state again.
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState(EnemyState.IDLE, 5);
	
			StartCoroutine("OnStartAnimationBoss");
			yield return new WaitForSeconds(fDelayTime);
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	
	public void OnStartShowAnimation(object obj)
	{
		StartCoroutine("OnStartAnimationBoss");
	}

	
	/// <summary>
	/// Runs either from APPEAR_STATE or from the "OnStartShowAnimation" notification, and requests
	/// IDLE itself when it finishes.
	/// </summary>
	IEnumerator OnStartAnimationBoss()
	{
		yield return new WaitForEndOfFrame();
		
		objSkinMeshRender.gameObject.SetActive(true);
		
		if(OnFXShowWhrle != null)
		{
			OnFXShowWhrle.SetActive(true);
		}
		
		if(OnFXAnimation != null)
			OnFXAnimation.animation["Take_001"].speed = 0.65f;
		
		
		foreach(Material material in objSkinMeshRender.renderer.materials)
		{	
			material.shader = Blinkshader;	
			material.SetColor("_RimColor", new Color(1,0,0, 1.0f));
			material.SetFloat("_RimPower", 2f);
			material.SetFloat("_Brightness",3f);
		}
		// ft grows by 0.75 per second, so the rim power reaches 0 after about 1.33 s. Lerp clamps
		// ft, so the rim stays at 0 for the last 0.17 s of the 1.5 s loop.
		float fTime = Time.time + 1.5f;
		float ft = 0;
		while(Time.time - fTime<0.0f)
		{
			ft += Time.deltaTime* 0.75f;
			foreach(Material material in objSkinMeshRender.renderer.materials)
			{	
				material.SetFloat("_RimPower", Mathf.Lerp(2,0f, ft));
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		// Restores the normal shader with a faint dark-red rim, then shows m_Biped.
		foreach(Material material in objSkinMeshRender.renderer.materials)
		{	
			material.shader = originshader;	
			material.SetColor("_RimColor", new Color(0.15f,0.01f,0.01f, 1.0f));
			material.SetFloat("_RimPower", 0.5f);
		}
		m_Biped.gameObject.SetActive(true);
		
		
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}
	
	IEnumerator IDLE_STATE()
	{
		SetInArea(false);
		
		if(this.rigidbody != null)
		{
			this.rigidbody.useGravity =  false;
			this.rigidbody.Sleep();
		}
		
		yield return new WaitForEndOfFrame();
		
		// Range(0,100) on ints yields 0 to 99, so the shout plays for 51 to 99, a 49% chance.
		int irnd =  Random.Range(0, 100);
		
		if(irnd>50)
		{
			OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
		}
		
		while(eCurrentState == EnemyState.IDLE)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			if(m_bPlayerDie == false)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;	//플레이어와 나와 거리 
				// Inside about 2.35 units the boss attacks, inside 10 units it follows, and beyond
				// that it stays idle.
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if(enemyDistance < _idleDistanceSquared)
				{
					SetNextState(EnemyState.FOLLOWING, 4);
					yield return new WaitForEndOfFrame();
				}
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		
		if(this.rigidbody != null)
		{
			this.rigidbody.WakeUp();
			this.rigidbody.useGravity = true;
			this.rigidbody.isKinematic = false;
			this.GetComponent<CapsuleCollider>().isTrigger = false;
		}
	
		if(m_bCurrentDie() == false)
		{
			if(agent.enabled == false)
			agent.enabled = true;
			
			agent.Resume();
		}
		
		yield return new WaitForEndOfFrame();
		
		// Picked once on entry. A factor of 7 raises the attack threshold from 5.5 to 38.5
		// squared, which is about 6.2 units instead of 2.35.
		int AddDistance =1;
		if( UnityEngine.Random.Range(0,100) > 50 )
				AddDistance = 7;
		
		while(eCurrentState == EnemyState.FOLLOWING)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
      		float distanceSquared = difference.sqrMagnitude;//현재 변경된 포지션과 나와의 거리
			
			
			if(agent.enabled == true)
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			
			// Beyond the give-up distance the boss returns to IDLE.
			if(distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}

			
			if(distanceSquared < _minAttackEffectRangeSquared * AddDistance)
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}

			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	
	IEnumerator OnBlinkTime()//0.25초간 경직
	{
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		
		// The flag is cleared first; otherwise the guard in OnBlink would ignore the restore.
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}
	
	IEnumerator DIE_STAND_STATE()
	{
		if(this.collider.enabled == false)//테스트하다가 DIE_STAND 도아 죽었을때 한번더 이함수가 불리면 다함 FPS 저하
			yield return null;
		
		
		// Marks the enemy dead before effects, rewards and Destroy run.
		isEnemyDie = true;//죽었다는 표시
		
		OnBlink(true, 3);
		agent.enabled = false;//자동 회피 시스템 사망
		
		OnEventSound(this.gameObject, eID.MONSTER_DIE);

		// Victory goes to the player in every mode except crack-of-time. In explore-for-pet mode
		// it is sent only when this boss is the final one.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID :  DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE); break;
			case eGameMode.EXPLORE_FOR_PET: if(m_bIamFinalExplodeMode_Boss == true) DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE); break;
			case eGameMode.CRACK_OF_TIME: break;
			default:DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE); break;
		}
	
		OnBlink(false, 4);
		
		OnDieGroundFX();
		OnDieSkeleton_Explde();
		
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		
		OnGoundOff();//그림자 제
		OnBonus();//포인트 보상
		// Destroying the object triggers OnDestroy, which removes the event subscriptions.
		Destroy(this.gameObject);
		
		
	}
	
	IEnumerator ATTACKING_STATE()
	{
		// The agent is stopped, physics is put to sleep and the collider becomes a trigger while
		// attacking. FOLLOWING_STATE restores them.
		SetInArea(true);//인에리어를 해줘야 필드만 나가면 바로 다른 캐릭터들이 렌더링 되는 현상을 막을 수 있다.
		
		if(agent.enabled == true)
			agent.Stop(true);
		if(this.rigidbody != null)
		{
			this.rigidbody.useGravity =  false;
			this.rigidbody.Sleep();
		}
		
		if(this.collider != null)
			this.collider.isTrigger =  true;
		
		while(eCurrentState == EnemyState.ATTACKING)
		{
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))	//공격대상이 있느냐?
			{
				// Within about 2.35 units the boss plays the melee ATTACK01 and waits 80% of its
				// clip length before checking again.
				if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
				{
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
						float fDelay = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
						yield return new WaitForSeconds(fDelay * 0.8f);
					}
					yield return new WaitForEndOfFrame();
					continue;
				}
			}
			
			
			
			if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))	//공격대상이 있느냐?
			{
				// Beyond 5.5 × 5.5 = 30.25 squared, about 5.5 units, it leaves once no attack clip
				// is playing. If FOLLOWING entered with the x7 factor at a distance between 30.25
				// and 38.5, the boss goes straight back to following.
				if((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude > _minAttackEffectRangeSquared * 5.5f)
				{
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
					{
						// This writes the state directly rather than through SetNextState. It
						// picks FOLLOWING when a target exists and IDLE otherwise.
						eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
						m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}
					yield return new WaitForEndOfFrame();
					continue;
				}
			}
					
			
			// Between the melee and leave ranges, the boss plays ATTACK02 and waits 80% of its
			// clip length.
			if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
			{
				m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
				float fDelay = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
				yield return new WaitForSeconds(fDelay * 0.8f);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
		
	}
	
	/// <summary>
	/// Step 0 spawns a shot held at the left hand. Any other step detaches that shot to the boss's
	/// parent so it no longer follows the hand, gives it damage, source and target, and then
	/// switches slots. A release step needs a step 0 on the same slot before it.
	/// </summary>
	public void OnSpecialAttack(int nReadyStep)//포물선
	{
		if(iSwitch == 0)
		{
			if(nReadyStep == 0)
			{
				FX_objLeftHand = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_EXPLORE_SHOT), new Vector3(0,0,0), Quaternion.identity);
				FX_objLeftHand.transform.parent =m_LeftHand;
				FX_objLeftHand.transform.localPosition =Vector3.zero;
				FX_objLeftHand.SetActive(true);
			}
			else
			{
				OnEventSound(this.gameObject, eID.SND_DEADMAN_BOSS_SKILL);
				
				FX_objLeftHand.transform.parent =m_Transform.parent;
				FX_objLeftHand.GetComponent<DHFX_ShotExplpre>().SetDemage(fAttackDemageByEnemy, m_Transform, targetPlayer);
				iSwitch = 1;
			}
		}
		else
		{
			if(nReadyStep == 0)
			{
				FX_objLeftHand2 = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_EXPLORE_SHOT), new Vector3(0,0,0), Quaternion.identity);
				FX_objLeftHand2.transform.parent =m_LeftHand;
				FX_objLeftHand2.transform.localPosition =Vector3.zero;
				FX_objLeftHand2.SetActive(true);
			}
			else
			{
				OnEventSound(this.gameObject, eID.SND_DEADMAN_BOSS_SKILL);
				FX_objLeftHand2.transform.parent =m_Transform.parent;
				FX_objLeftHand2.GetComponent<DHFX_ShotExplpre>().SetDemage(fAttackDemageByEnemy, m_Transform, targetPlayer);
				iSwitch = 0;
			}
		}
		
	}
	
	public void OnEnemyHitPlayerSkill()//근접 타격
	{
		// This compares squared distance, so 3.0 is about 1.73 units, closer than the 2.35-unit
		// attack entry range.
		float difference = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;	//플레이어와 나와 거리 구함
		if(difference <= 3.0f)//공격거리에 닿으면 데미지를 입힘
		{
					OnEventSound(this.gameObject, eID.MONSTER_ZOMBIE_ATTACK);
					OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
		}
	}
	
	protected override void OnInsideHited_FX()
	{
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);	
	}
	
	/// <summary>
	/// Sets the dissolve amount on every material. It returns false once the value reaches 1,
	/// meaning fully dissolved, and true otherwise.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach(Material child in objSkinMeshRender.renderer.materials)
		{	
			child.SetFloat("_Amount", fValue);
		}
		
		
		if(fValue >= 1.0f)//덕뎁때 실질적으로 죽는다.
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
		 // Facing is applied in LateUpdate, after animation has been evaluated for the frame.
		 LookAtTarget();
	}
	
	public void SetDestroy(Transform Inplayer, GameObject InBlood)//적파괴시 함수 호출됨
	{
		// isPassAleady is reset in InitialFindScript, so only the first call per life starts the
		// death.
		if(isPassAleady == true)
			return;
		isPassAleady = true;
		
		// The blood is placed 0.5 units up and parented to the boss's parent, so it outlives the
		// Destroy in DIE_STAND_STATE.
		GameObject objBlood = (GameObject)Instantiate(InBlood, transform.position+ new Vector3(0, 0.5f, 0), Quaternion.identity);
		objBlood.transform.parent =transform.parent;
	
		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
		
		
	}
	
	protected override IEnumerator SimulateProjectile()///포물선 테스트 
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
	
	/// <summary>
	/// Exposes bFinish, which nothing in this class sets.
	/// </summary>
	public  bool m_bFinishWork { get { return bFinish; } set { bFinish=value;} }
	public  int GetCount(){ return HitedCount; }
}
