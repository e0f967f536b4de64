/*
 * Drives a boss enemy through coroutine states named after EnemyState values (APPEAR, IDLE,
 * FOLLOWING, ATTACKING, STUN, ICE, DIE_STAND), plus overrides of EnemyAIBase hooks that set stats,
 * navigation, collider, gauge and event subscriptions. Each state coroutine loops while
 * eCurrentState still matches, picks a successor with SetNextState, then calls NextState after its
 * loop ends. Material shaders are swapped between normal, ghost-blink and red-outline looks for
 * hits, attack range and the intro reveal. SetLevel creates the shared global SpiderEnemyList,
 * OnShoutToPlayerAttack fills it with egg objects, and OnDestroy clears it.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;
using DH_ActionRPG_Enum;

public class DHBoss_Chmap_Arachnid : EnemyAIBase
{
  
    /// <summary>
    /// Template cloned by OnShoutToPlayerAttack for each spawned egg.
    /// </summary>
    public GameObject m_objEgg;
    /// <summary>
    /// Hidden in SetLevel and shown at double scale by OnStartAnimationBoss.
    /// </summary>
    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
    public Transform m_DisSolvPosition;
    /// <summary>
    /// Set in AddCollider to the collider's vertical half-extent.
    /// </summary>
    float distToGround;
    /// <summary>
    /// Backing field for m_bFinishWork.
    /// </summary>
    bool bFinish = false;
    /// <summary>
    /// Squared distances, compared against sqrMagnitude to avoid square roots; the 20 defaults are
    /// replaced in SetLevel (500 and 100) and SetOption can lower the move limit to 40.
    /// </summary>
    float _moveDistanceSquared = 20.0f;
    float _idleDistanceSquared = 20.0f;
    public float firingAngle = 45.0f;
    public float gravity = 8.0f;

    /// <summary>
    /// Undoes the subscriptions made in AddEvent, the GetHitedMessage handler and the notification
    /// observer, so no handler stays attached to this destroyed object. It also empties and nulls
    /// the global spider list, so the next SetLevel starts from a fresh list.
    /// </summary>
    void OnDestroy()
    {
        Destroy(m_Gauge);
        m_Gauge = null;
        m_DHDungeonPoolManager = null;
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");

        if (SingltonBase<DHGlobal>.Instance.SpiderEnemyList != null)
        {
            SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Clear();
            SingltonBase<DHGlobal>.Instance.SpiderEnemyList = null;
        }
    }

    public override void SetLevel() //--------------------------------------------------SetLevel
    {
        m_bPlayerDie = false;
        // Squared values: 500 lets the boss chase up to about 22.4 units, 100 is about 10 units,
        // and 2.5 puts attack range at about 1.58 units.
        _moveDistanceSquared = 500;
        _idleDistanceSquared = 100;
        _minAttackEffectRangeSquared = 2.5f;

        // OnBlink and OnStartAnimationBoss switch the skinned materials among these four shaders.
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");

        if (objSkinMeshRender == null)
            objSkinMeshRender = transform.Find("goblin ranger");
        // With the blink latch clear, this puts every material back on the normal or outline
        // shader, depending on m_isInArea.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = false;
        isEnemyDie = false;

        OnFXShowWhrle.SetActive(false);
        // A new list on every SetLevel, so eggs counted from an earlier fight are dropped.
        SingltonBase<DHGlobal>.Instance.SpiderEnemyList = new System.Collections.Generic.List<GameObject>();
    }//////////////////////////////////////////////////SetLevel/////////////////////////////////////////

    /// <summary>
    /// A true call switches every material to the ghost shader and sets m_bHitBlinkWoking. While
    /// that latch is set, every later call returns at once, including a call to turn the blink off.
    /// For that reason OnBlinkTime clears the latch before restoring the look.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (objSkinMeshRender == null)
            return;

        if (m_bHitBlinkWoking)
            return;

        if (Blink)
        {
            foreach (Material cObject in objSkinMeshRender.renderer.materials)
            {
                cObject.shader = Blinkshader;
                cObject.SetColor("_RimColor", new Color(1.0f, 1.0f, 1.0f, 0.0f));
                cObject.SetFloat("_Brightness", 3.0f);
                cObject.SetFloat("_RimPower", 0.2f);
                m_bHitBlinkWoking = true;
            }
        }
        else
        {

            foreach (Material cObject in objSkinMeshRender.renderer.materials)
            {
                // m_isInArea becomes true through SetInArea(true) in ATTACKING_STATE, so the boss
                // shows a red rim while attacking and plain shading otherwise.
                if (m_isInArea)
                {
                    cObject.shader = OutLineshader;
                    cObject.SetColor("_RimColor", new Color(1.0f, 0f, 0f, 1f));
                    cObject.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    cObject.shader = originshader;
                }
            }
        }


    }

    public override void AddAnimation() //-------------------------------------------------------AddAnimation
    {
        // The enemy type is taken from the animation component, so that component must be present
        // on the same object.
        m_Enmeynimation = GetComponent<DHChampBossAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }///////////////////////////////////////////////////////////////////////////////////////////////////////////

    public override void Initialize()
    {
        // Clears both re-entry latches so the first IDLE_STATE and OnBlink calls are not blocked.
        m_bHitBlinkWoking = false;
        m_bIdle_working = false;
    }//////////////////////////////////////////////////Initialize/////////////////////////////////////////
    protected override void SetCSV() //---------------------------------------------------SetCSV
    {
        // In a single boss raid, the global game level is overwritten before the balance getters
        // below run.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)     //start
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        int Atk = DHGameBalance.GetAtkLv();
        int Def = DHGameBalance.GetDefLv();
        int HP = DHGameBalance.GetHpLevel();
        int EXP = DHGameBalance.GetEXP();
        int BossEXP = DHGameBalance.GetBossEXP();
        // The chapter drives the per-chapter boss bonuses; CRACK_OF_TIME uses the highest chapter
        // reached instead of the current one.
        int cur_chapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            cur_chapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }

        // Example: a chapter bonus of 800, HP 200 and a slider value of 0 give 1000.
        enemy_hp = DHGameBalance.GetAddHPByChapter_ChampBoss(cur_chapter, CHAMP_BOSS.ARACHNID) + HP + 0.0f + AddHP_By_Slider;

        if (m_bIamFinalExplodeMode_Boss)
        {
            int iExploreFactor = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Multiplies by (1 + ExploreLv): 1000 with ExploreLv 2 becomes 3000.
            enemy_hp += enemy_hp * iExploreFactor;
        }

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // The +20% is applied after the explore multiplier, so when both apply, 1000 becomes
            // 3000 and then 3600.
            enemy_hp += (enemy_hp * 0.2f);
        }

        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_ChampBoss(cur_chapter, CHAMP_BOSS.ARACHNID) + Atk + 0.0f + AddATK_By_Slider;
        fEnemyDef = DHGameBalance.GetAddDefByChapter_ChampBoss(cur_chapter, CHAMP_BOSS.ARACHNID) + Def + 0.0f + AddDef_By_Slider;

        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            // Experience is the table's hard or normal value plus the generic and boss experience
            // from game balance.
            iEnemyExpToPlayer = (DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].hard_exp + EXP + BossEXP);
        }
        else
        {
            iEnemyExpToPlayer = (DHGlobal.s_ScriptCSVPool.MiddleBossTable[4].normal_exp + EXP + BossEXP);
        }
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.ChampBossTable[4].rewardcoin;
        // Damage to the player and damage to pets are both derived from the same original attack
        // value.
        fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);
        fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy);

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // CRACK_OF_TIME gives no experience; this zeroes the value computed above.
            iEnemyExpToPlayer = 0;
        }


        ForTest();
    }///////////////////////////////////////////////////////////////////////////////////////////////////////////

    public override void InitialFindScript() //----------------------------------------------InitialFindScript
    {
        // Resets the one-shot guard used by SetDestroy.
        isPassAleady=false;
        // The agent is looked up by type name and added if missing, so agent is non-null for every
        // state coroutine.
        agent =(UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
        if (agent == null)
        {
            gameObject.AddComponent<UnityEngine.NavMeshAgent>();
            agent = (UnityEngine.NavMeshAgent)GetComponent("NavMeshAgent");
        }
        // In Unity a lower avoidancePriority value wins, so 70 makes the boss give way to agents
        // with lower values.
        agent.avoidancePriority = 70;
        agent.stoppingDistance = 0.5f;
    }///////////////////////////////////////////////////////////////////////////////////////////////////////////
    public override void AddEvent() //-------------------------------------------------------AddEvent
    {
        if (m_DHDungeonPoolManager == null)
        {
            // Caches the pool manager; STUN_STATE takes its stun effect template from it.
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;

    }///////////////////////////////////////////////////////////////////////////////////////////////////////////

    public override void SetOption(EnemyOption InEnemyOption) //------------------ZONE_SETTING=>SetOption
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)        //start
        {
            // In a boss zone the chase gives up beyond about 6.3 units (squared 40) instead of
            // about 22.4.
            _moveDistanceSquared = 40;
        }
    }//////////////////////////////////////////////////////////////////////////////////////////////////////
    public override void AddCollider()
    {
        // The collider is added here and then configured through GetComponent, which returns the
        // capsule just added.
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
        // For an unscaled object, a 2.5-high capsule gives a half-extent of 1.25.
        distToGround = collider.bounds.extents.y;
    }

    public override void AddGaugeBar() //---------------------------------------------------AddGaugeBar
    {
        // The gauge is a separate object, kept hidden at first and destroyed in OnDestroy.
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
        scriptEnemyGauge = m_Gauge.GetComponent<EnemyGauge>();
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        m_Gauge.gameObject.SetActive(false);
    }///////////////////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// The first entry spawns a stun effect at the agent's height that lives for DHStun.stunTime,
    /// holds the agent stopped and idle-animated every frame until that time passes, then hands
    /// over to IDLE. While m_bStunWorking is set, another entry only waits one frame, so a second
    /// timer is not started.
    /// </summary>
    protected virtual IEnumerator STUN_STATE()
    {
        if (!m_bStunWorking)
        {
            float fHight = agent.height;

            GameObject objaa = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.FX_STUN), m_Transform.position, Quaternion.identity);
            objaa.transform.parent = m_Transform;
            objaa.transform.localRotation = Quaternion.identity;
            objaa.transform.localPosition = new Vector3(0, fHight, 0);
            objaa.GetComponent<DeadTime>().deadTime = DHStun.stunTime;
            objaa.SetActive(true);

            // Example: a stunTime of 2 entered at time 10 holds the boss until time 12.
            float fTime = Time.time + DHStun.stunTime;

            while (fTime - Time.time > 0.0f)
            {
                if (!m_bCurrentDie())
                {
                    if (agent != null && agent.enabled)
                        agent.Stop(true);
                }
                    
                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
                m_bStunWorking = true;

                yield return new WaitForEndOfFrame();
            }
            StartCoroutine("OnBigBatUnLimitModeStart");
            m_bStunWorking = false;
            SetNextState(EnemyState.IDLE, 3);
            // The agent is resumed only if the boss is alive and the agent is enabled, because
            // DIE_STAND_STATE disables it.
            if (!m_bCurrentDie() && agent.enabled)
                agent.Resume();

            NextState();
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }
    }////////////////////////////////////////////////////////////////////STUN_STATE/////
    /// <summary>
    /// Freezes the boss for four seconds with its animation stopped and physics asleep, then
    /// returns to IDLE.
    /// </summary>
    private IEnumerator ICE_STATE()
    {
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
            // The loop ends on the first frame after the four-second mark.
            if (Time.time - fTime > 0.0f)
                isWorking = false;

            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);



        SetNextState(EnemyState.IDLE, 2);
        NextState();
    }/////////ICE_STATE///////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Moves the boss to y = -5 and raises it over about one second while the intro reveal runs,
    /// then plays APPEAR and moves to IDLE.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
        SetInArea(false);

        Vector3 VecterTemp = m_Transform.position;
        m_Transform.position = new Vector3(VecterTemp.x, -5.0f, VecterTemp.z);

        float fDealyTime = Time.time + 1f;
        float fth = 0;
        StartCoroutine("OnStartAnimationBoss");
        while (fDealyTime - Time.time > 0.0f)
        {
            float fEnd = -5f;
            float fStart = 0.5f;
            // fth collects frame time, so after 0.5 seconds Lerp(-5, 0.5, 0.5) puts the boss at y
            // = -2.25; near one second it reaches about 0.5.
            float ftheight = Mathf.Lerp(fEnd, fStart, fth += Time.deltaTime);
            m_Transform.position = new Vector3(VecterTemp.x, ftheight, VecterTemp.z);
            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
        yield return new WaitForEndOfFrame();


        SetNextState(EnemyState.IDLE, 5);
        NextState();


    }/////////////APPEAR_STATE///////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Notification callback for "OnStartShowAnimation"; OnDestroy removes this observer.
    /// </summary>
    public void OnStartShowAnimation(object obj)
    {
        StartCoroutine("OnStartAnimationBoss");
    }
    /// <summary>
    /// Shows the mesh and the whirl effect, slows the effect animation, then fades a red ghost rim
    /// over two seconds before the normal shader comes back and m_Biped is enabled.
    /// </summary>
    IEnumerator OnStartAnimationBoss()
    {

        yield return new WaitForEndOfFrame();
        objSkinMeshRender.gameObject.SetActive(true);
        if (OnFXShowWhrle != null)
        {
            OnFXShowWhrle.SetActive(true);
        }
        OnFXShowWhrle.transform.localScale = new Vector3(2f, 2f, 2f);

        if (OnFXAnimation != null)
        {
            OnFXAnimation.animation["Take_001"].speed = 0.65f;
        }

        foreach (Material cObject in objSkinMeshRender.renderer.materials)
        {
            cObject.shader = Blinkshader;
            cObject.SetColor("_RimColor", new Color(1.0f, 0.0f, 0.0f, 1.0f));
            cObject.SetFloat("_RimPower", 2f);
            cObject.SetFloat("_Brightness", 3.0f);
        }

        float fTime = Time.time + 2.0f;

        float ft = 0.0f;
        while (Time.time - fTime < 0.0f)
        {
            // ft grows by 0.5 per second, so it reaches 1 as the two-second window ends and
            // RimPower goes from 2 down to 0.
            ft += Time.deltaTime * 0.5f;
            foreach (Material cObject in objSkinMeshRender.renderer.materials)
            {
                cObject.SetFloat("_RimPower", Mathf.Lerp(2.0f, 0.0f, ft));
            }
            yield return new WaitForEndOfFrame();
        }

        foreach (Material cObject in objSkinMeshRender.renderer.materials)
        {
            cObject.shader = originshader;
            // A faint dark-red rim colour is left set on the restored materials.
            cObject.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1.0f));
            cObject.SetFloat("_RimPower", 0.5f);
        }

        yield return new WaitForEndOfFrame();
        m_Biped.gameObject.SetActive(true);
    }


    /// <summary>
    /// m_bIdle_working stops a second IDLE_STATE from running alongside this one. Each frame the
    /// boss plays idle and, unless the player is dead, picks ATTACKING inside attack range or
    /// FOLLOWING inside idle range. A target further away keeps it idle.
    /// </summary>
    private IEnumerator IDLE_STATE()
    {
        if (!m_bIdle_working)
        {
            m_bIdle_working = true;
            SetInArea(false);

            if (rigidbody != null)
            {
                rigidbody.useGravity = false;
                rigidbody.Sleep();
            }

            yield return new WaitForEndOfFrame();

            int irnd = UnityEngine.Random.Range(0, 100);

            OnEventSound(gameObject, eID.SND_ARACHNID_SHOUT);

            while (eCurrentState == EnemyState.IDLE)
            {
                m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
                if (!m_bPlayerDie)
                {
                    // Example with SetLevel values: a squared distance of 50 is not under 2.5 but
                    // is under 100, so FOLLOWING is chosen.
                    var enemyDistance = (OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position).sqrMagnitude;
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
            // Runs once the state has changed; the latch is cleared only afterwards, so IDLE_STATE
            // cannot start twice.
            NextState();
            m_bIdle_working = false;
        }
        yield return new WaitForEndOfFrame();
    }/////////////IDLE_STATE///////////////////////////////////////////////////////////////////////////////////////////

    //	Default Walk moving state, checks whether enemy is close enough to attack and switches to attacking state if true.
    private IEnumerator FOLLOWING_STATE()
    {
        // Turns physics back on and a solid collider, because ATTACKING_STATE leaves the body
        // asleep and the collider as a trigger.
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

        // The move animation plays at 1.35 times speed while chasing.
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
        while (eCurrentState == EnemyState.FOLLOWING)
        {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);



            Vector3 difference = OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position;
            var distanceSquared = difference.sqrMagnitude;

            // The destination is set again every frame so the agent follows a moving target.
            if (agent.enabled)
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);

            // Example with SetLevel values: a squared distance of 600 is over 500, so the boss
            // gives up and idles; at 2 it is under 2.5 and attacks.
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
    }//////////////////////////////////////////////////////////////////////////////////////////////////


    /// <summary>
    /// Flashes for a quarter second. The latch is cleared before the second OnBlink call, because
    /// otherwise that call would return at once.
    /// </summary>
    IEnumerator OnBlinkTime()
    {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = false;
        OnBlink(false, 60);
    }


    private IEnumerator DIE_STAND_STATE()
    {
        if (!collider.enabled)
            yield return null;

        // Marks the boss dead, flashes it and disables the agent, so other states skip agent
        // calls.
        isEnemyDie = true;
        OnBlink(true, 3);
        agent.enabled = false;

        float startKnockback = Time.time;
        float fBackmove = -0.5f;
        float fBackJumpMove = 0.55f;




        OnEventSound(gameObject, eID.MONSTER_DIE);

        // SINGLE_BOSS_RAID and any unlisted mode always report victory, EXPLORE_FOR_PET only for
        // the final explore boss, and CRACK_OF_TIME never.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)        //start
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.EXPLORE_FOR_PET:
                if (m_bIamFinalExplodeMode_Boss)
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
        // Effects, the hit message, ground handling and bonus run before the object is destroyed
        // at the end.
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        Destroy(gameObject);
    }///////////////////////////////////////////////////////////////////////////////////////////////////////////////


    /// <summary>
    /// Stops the agent, puts the body to sleep and makes the collider a trigger, then loops for as
    /// long as the state stays ATTACKING. In range it plays ATTACK01 and waits for its length;
    /// otherwise it plays APPEAR. The boss enters at a squared distance under 2.5 but leaves only
    /// above 5.0, so between those values it keeps attacking instead of switching back and forth.
    /// </summary>
    private IEnumerator ATTACKING_STATE()
    {
        SetInArea(true);

        if (agent.enabled)
        {
            agent.Stop();
        }

        if (rigidbody != null)
        {
            rigidbody.useGravity = false;
            rigidbody.Sleep();
        }

        if (collider != null)
            collider.isTrigger = true;




        bool m_bSwitch = false;
        while (eCurrentState == EnemyState.ATTACKING)
        {


            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude < _minAttackEffectRangeSquared)
            {
                int rnd = UnityEngine.Random.Range(0, 100);
                // The attack is restarted only when it is not already playing, which keeps a clip
                // from being cut off partway.
                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                {
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                    float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                    yield return new WaitForSeconds(fTime);
                }
            }
            else
            {
                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.APPEAR))
                {
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
                    float fTime = m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                    yield return new WaitForSeconds(fTime);
                }
            }

            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                if ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position).sqrMagnitude > _minAttackEffectRangeSquared * 2.0f)
                {
                    if (eCurrentState == EnemyState.ATTACKING && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                    {
                        // The state is written directly: FOLLOWING if a target exists, otherwise
                        // IDLE. No attack clip may be playing at that moment.
                        eCurrentState = (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.FOLLOWING : EnemyState.IDLE;
                        m_Enmeynimation.SetFullCurrentAnimatoin(0);
                    }
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
        }

        NextState();
    }/////////////ATTACKING_STATE///////////////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Plays a shout, then removes entries for destroyed eggs. It walks backwards, so removing an
    /// item does not skip the next one. If fewer than five are left, it spawns five to seven more,
    /// because the integer Random.Range excludes its upper bound. Example: with three alive, it
    /// adds five to seven, for a total of eight to ten.
    /// </summary>
    void OnShoutToPlayerAttack()
    {
        OnEventSound(gameObject, eID.SND_ARACHNID_SHOUT);

        if (SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Count > 0)
        {
            for (int i = SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Count - 1; i >= 0; i--)
            {
                GameObject lo = SingltonBase<DHGlobal>.Instance.SpiderEnemyList[i];
                if (lo == null)
                {
                    SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Remove(lo);
                }
            }
        }

        if (SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Count < 5)
        {
            int dirscount = UnityEngine.Random.Range(5, 8);
            for (int i = 0; i < dirscount; i++)
            {
                GameObject dir1 = (GameObject)Instantiate(m_objEgg, Vector3.zero, Quaternion.identity);
                // Parenting to the boss first sets the egg at the boss's position; moving it to
                // the boss's parent then keeps it from moving with the boss or being destroyed
                // with it.
                dir1.transform.parent = transform;
                dir1.transform.localPosition = Vector3.zero;
                dir1.transform.parent = transform.parent;
                dir1.SetActive(true);

                if (SingltonBase<DHGlobal>.Instance.SpiderEnemyList != null)
                {
                    SingltonBase<DHGlobal>.Instance.SpiderEnemyList.Add(dir1);
                }
            }

        }
    }

    /// <summary>
    /// Plays the attack sound and applies an enemy hit to the player through the base hit handler.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        OnEventSound(gameObject, eID.SND_ARACHNID_ATTACK);
        OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
    }

   

    protected override void OnInsideHited_FX()
    {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }


    /// <summary>
    /// Sets the shader's _Amount on every material and returns true while the value is below 1.
    /// That return can drive a loop: 0.6 returns true, and 1.0 returns false.
    /// </summary>
    bool OnChangeMount(float fValue)
    {
        foreach (Material mat in objSkinMeshRender.renderer.materials)
        {
            mat.SetFloat("_Amount", fValue);
        }

        if (fValue >= 1)
        {
            return false;
        }
        return true;
    }


    void OnRidbody()
    {


    }

    void Update() //--------------------------------------------------------------------Update
    {
    }//////////////////////////////////////////////////////////////////////Update///////////////////

    void LateUpdate()
    {
        // Runs after all Update calls each frame, so the facing uses this frame's final positions.
        LookAtTarget();
    }

    /// <summary>
    /// Only the first call takes effect. It leaves a blood object 0.5 units above the boss, under
    /// the boss's parent so it survives the Destroy in DIE_STAND_STATE, and then switches to dying.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (isPassAleady)
            return;
        isPassAleady = true;
        GameObject objBlood = (GameObject)Instantiate(InBlood, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        objBlood.transform.parent = transform.parent;
        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();

    }

    /// <summary>
    /// Ends after one frame without simulating anything.
    /// </summary>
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
        set { bFinish = value; }
        get { return bFinish; }
    }
    /// <summary>
    /// Returns the base class's HitedCount.
    /// </summary>
    public int GetCount()
    {
        return HitedCount;
    }
}
