/*
 * A middle-boss melee enemy that runs as a coroutine state machine on top of EnemyAIBase. The
 * setup overrides build its stats, nav agent, collider, health gauge, shaders and event hooks.
 * Each state coroutine (appear, idle, following, attacking, ice, die) loops while eCurrentState
 * still matches, picks the next state with SetNextState or by writing eCurrentState, and calls
 * NextState when its loop ends. Range checks compare sqrMagnitude against squared thresholds. The
 * shared flag m_bHitBlinkWoking gates every shader change made through OnBlink.
 */
using System.Collections;
using DungeonDLL;
using UnityEngine;

public class DHEnemy_MiddleBoss_Zombie : EnemyAIBase {
    public GameObject OnFXShowWhrle;
    public GameObject OnFXAnimation;
    public Transform m_DisSolvPosition;
    private float distToGround;
    private bool bFinish;
    /// <summary>
    /// Both values are squared distances because they are compared with sqrMagnitude. SetLevel
    /// replaces them with 500 and 100, and SetOption can lower the move value to 40.
    /// </summary>
    private float _moveDistanceSquared = 20f;
    private float _idleDistanceSquared = 20f;
    public float firingAngle = 45f;
    public float gravity = 8f;

    public override void SetLevel() {
        m_bPlayerDie = false;
        // 500 squared is a leash of about 22.4 units, and 100 makes the target count as near at 10
        // units.
        _moveDistanceSquared = (500f);
        _idleDistanceSquared = 100f;
        // This is a squared attack range of about 2.35 units. It is shared by the idle, following
        // and attacking checks.
        _minAttackEffectRangeSquared = (5.5f);
        originshader = Shader.Find("Mobile/Bumped Diffuse");
        Blinkshader = Shader.Find("Character/Ghost Shader");
        OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        DisolveShader = Shader.Find("HotCake/DisSolve");
        // If no renderer object is assigned, it is looked up by child name. OnBlink and the show
        // coroutines return or fail without it.
        if (objSkinMeshRender == null) {
            objSkinMeshRender = transform.Find("goblin ranger");
        }
        // Applies the resting shader at once: the outline shader if m_isInArea is set, otherwise
        // the original shader.
        OnBlink(false, 0);
        enemydLayer = LayerMask.NameToLayer("Enemy");
        PlayerdLayer = LayerMask.NameToLayer("Player");
        m_bHIted = (false);
        isEnemyDie = (false);
        // The show effect stays hidden until OnStartAnimationBoss turns it on.
        OnFXShowWhrle.SetActive(false);
    }

    /// <summary>
    /// While a blink is running, every call returns early, including calls that turn the blink off.
    /// Only OnBlinkTime and Initialize clear the flag, so callers must clear it before asking for
    /// the non-blink shader.
    /// </summary>
    protected override void OnBlink(bool Blink, int id) {
        if (objSkinMeshRender == null) {
            return;
        }
        if (m_bHitBlinkWoking) {
            return;
        }
        if (Blink) {
            foreach (var child in objSkinMeshRender.renderer.materials) {
                child.shader = (Blinkshader);
                child.SetColor("_RimColor", new Color(1, 1, 1, 0));
                child.SetFloat("_Brightness", (3));
                child.SetFloat("_RimPower", (0.2f));
                // The flag is set inside the loop, so a renderer with no materials never enters
                // the blinking state.
                m_bHitBlinkWoking = (true);
            }
        } else {
            foreach (var child in objSkinMeshRender.renderer.materials) {
                // m_isInArea is switched on by SetInArea(true) in ATTACKING_STATE, so the red rim
                // marks an enemy that is attacking.
                if (m_isInArea) {
                    child.shader = (OutLineshader);
                    child.SetColor("_RimColor", new Color(1, 0, 0, 1));
                    child.SetFloat("_RimPower", (1.5f));
                } else {
                    child.shader = (originshader);
                }
            }
        }
    }

    public override void AddAnimation() {
        m_Enmeynimation = GetComponent<DHMiddleBossAnimation>();
        m_EnemyType = m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize() {
        m_bHitBlinkWoking = (false);
        // The observer is removed again in OnDestroy, which keeps the notification center from
        // holding a destroyed object.
        DHNotificationCenter.instance.AddObserver(this, OnStartShowAnimation, "OnStartShowAnimation");
    }

    /// <summary>
    /// Each stat is the chapter-based middle-boss value plus a level bonus plus a slider bonus. For
    /// example, a chapter HP of 1000 with a level bonus of 50 and no slider gives enemy_hp 1050.
    /// Crack-of-time mode reads the chapter from max_chap_lv and gives no experience.
    /// </summary>
    protected override void SetCSV() {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID) {
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = (DHUtility.GetBossLevel());
        }
        int iLV_ByAtk2 = DHGameBalance.GetAtkLv();
        int iLV_ByDef2 = DHGameBalance.GetDefLv();
        int iLV_ByHP2 = DHGameBalance.GetHpLevel();
        int iLV_ByExp = DHGameBalance.GetEXP();
        int _BossExp = DHGameBalance.GetBossEXP();
        int iCur_Chap = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
            iCur_Chap = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
        nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].rewardcoin;
        enemy_hp = (DHGameBalance.GetAddHPByChapter_MiddleBoss(iCur_Chap, MIDDLE_BOSS.DEADMAN) + iLV_ByHP2 + AddHP_By_Slider);
        fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_MiddleBoss(iCur_Chap, MIDDLE_BOSS.DEADMAN) + iLV_ByAtk2 + AddATK_By_Slider;
        fEnemyDef = (DHGameBalance.GetAddDefByChapter_MiddleBoss(iCur_Chap, MIDDLE_BOSS.DEADMAN) + iLV_ByDef2 + AddDef_By_Slider);
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode) {
            iEnemyExpToPlayer = (DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].hard_exp + iLV_ByExp + _BossExp);
        } else {
            iEnemyExpToPlayer = (DHGlobal.s_ScriptCSVPool.MiddleBossTable[1].normal_exp + iLV_ByExp + _BossExp);
        }
        // The damage dealt to the player and to pets are both derived from the same raw attack
        // value computed above.
        fAttackDemageByEnemy = (DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy));
        fAtkDemagePetByEnemy = (DHPetInfo.fEnemyAtkPet(fOrinAtkDmgByEnemy));

        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME) {
            // This runs after the experience was computed, so it overrides both the hard and
            // normal results.
            iEnemyExpToPlayer = (0);
        }
        ForTest();
    }

    public override void InitialFindScript() {
        isPassAleady = (false);
        agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
        // If the object has no agent, one is added and then fetched again, so agent is set before
        // the settings below use it.
        if (agent == null) {
            gameObject.AddComponent<NavMeshAgent>();
            agent = ((NavMeshAgent)GetComponent("NavMeshAgent"));
        }
        agent.stoppingDistance = (0.5f);
        agent.avoidancePriority = (70);
    }

    public override void AddEvent() {
        if (m_DHDungeonPoolManager == null) {
            m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += OnEventEnemy;
    }

    public override void SetOption(EnemyOption InEnemyOption) {
        // Inside a boss zone the leash shrinks from 500 to 40, which is about 6.3 units.
        if (EnemyOption.BOSS_ZONE == InEnemyOption) {
            _moveDistanceSquared = (40f);
        }
    }

    private void OnDestroy() {
        Destroy(m_Gauge);
        m_Gauge = null;
        m_DHDungeonPoolManager = null;
        // These handler removals mirror the subscriptions made in AddEvent and Initialize.
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= OnEventEnemy;
        GetHitedMessage -= DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage;
        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
    }

    public override void AddCollider() {
        gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0);
        gameObject.GetComponent<CapsuleCollider>().radius = (0.5f);
        gameObject.GetComponent<CapsuleCollider>().height = (2.5f);
        gameObject.GetComponent<CapsuleCollider>().isTrigger = (false);
        // Half the collider's world height. With height 2.5 at unit scale this is 1.25.
        distToGround = (collider.bounds.extents.y);
    }

    public override void AddGaugeBar() {
        m_Gauge = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero,
            Quaternion.identity);
        scriptEnemyGauge = (m_Gauge.GetComponent<EnemyGauge>());
        m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(transform);
        m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        m_Gauge.transform.localScale = (new Vector3(1.6f, 1.6f, 1.6f));
        // The gauge is created hidden and follows this transform at a 0.35 height offset.
        m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Freezes the enemy for 4 seconds by stopping physics and animation. The loop exits on the
    /// first frame after Time.time passes the deadline, then the enemy returns to idle.
    /// </summary>
    private IEnumerator ICE_STATE() {
        float fTime = (Time.time + 4f);
        SetInArea(false);
        if (rigidbody != null) {
            rigidbody.useGravity = (false);
            rigidbody.Sleep();
        }
        m_Enmeynimation.AnimationStop();
        bool isWorking = (true);
        while (isWorking) {
            if (Time.time - fTime > 0) {
                isWorking = (false);
            }
            yield return new WaitForEndOfFrame();
        }
        m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        SetNextState((EnemyState.IDLE), 2);
        NextState();
    }

    private IEnumerator APPEAR_STATE() {
        SetInArea(false);
        float fTime = (Time.time + 2.0f);
        foreach (var child in objSkinMeshRender.renderer.materials) {
            child.shader = (originshader);
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1));
            child.SetFloat("_RimPower", (0.5f));
        }
        // Unless the boss-show state is active, the enemy skips the entrance and goes straight to
        // idle.
        if (eCurrentState != EnemyState.BOSS_SHOW) {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
            yield break;
        }
        // Each frame in APPEAR replays the appear animation, queues IDLE and starts another
        // OnStartAnimationBoss coroutine.
        while (eCurrentState == EnemyState.APPEAR) {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            SetNextState((EnemyState.IDLE), 5);
            StartCoroutine("OnStartAnimationBoss");
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Handler for the OnStartShowAnimation notification registered in Initialize.
    /// </summary>
    public void OnStartShowAnimation(object obj) {
        StartCoroutine("OnStartAnimationBoss");
    }

    /// <summary>
    /// Over two end-of-frame waits, this shows the mesh and the whirl effect, slows the effect clip
    /// to 0.65 speed, then resets the material rim. If boss-show is not the current state, it falls
    /// back to idle.
    /// </summary>
    private IEnumerator OnStartAnimationBoss() {
        yield return new WaitForEndOfFrame();
        objSkinMeshRender.gameObject.SetActive(true);
        if (OnFXShowWhrle != null) {
            OnFXShowWhrle.SetActive(true);
        }
        if (OnFXAnimation != null) {
            OnFXAnimation.animation["Take_001"].speed = 0.65f;
        }
        yield return new WaitForEndOfFrame();

        foreach (var child in objSkinMeshRender.renderer.materials) {
            child.shader = (originshader);
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1));
            child.SetFloat("_RimPower", (0.5f));
        }
        if (eCurrentState != EnemyState.BOSS_SHOW) {
            SetNextState(EnemyState.IDLE, 2);
            NextState();
        } else
            Debug.Log("Boss Show Start=============Working");
    }

    private IEnumerator IDLE_STATE() {
        SetInArea(false);
        if (rigidbody != null) {
            rigidbody.useGravity = (false);
            rigidbody.Sleep();
        }
        yield return new WaitForEndOfFrame();
        // Random.Range on ints excludes 100, so values 51 to 99 pass the check: a 49 in 100 chance
        // of a shout.
        int irnd = Random.Range(0, 100);
        if (irnd > 50) {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }
        while (eCurrentState == EnemyState.IDLE) {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            if (!m_bPlayerDie) {
                // For example, a target 2 units away gives 4, which is below 5.5, so the enemy
                // attacks. At 8 units it gives 64, which is below 100, so it follows. At 11 units
                // it gives 121, so it stays idle.
                float enemyDistance = ((OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - m_Transform.position)
                    .sqrMagnitude);
                if (enemyDistance < (_minAttackEffectRangeSquared)) {
                    SetNextState(EnemyState.ATTACKING, 12);
                } else if (enemyDistance < (_idleDistanceSquared)) {
                    SetNextState(EnemyState.FOLLOWING, 4);
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// Turns physics back on and resumes the agent unless the enemy is dying. Each frame it
    /// re-targets the focus and leaves for idle beyond the leash or for attacking inside the attack
    /// range.
    /// </summary>
    private IEnumerator FOLLOWING_STATE() {
        SetInArea(false);
        if (rigidbody != null) {
            rigidbody.WakeUp();
            rigidbody.useGravity = (true);
            rigidbody.isKinematic = (false);
            GetComponent<CapsuleCollider>().isTrigger = (false);
        }
        if (!m_bCurrentDie()) {
            if (!agent.enabled) {
                agent.enabled = (true);
            }
            agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 1.35f);
        while (eCurrentState == EnemyState.FOLLOWING) {
            m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Vector3 difference = (OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - m_Transform.position);
            float distanceSquared = (difference.sqrMagnitude);
            if (agent.enabled) {
                agent.SetDestination(OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            if (distanceSquared > (_moveDistanceSquared)) {
                SetNextState((EnemyState.IDLE), 5);
            }
            if (distanceSquared < (_minAttackEffectRangeSquared)) {
                SetNextState((EnemyState.ATTACKING), 6);
            }

            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    /// <summary>
    /// The flag is cleared before the second call, because OnBlink ignores every call while it is
    /// set and the shader would otherwise stay on the ghost shader.
    /// </summary>
    private IEnumerator OnBlinkTime() {
        OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        m_bHitBlinkWoking = (false);
        OnBlink(false, 60);
    }

    private IEnumerator DIE_STAND_STATE() {
        // When the collider is disabled this waits only one frame, then runs the same death
        // sequence.
        if (!collider.enabled) {
            yield return null;
        }
        isEnemyDie = (true);
        OnBlink(true, 3);
        agent.enabled = (false);
        var startKnockback = Time.time;
        OnEventSound(gameObject, eID.MONSTER_DIE);
        // Boss raid and the default modes announce a stage victory. Crack-of-time and
        // explore-for-pet kill nothing beyond this enemy.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode) {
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
        OnBlink(false, 4);
        OnDieGroundFX();
        OnDieSkeleton_Explde();
        GetHitedMessage(gameObject, eID.MONSTER_DIE);
        OnGoundOff();
        OnBonus();
        // The sequence posts the death message and grants the bonus in the same frame, before the
        // object is destroyed.
        Destroy(gameObject);
    }

    /// <summary>
    /// Stops the agent, puts physics to sleep and makes the collider a trigger while attacking. A
    /// swing is never cut short: the state changes only once ATTACK01 is no longer playing.
    /// </summary>
    private IEnumerator ATTACKING_STATE() {
        SetInArea(true);
        if (agent.enabled) {
            agent.Stop();
        }
        if (rigidbody != null) {
            rigidbody.useGravity = (false);
            rigidbody.Sleep();
        }
        if (collider != null) {
            collider.isTrigger = true;
        }
        while (eCurrentState == EnemyState.ATTACKING) {
            if (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) &&
                (OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position)
                .sqrMagnitude < (_minAttackEffectRangeSquared)) {
                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01)) {
                    m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                }
            } else {
                if (!m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01)) {
                    // eCurrentState is written directly instead of through SetNextState, so the
                    // loop ends on its next check. With no focus the enemy goes to idle, otherwise
                    // it follows.
                    eCurrentState = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) == null)
                        ? EnemyState.IDLE
                        : EnemyState.FOLLOWING);
                    m_Enmeynimation.SetFullCurrentAnimatoin((0.0f));
                }
            }
            yield return new WaitForEndOfFrame();
        }
        NextState();
    }

    public void OnEnemyHitPlayerSkill() {
        float enemyDistance = ((OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - m_Transform.position)
            .sqrMagnitude);
        // The hit range is 5.2 squared, about 2.28 units, a little shorter than the 5.5 attack
        // range. A target at 2.3 units (5.29) keeps the swing going but takes no damage.
        if (enemyDistance <= (5.2f)) {
            OnEventSound(gameObject, eID.MONSTER_ZOMBIE_ATTACK);
            OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
    }

    protected override void OnInsideHited_FX() {
        OnEventSound(gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes the dissolve amount to every material. It returns true while the value is below 1 and
    /// false once it reaches 1, so a caller can step the value until it gets false: 0.5 returns
    /// true, 1.0 returns false.
    /// </summary>
    private bool OnChangeMount(float fValue) {
        foreach (var child in objSkinMeshRender.renderer.materials) {
            child.SetFloat("_Amount", (fValue));
        }
        if (fValue >= 1.0) {
            return false;
        }
        return true;
    }

    private void OnRidbody() {
    }

    private void Update() {
    }

    private void LateUpdate() {
        // Facing runs in LateUpdate, after the movement and animation of the frame.
        LookAtTarget();
    }

    public void SetDestroy(Transform Inplayer, GameObject InBlood) {
        // isPassAleady makes this run once. InitialFindScript resets it.
        if (isPassAleady == true) {
            return;
        }
        isPassAleady = (true);

        // The blood effect spawns half a unit above the enemy and is parented to the enemy's
        // parent, so it stays in place when the enemy is destroyed.
        GameObject objChainBlood =
            (GameObject)
            Instantiate(InBlood, transform.position + new Vector3(0f, 0.5f, 0),
                Quaternion.identity);
        objChainBlood.transform.parent = (transform.parent);

        SetNextState(EnemyState.DIE_STAND, 13);
        NextState();
    }

    protected override IEnumerator SimulateProjectile() {
        yield return null;
    }


    public void SetDestroyFinish() {
    }

    private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood) {
        yield return new WaitForEndOfFrame();
    }


    /// <summary>
    /// Wraps bFinish.
    /// </summary>
    public bool m_bFinishWork {
        get { return bFinish; }
        set { bFinish = value; }
    }

    public int GetCount() {
        return HitedCount;
    }

    /// <summary>
    /// Pushes the enemy along Direction for 0.25 seconds. The push is 3 to 4 units for combos and
    /// the default case, and 4.5 to 5.5 for the roll skill.
    /// </summary>
    protected override IEnumerator EnumMoveBack(Vector3 Direction, HIT_TYPE InHitType) {
        float fbeBack = 0f;
        float fTime = Time.time + (0.25f);
        float fMoveBackDis = 0.25f;
        switch (InHitType) {
            case HIT_TYPE.eUSING_COMBO:
            case HIT_TYPE.eUSIG_COMBO2:
                fMoveBackDis = Random.Range(3f, 4f);
                break;
            case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
                fMoveBackDis = Random.Range(4.5f, 5.5f);
                break;
            default:
                fMoveBackDis = Random.Range(3f, 4f);
                break;
        }
        float ft = 0f;
        int iadd = (4);
        while ((fTime - Time.time) > 0f) {
            // ft grows at four times real time, so the Lerp fades from the full push to zero over
            // the same 0.25 seconds. At 60 fps that is about 0.067 per frame, or roughly 15
            // frames.
            ft += (Time.deltaTime * iadd);
            fbeBack = (Mathf.Lerp((fMoveBackDis), (0f), ft));
            if (agent.enabled) {
                // localPosition is moved directly, and the new value is also sent as the agent
                // destination. Nothing moves while the agent is disabled.
                agent.SetDestination((m_Transform.localPosition +=
                    (Direction * (fbeBack) * Time.deltaTime)));
            }
            yield return new WaitForEndOfFrame();
        }
    }
}
