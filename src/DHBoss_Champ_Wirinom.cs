/*
 * Runs a boss enemy as a set of state coroutines: appear, idle, follow, attack, frozen and dying.
 * The active state is chosen with SetNextState and NextState. Most states loop each frame while
 * eCurrentState still matches, then call NextState. SetLevel fixes the distance thresholds,
 * shaders and hidden effects, and SetCSV derives HP, attack, defense and EXP from the game mode,
 * chapter and saved prefs. Material shaders on the skinned mesh are swapped for hit blinks, the
 * in-area outline and the reveal fade. OnEnemyHitPlayerSkill applies hits, ground strikes and the
 * whirlwind, and death posts a mode-dependent victory message before the object is destroyed.
 */
using dhutility.pattern.singleton;
using DungeonDLL;
using System;
using System.Collections;
using UnityEngine;

public class DHBoss_Champ_Wirinom : EnemyAIBase
{
    public GameObject m_WhirlWind;
    public GameObject m_HitGround;
    /// <summary>
    /// Switched on by the reveal in OnStartAnimationBoss and switched off in SetLevel.
    /// </summary>
    public GameObject OnFXShowWhrle;
    /// <summary>
    /// During the reveal, its "Take_001" clip is slowed to 0.65 speed.
    /// </summary>
    public GameObject OnFXAnimation;

    public Transform m_DisSolvPosition;

    /// <summary>
    /// Set in AddCollider from the collider's vertical half-size; with unit scale, the 2.5 high
    /// capsule gives 1.25.
    /// </summary>
    private float distToGround;

    private bool bFinish;

    /// <summary>
    /// Squared distance past which FOLLOWING falls back to IDLE. SetLevel sets it to 500 (about
    /// 22.4 units) and SetOption BOSS_ZONE sets it to 40, so whichever of the two runs last wins.
    /// </summary>
    private float _moveDistanceSquared = 20f;

    /// <summary>
    /// Squared distance within which IDLE starts following; SetLevel makes it 120, about 11 units.
    /// </summary>
    private float _idleDistanceSquared = 20f;

    public float firingAngle = 45f;

    public float gravity = 8f;

    public bool m_bFinishWork
    {
        get
        {
            return this.bFinish;
        }
        set
        {
            this.bFinish = value;
        }
    }

    /// <summary>
    /// Reports the inherited HitedCount unchanged.
    /// </summary>
    public int GetCount()
    {
        return this.HitedCount;
    }

    /// <summary>
    /// Resets per-spawn flags, sets the distance thresholds and looks up the four shaders by name,
    /// then hides the effects that only the reveal or an attack turns on.
    /// </summary>
    public override void SetLevel()
    {
        this.m_bPlayerDie = false;
        this._moveDistanceSquared = 500f;
        this._idleDistanceSquared = 120f;
        // Attack checks use 0.65 of this value, so 20 * 0.65 = 13, which is an attack radius of
        // about 3.6 units.
        this._minAttackEffectRangeSquared = 20f;
        this.originshader = Shader.Find("Mobile/Bumped Diffuse");
        this.Blinkshader = Shader.Find("Character/Ghost Shader");
        this.OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
        this.DisolveShader = Shader.Find("LansaDex/DisSolve");
        if (this.objSkinMeshRender == null)
        {
            // Falls back to the child named "goblin ranger" when no renderer transform was
            // assigned.
            this.objSkinMeshRender = base.transform.Find("goblin ranger");
        }
        // Applies the resting look now: the outline shader or the origin shader, depending on
        // m_isInArea.
        this.OnBlink(false, 0);
        this.enemydLayer = LayerMask.NameToLayer("Enemy");
        this.PlayerdLayer = LayerMask.NameToLayer("Player");
        this.m_bHIted = false;
        this.isEnemyDie = false;
        this.OnFXShowWhrle.SetActive(false);
        // The biped and the whirlwind stay hidden until OnStartAnimationBoss shows the biped and
        // OnWhrilWind shows the whirlwind.
        this.m_Biped.gameObject.SetActive(false);
        this.m_WhirlWind.SetActive(false);
    }

    /// <summary>
    /// While m_bHitBlinkWoking is set, both the blink call and the restore call return early.
    /// OnBlinkTime therefore clears the flag before restoring. In DIE_STAND_STATE the flag is set
    /// by OnBlink(true), so the later OnBlink(false) there leaves the blink shader in place.
    /// </summary>
    protected override void OnBlink(bool Blink, int id)
    {
        if (this.objSkinMeshRender == null)
        {
            return;
        }
        if (this.m_bHitBlinkWoking)
        {
            return;
        }
        if (Blink)
        {
            // Reading renderer.materials gives this renderer its own material instances, so the
            // shader changes affect only this boss.
            Material[] materials = this.objSkinMeshRender.renderer.materials;
            for (int i = 0; i < materials.Length; i++)
            {
                Material material = materials[i];
                material.shader = this.Blinkshader;
                material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
                material.SetFloat("_Brightness", 3f);
                material.SetFloat("_RimPower", 0.2f);
                // The flag is set only if at least one material exists; with zero materials, a
                // blink changes nothing and does not lock.
                this.m_bHitBlinkWoking = true;
            }
        }
        else
        {
            Material[] materials2 = this.objSkinMeshRender.renderer.materials;
            for (int j = 0; j < materials2.Length; j++)
            {
                Material material2 = materials2[j];
                // When in the attack area, uses a red rim outline; otherwise it returns to the
                // original shader.
                if (this.m_isInArea)
                {
                    material2.shader = this.OutLineshader;
                    material2.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
                    material2.SetFloat("_RimPower", 1.5f);
                }
                else
                {
                    material2.shader = this.originshader;
                }
            }
        }
    }

    public override void AddAnimation()
    {
        // Expects a DHChampBossAnimation on the same object; if it is absent, the next line fails
        // on a null reference.
        this.m_Enmeynimation = base.GetComponent<DHChampBossAnimation>();
        this.m_EnemyType = this.m_Enmeynimation.m_EnemyType;
    }

    public override void Initialize()
    {
        this.m_bHitBlinkWoking = false;
        // Lets a posted "OnStartShowAnimation" notification start the reveal; OnDestroy removes
        // this observer.
        DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(this.OnStartShowAnimation), "OnStartShowAnimation");
    }

    /// <summary>
    /// Builds the combat stats from the shared balance values plus per-chapter boss additions and
    /// slider bonuses. HP is scaled first by the explore level and then by the crack-of-time bonus.
    /// </summary>
    protected override void SetCSV()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            // In boss raid mode, the global game level is replaced before any balance value is
            // read.
            SingltonBase<DHGlobal>.Instance.m_iGameLevel = DHUtility.GetBossLevel();
        }
        int Atk = DHGameBalance.GetAtkLv();
        int Def = DHGameBalance.GetDefLv();
        int HP = DHGameBalance.GetHpLevel();
        int EXP = DHGameBalance.GetEXP();
        int BossEXP = DHGameBalance.GetBossEXP();
        int cur_chapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Crack-of-time scales by the highest chapter reached rather than the current normal
            // chapter.
            cur_chapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        }
        this.enemy_hp = DHGameBalance.GetAddHPByChapter_ChampBoss(cur_chapter, CHAMP_BOSS.WIRINOM) + HP + this.AddHP_By_Slider;
        if (this.m_bIamFinalExplodeMode_Boss)
        {
            int iExploreFactor = TPlayerPrefs.GetInt("ExploreLv", 0);
            // Multiplies HP by (1 + ExploreLv); for example, 1000 HP at level 2 becomes 3000.
            this.enemy_hp += this.enemy_hp * iExploreFactor;
        }
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Adds 20%, so 3000 becomes 3600.
            this.enemy_hp += this.enemy_hp * 0.2f;
        }
        this.fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_ChampBoss(cur_chapter, CHAMP_BOSS.WIRINOM) + Atk + this.AddATK_By_Slider;
        this.fEnemyDef = DHGameBalance.GetAddDefByChapter_ChampBoss(cur_chapter, CHAMP_BOSS.WIRINOM) + Def + this.AddDef_By_Slider;
        // The reward coin and the EXP below come from the table row at fixed index 5.
        this.nCoin_Bunus = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].rewardcoin;
        this.fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk(this.fOrinAtkDmgByEnemy);
        this.fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet(this.fOrinAtkDmgByEnemy);
        if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
        {
            this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].hard_exp + EXP + BossEXP;
        }
        else
        {
            this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.ChampBossTable[5].normal_exp + EXP + BossEXP;
        }
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            // Crack-of-time grants no EXP, whatever was computed above.
            this.iEnemyExpToPlayer = 0;
        }
        this.ForTest();
    }

    public override void InitialFindScript()
    {
        this.isPassAleady = false;
        // Adds a NavMeshAgent if none exists and fetches it again, so agent is non-null for every
        // later state.
        this.agent = (base.GetComponent("NavMeshAgent") as NavMeshAgent);
        if (this.agent == null)
        {
            base.gameObject.AddComponent<NavMeshAgent>();
            this.agent = (base.GetComponent("NavMeshAgent") as NavMeshAgent);
        }
        this.agent.avoidancePriority = 70;
        this.agent.stoppingDistance = 0.5f;
    }

    public override void AddEvent()
    {
        if (this.m_DHDungeonPoolManager == null)
        {
            this.m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        // OnDestroy unsubscribes both handlers. It builds new delegates, which compare equal by
        // target and method, so the removal matches.
        this.OnEventSound += new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(this.OnEventEnemy);
    }

    public override void SetOption(EnemyOption InEnemyOption)
    {
        if (InEnemyOption == EnemyOption.BOSS_ZONE)
        {
            this._moveDistanceSquared = 40f;
        }
    }

    private void OnDestroy()
    {
        // The gauge is a separate root object from AddGaugeBar, so it has to be destroyed
        // explicitly.
        UnityEngine.Object.Destroy(this.m_Gauge);
        this.m_Gauge = null;
        this.m_DHDungeonPoolManager = null;
        this.OnEventSound -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(this.OnEventEnemy);
        this.GetHitedMessage -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
        DHNotificationCenter.instance.RemoveObserver(this, "OnStartShowAnimation");
    }

    public override void AddCollider()
    {
        // Adds a solid capsule 2.5 high and 0.5 in radius, centred 0.5 above the pivot.
        base.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 0.5f, 0f);
        base.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
        base.gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
        base.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
        this.distToGround = base.collider.bounds.extents.y;
    }

    public override void AddGaugeBar()
    {
        // Spawned at the origin, then told to follow this transform at height 0.35 and scaled by
        // 1.6. It starts inactive.
        this.m_Gauge = (UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity) as GameObject);
        this.scriptEnemyGauge = this.m_Gauge.GetComponent<EnemyGauge>();
        this.m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(base.transform);
        this.m_Gauge.GetComponent<EnemyGauge>().SetGaugehieght(0.35f);
        this.m_Gauge.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        this.m_Gauge.gameObject.SetActive(false);
    }

    /// <summary>
    /// Freezes the boss for 4 seconds with gravity off, the body asleep and animation stopped. It
    /// checks the clock once per frame, then idles.
    /// </summary>
    private IEnumerator ICE_STATE()
    {
        float fTime = Time.time + 4f;
        this.SetInArea(false);
        if (base.rigidbody != null)
        {
            base.rigidbody.useGravity = false;
            base.rigidbody.Sleep();
        }
        this.m_Enmeynimation.AnimationStop();
        bool isWorking = true;
        while (isWorking)
        {
            // Ends on the first frame after Time.time passes the stored deadline.
            if (Time.time - fTime > 0f)
            {
                isWorking = false;
            }
            yield return new WaitForEndOfFrame();
        }
        this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
        this.SetNextState(EnemyState.IDLE, 2);
        this.NextState();
        yield break;
    }

    /// <summary>
    /// Each 1.25 second pass plays APPEAR, queues IDLE and starts another reveal. This repeats
    /// until eCurrentState leaves APPEAR, and only then is the agent enabled.
    /// </summary>
    private IEnumerator APPEAR_STATE()
    {
        this.SetInArea(false);
        float fDelayTime = 1.25f;
        while (this.eCurrentState == EnemyState.APPEAR)
        {
            this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
            this.SetNextState(EnemyState.IDLE, 5);
            base.StartCoroutine("OnStartAnimationBoss");
            yield return new WaitForSeconds(fDelayTime);
            yield return new WaitForEndOfFrame();
        }
        this.agent.enabled = true;
        this.NextState();
        yield break;
    }

    public void OnStartShowAnimation(object obj)
    {
        // Started by name, which is the same way APPEAR_STATE starts it.
        base.StartCoroutine("OnStartAnimationBoss");
    }

    /// <summary>
    /// The mesh appears with a bright red-rim blink shader. Over 1.5 seconds, RimPower lerps from 2
    /// to 0 at 0.75 per second. Since ft reaches 1 after about 1.33 seconds and Lerp clamps, the
    /// rim holds at 0 for the rest of the time. The original shader then returns with a dark red
    /// rim, the biped is shown and the boss moves to IDLE.
    /// </summary>
    private IEnumerator OnStartAnimationBoss()
    {
        yield return new WaitForEndOfFrame();
        this.objSkinMeshRender.gameObject.SetActive(true);
        if (this.OnFXShowWhrle != null)
        {
            this.OnFXShowWhrle.SetActive(true);
        }
        if (this.OnFXAnimation != null)
        {
            this.OnFXAnimation.animation["Take_001"].speed = 0.65f;
        }
        Material[] mat = this.objSkinMeshRender.renderer.materials;
        foreach (Material child3 in mat)
        {
            child3.shader = this.Blinkshader;
            child3.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
            child3.SetFloat("_RimPower", 2f);
            child3.SetFloat("_Brightness", 3f);
        }
        float fTime = Time.time + 1.5f;
        float ft = 0f;
        while (Time.time - fTime < 0f)
        {
            ft += Time.deltaTime * 0.75f;
            Material[] child = this.objSkinMeshRender.renderer.materials;
            for (int i = 0; i < child.Length; i++)
            {
                Material child2 = child[i];
                child2.SetFloat("_RimPower", Mathf.Lerp(2f, 0f, ft));
            }
            yield return new WaitForEndOfFrame();
        }
        Material[] mat2 = this.objSkinMeshRender.renderer.materials;
        foreach (Material child in mat2)
        {
            child.shader = this.originshader;
            child.SetColor("_RimColor", new Color(0.15f, 0.01f, 0.01f, 1f));
            child.SetFloat("_RimPower", 0.5f);
        }
        this.m_Biped.gameObject.SetActive(true);
        this.SetNextState(EnemyState.IDLE, 2);
        this.NextState();
        yield break;
    }

    private IEnumerator IDLE_STATE()
    {
        this.SetInArea(false);
        if (base.rigidbody != null)
        {
            base.rigidbody.useGravity = false;
            base.rigidbody.Sleep();
        }
        yield return new WaitForEndOfFrame();
        // Range(0, 100) yields 0 to 99, so a value above 50 happens 49 times in 100.
        int irnd = UnityEngine.Random.Range(0, 100);
        if (irnd > 50)
        {
            this.OnEventSound(base.gameObject, eID.MONSTER_ZOMBIE_SHOUT);
        }
        while (this.eCurrentState == EnemyState.IDLE)
        {
            this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
            // Once the player is dead, the boss stays idle without checking distance.
            if (!this.m_bPlayerDie)
            {
                Transform Player = this.OnFocusTransform(SubWarriorFocusState.IDLE_STATE);
                Vector3 difference = Player.position - this.m_Transform.position;
                float fSqrDistance = difference.sqrMagnitude;
                // Attack is checked before follow. A squared distance of 10 attacks, 50 follows,
                // and 130 stays idle with the 120 threshold.
                if (fSqrDistance < this._minAttackEffectRangeSquared * 0.65)
                {
                    this.SetNextState(EnemyState.ATTACKING, 12);
                }
                else
                {
                    if (fSqrDistance < this._idleDistanceSquared)
                    {
                        this.SetNextState(EnemyState.FOLLOWING, 4);
                        // The extra frame gives NextState one more frame before the loop condition
                        // is checked again.
                        yield return new WaitForEndOfFrame();
                    }
                }
            }
            yield return new WaitForEndOfFrame();
        }
        this.NextState();
        yield break;
    }

    /// <summary>
    /// Turns the body into a physical, gravity-driven mover with a solid collider, and resumes the
    /// agent unless the boss is dead.
    /// </summary>
    private IEnumerator FOLLOWING_STATE()
    {
        this.SetInArea(false);
        if (base.rigidbody != null)
        {
            base.rigidbody.WakeUp();
            base.rigidbody.useGravity = true;
            base.rigidbody.isKinematic = false;
            base.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        if (!this.m_bCurrentDie())
        {
            if (!this.agent.enabled)
            {
                this.agent.enabled = true;
            }
            this.agent.Resume();
        }
        yield return new WaitForEndOfFrame();
        this.m_Enmeynimation.SetSpeedAnimation(EnemeyAnimtionID.MOVE, 0.65f);
        while (this.eCurrentState == EnemyState.FOLLOWING)
        {
            this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
            Transform Follow = this.OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE);
            Vector3 difference = Follow.position - this.m_Transform.position;
            float distanceSquared = difference.sqrMagnitude;
            if (this.agent.enabled)
            {
                // The destination is refreshed every frame, so the agent tracks a moving target.
                this.agent.SetDestination(this.OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
            }
            if (distanceSquared > this._moveDistanceSquared)
            {
                this.SetNextState(EnemyState.IDLE, 5);
            }
            // This check runs after the give-up check, so being in attack range overrides any IDLE
            // queued in the same frame.
            if (distanceSquared < this._minAttackEffectRangeSquared * 0.65f)
            {
                this.SetNextState(EnemyState.ATTACKING, 6);
            }
            yield return new WaitForEndOfFrame();
        }
        this.NextState();
        yield break;
    }

    /// <summary>
    /// Flashes for 0.25 seconds. The flag is cleared first so that OnBlink's guard lets the restore
    /// go through.
    /// </summary>
    private IEnumerator OnBlinkTime()
    {
        this.OnBlink(true, 60);
        yield return new WaitForSeconds(0.25f);
        this.m_bHitBlinkWoking = false;
        this.OnBlink(false, 60);
        yield break;
    }

    private IEnumerator DIE_STAND_STATE()
    {
        if (!base.collider.enabled)
        {
            // A disabled collider only delays death by one frame; the rest of the routine still
            // runs.
            yield return null;
        }
        this.isEnemyDie = true;
        this.OnBlink(true, 3);
        this.agent.enabled = false;
        this.OnEventSound(base.gameObject, eID.MONSTER_DIE);
        // Boss raid and any other unlisted mode post victory, explore posts it only for the final
        // boss, and crack-of-time posts nothing.
        switch (SingltonBase<DHGlobal>.Instance.g_eGameMode)
        {
            case eGameMode.SINGLE_BOSS_RAID:
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
                break;
            case eGameMode.EXPLORE_FOR_PET:
                if (this.m_bIamFinalExplodeMode_Boss)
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
        this.OnBlink(false, 4);
        this.OnDieGroundFX();
        this.OnDieSkeleton_Explde();
        this.GetHitedMessage(base.gameObject, eID.MONSTER_DIE);
        this.OnGoundOff();
        this.OnBonus();
        // Destroying the object ends this coroutine and all the other coroutines on it.
        UnityEngine.Object.Destroy(base.gameObject);
        yield break;
    }

    /// <summary>
    /// Stops the agent, puts the body to sleep and makes the collider a trigger. In range, it
    /// alternates ATTACK01 (49%) and ATTACK02 (51%), rerolling after each. Out of range, it uses
    /// ATTACK03.
    /// </summary>
    private IEnumerator ATTACKING_STATE()
    {
        this.SetInArea(true);
        if (this.agent.enabled)
        {
            this.agent.Stop();
        }
        if (base.rigidbody != null)
        {
            base.rigidbody.useGravity = false;
            base.rigidbody.Sleep();
        }
        if (base.collider != null)
        {
            base.collider.isTrigger = true;
        }
        int ran = UnityEngine.Random.Range(0, 100);
        while (this.eCurrentState == EnemyState.ATTACKING)
        {
            bool inRange = false;
            // The Unity object test is false for a missing or destroyed target.
            if (this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE))
            {
                Vector3 difference = this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - this.m_Transform.position;
                if (difference.sqrMagnitude < this._minAttackEffectRangeSquared * 0.65f)
                {
                    inRange = true;
                    if (ran > 50)
                    {
                        if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {
                            this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
                            float fTime = this.m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK01);
                            // Waits 80% of the clip length, so the next loop pass can queue before
                            // the clip ends.
                            yield return new WaitForSeconds(fTime * 0.8f);
                            ran = UnityEngine.Random.Range(0, 100);
                        }
                    }
                    else
                    {
                        if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01) && !this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                        {
                            this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK02);
                            float fTime = this.m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK02);
                            yield return new WaitForSeconds(fTime * 0.8f);
                            ran = UnityEngine.Random.Range(0, 100);
                        }
                    }
                }
            }
            if (!inRange)
            {
                if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))
                {
                    this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK03);
                    float fTime = this.m_Enmeynimation.GetAnimTime(EnemeyAnimtionID.ATTACK03);
                    yield return new WaitForSeconds(fTime * 0.8f);
                }
            }
            yield return new WaitForEndOfFrame();
            if (this.eCurrentState == EnemyState.ATTACKING)
            {
                if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
                {
                    if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK02))
                    {
                        if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))
                        {
                            // Leaves ATTACKING by writing eCurrentState directly once no attack
                            // clip is playing: FOLLOWING if a target exists, otherwise IDLE. This
                            // ends the loop, so NextState runs.
                            this.eCurrentState = ((!this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE)) ? EnemyState.IDLE : EnemyState.FOLLOWING);
                            this.m_Enmeynimation.SetFullCurrentAnimatoin(0f);
                        }
                        yield return new WaitForEndOfFrame();
                    }
                }
            }
            yield return new WaitForEndOfFrame();
        }
        this.NextState();
        yield break;
    }

    /// <summary>
    /// ATTACK03 adds the whirlwind and its own sound. Direct damage lands only within a squared
    /// distance of 2.5 (about 1.58 units), while the ground strike is spawned regardless of
    /// distance.
    /// </summary>
    public void OnEnemyHitPlayerSkill()
    {
        if (this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK03))
        {
            this.OnEventSound(base.gameObject, eID.SND_WIRINOM_ATTACK2);
            base.StartCoroutine("OnWhrilWind");
        }
        else
        {
            this.OnEventSound(base.gameObject, eID.SND_WIRINOM_ATTACK);
        }
        Vector3 difference = this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - this.m_Transform.position;
        float fSqrDistance = difference.sqrMagnitude;
        if (fSqrDistance <= 2.5f)
        {
            this.OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
        }
        this.OnGroundAttack();
    }

    /// <summary>
    /// Places the strike in the local space of m_Dummy_Bottom, at x from -2 to 1 and z from 1 to 4
    /// (integer Range excludes its maximum). It then moves the strike to the boss's parent, keeping
    /// its world position, so it stays put as the boss moves.
    /// </summary>
    private void OnGroundAttack()
    {
        if (!this.m_bGround)
        {
            GameObject hitGround = UnityEngine.Object.Instantiate(this.m_HitGround, Vector3.zero, Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
            hitGround.transform.parent = this.m_Dummy_Bottom;
            hitGround.transform.localPosition = new Vector3((float)UnityEngine.Random.Range(-2, 2), 0f, (float)UnityEngine.Random.Range(1, 5));
            hitGround.transform.parent = this.m_Transform.parent;
            hitGround.SetActive(true);
            // Deals half of attack damage; for example, 200 gives 100.
            hitGround.GetComponent<DHBossGround>().SetDemage(this.fAttackDemageByEnemy * 0.5f, this.m_Transform);
        }
    }

    /// <summary>
    /// Runs the dust start phase for 0.5 seconds, then the end phase for 0.5 seconds, then hides
    /// the effect, one second in all.
    /// </summary>
    private IEnumerator OnWhrilWind()
    {
        this.m_WhirlWind.SetActive(true);
        this.m_WhirlWind.GetComponent<DHWhirlWindDustPos>().SetStart();
        yield return new WaitForSeconds(0.5f);
        this.m_WhirlWind.SetActive(true);
        this.m_WhirlWind.GetComponent<DHWhirlWindDustPos>().SetEnd();
        yield return new WaitForSeconds(0.5f);
        this.m_WhirlWind.SetActive(false);
        yield break;
    }

    protected override void OnInsideHited_FX()
    {
        this.OnEventSound(base.gameObject, eID.PLAYER_HITED_BY_MIDDLE_BOSS);
    }

    /// <summary>
    /// Writes _Amount on every material and reports whether the value is still below 1. For
    /// example, 0.4 returns true and 1 returns false.
    /// </summary>
    private bool OnChangeMount(float fValue)
    {
        Material[] mat = this.objSkinMeshRender.renderer.materials;
        foreach (Material child in mat)
        {
            child.SetFloat("_Amount", fValue);
        }
        return fValue < 1f;
    }

    private void OnRidbody()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Runs after Update and animation each frame, so the facing set by LookAtTarget is not
    /// overwritten that frame.
    /// </summary>
    private void LateUpdate()
    {
        this.LookAtTarget();
    }

    /// <summary>
    /// isPassAleady, which InitialFindScript resets, lets only the first call spawn blood and enter
    /// DIE_STAND.
    /// </summary>
    public void SetDestroy(Transform Inplayer, GameObject InBlood)
    {
        if (this.isPassAleady)
        {
            return;
        }
        this.isPassAleady = true;
        GameObject Blood = UnityEngine.Object.Instantiate(InBlood, base.transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity) as GameObject;
        // Parented to the boss's parent, so the blood outlives the boss being destroyed.
        Blood.transform.parent = base.transform.parent;
        this.SetNextState(EnemyState.DIE_STAND, 13);
        this.NextState();
    }

    /// <summary>
    /// Yields once and ends without moving anything.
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
        yield break;
    }
}
