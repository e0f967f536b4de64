/*
 * Drives a middle boss enemy through coroutine states named APPEAR, IDLE, FOLLOWING, ATTACKING and
 * DIE_STAND. Each state loops while eCurrentState holds its value, then calls NextState. SetLevel
 * sets the squared distance thresholds that IDLE and FOLLOWING compare against the focus target.
 * SetCSV derives hit points, attack, defence, experience and coin rewards from chapter and balance
 * data. OnBlink swaps material shaders for hit flashes and for the red rim outline, guarded by
 * m_bHitBlinkWoking. SetDestroy starts the death state once; it posts victory except in
 * CRACK_OF_TIME and EXPLORE_FOR_PET, spawns effects and destroys the object.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHBoss_Middle_Gordo : EnemyAIBase
{
	// DisSolv 위치값
	public Transform m_DisSolvPosition; 

    public Transform m_GroundFXPos;
	/// <summary>
	/// Half the collider's world bounds height, taken in AddCollider; 1.25 for the 2.5-high capsule
	/// at unit scale.
	/// </summary>
	private float distToGround;

	private int nCountHit = 0;
	private bool bFinish = false;

	/// <summary>
	/// Squared distances, so they compare with sqrMagnitude without a square root; these starting
	/// values are replaced in SetLevel.
	/// </summary>
	private float _moveDistanceSquared = 20.0f;
	private float _idleDistanceSquared = 20.0f;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    public override void SetLevel()
    {
        m_bPlayerDie = false;

        // Squared thresholds: 500 is about 22.4 units (FOLLOWING gives up beyond it), 80 about 8.9
        // units (IDLE starts following inside it) and 10.5 about 3.2 units (IDLE and FOLLOWING
        // switch to ATTACKING inside it).
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;
        _minAttackEffectRangeSquared = 10.5f;

        originshader    = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader     = Shader.Find("Character/Ghost Shader"); // Ghost Shader 입니다
        OutLineshader   = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader   = Shader.Find("HotCake/DisSolve");

        // Falls back to the child named Base HumanPelvis when unset; OnBlink and OnChangeMount
        // read its renderer's materials.
        if (objSkinMeshRender == null)
            objSkinMeshRender = transform.Find("Base HumanPelvis");

        // Runs after the shaders are looked up, so the materials start on originshader, or on the
        // outline shader when m_isInArea is set.
        OnBlink(false, 0);

		enemydLayer = LayerMask.NameToLayer("Enemy");
		PlayerdLayer = LayerMask.NameToLayer("Player");

		m_bHIted		= false;
        isEnemyDie		= false;
    }

    public override void AddAnimation()
    {
        m_Enmeynimation = GetComponent<EnemyAnimationBase>();

        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

	public override void Initialize()
	{
		m_bHitBlinkWoking = false; // Initialize
	}

    protected override void SetCSV()
    {
        // In single boss raid the game level is replaced by the boss level before the balance
        // levels below are read.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        int AtkLv = DHGameBalance.GetAtkLv();
        int DefLv = DHGameBalance.GetDefLv();
        int HplLv = DHGameBalance.GetHpLevel();

        int iLevelTotalStatus = DHGameBalance.GetEXP();
        int iBossLevelTotalStatus = DHGameBalance.GetBossEXP();

        // Chapter used for the GORDO scaling; CRACK_OF_TIME uses the max_chap_lv value instead of
        // the current normal chapter.
        int iMaxchapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iMaxchapter = TPlayerPrefs.GetInt("max_chap_lv", 0);

        // 코인
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].rewardcoin;

        // 에너미 Hp
        enemy_hp = DHGameBalance.GetAddHPByChapter_MiddleBoss(iMaxchapter, MIDDLE_BOSS.GORDO) + HplLv + AddHP_By_Slider;

        // Attack and defence use the same sum as hit points: the chapter value for GORDO, plus the
        // balance level, plus the slider bonus.
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iMaxchapter, MIDDLE_BOSS.GORDO) + AtkLv + AddATK_By_Slider;

        fEnemyDef = DHGameBalance.GetAddDefByChapter_MiddleBoss(iMaxchapter, MIDDLE_BOSS.GORDO) + DefLv + AddDef_By_Slider;

        // Experience is the base from table row 2 for hard or normal mode plus both balance EXP
        // totals, e.g. 100 + 40 + 10 = 150; CRACK_OF_TIME forces it to 0 further down.
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].hard_exp + iLevelTotalStatus + iBossLevelTotalStatus; // 경험치	
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].normal_exp + iLevelTotalStatus + iBossLevelTotalStatus; // 경험치	
        }

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[2].rewardcoin;	// 코인 주기	

        // The raw attack is converted separately for hits on the player and hits on pets.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            iEnemyExpToPlayer = 0;

        ForTest();
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;

        // Nav Mesh - CACHING
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        // A NavMeshAgent is added when the object has none, so the states below can use agent
        // directly.
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        // On Unity's scale lower avoidance values are more important, so 70 lets lower-valued
        // agents push through; the boss halts 0.5 units short of its destination.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;

        // Each link here has a matching removal in OnDestroy; keep the two in step so a destroyed
        // boss is not called by the sound manager or player controller.
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;

        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            // In a boss zone FOLLOWING gives up beyond about 6.3 units instead of 22.4; if
            // SetLevel runs after this, its 500 replaces the value.
            _moveDistanceSquared = 40.0f;
        }
    }

    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null) return;

        // While a hit flash is active every call returns here, including the one that would
        // restore the shaders, so OnBlinkTime clears the flag first.
        if (m_bHitBlinkWoking) return;

        if (Blink == true)
        {
            foreach (Material material in objSkinMeshRender.renderer.materials)
            {
                material.shader = Blinkshader;
                material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0.0f));
                material.SetFloat("_Brightness", 3.0f);
                material.SetFloat("_RimPower", 0.2f);

                // Setting the flag turns further OnBlink calls into no-ops until OnBlinkTime
                // resets it.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material material in objSkinMeshRender.renderer.materials)
            {
                // When m_isInArea holds, the material returns to the red rim outline instead of
                // the plain original shader.
                if (m_isInArea == true)
                {
                    material.shader = OutLineshader;
                    material.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    material.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    material.shader = originshader;
                }
            }
        }
    }

    void OnDestroy()
    {
        // Removes the gauge created in AddGaugeBar and drops the event links added in AddEvent.
        Destroy(m_Gauge);
        m_Gauge = null;

        m_DHDungeonPoolManager = null;

        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
    }

    public override void AddCollider()
    {
        // Capsule centred 1 unit up with height 2.5, so it spans local y from -0.25 to 2.25.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 1f, 0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.9f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;

        distToGround = collider.bounds.extents.y;
    }

    public override void AddGaugeBar()
    {
        // The gauge follows this transform at height 0.55, is scaled by 1.65 and starts hidden.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero,Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        m_Gauge.gameObject.SetActive(false);
    }

    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);

        float fDelayTime = 1.25f; // 나오는 딜레이 시간
        // Enemy Enter Appear Frame State
        while (eCurrentState == EnemyState.APPEAR)
        {
            // The APPEAR animation and the IDLE request repeat every 1.25 s until eCurrentState
            // leaves APPEAR.
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);

            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }

        // The agent is resumed only for a living boss whose agent is enabled.
        if (m_bCurrentDie() == false && agent.enabled == true)
            agent.Resume();

        NextState();
    }

    IEnumerator IDLE_STATE()
    {
		SetInArea(false);
		
		// Idle keeps the body still: gravity is off and the rigidbody sleeps so it does not drift.
		if(rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.Sleep();
		}

        yield return new WaitForEndOfFrame();

        int irnd = Random.Range(0, 100);

        while (eCurrentState == EnemyState.IDLE)
        {
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

			// Distance checks pause while the player is dead, which leaves the boss idle.
			if (m_bPlayerDie == false)
			{
				float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;

	            // The nearest threshold is tested first: a target at 3 units (9) triggers an
	            // attack, at 5 units (25) a follow, and at 10 units (100) the boss stays idle.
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

		// Following turns physics back on: awake, gravity on, non-kinematic, and a solid capsule
		// rather than a trigger.
		if(rigidbody != null)
		{
			rigidbody.WakeUp();
			rigidbody.useGravity 	= true;
            rigidbody.isKinematic   = false;
            GetComponent<CapsuleCollider>().isTrigger = false;
		}

        // A dead boss keeps its agent off; DIE_STAND_STATE disables it.
        if (m_bCurrentDie() == false)
        {
            if (agent.enabled == false) agent.enabled = true;
            agent.Resume();
        }
            
        yield return new WaitForEndOfFrame();

        while (eCurrentState == EnemyState.FOLLOWING)
        {
			m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);

            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

            // The destination is refreshed every frame so the agent tracks a moving target.
            if (agent.enabled == true) agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);

            // Following stops only beyond 500, not 80. A target 15 units away (225) keeps being
            // chased, though IDLE would not start chasing it. With BOSS_ZONE's 40, the same target
            // sends the boss back to idle.
            if (distanceSquared > _moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }
            else if (distanceSquared < _minAttackEffectRangeSquared)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    IEnumerator ATTACKING_STATE()
    {
        SetInArea(true);

        // The agent stops so the boss attacks in place; FOLLOWING resumes it.
        if (agent.enabled == true) agent.Stop(true);

        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }

        if (collider != null)
        {
            collider.enabled = true;
        }

        while (eCurrentState == EnemyState.ATTACKING)
        {
            bool bInRange = false;

            // Unity's implicit bool on the returned transform is false when it is null or
            // destroyed.
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    // ATTACK01 is restarted only when it is not already playing, so a swing in
                    // progress is not cut off.
                    if (m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);

                    bInRange = true;
                }
            }

            // The state is left only when the target is out of range and the swing has finished,
            // so each started attack plays out. It then goes to FOLLOWING if a target exists,
            // otherwise IDLE, and the current animation's weight drops to 0.
            if (bInRange == false && m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) == false)
            {
                eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                m_Enmeynimation.SetFullCurrentAnimatoin(0f);
            }

            m_bHIted = true;
            // The loop checks every 0.5 s rather than every frame.
            yield return new WaitForSeconds(0.5f);
        }

        yield return new WaitForEndOfFrame();
        NextState();
    }

	IEnumerator OnBlinkTime()
	{
		// The flash lasts 0.25 s.
		OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		// Cleared before the restore call, because OnBlink returns early while this flag is set.
		m_bHitBlinkWoking = false;
		OnBlink(false, 60);

		yield break;
	}

    public void OnEnemyHitPlayerSkill()
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY,false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    private void OnGroundFXSnd()
    {
        OnEventSound(this.gameObject, eID.SND_GORDO_ATK);
    }

    private void OnGroundFXGround()
    {
        // Spawns a copy of the pooled ground-shock object, then places it exactly at
        // m_GroundFXPos's position and rotation and activates it.
        GameObject obj = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK),
                                                 m_GroundFXPos.position + new Vector3(0, 0.1f, 0), Quaternion.identity);
        obj.transform.position = m_GroundFXPos.position;
        obj.transform.rotation = m_GroundFXPos.rotation;
        obj.SetActive(true);
    }

    /// <summary>
    /// Sets the dissolve amount on every material and reports whether to continue: 0.6 returns
    /// true, while 1.0 or more returns false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material material in objSkinMeshRender.renderer.materials)
        {
            material.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1.0f)
            return false;

        return true;
    }

    private void OnRidbody()
    {
    }

    void Update()
    {
    }

    void LateUpdate()
    {
        // Facing updates after the frame's movement.
        LookAtTarget();
    }

    protected override IEnumerator SimulateProjectile ()
    {
		yield return null;
    }

    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
		yield return new WaitForEndOfFrame();
    }

	// 기타 함수들
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
		// Only the first call goes on; later calls during the death sequence return here.
		if(isPassAleady) return;
		isPassAleady = true;

		GameObject obj = (GameObject)Instantiate(InBlood, this.transform.position + new Vector3(0,0.5f, 0), Quaternion.identity);
		// Parented to this enemy's parent rather than to the enemy, so the blood is not destroyed
		// along with it.
		obj.transform.parent = this.transform.parent;

		SetNextState(EnemyState.DIE_STAND, 13);
		NextState();
    }

    public void SetDestroyFinish()
    {
    }

	private IEnumerator DIE_STAND_STATE()
	{
        // If the collider is off, this waits one frame and then continues anyway.
        if(!collider.enabled)
            yield return null;

        // Enemy Die update
        isEnemyDie = true;
        
        OnBlink(true, 3);

        agent.enabled = false;

        float startKnockback = Time.time;

        // 사운드연결
        OnEventSound(this.gameObject, eID.MONSTER_DIE);

        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
        // Read after EnemyAnimation(HITTED), so the hit clip is current; the victory step waits
        // 40% of it, 0.8 s for a 2 s clip.
        float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);

        // 애니메이션 실행
        yield return new WaitForSeconds(fTime * 0.4f);

        // Victory is posted in single boss raid and in any mode without its own case;
        // CRACK_OF_TIME and EXPLORE_FOR_PET post nothing.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID :   DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                                                break;
            case eGameMode.CRACK_OF_TIME :      break;
			case eGameMode.EXPLORE_FOR_PET :    break;
            default :                           DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                                                break;
        }

        OnBlink(false, 4);		

        OnDieGroundFX();

        OnDieSkeleton_Explde();

		GetHitedMessage(this.gameObject, eID.MONSTER_DIE);

        OnGoundOff();
        OnBonus();

        // The object is destroyed last, after the bonus and effects are issued.
        Destroy(this.gameObject);
	}

    public bool m_bFinishWork
    {
        set { bFinish = value; }
        get { return bFinish; }
    }

    public int GetCount()
	{
		return HitedCount;
	}
}
