/*
 * Drives an enemy that walks up to its target and blows itself up, using one coroutine per state
 * over the shared EnemyAIBase fields. The setup methods build stats from chapter and user levels
 * and attach a trigger capsule, a NavMeshAgent, a shadow and a gauge. SetLevel also starts a loop
 * that keeps the enemy turned toward its target. Each state coroutine runs while eCurrentState
 * still matches, picks the following state with SetNextState, then calls NextState. Distances are
 * compared squared: IDLE switches to FOLLOWING inside the idle radius, FOLLOWING switches to
 * ATTACKING inside the attack radius, and an attack always ends in DIE_STAND, which spawns the
 * death effects, grants the bonus and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System;

public class DHEnemy_BombMonster : EnemyAIBase
{
	public Transform m_DisSolvPosition;

	private float distToGround;
	private bool bFinish = false;

	/// <summary>
	/// Thresholds are squared distances so they compare directly with sqrMagnitude; SetLevel
	/// replaces these starting values.
	/// </summary>
	private float _moveDistanceSquared 		= 20.00f;
	private float _idleDistanceSquared 		= 20.00f;
	
	public float firingAngle = 45.0f;
	public float gravity = 8.0f;

	/// <summary>
	/// Clears the death and hit flags, sets the distance thresholds and shaders, and starts the
	/// facing loop. The follow limit of 500 is about 22.4 units, the idle radius of 80 about 8.9
	/// units, and the attack trigger of 1.2 about 1.1 units. Because this assigns 500, the
	/// boss-zone value from SetOption only holds if SetOption runs after this method.
	/// </summary>
	public override void SetLevel()
	{
		m_bPlayerDie = false;

		_moveDistanceSquared 		= 500.0f;
		_idleDistanceSquared 		= 80.00f;

		_minAttackEffectRangeSquared = 1.2f;
		
		originshader = Shader.Find( "Mobile/Diffuse" );
		Blinkshader = Shader.Find( "Unlit/Additive Colored" );
		OutLineshader = Shader.Find( "LansaDex/MobileOutlinedDiffuse" );

		DisolveShader = Shader.Find( "LansaDex/DisSolve" );

		// The child is looked up only when no renderer holder was assigned, so an assigned one is
		// kept.
		if( objSkinMeshRender == null )
		{
			objSkinMeshRender = transform.Find("Base HumanPelvis");
		}

		OnBlink(false, 0);

		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");

		m_bHIted = false;
		isEnemyDie = false;

		StartCoroutine( "IELateUpdate" );
	}	
	
	public override void AddAnimation()
	{
		m_Enmeynimation = GetComponent<DHEnemyAnimation>();
		
		m_EnemyType 	= m_Enmeynimation.m_EnemyType;
	}
	
	public override void Initialize()
	{		
		m_bHitBlinkWoking = false;
	}
	
	/// <summary>
	/// Each stat is the chapter base for MONSTER.SMALL_BOME plus the user's level and the slider
	/// bonus, e.g. a chapter HP of 100, an HP level of 5 and a slider of 0 give 105 HP.
	/// </summary>
	protected override void SetCSV()
	{
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID )
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}		
		
		int nUserATK_Level 	= DHGameBalance.GetAtkLv();
		int nUserDEF_Level 	= DHGameBalance.GetDefLv();
		int nUserHP_Level 	= DHGameBalance.GetHpLevel();
		int nEXP			= DHGameBalance.GetEXP();
		
		// Normal play reads the current chapter, while CRACK_OF_TIME reads the highest chapter;
		// both default to 0 when the key is absent.
		int nChapterNo		= TPlayerPrefs.GetInt("cur_chap_normal", 0);
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			nChapterNo		= TPlayerPrefs.GetInt("max_chap_lv", 0);
		}

		enemy_hp 		= DHGameBalance.GetAddHPByChapter_Monster(nChapterNo, MONSTER.SMALL_BOME) + nUserHP_Level + AddHP_By_Slider; 
		fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(nChapterNo, MONSTER.SMALL_BOME) + nUserATK_Level + AddATK_By_Slider;
		fEnemyDef			= DHGameBalance.GetAddDefByChapter_Monster(nChapterNo, MONSTER.SMALL_BOME) + nUserDEF_Level + AddDef_By_Slider;  

		// Row 4 of the monster table supplies both the coin reward and the exp; hard mode uses
		// hard_exp, otherwise normal_exp.
		nCoin_Bunus		= DHGlobal.s_ScriptCSVPool.MonsterTable[4].rewardcoin;
		
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode )
		{
			iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[4].hard_exp + nEXP;
		}
		else
		{
			iEnemyExpToPlayer		= DHGlobal.s_ScriptCSVPool.MonsterTable[4].normal_exp + nEXP;
		}
		
		fAttackDemageByEnemy    = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy    = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		
		// This runs after the exp is assigned, so CRACK_OF_TIME always grants 0 exp, in hard mode
		// or not.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer = 0;
		}
		
		/* 테스트 */
		ForTest();
	}	
	
	/// <summary>
	/// Both instances are parented to m_Dummy_Bottom so they move with the enemy; the ground effect
	/// sits 0.1 above it.
	/// </summary>
	protected override void AddShadow()
	{
		GameObject shadowproj = Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR),new Vector3(0f,0f,0f),Quaternion.identity) as GameObject;
		shadowproj.SetActive(true);
		shadowproj.transform.parent = m_Dummy_Bottom;
		shadowproj.transform.localPosition = new Vector3(0f,0f,0f);
		shadowproj.transform.localRotation = Quaternion.Euler(new Vector3(270f,0f,0f));
		shadowproj.transform.localScale = new Vector3(1f,1f,1f);
		
		GameObject Push_Ground = Instantiate( DHUIScene.DungeonManager.m_PoolManager.GetObjectList( eID.FX_ROTATE_GROUND ),new Vector3(0, 0, 0), Quaternion.identity ) as GameObject;
		Push_Ground.SetActive( true );
		Push_Ground.transform.parent = m_Dummy_Bottom;
		Push_Ground.transform.localPosition = new Vector3(0f,0.1f,0f);
		Push_Ground.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,0f));
		Push_Ground.transform.localScale = new Vector3(1f,1f,1f);
	}
	public override void InitialFindScript()
	{
		isPassAleady = false;
	
		// An agent is added if the object lacks one, so later agent calls always have a component.
		agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		
		if( agent == null )
		{
			gameObject.AddComponent<NavMeshAgent>();
			agent = (NavMeshAgent)GetComponent("NavMeshAgent");
		}
		
		agent.avoidancePriority = 70;
		agent.stoppingDistance = 0.5f;
	}
	
	public override void AddEvent()
	{
		if( m_DHDungeonPoolManager == null )
		{
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
	}

	/// <summary>
	/// A squared value of 50 narrows the follow limit to about 7.1 units in a boss zone.
	/// </summary>
	public override void SetOption( EnemyOption InEnemyOption )
	{
		if( InEnemyOption == EnemyOption.BOSS_ZONE )
		{
			_moveDistanceSquared 		= 50.0f;
		}
	}

	/// <summary>
	/// Detaches from the dungeon manager's events so they stop calling into this object, and
	/// destroys the gauge, which was instantiated separately.
	/// </summary>
	void OnDestroy()
	{
		Destroy(m_Gauge);
		m_Gauge = null;
		
		m_DHDungeonPoolManager = null;

		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
		
		GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
	}
	
	/// <summary>
	/// The capsule starts as a trigger; FOLLOWING makes it solid when a rigidbody exists, and
	/// DIE_STAND disables it.
	/// </summary>
	public override void AddCollider()
	{
		gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
		gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;

		// Reads half the collider's height, taken after the capsule has been sized.
		distToGround = collider.bounds.extents.y;
	}
	
	public override void AddGaugeBar()
	{
		// The gauge is created hidden and placed relative to this transform.
		m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab( "Enemy/enemygauge" ), Vector3.zero, Quaternion.identity);
		scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
		m_Gauge.transform.localScale = Vector3.one;
		m_Gauge.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Freezes physics and animation, polls Time.time every frame until 4 seconds have passed, then
	/// returns to IDLE.
	/// </summary>
	private IEnumerator ICE_STATE()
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
		while(isWorking)
		{
			if(Time.time - fTime > 0.0f)
			{
				isWorking = false;
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		
		SetNextState(EnemyState.IDLE, 2);
		NextState();
	}
	
	private IEnumerator APPEAR_STATE()
	{
		SetInArea(false);

		float fDelayTime = 1.25f;
		
		// Each pass replays the appear clip, queues IDLE and waits 1.25 s; the loop ends only when
		// eCurrentState changes.
		while(eCurrentState == EnemyState.APPEAR)
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			
			SetNextState(EnemyState.IDLE, 3);
			
			yield return new WaitForSeconds(fDelayTime);
		}

		NextState();
	}	
	
	private IEnumerator IDLE_STATE()
	{
		SetInArea(false);
		
		if(rigidbody != null)
		{	
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}
		
		yield return new WaitForEndOfFrame();
		
		// Re-checks the target distance every frame; attack range is tested first because it lies
		// inside the idle radius.
		while( eCurrentState == EnemyState.IDLE )
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			
			// Once the player is dead, no transition is queued and the enemy keeps idling.
			if( m_bPlayerDie == false )
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
		
				if(enemyDistance < _minAttackEffectRangeSquared)
				{
					SetNextState(EnemyState.ATTACKING, 12);
				}
				else if(enemyDistance < _idleDistanceSquared)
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

		// Switches from the sleeping, gravity-free body that IDLE and ICE use to a simulated one
		// with a solid collider.
		if(rigidbody != null)
		{
			rigidbody.WakeUp();
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			GetComponent<CapsuleCollider>().isTrigger = false;
		}

		if( m_bCurrentDie() == false)
		{
			if( agent.enabled == false )
			{
				agent.enabled = true;
			}
			agent.Resume();		
		}
		
		yield return new WaitForEndOfFrame();
		
		// Range(0,100) returns 0 to 99, so the values 61 to 99 play the sound, a 39% chance each
		// time a chase starts.
		int rnd = UnityEngine.Random.Range(0,100);
		
		if(rnd > 60)
		{
			OnEventSound(this.gameObject,  eID.SND_BOBMMON  );		
		}
		
		while( eCurrentState == EnemyState.FOLLOWING )
		{
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
			
			float distanceSquared = difference.sqrMagnitude;
			
			if( agent.enabled )
			{
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			
			// Moving beyond the follow limit drops back to IDLE, and coming inside the attack
			// radius starts ATTACKING.
			if(distanceSquared > _moveDistanceSquared)
			{
				SetNextState(EnemyState.IDLE, 5);
			}
			else if(distanceSquared < _minAttackEffectRangeSquared)
			{
				SetNextState(EnemyState.ATTACKING, 6);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		NextState();
	}
	

	/// <summary>
	/// Holds the hit blink for 0.25 s, then clears m_bHitBlinkWoking so a later hit can blink
	/// again.
	/// </summary>
	private IEnumerator OnBlinkTime()
	{
		OnBlink(true, 60);

		yield return new WaitForSeconds(0.25f);
					
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);
	}
	
	private IEnumerator HITTED_STATE()
	{
		SetInArea(true);
		
		StartCoroutine( "OnBlinkTime" );

		GameObject FX_hit_CHAR_blood = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT) ,m_Transform.position + new Vector3(0, 1, 0), Quaternion.identity );
		FX_hit_CHAR_blood.transform.parent = m_Transform.parent;
		FX_hit_CHAR_blood.SetActive(true);
		
		OnEventSound(this.gameObject,  eID.MONSTER_HIT  );
		
		OnBlink(false, 2);
		
		// When the target is already within attack range, the enemy goes to IDLE, whose first
		// check then moves it to ATTACKING.
		if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
		{
			SetNextState(EnemyState.IDLE, 7);
		}
		else
		{
			SetNextState(EnemyState.FOLLOWING, 7);
		}
		
		// The state changes right away; the blink carries on in its own coroutine.
		NextState();
		
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// One frame passes between turning the blink on and off, and then the death effects, message,
	/// sound and bonus run; the final Destroy triggers OnDestroy's unsubscription.
	/// </summary>
	private IEnumerator DIE_STAND_STATE()
	{
		isEnemyDie = true;
		
		OnBlink(true, 3);

		// Disabling the agent and collider stops the dying body from moving or being hit again.
		agent.enabled = false;
		
		GetComponent<CapsuleCollider>().enabled = false;
		
		float startKnockback = Time.time;
		
		yield return new WaitForEndOfFrame();
		
		OnBlink(false, 4);
		
		OnDieGroundFX();
		OnDieSkeleton_Explde();
		
		GetHitedMessage(gameObject, eID.MONSTER_DIE );
		OnEventSound( this.gameObject,  eID.MONSTER_DIE  );
		OnGoundOff();
		OnBonus();
		
		Destroy(gameObject);
	}

	/// <summary>
	/// Tints every material on the renderer green at intensity fValue; returns false once fValue
	/// reaches 1.
	/// </summary>
	bool OnSetChangeColor(float fValue)
	{
		foreach (Material material in objSkinMeshRender.renderer.materials) 
		{
			material.SetColor("_Color", new Color (0f, fValue, 0f, 1f));
			material.SetColor("_SpecColor", new Color (0f, fValue, 0f, 1f));
		}
		
		if(fValue >= 1)
		{
			return false;
		}
		
		return true;
	}
	
	private IEnumerator ATTACKING_STATE()
	{
		SetInArea(true);
		
		if(agent.enabled)
			agent.Stop(true);
		
		float ft = 0.0f;
		float fColor = 0.0f;
		
		GameObject FX_CASTING_LIGHT = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_READY_ACID_EXPLODE),m_Transform.position + new Vector3(0, 0.25f, 0), Quaternion.identity );
		FX_CASTING_LIGHT.transform.parent = m_Transform.parent;
		FX_CASTING_LIGHT.SetActive(true);
		
		// A one-second fuse: ft adds deltaTime each frame and Lerp clamps at 1, so the green rises
		// from 0 to 1 over about a second, about 0.033 per frame at 30 fps.
		float fDealyTime = Time.time + 1.0f;
		
		while( (fDealyTime - Time.time ) > 0.0f )
		{
			float fResult;
			fResult = Mathf.Lerp(0,1,ft += Time.deltaTime);
			fColor = fResult;
			
			OnSetChangeColor(fColor);

			yield return new WaitForEndOfFrame();
		}
		
		// The damage test uses a squared distance of 2, about 1.41 units, a little wider than the
		// 1.2 trigger, so a target that stepped slightly back during the fuse is still hit.
		if((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude < 2)
		{
			OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
		}
		
		GameObject FX_ATK_EXPLODE_ACID = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ATK_ACID) ,m_Transform.position + new Vector3(0, 0.25f, 0), Quaternion.identity );
		FX_ATK_EXPLODE_ACID.transform.parent = m_Transform.parent;
		FX_ATK_EXPLODE_ACID.SetActive(true);
		
		// The enemy always dies after exploding, whether or not the explosion hit.
		SetNextState(EnemyState.DIE_STAND, 7);
		
		NextState();
	}
	
	/// <summary>
	/// Writes fValue to the _Amount property of every material; returns false once fValue reaches
	/// 1.
	/// </summary>
	bool OnChangeMount(float fValue)
	{
		foreach (Material material in objSkinMeshRender.renderer.materials) 
		{
			material.SetFloat("_Amount", fValue);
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
	
	void Update()
	{
	}
	
	//주인공 쪽을 계속 바라보게 하는 코드
	private IEnumerator IELateUpdate()
	{	
		// The flag is checked every 0.25 s, so turning stops within that time after isEnemyDie is
		// set.
		while(isEnemyDie == false)
		{
			LookAtTarget();

			yield return new WaitForSeconds(0.25f);
		}
	}
	
	/// <summary>
	/// isPassAleady makes repeat calls do nothing, so the blood spawns and DIE_STAND is queued only
	/// once; InitialFindScript resets the flag.
	/// </summary>
	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		if( isPassAleady )
		{
			return;
		}
		
		isPassAleady = true;

		// The blood spawns 0.5 up and is parented beside the enemy rather than under it, so it
		// outlives the Destroy in DIE_STAND.
		GameObject blood = (GameObject)Instantiate( InBlood, transform.position + new Vector3(0, 0.5f, 0 ), Quaternion.identity );
		blood.transform.parent = transform.parent;

		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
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
		yield return new WaitForEndOfFrame ();
	}

	/// <summary>
	/// Exposes bFinish, which starts as false.
	/// </summary>
	public bool m_bFinishWork
	{
		set { bFinish = value; }
		get { return bFinish; }
	}
	
	/// <summary>
	/// Returns the inherited hit count.
	/// </summary>
	public int GetCount()
	{
		return HitedCount;
	}
}
