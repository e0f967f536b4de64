/*
 * Drives a champion butcher boss as a set of coroutine states on top of EnemyAIBase. Setup methods
 * fix ranges, shaders, collider, gauge, navigation agent and stats; after that, IDLE, FOLLOWING,
 * FAST_FOLLOW, ATTACKING, HITTED, ICE and DIE_STAND hand control to one another through
 * SetNextState and NextState. Each chase and attack decision compares the squared distance to
 * OnFocusTransform against fixed ranges, and Random.Range splits even odds between a slow and a
 * fast chase. Two butchers are linked through the "OnTwinNotics" notification: SetCSV posts false
 * to flip which one counts as second, and a dying butcher either declares victory or posts true so
 * the survivor knows it is last.
 */
using UnityEngine;
using System;
using System.Collections;
using DungeonDLL;
using System.Collections.Generic;

public class DHBoss_Champ_Butcher : EnemyAIBase 
{
    public GameObject m_objChekBox;

    /// <summary>
    /// Spawn point for the smash effect in OnEnemyHitPlayerSkillTwo; it must be assigned before
    /// that method runs.
    /// </summary>
    public GameObject m_LeftFinger = null;

    /// <summary>
    /// Set when the other butcher has died, either by an "OnTwinNotics" true post or by SetCSV for
    /// solo modes; DIE_STAND_STATE reads it to choose between posting victory and telling the twin.
    /// </summary>
    public bool m_bMyTwinWasDie = false;

    public Transform m_DisSolvPosition;

    /// <summary>
    /// Squared distance beyond which a chase gives up and returns to IDLE; SetLevel makes it 500
    /// (about 22.4 units) and SetOption can shrink it.
    /// </summary>
    private float _moveDistanceSquared = 20.0f;
    /// <summary>
    /// Squared distance within which IDLE starts a chase; the value 100 from SetLevel means 10
    /// units.
    /// </summary>
    private float _idleDistanceSquared = 20.0f;

    /// <summary>
    /// Half the collider's world height, read from its bounds in AddCollider.
    /// </summary>
    private float distToGround;

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    /// <summary>
    /// Selects the pursuit point: false aims one unit off the player on X and Z, true aims at the
    /// player itself, so the two butchers head for different spots.
    /// </summary>
    bool m_bIamSecond = false;

    bool bFinish = false;

    public override void SetLevel() 
    {
        m_bPlayerDie = false;
        // All three ranges are squared so they compare directly against sqrMagnitude without a
        // square root; the attack reach of 5.5 is about 2.35 units.
        _moveDistanceSquared = 500.0f;
        _idleDistanceSquared = 100.0f;
        _minAttackEffectRangeSquared = 5.5f;
        originshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        Blinkshader = Shader.Find ("Character/Ghost Shader");
        OutLineshader = Shader.Find ("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        // Falls back to a child named "goblin ranger" when no renderer object was assigned;
        // OnBlink and OnChangeMount read its materials.
        if(objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("goblin ranger");
        }

		// Applies the non-blinking shader set, which only takes effect while m_bHitBlinkWoking is
		// clear.
		OnBlink(false,0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        isEnemyDie = false;
		m_bMyTwinWasDie = false;
    }

    public override void AddAnimation() 
    {
        // The animation component must sit on the same object; its enemy type is copied from it.
        m_Enmeynimation = this.GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
		
    }

    protected override void AddShadow() 
    {
        // Instantiates a copy of the pooled shadow projector, then pins it under m_Dummy_Bottom at
        // zero offset with a reddish, half-transparent tint.
        GameObject obj = (GameObject)GameObject.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.SHADOW_PROJECTOR), new Vector3(0, 0, 0), Quaternion.identity);
        obj.SetActive(true);
        obj.transform.parent = m_Dummy_Bottom;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localRotation = Quaternion.Euler(new Vector3(270, 0, 0));
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        obj.renderer.material.shader = Shader.Find("Particles/Alpha Blended");
        obj.renderer.material.SetColor("_TintColor", new Color(0.8f, 0.2f, 0.25f, 0.5f));
    }

    public override void Initialize() 
    {
        // Clears the blink guard so the next OnBlink call can change shaders again.
        m_bHitBlinkWoking = false;
    }
    
    protected override void SetCSV()
    {     	
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        int nAtkLevel = DHGameBalance.GetAtkLv();
        int nDefLevel = DHGameBalance.GetDefLv();
        int nHpLevel = DHGameBalance.GetHpLevel();
        int addExp = DHGameBalance.GetEXP();
        int nAddBossExp = DHGameBalance.GetBossEXP();

        int nGameLevel = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            nGameLevel = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }

        // HP is the chapter base plus the HP level plus the slider bonus, then scaled below; for
        // example, a base of 1000, a level of 50 and a slider of 0 give 1050.
        enemy_hp = DHGameBalance.GetAddHPByChapter_ChampBoss(nGameLevel, CHAMP_BOSS.BUTCHER) + nHpLevel + AddHP_By_Slider;

        // 서브 모드가 폭팔돌이고, Final 일때는 체력을 한층 올려준다.
        if (m_bIamFinalExplodeMode_Boss)
        {
            int nSubLevel = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Multiplies by 1 + ExploreLv, so 1050 HP with ExploreLv 2 becomes 3150.
            enemy_hp = enemy_hp + (enemy_hp * (nSubLevel));
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Crack of time adds 20 percent, so 1050 becomes 1260; this applies after the explore
            // scaling when both conditions hold.
            enemy_hp = enemy_hp + (enemy_hp * 0.2f);
        }

        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_ChampBoss(nGameLevel, CHAMP_BOSS.BUTCHER) + nAtkLevel + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_ChampBoss(nGameLevel, CHAMP_BOSS.BUTCHER) + nDefLevel + AddDef_By_Slider;
        // The reward coin and both experience values below come from the same ChampBossTable row.
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.ChampBossTable[2].rewardcoin;

        // Attack against the player and attack against pets are both derived from the same base
        // attack computed above.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[2].hard_exp + addExp + nAddBossExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[2].normal_exp + addExp + nAddBossExp;
        }

        ForTest();

		// Crack of time and pet exploration mark the twin as already dead and zero the experience
		// reward; raid and all other modes start with a living twin.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
			case eGameMode.CRACK_OF_TIME:
				m_bMyTwinWasDie = true;
				iEnemyExpToPlayer = 0;
				break;
	
			case eGameMode.EXPLORE_FOR_PET:
				m_bMyTwinWasDie = true;
				iEnemyExpToPlayer = 0;
				break;
	
			case eGameMode.SINGLE_BOSS_RAID:
				m_bMyTwinWasDie = false;
				break;
	
			default:
			{
				m_bMyTwinWasDie = false;
			}break;
		}

        // Resets this butcher to first, then posts false so every registered butcher flips
        // m_bIamSecond; when each is already listening at the time of its own post, a second
        // butcher set up after the first leaves the two with opposite flags.
        m_bIamSecond = false;

		DHNotificationCenter.instance.PostNotification("OnTwinNotics", false);
    }

    public override void InitialFindScript() 
    {
        isPassAleady = false;
        // Movement
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        // Adds a NavMeshAgent when the object lacks one; the speed of 2.2 set here matches the
        // FOLLOWING state.
        if (null == agent) 
		{
            this.gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        agent.radius = 0.25f;
        agent.speed = 2.2f;
        agent.avoidancePriority = 29;
        agent.stoppingDistance = 1.0f;
    }

    public override void AddEvent() 
    {
        if (null == m_DHDungeonPoolManager)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(OnTwinNotics), "OnTwinNotics");
    }

    public override void SetOption(EnemyOption InEnemyOption) 
    {
        if(EnemyOption.BOSS_ZONE == InEnemyOption)
        {
            // In a boss zone the chase gives up beyond about 6.3 units (40 squared) instead of
            // 22.4.
            _moveDistanceSquared = 40.0f;
        }
    }

    protected override void OnBlink(bool Blink, int id) 
    {
		if(null == objSkinMeshRender)
		{
			return;
		}
		
        // While a hit blink is active, every call, including the restore, returns early;
        // OnBlinkTime clears the flag first so its own restore gets through.
        if(m_bHitBlinkWoking)
        {
            return;
        }

        if(Blink)
        {			
            foreach(Material Ma in objSkinMeshRender.renderer.materials)
            {
                Ma.shader = Blinkshader;
                Ma.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
                Ma.SetFloat("_Brightness", 3.0f );
                Ma.SetFloat("_RimPower", 0.2f );
                // The guard is only set when the renderer has at least one material.
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach(Material Ma in objSkinMeshRender.renderer.materials)
            {
                // The restore picks a red outline while m_isInArea holds and the dim original rim
                // otherwise.
                if(m_isInArea)
                {
                    Ma.shader = OutLineshader;
                    Ma.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
                    Ma.SetFloat("_RimPower", 1.5f );
                }
                else
                {
                    Ma.shader = originshader;
                    Ma.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
                    Ma.SetFloat("_RimPower", 0.5f );
                }
            }
        }
    }
    
	/// <summary>
	/// Handles "OnTwinNotics": a false payload flips m_bIamSecond and a true one leaves it alone.
	/// Either way the payload becomes m_bMyTwinWasDie, so a false post also clears a dead-twin
	/// mark. The payload must be a bool, or the cast throws.
	/// </summary>
	private void OnTwinNotics(object obj)
	{
        bool bKey = (bool)obj;

        if(false == bKey)
        {
            m_bIamSecond = !m_bIamSecond;
        }

		m_bMyTwinWasDie = bKey;
	}

    private void OnDestroy()
    {
        GameObject.Destroy(m_Gauge);
        m_Gauge = null;

        m_DHDungeonPoolManager = null;
        
        // Removal uses fresh delegate instances, which C# matches by target and method, so the
        // handlers added in AddEvent are found and removed.
        OnEventSound -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage -= new eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
        
		DHNotificationCenter.instance.RemoveObserver(this, "OnTwinNotics");
    }
    
    public override void AddCollider() 
    {
        this.gameObject.AddComponent<CapsuleCollider>();
        // The capsule is centered at 0.5, with height 2.5 and radius 0.5, solid rather than
        // trigger; ATTACKING later turns it into a trigger.
        this.gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0, 0.5f, 0);
        this.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        this.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        this.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;

        // Extents are half the world-space bounds, so at unit scale this is 1.25.
        distToGround = collider.bounds.extents.y;
    }

    public override void AddGaugeBar() 
    {
        m_Gauge = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(this.transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        m_Gauge.gameObject.SetActive(false);
    }

    IEnumerator ICE_STATE()
    {
        // Frozen for four seconds: physics and animation are stopped, then the loop polls each
        // frame until Time.time passes this deadline and hands over to IDLE.
        float fTime = Time.time + 4.0f;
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

    IEnumerator APPEAR_STATE()
    {
        SetInArea(false);

        float fDelayTime = 1.25f;

        if (SingltonBase<DHGlobal>.Instance.g_GameState == GameState.READY_GO)
        {
            fDelayTime = 3.5f;
        }
        else
        {
            fDelayTime = 1.25f;
        }

        // Moves to IDLE after one frame regardless of the game state.
        SetNextState(EnemyState.IDLE, 3);
        yield return new WaitForEndOfFrame();
        NextState();
    }

    IEnumerator IDLE_STATE()
    {
        SetInArea(false);

        if (rigidbody != null)
        {
            // Physics is parked while idle; the chase states wake it again.
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }

        yield return new WaitForEndOfFrame();

        int irnd = UnityEngine.Random.Range(0, 100);

        // Integer Random.Range excludes 100, so only values 51 to 99 play the idle sound, 49
        // chances in 100.
        if (irnd > 50)
        {
            OnEventSound.Invoke(this.gameObject, eID.FX_BUTCHER_BOSS_IDLE);
        }

        // Each frame: inside the attack reach, go to ATTACKING; inside the idle range, pick a fast
        // or slow chase at even odds (0 to 499 of 1000); farther away, keep idling. Nothing
        // changes while m_bPlayerDie is set.
        while (eCurrentState == EnemyState.IDLE)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);

            if (false == m_bPlayerDie)
            {
                float enemyDistance = (OnFocusTransform().position - m_Transform.position).sqrMagnitude;

                if (enemyDistance < _minAttackEffectRangeSquared)
                {
                    SetNextState(EnemyState.ATTACKING, 12);
                }
                else if (enemyDistance < this._idleDistanceSquared)
                {
                    int rnd = UnityEngine.Random.Range(0, 1000);

                    if (rnd < 500)
                    {
                        SetNextState(EnemyState.FAST_FOLLOW, 4);
                    }
                    else
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                    }

                    yield return new WaitForEndOfFrame();
                }
                
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    IEnumerator FAST_FOLLOW_STATE()
    {
        SetInArea(false);

        if (rigidbody != null)
        {
            // Wakes physics and makes the collider solid again, undoing what IDLE and ATTACKING
            // set.
            rigidbody.WakeUp();
            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;
            this.GetComponent<CapsuleCollider>().isTrigger = false;
        }

        // The agent is only re-enabled and resumed while alive; DIE_STAND_STATE disables it.
        if (false == m_bCurrentDie())
        {
            if (false == agent.enabled)
            {
                agent.enabled = true;
            }

            agent.Resume();
        }
        yield return new WaitForEndOfFrame();

        // Fast chase plays the move clip at 1.1 speed and drives the agent at 3.5, against 0.8 and
        // 2.2 in FOLLOWING.
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.1f);
        while (eCurrentState == EnemyState.FAST_FOLLOW)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform().position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            
			if(false == m_bIamSecond)
			{
				if (agent.enabled)
				{
					agent.speed = 3.5f;
					agent.SetDestination(OnFocusTransform().position - new Vector3(1.0f, 0, 1.0f));
				}
			}
			else
			{
				if (agent.enabled)
				{
					agent.speed = 3.5f;
					agent.SetDestination(OnFocusTransform().position);
				}
			}


            // Beyond the give-up distance the state falls back to IDLE, and inside the reach it
            // switches to ATTACKING; otherwise the loop keeps steering toward the pursuit point
            // every frame.
            if (distanceSquared > this._moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }

            float fDistance = this._minAttackEffectRangeSquared;
            if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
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
            rigidbody.useGravity = true;
            rigidbody.isKinematic = false;
            this.GetComponent<CapsuleCollider>().isTrigger = false;
        }

        if (false == m_bCurrentDie())
        {
            if (false == agent.enabled)
            {
                agent.enabled = true;
            }

            agent.Resume();
        }

        yield return new WaitForEndOfFrame();

        // Slow chase plays the move clip at 0.8 and drives the agent at 2.2; its steering and
        // exits match FAST_FOLLOW.
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 0.8f);
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = OnFocusTransform().position - m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;

			if(false == m_bIamSecond)
			{
				if (agent.enabled)
				{
					agent.speed = 2.2f;
					agent.SetDestination(OnFocusTransform().position - new Vector3(1.0f, 0, 1.0f));
				}
			}
			else
			{
				if (agent.enabled)
				{
					agent.speed = 2.2f;
					agent.SetDestination(OnFocusTransform().position);
				}
			}


            if (distanceSquared > this._moveDistanceSquared)
            {
                SetNextState(EnemyState.IDLE, 5);
            }

            float fDistance = this._minAttackEffectRangeSquared;
            if (distanceSquared < fDistance)
            {
                SetNextState(EnemyState.ATTACKING, 6);
            }

            yield return new WaitForEndOfFrame();
        }

        NextState();
    }

    private void OnButcherWalking()
    {
        OnEventSound.Invoke(this.gameObject, eID.FX_BUTCHER_BOSS_WALK);
    }

    IEnumerator OnBlinkTime()
    {
        // Blinks for 0.25 seconds, clearing the guard before restoring so OnBlink(false) is not
        // rejected.
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }

    IEnumerator DIE_STAND_STATE()
    {
        if(false == this.collider.enabled)
        {
            yield return null;
        }

        // Marks death and turns off the agent and collider so there is no more pursuit or
        // collision, then settles the twin logic before spawning death effects and destroying the
        // object.
        isEnemyDie = true;
        
		OnBlink(true, 3);

        agent.enabled = false;
        this.GetComponent<CapsuleCollider>().enabled = false;

        float startKnockback = Time.time;

        float fBackmove;
        float fBackJumpMove;

        fBackmove = -0.5f;
        fBackJumpMove = 0.55f;

        OnEventSound.Invoke(this.gameObject, eID.MONSTER_DIE);

		// Pet exploration declares victory only for the final explode-mode boss, and crack of time
		// posts nothing here. Raid and all other modes declare victory when the twin is already
		// dead; otherwise they post true so the surviving twin records this death and wins on its
		// own death.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
			
            case eGameMode.EXPLORE_FOR_PET:
            {
                if (m_bIamFinalExplodeMode_Boss)
                {
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                }
            }
            break;
            
			case eGameMode.CRACK_OF_TIME:
			{
			}
			break;
	
			case eGameMode.SINGLE_BOSS_RAID:
			{
				if(m_bMyTwinWasDie)
				{
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				}
				else
				{
					DHNotificationCenter.instance.PostNotification("OnTwinNotics", true);
				}
			}
			break;
			
			default:
			{
				if(m_bMyTwinWasDie)
				{
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				}
				else
				{
					DHNotificationCenter.instance.PostNotification("OnTwinNotics", true);
				}
			}break;

		}

        OnBlink(false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage.Invoke(this.gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        // Destroying the object runs OnDestroy, which removes the gauge and the subscriptions.
        GameObject.Destroy(this.gameObject);
    }

    IEnumerator ATTACKING_STATE()
    {
        // m_bHIted is set each frame of the loop and cleared on exit; entering while it is set
        // skips the whole state, including NextState.
        if (false == m_bHIted)
        {
            SetInArea(true);

            // Stops the agent, parks physics and makes the collider a trigger; the chase states
            // undo all three.
            if (agent.enabled)
            {
                agent.Stop(true);
            }

            if (rigidbody != null)
            {
                rigidbody.useGravity = false;
                rigidbody.Sleep();
            }

            if (collider != null)
            {
                collider.isTrigger = true;
            }

            while (eCurrentState == EnemyState.ATTACKING)
            {
                // Compares the squared distance against 5 times the reach, which with 5.5 is 27.5,
                // about 5.2 units. Inside 2.35 units ATTACK01 is used, and between 2.35 and 5.2
                // units ATTACK02. Each clip starts only when it is not already playing, and the
                // loop then waits 80 percent of that clip's length.
                if ((OnFocusTransform().position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared * 5f)
                {
                    if ((OnFocusTransform().position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
                    {
                        if (false == m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                        {
                            OnEventSound.Invoke(this.gameObject, eID.FX_BUTCHER_BOSS_ATK02);
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            float fDelayTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                            yield return new WaitForSeconds(fDelayTime * 0.8f);
                        }
                    }
                    else
                    {
                        if (false == m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {
                            OnEventSound.Invoke(this.gameObject, eID.FX_BUTCHER_BOSS_ATK02);
                            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            float fDelayTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForSeconds(fDelayTime * 0.8f);
                        }
                    }
                }
                else
                {
                    // Beyond 5.2 units, once neither attack clip is playing, the state is written
                    // straight into eCurrentState at even odds between slow and fast chase, ending
                    // the loop; a null focus gives IDLE.
                    if (false == m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                    {
                        if (false == m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {
                            int rand = UnityEngine.Random.Range(0, 1000);
                            if (rand < 500)
                            {
                                eCurrentState = OnFocusTransform() == null ? EnemyState.IDLE : EnemyState.FOLLOWING;
                            }
                            else
                            {
                                eCurrentState = OnFocusTransform() == null ? EnemyState.IDLE : EnemyState.FAST_FOLLOW;
                            }
                        }
                    }
                }

                m_bHIted = true;
                yield return new WaitForEndOfFrame();
            }
            m_bHIted = false;

            NextState();
        }
    }

    public void OnEnemyHitPlayerSkill()
    {
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    public void OnEnemyHitPlayerSkillTwo()
    {
        // Spawns the smash effect at m_LeftFinger, parented beside the butcher, then reports a
        // stunning hit to the player instead of a plain one.
        GameObject obj = (GameObject)GameObject.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_BOSS_SMESH), m_LeftFinger.transform.position, Quaternion.identity);
        obj.transform.parent = this.m_Transform.parent;
        obj.SetActive(true);
        OnEnemyHitUs(eID.PLAYER_STUN_START, true);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound.Invoke(this.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
        OnEventSound.Invoke(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
    }

    protected override IEnumerator HITTED_STATE()
    {
        // After one frame the butcher blinks, spawns a blood effect one unit above its position
        // and plays the hit sound; a boss is knocked back on a critical hit and otherwise has its
        // agent stopped.
        yield return new WaitForEndOfFrame();

        StartCoroutine("OnBlinkTime");

        GameObject obj = (GameObject)GameObject.Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_ENEMY_RED_BLOOD_HIT), this.m_Transform.position + new Vector3(0, 1.0f, 0), Quaternion.identity);
        obj.transform.parent = m_Transform.parent;
        obj.SetActive(true);

        OnEventSound.Invoke(this.gameObject, eID.MONSTER_HIT);

        if (m_bBossMonster)
        {
            if(m_bCritical)
            {
                StartCoroutine("MonsterHittedMoveBack");
            }
            else
            {
                if (agent.enabled)
                {
                    agent.Stop(true);
                }
            }
        }


        // An attack in progress is never interrupted; otherwise a close player sends the butcher
        // to IDLE, whose loop then picks ATTACKING, and a far one sends it into a random chase.
        if ((OnFocusTransform().position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
        {
            if (eCurrentState != EnemyState.ATTACKING)
            {
                SetNextState(EnemyState.IDLE, 7);
                NextState();
            }
        }
        else
        {
            if (eCurrentState != EnemyState.ATTACKING)
            {
                int rnd = UnityEngine.Random.Range(0, 1000);

                if (rnd < 500)
                {
                    SetNextState(EnemyState.FAST_FOLLOW, 4);
                }
                else
                {
                    SetNextState(EnemyState.FOLLOWING, 4);
                }

                NextState();
            }
        }

        yield return new WaitForEndOfFrame();
    }

    protected override IEnumerator EnumMoveBack(Vector3 Direction, HIT_TYPE InHitType)
    {
        float fbeBack = 0.0f;
        // Pushes for 0.25 seconds. ft rises by twice the frame time, so fbeBack falls from 1.2
        // toward about 0.6 by the end. While the agent is enabled, each frame moves the local
        // position by Direction times fbeBack times deltaTime times 0.5 and sends the agent there.
        // For example, a Direction of length 2 at 0.02-second frames moves about 0.023 units on
        // the first frame.
        float fTime = Time.time + 0.25f; // 속도를 일정하게 움직인다. 

        float fMoveBackDis;

        fMoveBackDis = 0.25f;

        float ft = 0.0f;

        while (fTime - Time.time > 0.0f)
        {
            fbeBack = Mathf.Lerp(1.2f, 0.0f, ft = ft + (Time.deltaTime * 2.0f));

            // 장애물에 옮기면 계속 옮기면 플레이어를 밀쳐 낼 수 있다.
            if (agent.enabled)
            {
                agent.SetDestination(m_Transform.localPosition = m_Transform.localPosition + (Direction * fbeBack * Time.deltaTime * 0.5f));
            }

            yield return new WaitForEndOfFrame();
        }
    }

    protected override IEnumerator MonsterHittedMoveBack()
    {
        float fDistance = 0.85f;
        Vector3 vecDirect = this.m_Transform.position - OnFocusTransform().position;
        Vector3 vecDestation = vecDirect;
        vecDestation = vecDirect * fDistance;

        float fDelayTime = Time.time + 0.2f;
        // Direction is the unnormalised vector from the player to the butcher, so a farther player
        // pushes harder per frame.
        StartCoroutine(EnumMoveBack(this.m_Transform.position - targetPlayer.position, m_eHitType));
        yield return new WaitForEndOfFrame();
    }

    protected virtual Transform OnFocusTransform()
    {
        // After the player dies, the butcher focuses on itself, making every distance zero; IDLE
        // skips its checks while m_bPlayerDie is set.
        if (m_bPlayerDie)
        {
            return this.m_Transform;
        }

        return targetPlayer; 
    }

    /// <summary>
    /// Writes _Amount to every material and returns true while the value is below 1 and false from
    /// 1 up: 0.5 gives true, 1.0 gives false. objSkinMeshRender must be set.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        foreach (Material Ma in objSkinMeshRender.renderer.materials)
        {
            Ma.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1)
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
        // LateUpdate runs after all Update calls, so turning uses this frame's moved positions.
        LookAtTarget();
    }

    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        // isPassAleady, cleared in InitialFindScript, lets the death start only once; later calls
        // spawn no extra blood.
        if (isPassAleady == true)
        {
            return;
        }

        isPassAleady = true;

        // The blood copy goes half a unit above the butcher under the same parent, so it survives
        // the butcher's destruction.
        GameObject obj = (GameObject)GameObject.Instantiate(InBlood, this.transform.position + new Vector3(0.0f, 0.5f, 0.0f), Quaternion.identity);
        obj.transform.parent = this.transform.parent;

        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
        
    }

    protected override IEnumerator SimulateProjectile () {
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
    /// Plain wrapper over bFinish.
    /// </summary>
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

    /// <summary>
    /// Returns HitedCount, which is not declared in this class.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
