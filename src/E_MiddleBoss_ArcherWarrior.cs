/*
 * Runs a melee middle boss as state coroutines named after EnemyState values, mainly APPEAR, IDLE,
 * FOLLOWING, ATTACKING, ICE and DIE_STAND. Most of them loop once per frame while eCurrentState
 * holds their state, pick the next state from squared distances to the focus target, and call
 * NextState when the state changes. Setup overrides fill in stats, the NavMeshAgent, the capsule
 * collider, the gauge bar and the event subscriptions that OnDestroy removes. Shader swaps on the
 * skinned mesh give the hit blink, the attack outline and the appear glow, and the death state
 * posts a victory message by game mode before the object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class E_MiddleBoss_ArcherWarrior : EnemyAIBase
{
	public GameObject					OnFXShowWhrle;
	public GameObject					OnFXAnimation;
	
	public Transform					m_GroundFXPos;
	public Transform					m_DisSolvPosition;
	
    private float distToGround ;
	private bool bFinish;
	/// <summary>
	/// These thresholds compare squared distances; SetLevel replaces the starting 20 with 500 and
	/// 80, about 22.4 and 8.9 units.
	/// </summary>
	private float _moveDistanceSquared = 20f;
	private float _idleDistanceSquared = 20f;

	public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    public bool m_bFinishWork
	{
		get { return bFinish; }
		set { bFinish = value; }
	}
	
	/// <summary>
	/// Clears the death and hit flags, sets the distance thresholds (attack range 4.5 squared,
	/// about 2.1 units), looks up four shaders by name, and restores the normal look through
	/// OnBlink(false).
	/// </summary>
	public override void SetLevel()
	{
		this.m_bPlayerDie = false;

		_moveDistanceSquared = 500f;
		_idleDistanceSquared = 80f;
		_minAttackEffectRangeSquared = 4.5f;

		originshader = Shader.Find("Mobile/BumpedSpecular2Side");
		Blinkshader = Shader.Find("Character/Ghost Shader");
		OutLineshader = Shader.Find("LansaDex/MobileOutlinedDiffuse");
		DisolveShader = Shader.Find("LansaDex/DisSolve");
		
		if(objSkinMeshRender == null)
		{
			// When no holder was assigned, the pelvis bone child is used, and OnBlink and the
			// appear glow read its renderer's materials.
			this.objSkinMeshRender = base.transform.Find("Base HumanPelvis");
		}
		
		OnBlink(false, 0);
		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");
		

		this.m_bHIted = false;
		isEnemyDie = false;

	}
	public override void AddAnimation()
	{

		this.m_Enmeynimation = base.GetComponent<DHEnemyCloseAnimation>();
		this.m_EnemyType = m_Enmeynimation.m_EnemyType;
	}
	public override void Initialize()
	{
		this.m_bHitBlinkWoking = false;
	}
	/// <summary>
	/// Each stat is this boss's chapter table value plus the player's balance level plus the slider
	/// bonus; in CRACK_OF_TIME mode the chapter comes from the max_chap_lv key and the experience
	/// reward is zeroed after it is computed.
	/// </summary>
	protected override void SetCSV()
	{

		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
		
		int iAtkLv = DHGameBalance.GetAtkLv();		// 공격력 레벨 받아옴
		int iDEFLv = DHGameBalance.GetDefLv();		// 방어력 레벨 받아옴
		int iHPLv = DHGameBalance.GetHpLevel();			// 체력 레벨 받아옴
		
		int iEnemyCurEXP			= DHGameBalance.GetEXP();			//건물 & 몬스터 Level up용
		int iBossStateEXP 			= DHGameBalance.GetBossEXP();		//Boss Level up용
		
		int iCurChapter = TPlayerPrefs.GetInt("cur_chap_normal",0);
		
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iCurChapter = TPlayerPrefs.GetInt("max_chap_lv",0);
		}
		// Row 3 of the middle boss table supplies the coin bonus and both the normal and hard
		// experience.
		nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].rewardcoin;
		enemy_hp 					= DHGameBalance.GetAddHPByChapter_MiddleBoss( iCurChapter, MIDDLE_BOSS.SKELETON_WARIOR)		+ iHPLv + this.AddHP_By_Slider;
		fOrinAtkDmgByEnemy			= DHGameBalance.GetAddAtkByChapter_MiddleBoss(iCurChapter, MIDDLE_BOSS.SKELETON_WARIOR)		+ iAtkLv + this.AddATK_By_Slider;
		fEnemyDef 					= DHGameBalance.GetAddDefByChapter_MiddleBoss(iCurChapter, MIDDLE_BOSS.SKELETON_WARIOR)		+ iDEFLv + this.AddDef_By_Slider;
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].hard_exp + iEnemyCurEXP + iBossStateEXP;
		}
		else
		{
			iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[3].normal_exp + iEnemyCurEXP + iBossStateEXP;
		}
		
		
		// Player-side and pet-side damage both come from the same base attack.
		fAttackDemageByEnemy		= DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
		fAtkDemagePetByEnemy 		= DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			iEnemyExpToPlayer = 0;
		}
		ForTest();
	}
	public override void InitialFindScript()
	{
		isPassAleady = false;
		// Adds a NavMeshAgent when none exists; priority 70 ranks it below Unity's default of 50,
		// so agents with lower numbers push it aside. isPassAleady is cleared here so SetDestroy
		// can act again.
		this.agent = (NavMeshAgent) base.GetComponent("NavMeshAgent");
		if(this.agent == null)
		{
			base.gameObject.AddComponent<NavMeshAgent>();
			this.agent = (NavMeshAgent) base.GetComponent("NavMeshAgent");
		}
		this.agent.avoidancePriority = 70;
		this.agent.stoppingDistance = 0.5f;
	}

	/// <summary>
	/// Each subscription here has a matching removal in OnDestroy, so the two must change together.
	/// </summary>
	public override void AddEvent()
	{
		if(m_DHDungeonPoolManager == null)
		{
			this.m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}

		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += this.OnEventEnemy;
	}
	/// <summary>
	/// In a boss zone the follow limit drops to 40 squared, about 6.3 units, when this runs after
	/// SetLevel sets 500.
	/// </summary>
	public override void SetOption(EnemyOption InEnemyOption)
	{
		


		if(InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			_moveDistanceSquared = 40f;
		}

	}


	private void OnDestroy()
	{
		// Destroys the gauge made in AddGaugeBar and unhooks the handlers so the shared managers
		// stop calling a destroyed enemy.
		Destroy(m_Gauge);
		this.m_Gauge = null;
		this.m_DHDungeonPoolManager = null;

		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= this.OnEventEnemy;
		this.GetHitedMessage 		-= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
		
	}
	/// <summary>
	/// The flag set by the blink branch makes later calls return at once until OnBlinkTime or
	/// Initialize clears it; the unblink branch gives a red outline while m_isInArea is set and the
	/// original shader otherwise.
	/// </summary>
	protected override void OnBlink(bool Blink, int id)
	{
		if(this.objSkinMeshRender == null)
			return;
		if(m_bHitBlinkWoking)
			return;
		
		if(Blink)
		{
			foreach(Material objMaterail in this.objSkinMeshRender.renderer.materials)
			{
				objMaterail.shader = Blinkshader;
				objMaterail.SetColor("_RimColor", new Color(1.0f,1.0f,1.0f, 0.0f));
				objMaterail.SetFloat("_Brightness", 3.0f);
				objMaterail.SetFloat("_RimPower", 0.2f);
				m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach(Material objMaterail in this.objSkinMeshRender.renderer.materials)
			{
				if(m_isInArea )
				{
					objMaterail.shader = this.OutLineshader;
					objMaterail.SetColor("_Color", new Color(1.0f,1.0f,1.0f, 1.0f));
					objMaterail.SetColor("_OutlineColor", new Color(1.0f,0.0f,0.0f, 1.0f));
					objMaterail.SetFloat("_Outline", 0.0015f);
				}
				else
				{
					objMaterail.shader = originshader;
				}
			}
		}
	}
	
	public override void AddCollider()
	{
		base.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);
		
		base.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		base.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
		
		base.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;

		// With unit scale, the capsule height of 2.5 gives a half-height of 1.25 here.
		distToGround = collider.bounds.extents.y;
		
	}
	public override void AddGaugeBar()
	{
		this.m_Gauge = (GameObject) Instantiate(  PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		this.scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
		m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
		
		
		this.m_Gauge.transform.localScale = Vector3.one;
		this.m_Gauge.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Freezes the enemy for four seconds with physics asleep and animation stopped, then plays
	/// IDLE and moves to the IDLE state.
	/// </summary>
	private IEnumerator ICE_STATE()
	{
		float fTime 					= Time.time + 4.0f ;
		SetInArea(false);
		
		if(rigidbody != null)
		{
			rigidbody.useGravity 	= false;
			rigidbody.Sleep();
		}
		m_Enmeynimation.AnimationStop();
		bool isWorking = true;
		while(isWorking == true)
		{
			if( Time.time - fTime > 0)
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
    /// Stops the agent, then on each frame the state stays APPEAR it replays the appear animation,
    /// queues IDLE and starts OnStartAnimationBoss again; after the state changes the agent resumes
    /// unless the enemy is dead.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
		this.agent.Stop();
		SetInArea(false);
		
		if(rigidbody != null)
		{
			rigidbody.useGravity 	= false;
			rigidbody.Sleep();
		}

	    float fDelayTime 		= 1.25f;
	    float fTime 			= Time.time + 2.0f;

        while(this.eCurrentState == EnemyState.APPEAR)
        {
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			SetNextState( EnemyState.IDLE , 5);
		    base.StartCoroutine("OnStartAnimationBoss");
			
	        yield return new WaitForEndOfFrame();
		}
		if(this.m_bCurrentDie() == false && agent.enabled == true)
			agent.Resume();
		NextState();
    }
    public void OnStartShowAnimation(object obj)
    {
	    base.StartCoroutine("OnStartAnimationBoss");
    }
    /// <summary>
    /// Waits a frame, shows the mesh and effects, sets a red rim glow, fades rim power from 2 to 0
    /// and then restores the original shader; ft rises 0.75 per second, so the rim reaches 0 after
    /// about 1.33 of the 1.5 seconds.
    /// </summary>
    private IEnumerator OnStartAnimationBoss()
    {
	    yield return new WaitForEndOfFrame();
	    this.objSkinMeshRender.gameObject.SetActive(true);
	    
	    if(OnFXShowWhrle != null)
	    {
		    OnFXShowWhrle.SetActive(true);
		}
			
		if(OnFXAnimation != null)
		{
			OnFXAnimation.animation["Take_001"].speed = 0.65f;;
		}
		
		foreach(Material objMaterail in this.objSkinMeshRender.renderer.materials)
		{
			objMaterail.shader = Blinkshader;
			objMaterail.SetColor("_RimColor", new Color(1.0f,0.0f,0.0f, 1.0f));
			objMaterail.SetFloat("_RimPower", 2.0f);
			objMaterail.SetFloat("_Brightness", 3.0f);
		}

		float fTime = Time.time + 1.5f;
		float ft = 0.0f;
		while(Time.time - fTime < 0)
		{
			ft += Time.deltaTime * 0.75f;

			foreach(Material objMaterail in this.objSkinMeshRender.renderer.materials)
			{
				objMaterail.SetFloat("_RimPower" 	, Mathf.Lerp(2.0f,0.0f , ft));
			}

			yield return new WaitForEndOfFrame();
		}
		
		foreach(Material objMaterail in this.objSkinMeshRender.renderer.materials)
		{
				objMaterail.shader = originshader;
				objMaterail.SetColor("_RimColor", new Color(0.15f,0.01f,0.01f, 1.0f));
				objMaterail.SetFloat("_RimPower", 0.5f);
		}

	    if(this.eCurrentState != EnemyState.BOSS_SHOW)
        {
			SetNextState( EnemyState.IDLE , 2);
			NextState();
	    }
	    else
	    {
			Debug.Log("Boss Show Start=============Working");
		}
    }

    private IEnumerator IDLE_STATE()
    {
	    // It starts at 0, so while no focus target is found the distance stays below the attack
	    // range and ATTACKING is chosen; once a target was seen, its last distance is kept.
	    float enemyDistance = 0.0f;

	    SetInArea(false);
		if(rigidbody != null)
		{
			rigidbody.useGravity 	= false;
			rigidbody.Sleep();
		}
		
		yield return new WaitForEndOfFrame();

		while(this.eCurrentState == EnemyState.IDLE)
		{
			this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
		
			if (m_bPlayerDie == false)
			{
				if (OnFocusTransform(SubWarriorFocusState.IDLE_STATE) != null)
				{

					enemyDistance = (this.OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - this.m_Transform.position).sqrMagnitude;

				}

				// With SetLevel's values, a target within about 2.1 units starts an attack and one
				// within about 8.9 units starts following; farther targets leave the boss idle.
				if (enemyDistance < _minAttackEffectRangeSquared)
					SetNextState(EnemyState.ATTACKING, 12);
				else if (enemyDistance < _idleDistanceSquared)
					SetNextState(EnemyState.FOLLOWING, 4);
			}
			
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	private IEnumerator FOLLOWING_STATE()
	{
		SetInArea(false);
		if(rigidbody != null)
		{
			// Following turns gravity and solid collision back on, undoing the sleep and trigger
			// settings that other states leave.
			rigidbody.WakeUp();
			rigidbody.useGravity 	= true;
			rigidbody.isKinematic	= false;
			GetComponent<CapsuleCollider>().isTrigger = false;

		}
		// The attack and the boss show stop the agent, and only Resume lets it move again.
		if(this.m_bCurrentDie() == false && agent.enabled == true)
			agent.Resume();
		yield return new WaitForEndOfFrame();
		while(this.eCurrentState == EnemyState.FOLLOWING)
		{
			this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			// Example: a target 3 units away gives 9, between 4.5 and 500, so following goes on;
			// beyond about 22.4 units it returns to IDLE.
			Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - this.m_Transform.position;
			float distanceSquared = difference.sqrMagnitude;

			if(agent.enabled)
				agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			
			if(distanceSquared > _moveDistanceSquared)
				SetNextState(EnemyState.IDLE, 5);
			else if(distanceSquared < _minAttackEffectRangeSquared)
				SetNextState(EnemyState.ATTACKING, 6);
				
			yield return new WaitForEndOfFrame();
		}
		NextState();
	}
	/// <summary>
	/// The flag is cleared before unblinking, because OnBlink returns early while it is set.
	/// </summary>
	private IEnumerator OnBlinkTime()
	{
		this.OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		this.m_bHitBlinkWoking = false;
		this.OnBlink(false, 60);
	}
	private IEnumerator DIE_STAND_STATE()
	{
		if(!collider.enabled)
			yield return null;

		// The agent and capsule are switched off first so the dying enemy stops moving and
		// colliding before it is destroyed.
		isEnemyDie = true;
		OnBlink(true,3);
		agent.enabled 					= false;
		GetComponent<CapsuleCollider>().enabled = false;
		float startKnockback 			= Time.time;
		OnEventSound(this.gameObject, eID.MONSTER_DIE);
		
		// Boss raids and the default case post a victory message; CRACK_OF_TIME and
		// EXPLORE_FOR_PET post none.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID:
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				}
				break;
			case eGameMode.CRACK_OF_TIME:
				{
				}
				break;
			case eGameMode.EXPLORE_FOR_PET:
				{
					// 여기에는 메시지 안뜬다.
				}
				break;
			default:
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				}
				break;
		}
		
		
		
		
		OnBlink(false, 4);
		OnDieSkeleton_Explde();
		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
		OnGoundOff();
		OnBonus();
		// Destroy comes last, after the death effect, the hit message, OnGoundOff and OnBonus,
		// which all still use this object.
		Destroy(this.gameObject);
	}
	protected override void OnDieSkeleton_Explde()
	{
		GameObject objInstanceFX = null;
		// The effect sits 0.05 above the enemy and is parented to the enemy's parent, so
		// destroying the enemy leaves it in place.
		objInstanceFX = (GameObject) Instantiate( m_DHDungeonPoolManager.GetObjectList(eID.SKELETON_DESTROY), m_Transform.position + new Vector3(0.0f, 0.05f, 0.0f) , Quaternion.identity);
		objInstanceFX.transform.parent = m_Transform.parent;
		objInstanceFX.SetActive(true);
		
	}
    private IEnumerator ATTACKING_STATE()
    {
        // m_bHIted is set on every attacking frame and cleared when the loop ends, so a second
        // ATTACKING_STATE started meanwhile does nothing.
        if(!this.m_bHIted)
        {
	   
	    	// The agent stops and physics sleeps so the boss holds still while attacking, and its
	    	// collider becomes a trigger.
	    	SetInArea(true);
		    if(agent.enabled)
			    agent.Stop();
			
			if(rigidbody != null)
		    {
			    rigidbody.useGravity 	= false;
			    rigidbody.Sleep();
		    }
			if(collider != null)
			    collider.isTrigger = true;
		    
			while(this.eCurrentState == EnemyState.ATTACKING)
			{

				if(OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - this.m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
				{
					// An in-range target replays ATTACK01 only when it is not already playing, so
					// a running swing is not restarted.
					if(!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					}
				}
				else
				{
					if( !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) )
					{
						// Once the attack clip ends, the state goes to FOLLOWING when a target
						// exists and to IDLE when none does.
						this.eCurrentState 	= (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) == true ? EnemyState.FOLLOWING : EnemyState.IDLE);
						m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
					}
					
				}
				m_bHIted =true;
				yield return new WaitForEndOfFrame();
			}
			this.m_bHIted = false;
			NextState();
		}
		
	}
	
	public void OnEnemyHitPlayerSkill()
	{
		this.OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY , false);
	}
	protected override void OnInsideHited_FX()
	{
		OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}
	private void OnGroundFXSnd()
	{
		OnEventSound(this.gameObject, eID.SND_GORDO_ATK);
	}
	private void OnGroundFXGround()
	{
		GameObject objInstanceFX = null;
		objInstanceFX = (GameObject) Instantiate( m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK), m_GroundFXPos.position + new Vector3(0.0f, 0.1f, 0.0f) , Quaternion.identity);
		objInstanceFX.transform.position 	= m_GroundFXPos.position;
		objInstanceFX.transform.rotation 	= m_GroundFXPos.rotation;
		objInstanceFX.SetActive(true);
		
		
	}
	/// <summary>
	/// Sets the dissolve amount on every material and returns true while it is below 1, so a loop
	/// can call it until it returns false; 0.4 gives true, 1.0 gives false.
	/// </summary>
	private bool OnChangeMount(float fValue)
	{
		foreach(Material objMaterail in this.objSkinMeshRender.renderer.materials)
		{
			objMaterail.SetFloat("_Amount", fValue);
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
	public int GetCount()
	{
		return this.HitedCount;
	}
	
    private void Update()
    {
		
    }
	private void LateUpdate()
	{
		this.LookAtTarget();
	}

	/// <summary>
	/// Only the first call acts: it spawns the blood effect half a unit up under the enemy's parent
	/// and switches to DIE_STAND.
	/// </summary>
	public void SetDestroy(Transform Inplayer , GameObject InBlood)
	{
		if(isPassAleady == true)
		return;
		isPassAleady 			= true;



		
		GameObject DieTrail 	= (GameObject) Instantiate(InBlood ,  this.transform.position + new Vector3(0.0f, 0.5f, 0.0f) , Quaternion.identity);

		DieTrail.transform.parent = this.transform.parent;
		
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

	private IEnumerator OnDieAnimation(Transform Inplayer , GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
	}
}
