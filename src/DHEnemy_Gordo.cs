/*
 * Runs one melee enemy on a nav agent and a physics body. Setup methods fill in the distance
 * thresholds, shaders, layers, agent, capsule collider, health gauge and chapter-scaled stats.
 * Each behaviour state is a coroutine that loops while eCurrentState still names it, queues a
 * successor with SetNextState, then calls NextState to hand over. Range tests compare squared
 * distances against three thresholds, so no square roots are taken. Hit feedback swaps every
 * material's shader through OnBlink, and death runs FX, notification, bonus and Destroy in a fixed
 * order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHEnemy_Gordo : EnemyAIBase
{
    public Transform m_GroundFXPos;
    public Transform m_DisSolvPosition;
   
    /// <summary>
    /// Half the collider's world height, read from its bounds in AddCollider.
    /// </summary>
    private float distToGround;
    private bool bFinish = false;

    /// <summary>
    /// Placeholder; SetLevel overwrites both of these, and they are squared distances, so 500 means
    /// about 22.4 units.
    /// </summary>
    private float _moveDistanceSquared = 20 * 1;
    private float _idleDistanceSquared = 20 * 1;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;


    #region Basic

    /// <summary>
    /// Resets the per-spawn flags and thresholds, looks up the shaders and layers, and starts the
    /// look-at loop. Squared thresholds: attack inside 6.5 (about 2.55 units), leave idle to follow
    /// inside 80 (about 8.9 units), give up following beyond 500 (about 22.4 units).
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 80.0f;
        _minAttackEffectRangeSquared = 6.5f;

        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");

        DisolveShader = Shader.Find("HotCake/DisSolve");

        // The renderer under this child is the one whose materials OnBlink and OnChangeMount
        // rewrite.
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        // Puts the materials back on the normal or outline shader; OnBlink does nothing while
        // objSkinMeshRender is null or a blink is still marked active.
        OnBlink(false, 0);

        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");

        m_bHIted = false;
        isEnemyDie = false;		//FPS드랍에 영향을 주지 않는 Update사용방법. 적이 파괴될때는 이것들도 spawner.cs 에서 StopCoroutine을 해줌.
        // Started by name so it can also be stopped by name.
        StartCoroutine("IELateUpdate");
    }


    public override void AddAnimation()
    {
        m_Enmeynimation = (DHEnemyAnimation)gameObject.GetComponent("DHEnemyAnimation");

        // RealTime Update용
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
    }

    /// <summary>
    /// The chapter is the current normal chapter (0 if never saved), or the highest chapter in
    /// crack-of-time mode. Each stat is the chapter base for this monster plus the player's balance
    /// level plus a slider offset, so chapter base 100, level 5 and slider 2 gives 107.
    /// </summary>
    protected override void SetCSV()
    {
		// In boss raid the global game level is replaced before any stat is read.
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID) {
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}

        int iChpater = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME ) {
            iChpater = TPlayerPrefs.GetInt("max_chap_lv",0);
        }

        // Character 스팩
        int iAtkLv = DHGameBalance.GetAtkLv();
        int iDefLv = DHGameBalance.GetDefLv();
        int iHpLv = DHGameBalance.GetHpLevel();
        int iExpLv = DHGameBalance.GetEXP();

  
        enemy_hp = DHGameBalance.GetAddHPByChapter_Monster(iChpater, MONSTER.GORNO) + iHpLv + AddHP_By_Slider;
        fOrinAtkDmgByEnemy = (float)DHGameBalance.GetAddAtkByChapter_Monster(iChpater, MONSTER.GORNO) + iAtkLv + AddATK_By_Slider;
        fEnemyDef = (float)DHGameBalance.GetAddDefByChapter_Monster(iChpater, MONSTER.GORNO) + iDefLv + AddDef_By_Slider;

        // Coin reward and experience come from the same fixed table row; hard mode picks the hard
        // experience column.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[5].rewardcoin;
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[5].hard_exp + iExpLv;
        }
        else
        { 
			 iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[5].normal_exp + iExpLv;
		}

		// The same base attack is turned into separate damage values for the hero and for the pet.
		fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);	// 주인공에게 입히는 데미지
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);	// 펫에게 입히는 데미지    

        // Crack-of-time mode grants no experience; this overrides whatever was set above.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
            iEnemyExpToPlayer = 0;
        }
        
		ForTest();
    }    

    /// <summary>
    /// Clears the single-use guard SetDestroy checks, and adds a NavMeshAgent when none exists
    /// before configuring it.
    /// </summary>
    public override void InitialFindScript()
    {
        isPassAleady = false;

        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }

        agent.avoidancePriority = 70;		//회피 지수는  높을수록 이동간 서로  간섭을 덜 받는다.
		// The agent halts within half a unit of its destination.
		agent.stoppingDistance = 0.5f;

    }
    /// <summary>
    /// OnDestroy removes these same handlers, so the two methods must stay in step.
    /// </summary>
    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    /// <summary>
    /// Boss zones cut the give-up distance to 40 squared (about 6.3 units); it holds only if
    /// SetLevel does not run afterwards, since SetLevel sets 500 again.
    /// </summary>
    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            _moveDistanceSquared = 40;
        }
    }

    /// <summary>
    /// The gauge is instantiated on its own, not as a child, so it has to be destroyed here along
    /// with the enemy.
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
    /// Blink on sets every material to the ghost shader with a bright white rim and marks a blink
    /// active, which blocks every later OnBlink call until that flag is cleared. Blink off restores
    /// a red outline when m_isInArea is set, otherwise the original shader. The id argument is not
    /// read.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
        {
            return;
        }

        if (m_bHitBlinkWoking)
        {
            return;
        }
       
        if (Blink)
        {
            foreach (Material material in objSkinMeshRender.renderer.materials)
            {
                material.shader = Blinkshader;

                material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                material.SetFloat("_Brightness", 3f);
                material.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material material in objSkinMeshRender.renderer.materials)
            {
                if (m_isInArea)
                {
                    material.shader = OutLineshader;
                    material.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    material.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    material.shader = originshader;
                }

            }
        }
    }

    /// <summary>
    /// Capsule from 1.0 below to 1.0 above its centre plus the 0.9 radius, so 2.5 tall; unscaled,
    /// its bounds give a half-height of 1.25.
    /// </summary>
    public override void AddCollider()
    {
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f,1.0f,0.0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.9f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        distToGround = collider.bounds.extents.y;
    }


    /// <summary>
    /// The gauge follows this transform and starts hidden.
    /// </summary>
    public override void AddGaugeBar()
    {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        m_Gauge.gameObject.SetActive(false);
    }

    #endregion Basic

    #region FSM

    /// <summary>
    /// Freezes for about four seconds: the deadline is now plus 4, and the loop checks it once per
    /// frame end before returning to idle.
    /// </summary>
    private IEnumerator ICE_STATE()
    {
        float fTime = Time.time + 4;
       
        SetInArea(false);

        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }
        m_Enmeynimation.AnimationStop();
        bool isWorking = true;

        while (isWorking)
        {
            if (Time.time - fTime > 0)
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
    /// Replays the appear animation and re-queues idle every 1.25 seconds until eCurrentState stops
    /// being APPEAR.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
        SetInArea(false);

        float fDelayTime = 1.25f;
        while (eCurrentState == EnemyState.APPEAR)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState(EnemyState.IDLE, 3);
            yield return new WaitForSeconds(fDelayTime);
        }
        NextState();
    }


    /// <summary>
    /// The attack test comes first, so a target inside both ranges is attacked. At 2 units (4
    /// squared) it attacks, at 5 units (25) it follows, at 10 units (100) it stays idle. No checks
    /// run while m_bPlayerDie is set.
    /// </summary>
    private IEnumerator IDLE_STATE()
    {
        
        SetInArea(false);

        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }
        yield return new WaitForEndOfFrame();

        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie)
            {
                float enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (enemyDistance < _idleDistanceSquared)
                { 
                    SetNextState(EnemyState.FOLLOWING, 4);	//idle -> follow
                }
            }

            yield return new WaitForEndOfFrame();
        }
        
        NextState();
    }

    /// <summary>
    /// Turns physics and the agent back on unless already dead, then re-paths to the focus every
    /// frame. It starts following within 80 squared but stops only beyond 500, so the enemy does
    /// not flicker between idle and follow near the edge.
    /// </summary>
    private IEnumerator FOLLOWING_STATE()
    {
        SetInArea(false);

        if (rigidbody != null)
        {
            rigidbody.WakeUp();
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
		
			if(agent.enabled)
            	agent.SetDestination(OnFocusTransform (SubWarriorFocusState.FOLLOW_STATE).position);
          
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

	/// <summary>
	/// The active flag is cleared before the second call because OnBlink returns early while it is
	/// set.
	/// </summary>
	private IEnumerator OnBlinkTime()
    {
      
        OnBlink(true, 60);
     

        yield return new WaitForSeconds(0.25f);

        m_bHitBlinkWoking = false;
    
        OnBlink(false, 60);
    }

    /// <summary>
    /// If the collider is already off, it waits one frame and then carries on. Setting isEnemyDie
    /// ends IELateUpdate. The wait is 40% of the hit animation, so a 1-second clip gives 0.4
    /// seconds. The message, ground-off and bonus all run before Destroy removes the object.
    /// </summary>
    private IEnumerator DIE_STAND_STATE()
    {
        if (!collider.enabled)
        {
            yield return null;
        }
        isEnemyDie = true;

     

        OnBlink(true,3);
        agent.enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;

        float startKnockback = Time.time;
        OnEventSound(gameObject, eID.MONSTER_DIE);

        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);
        float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);


        yield return new WaitForSeconds(fTime*0.4f);

        OnBlink(false, 4);

        OnDieGroundFX();
        OnDieSkeleton_Explde();

        
        GetHitedMessage(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();

        Destroy(gameObject);

     
    }

    /// <summary>
    /// Stops the agent, puts the body to sleep and enables the collider, then loops while
    /// attacking. In range, the attack clip restarts whenever it is not playing. Out of range, or
    /// with no target, it waits for the current attack clip to end, then writes eCurrentState
    /// directly: following if a target exists, else idle. m_bHIted stays true during the loop and
    /// is cleared after it.
    /// </summary>
    private IEnumerator ATTACKING_STATE()
    {

        if (!m_bHIted)
        {
            SetInArea(true);

            if (agent.enabled)
            {
                agent.Stop();
            }

            if (null != rigidbody)
            {
                rigidbody.useGravity = false;
                rigidbody.Sleep();
            }

            if (null != collider)
            {
                collider.enabled = true;
            }

            while (eCurrentState == EnemyState.ATTACKING)
            {
                if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                {
                    float enemyDistance = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude;

                    if (enemyDistance < _minAttackEffectRangeSquared)
                    {
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                        {
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                        }
                    }
                    else
                    {
                        if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                        {
                            // The target's existence is checked through Unity's implicit
                            // object-to-bool conversion; in this branch it exists, so the result
                            // is following.
                            eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) == true ? EnemyState.FOLLOWING : EnemyState.IDLE;
                            m_Enmeynimation.SetFullCurrentAnimatoin(0);
                        }
                    }
                }
                else
                {
                    if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                    {
                        eCurrentState = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) == true ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);
                    }
                }

                m_bHIted = true;

                yield return new WaitForEndOfFrame();
            }

            m_bHIted = false;

            NextState();
        }

     }


    
    /// <summary>
    /// Reports a hit on the player through the base class with the player-hit id and false.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }

    void OnGroundFXSnd()
    {
        OnEventSound(gameObject, eID.SND_GORDO_ATK);
    }

    /// <summary>
    /// Spawns the ground-shock prefab from the pool and then moves it exactly onto m_GroundFXPos
    /// with that point's rotation, so the 0.1 lift given to Instantiate does not remain.
    /// </summary>
    void OnGroundFXGround()
    {
        GameObject _GroundFX = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_GROUND_SHOCK), m_GroundFXPos.position + new Vector3(0, 0.1f, 0), Quaternion.identity);

        _GroundFX.transform.position = m_GroundFXPos.position;
     
        _GroundFX.transform.rotation = m_GroundFXPos.rotation;

        _GroundFX.SetActive(true);
    }







    /// <summary>
    /// Writes the same _Amount to every material and reports whether the effect is still running:
    /// 0.5 returns true, 1.0 or more returns false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material material in objSkinMeshRender.renderer.materials)
        {
            material.SetFloat("_Amount", fValue);

        }

        if (fValue >= 1)
        {
            return false;
        }
      
        return true;
    }

    /// <summary>
    /// Runs once per spawn through isPassAleady. The blood is placed 0.5 above the enemy and
    /// parented to the enemy's parent, so it is not removed when this object is destroyed.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady)
        {
            return;
        }
        isPassAleady = true;

        GameObject _Blood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        _Blood.transform.parent = transform.parent;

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

    #endregion


    private void OnRidbody()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Turns toward the target at every frame end until the die state sets isEnemyDie.
    /// </summary>
    private IEnumerator IELateUpdate()
    {
        while (!isEnemyDie)
        {
            LookAtTarget();

            yield return new WaitForEndOfFrame();
        }
    }

	IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
        

        yield return new WaitForEndOfFrame();
        
    }

    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }

    /// <summary>
    /// Hit count kept by the base class.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
