/*
 * A boss enemy: it works out its stats from the chapter and game mode, then runs a set of state
 * coroutines (appear, idle, follow, attack, stun, death) that pick the next state by the squared
 * distance to a focus target. The first time it follows, a repeating coroutine grows the boss,
 * doubles its defense and attack damage for five seconds, then shrinks it and restores the saved
 * values; this repeats until a stun is running. Attack hits arrive through the "OnAttackPlayer"
 * notification, whose bool payload picks a projectile or a close hit. The setup hooks register
 * shaders, observers and event handlers, and OnDestroy removes the handlers and the observer.
 */
using System.Collections;
using UnityEngine;
using P31RestKit;
using DungeonDLL;


public class DHBoss_Champ_BigBat : EnemyAIBase
{
    /// <summary>
    /// Effect object shown while the boss grows and is large; SetLevel hides it, and the scale loop
    /// hides it again after shrinking.
    /// </summary>
    public GameObject m_ScaleFx;
    public Transform m_HeadPivot;
    /// <summary>
    /// Transform that the scale loop resizes between 1 and 2 and shifts down as it grows, so the
    /// larger body sits lower.
    /// </summary>
    public Transform m_ScaleOffset;
    public Transform m_Animation;
    public Transform m_DisSolvPosition;
    /// <summary>
    /// Spawn anchor for the ranged projectile; the shot takes its position and rotation from it.
    /// </summary>
    public Transform m_LongDisForwardPoint;
    /// <summary>
    /// Makes the grow/shrink coroutine start only once; SetCSV clears it so the next follow can
    /// start it again.
    /// </summary>
    bool m_bScaleUpDownStart = false;

    /// <summary>
    /// Squared distances, compared against sqrMagnitude so no square root is taken. SetLevel sets
    /// 500 (about 22.4 units) for giving up the chase and 80 (about 8.9 units) for starting it.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;
    /// <summary>
    /// Resets per-spawn flags and thresholds and looks up the four shaders that OnBlink swaps
    /// between; the shaders must be found before the OnBlink(false) call below, which applies one
    /// of them.
    /// </summary>
    public override void SetLevel()
    {
        m_bPlayerDie = false;
        _moveDistanceSquared = 500;
        _idleDistanceSquared = 80;
        // Squared attack range of 5.5, about 2.35 units; every state compares against it.
        _minAttackEffectRangeSquared = 5.5f;
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        // OnBlink returns at once if no renderer transform is found, so a missing child turns off
        // all shader swaps.
        if (objSkinMeshRender == null)
        {
            objSkinMeshRender = transform.Find("Base HumanPelvis");
        }

        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;

        m_ScaleFx.SetActive(false);
    }

    public override void AddAnimation()
    {
        // Must run before any state coroutine, since they all play animations through
        // m_Enmeynimation.
        m_Enmeynimation = m_Animation.GetComponent<EnemyAnimationBase>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    public override void Initialize()
    {
        m_bHitBlinkWoking = false;
        // Paired with RemoveObserver in OnDestroy; the notification carries a boxed bool that
        // OnAttackPlayer unboxes.
        DHNotificationCenter.instance.AddObserver(this, OnAttackPlayer, "OnAttackPlayer");
    }

    /// <summary>
    /// Stats come from a chapter base plus level and slider additions, then mode multipliers.
    /// Example: a sum of 1000 HP with ExploreLv 2 on the final explore boss gives 1000 + 2000 =
    /// 3000, and Crack of Time then adds 20% for 3600.
    /// </summary>
    protected override void SetCSV()
    {
        // Boss raid writes the game level first, before the balance lookups below run.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }

        int iAdd_Atk = DHGameBalance.GetAtkLv();
        int iAdd_Def = DHGameBalance.GetDefLv();
        int iAdd_Hp = DHGameBalance.GetHpLevel();

        int iEnemyExp = DHGameBalance.GetEXP();
        int iBossExp = DHGameBalance.GetBossEXP();

        int nChapterNum = TPlayerPrefs.GetInt("cur_chap_normal", 0);

        // Crack of Time scales by the highest chapter reached instead of the current normal
        // chapter.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            nChapterNum = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }

        enemy_hp = DHGameBalance.GetAddHPByChapter_ChampBoss(nChapterNum, CHAMP_BOSS.BIG_BAT) + iAdd_Hp + AddHP_By_Slider;

        if (m_bIamFinalExplodeMode_Boss)
        {
            int nExplodeLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Adds ExploreLv copies of the base HP; with level 0 the HP is unchanged.
            var nExplodeAddedHp = enemy_hp * nExplodeLv;
            enemy_hp = enemy_hp + nExplodeAddedHp;
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            enemy_hp = enemy_hp + enemy_hp * 0.2f;
        }

        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_ChampBoss(nChapterNum, CHAMP_BOSS.BIG_BAT) + iAdd_Atk + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_ChampBoss(nChapterNum, CHAMP_BOSS.BIG_BAT) + iAdd_Def + AddDef_By_Slider;

        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BIG_BAT].rewardcoin;
        // Damage against the player and against the pet both derive from the same base attack
        // value.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode == true)
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BIG_BAT].hard_exp + iEnemyExp + iBossExp;
        }
        else
        {
            iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[(int)CHAMP_BOSS.BIG_BAT].normal_exp + iEnemyExp + iBossExp;
        }

        // Crack of Time overrides the hard or normal experience chosen above, so this boss gives
        // none there.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            iEnemyExpToPlayer = 0;
        }

        // Allows the scale loop to start again on the next follow.
        m_bScaleUpDownStart = false;
        ForTest();

        m_bFollow = false;
    }

    public override void InitialFindScript()
    {
        isPassAleady = false;

        // Adds a NavMeshAgent if none is present and fetches it again, so agent is not null after
        // this.
        agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<NavMeshAgent>();
            agent = (NavMeshAgent)GetComponent("NavMeshAgent");
        }
        // Unity treats lower priority values as more important (default 50), so at 70 this agent
        // gives way to default agents during avoidance.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }

    /// <summary>
    /// Pool manager is needed for the stun effect and the projectile spawns; the two handlers added
    /// here are removed in OnDestroy.
    /// </summary>
    public override void AddEvent()
    {
        if (m_DHDungeonPoolManager == null)
        {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }

        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        // In a boss zone the give-up distance drops to 40 squared, about 6.3 units, so the chase
        // ends much sooner.
        if (InEnemyOption == EnemyOption.BOSS_ZONE)  // 보스존 속도
        {
            _moveDistanceSquared = 40;
        }
    }
    /// <summary>
    /// While the stun timer runs, each frame stops the agent, plays idle and keeps m_bStunWorking
    /// set; that flag also ends the scale loop. When the timer runs out, IDLE is queued and the
    /// agent resumes. If a stun is already running, this call only waits one frame.
    /// </summary>
    protected override IEnumerator STUN_STATE()
    {
        if (m_bStunWorking == false)
        {
            float fHight = agent.height;

            GameObject go = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_STUN), m_Transform.position, Quaternion.identity);
            go.transform.parent = m_Transform;
            go.transform.localRotation = Quaternion.identity;
            // Parented to the boss and raised 1.35 above the agent height, so the effect sits over
            // its head and moves with it; its lifetime matches the stun time.
            go.transform.localPosition = new Vector3(0, fHight + 1.35f, 0);
            go.GetComponent<DeadTime>().deadTime = DHStun.stunTime;
            go.SetActive(true);

            float fTime = Time.time + DHStun.stunTime;

            while (fTime - Time.time > 0.0f)
            {
                if (false == m_bCurrentDie())
                {
                    if (null != agent && agent.enabled)
                    {
                        agent.Stop(true);
                    }
                }
                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
               
                m_bStunWorking = true;
                yield return new WaitForEndOfFrame();
            }
            m_bStunWorking = false;

            SetNextState(EnemyState.IDLE, 3);
            if (false == m_bCurrentDie())
            {
                if (agent.enabled == true)
                {
                    agent.Resume();
                }
            }

            NextState();
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Hit flash and outline. While m_bHitBlinkWoking is set, every further call returns early, so
    /// nothing replaces the flash until OnBlinkTime clears the flag. With Blink false, the in-area
    /// flag picks the red rim outline; otherwise the plain shader is restored.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null) { return; }
        if (m_bHitBlinkWoking == true) { return; }

        if (Blink == true)
        {
            foreach (Material objMtrl in objSkinMeshRender.renderer.materials)
            {
                objMtrl.shader = Blinkshader;
                objMtrl.SetColor("_RimColor", new Color(1f, 1f, 1f, 0.0f));
                objMtrl.SetFloat("_Brightness", 3.0f);
                objMtrl.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {
            foreach (Material objMtrl in objSkinMeshRender.renderer.materials)
            {
                if (m_isInArea == true)
                {
                    objMtrl.shader = OutLineshader;
                    objMtrl.SetColor("_RimColor", new Color(1f, 0.0f, 0.0f, 1f));
                    objMtrl.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    objMtrl.shader = originshader;
                }
            }
        }
    }
    /// <summary>
    /// Removal with a new delegate works because C# delegates compare equal by target and method.
    /// </summary>
    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;

        m_Gauge = null;
        m_DHDungeonPoolManager = null;
        DHNotificationCenter.instance.RemoveObserver(this, "OnAttackPlayer");
    }
    /// <summary>
    /// Trigger capsule 3.5 high, centered 0.5 up; distToGround stores half the height of the
    /// collider's world bounds.
    /// </summary>
    public override void AddCollider()
    {
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0.0f, 0.5f, 0.0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 3.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
        distToGround = collider.bounds.extents.y;
    }

    float distToGround;

    public override void AddGaugeBar()
    {
        // Gauge is created hidden and scaled to 1.65, and set to track this transform.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.55f);
        m_Gauge.transform.localScale = new Vector3(1.65f, 1.65f, 1.65f);
        m_Gauge.gameObject.SetActive(false);
    }
    /// <summary>
    /// Replays the appear animation and queues IDLE every 1.25 seconds while the state stays
    /// APPEAR, then moves on with NextState.
    /// </summary>
    IEnumerator APPEAR_STATE()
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
    /// One cycle takes about 11 seconds: 1 s grow, 5 s large with doubled stats, 1 s shrink, 4 s
    /// normal. ft adds deltaTime and Lerp clamps at 1, so at ft = 0.5 the scale is 1.5 with a y
    /// offset of -1.5. Growing and shrinking stop early once a stun begins.
    /// </summary>
    IEnumerator OnBigBatUnLimitModeStart()
    {
        float ft = 0.0f;
        float fScale = 0.0f;
        float fTime = Time.time + 1.0f;
        // Values saved at start so each restore returns to the pre-boost numbers; doubling never
        // builds on an earlier doubling.
        float fTempOrigin_EnemyDef = fEnemyDef;
        float fTempOriginDaemage = fAttackDemageByEnemy;

        while (false == m_bStunWorking)
        {
            fTime = Time.time + 1.0f;
            fScale = 1.0f;
            ft = 0.0f;
            OnEventSound(gameObject, eID.BOSS_ATTACK);
            m_ScaleFx.SetActive(true);
            while (fTime - Time.time > 0.0f && false == m_bStunWorking)
            {
                ft += Time.deltaTime;
                fScale = Mathf.Lerp(1.0f, 2.0f, ft);
                m_ScaleOffset.localScale = new Vector3(fScale, fScale, fScale);
                m_ScaleOffset.localPosition = new Vector3(0, -fScale, 0);
                yield return new WaitForEndOfFrame();
            }

            // The boost doubles the current values, which equal the saved ones at this point, e.g.
            // defense 40 becomes 80.
            fEnemyDef = fEnemyDef * 2.0f;
            fAttackDemageByEnemy = fAttackDemageByEnemy * 2.0f;

            m_ScaleOffset.localScale = new Vector3(2.0f, 2.0f, 2.0f);
            m_ScaleOffset.localPosition = new Vector3(0.0f, -1.5f, 0.0f);

            yield return new WaitForSeconds(5.0f);

            fTime = Time.time + 1.0f;
            fScale = 2.0f;
            ft = 0.0f;

            OnEventSound(gameObject, eID.BOSS_ATTACK);

            while (fTime - Time.time > 0.0f && false == m_bStunWorking)
            {
                ft += Time.deltaTime;
                fScale = Mathf.Lerp(2.0f, 1.0f, ft);
                m_ScaleOffset.localScale = new Vector3(fScale, fScale, fScale);
                m_ScaleOffset.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                yield return new WaitForEndOfFrame();
            }
            m_ScaleFx.gameObject.SetActive(false);
            m_ScaleOffset.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            m_ScaleOffset.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            fEnemyDef = fTempOrigin_EnemyDef;
            fAttackDemageByEnemy = fTempOriginDaemage;

            yield return new WaitForSeconds(4.0f);
        }
        // Reached once a stun stops the loop: scale, stats and the effect are put back to normal.
        m_ScaleOffset.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        fEnemyDef = fTempOrigin_EnemyDef;
        fAttackDemageByEnemy = fTempOriginDaemage;
        m_ScaleFx.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Guards that stop a second copy of the same state coroutine from running its body while one
    /// is active.
    /// </summary>
    bool m_bIdle = false;
    bool m_bFollow = false;
    int nCountHit = 0;
    bool m_bAtkWorking = false;
  
    /// <summary>
    /// Physics sleeps without gravity while idle. Each frame: squared distance 4 is below 5.5, so
    /// attack; 50 is below 80, so follow; 100 stays idle.
    /// </summary>
    IEnumerator IDLE_STATE()
    {
        if (m_bIdle == false)
        {
            m_bIdle = true;

            Debug.Log(" idle enter");
            SetInArea(false);
            if (null != rigidbody)
            {
                rigidbody.useGravity = false;
                rigidbody.Sleep();
            }

            yield return new WaitForEndOfFrame();
            int irnd = UnityEngine.Random.Range(0, 100);
            while (eCurrentState == EnemyState.IDLE)
            {
                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
                if (m_bPlayerDie == false)
                {
                    Vector3 difference = OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position;
                    float distanceSquared = difference.sqrMagnitude;

                    if (distanceSquared < _minAttackEffectRangeSquared)
                    {
                        SetNextState(EnemyState.ATTACKING, 12);
                    }
                    else if (distanceSquared < _idleDistanceSquared)
                    {
                        SetNextState(EnemyState.FOLLOWING, 4);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            NextState();
            m_bIdle = false;
        }
        yield return new WaitForEndOfFrame();

        Debug.Log(" idle out");
    }


    /// <summary>
    /// Starts the scale loop on the first follow and switches to physics with gravity and a solid
    /// collider, then steers the agent to the focus each frame. Above 500 squared it returns to
    /// idle; below 5.5 it attacks; in between it keeps chasing.
    /// </summary>
    IEnumerator FOLLOWING_STATE()
    {
        if (m_bFollow == false)
        {
            m_bFollow = true;
            Debug.Log(" follow endter");
            
            if (m_bScaleUpDownStart == false)
            {
                m_bScaleUpDownStart = true;
                // Started by string name, so Unity can also stop it by that name.
                StartCoroutine("OnBigBatUnLimitModeStart");
            }
            

            SetInArea(false);
           
            if (null != rigidbody)
            {
                rigidbody.WakeUp();
                rigidbody.useGravity = true;
                rigidbody.isKinematic = false;
                // Solid while chasing; ATTACKING turns the collider back into a trigger.
                GetComponent<CapsuleCollider>().isTrigger = false;
            }

            if (false == m_bCurrentDie())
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

                if (agent.enabled)
                {
                    agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
                }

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

            Debug.Log(" follow out");
            m_bFollow = false;
        }
    }

    /// <summary>
    /// 0.25 s flash; the flag is cleared before OnBlink(false) because OnBlink ignores calls while
    /// the flag is set.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }
    /// <summary>
    /// Flashes, disables the agent and waits 40% of the hit animation. It then posts victory for
    /// the modes listed: always in raid and default modes, in explore only for the final boss,
    /// never in Crack of Time. Finally it spawns the death effects, sends the die message, grants
    /// the bonus and destroys the object.
    /// </summary>
    IEnumerator DIE_STAND_STATE()
    {
        if (false == collider.enabled)
        {
            yield return null;
        }

        isEnemyDie = true;
        OnBlink(true, 3);
        agent.enabled = false;
        
        float startKnockback = Time.time;
        OnEventSound(gameObject, eID.MONSTER_DIE);

        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.HITTED);

        float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.HITTED);
        yield return new WaitForSeconds(fTime * 0.4f);

        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.EXPLORE_FOR_PET:
                if (m_bIamFinalExplodeMode_Boss == true)
                {
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                }
                break;
            case eGameMode.CRACK_OF_TIME:
                break;
            default:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
        }

        OnBlink(false, 4);

        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        Destroy(gameObject);
    }

    /// <summary>
    /// Stops the agent and sleeps physics, then chooses an attack by squared distance each frame.
    /// Example: 2 units gives 4, so ATTACK01; 3 units gives 9, within 5.5 to 25.5, so ATTACK02; 6
    /// units gives 36, so the state switches to following.
    /// </summary>
    IEnumerator ATTACKING_STATE()
    {
        if (m_bHIted == false && m_bAtkWorking == false)
        {

            m_bHIted = true;
            SetInArea(true);

            if (agent.enabled == true)
            {
                agent.Stop(true);
            }

            if (null != rigidbody)
            {
                rigidbody.useGravity = false;
                rigidbody.Sleep();
            }

            if (null != collider)
            {
                collider.isTrigger = true;
            }

            float fDistance = 0.0f;

            while (eCurrentState == EnemyState.ATTACKING)
            {
                if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
                {
                    Vector3 difference = OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position;
                    fDistance = difference.sqrMagnitude;
                    if (fDistance < _minAttackEffectRangeSquared)
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                        yield return new WaitForEndOfFrame();
                    }
                    else if (fDistance > _minAttackEffectRangeSquared && fDistance < (_minAttackEffectRangeSquared + 20)   )
                    {
                        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        // Writing eCurrentState directly ends the while loop; the animation is
                        // reset to its start so the attack pose does not carry over.
                        eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0.0f);
                    }
                }
                else
                {
                    eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                }
                // Set after the first pass, so a second ATTACKING coroutine started during this
                // loop skips its body.
                m_bAtkWorking = true;
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
            m_bHIted = false;
            m_bAtkWorking = false;
            NextState();
        }
        yield return new WaitForEndOfFrame();

        Debug.Log("attack out ");
    }
    /// <summary>
    /// A non-bool payload makes the unboxing cast throw InvalidCastException; true fires the
    /// projectile, false does the close hit.
    /// </summary>
    void OnAttackPlayer(object objLongDistanceAtk)
    {
        bool bChkLongDistance = (bool)objLongDistanceAtk;
        
        if (bChkLongDistance == true){
            HitPlayerLongDistanceSkill();
        }
        else{
            OnEnemyHitPlayerSkill();
        }
    }

    void HitPlayerLongDistanceSkill()
    {
        // The shot is first parented to the anchor to take its pose, then moved to the boss's
        // parent. Unity keeps the world pose when the parent changes, so the shot starts at the
        // anchor but no longer moves with the boss.
        GameObject ob = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList((eID.FX_BAT_SHOT)), Vector3.zero, Quaternion.identity);
        
        ob.transform.parent = m_LongDisForwardPoint;
        ob.transform.localPosition = Vector3.zero;
        ob.transform.localRotation = Quaternion.identity;

        ob.transform.parent = m_Transform.parent;
        ob.SetActive(true);

        ob.transform.forward = m_Transform.forward;
        // Damage is read when firing, so a shot fired while the boss is enlarged carries the
        // doubled value.
        ob.GetComponent<DHEnemyBossBatShot>().SetDemage(fAttackDemageByEnemy);
        ob.GetComponent<DHEnemyBossBatShot>().SetDirection(m_Transform.forward, OnFocusTransform(SubWarriorFocusState.IDLE_STATE));
    }

    public void OnEnemyHitPlayerSkill()
    {
        OnEventSound(gameObject, eID.SND_BOSS_BAT_ATTACK);
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    void OnGroundFXSnd()
    {
        OnEventSound(gameObject, eID.SND_GORDO_ATK);
    }

    /// <summary>
    /// Writes _Amount on every material and returns true while the value is below 1. For example,
    /// 0.6 returns true and 1.0 returns false.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material objMtrl in objSkinMeshRender.renderer.materials)
        {
            objMtrl.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1.0d)
        {
            return false;
        }
        return true;
    }

    void LateUpdate()
    {
        LookAtTarget();
    }
    bool bFinish = false;
    /// <summary>
    /// Runs once per spawn through isPassAleady, which InitialFindScript resets. It spawns blood
    /// 0.5 above the boss under the same parent, then goes straight to DIE_STAND.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady == true) { return; }
        isPassAleady = true;
        GameObject ob = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0.0f, 0.5f, 0.0f), Quaternion.identity);
        ob.transform.parent = transform.parent;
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

    IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
    {
        yield return new WaitForEndOfFrame();
    }

    public bool m_bFinishWork
    {
        get { return bFinish; }
        set { bFinish = value; }
    }

    public int GetCount()
    { 
        return HitedCount; 
    }
}
