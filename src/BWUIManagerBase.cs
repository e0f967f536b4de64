/*
 * Drives the in-game HUD for a dungeon-crawl character: HP and MP bars, potion bottles, four skill
 * buttons with cooldown fills, the pause popup and the explore-mode kill counter. Player state
 * lives in the shared DHGlobal singleton (character HP, potion counts, kill count) and in static
 * DHMP fields, while skill unlock flags and player level are read from ObscuredPrefs and limits
 * from CSV mission tables. Start loads limits and syncs potion counts before calling the OnStart
 * hook, and OnSkillOpenCheck or OpenSkill must run before the cooldown coroutines so the skill
 * level fields are filled. Most UI reactions are coroutines started by subclasses through the
 * virtual hooks, and game events go out as DHNotificationCenter posts.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

/// <summary>
/// Base class for the in-game UI managers; the empty virtual methods are hooks for subclasses,
/// while the protected non-virtual helpers hold the shared HUD logic.
/// </summary>
public class BWUIManagerBase : MonoBehaviour
{
    /// <summary>
    /// Callback signature for controller events, carrying the sender object and an eID;
    /// onEventController holds the current target.
    /// </summary>
    public delegate void eIDDelegate(GameObject go, eID IneID);

    public UILabel m_uiExploreModetxt;
    public UISlider m_ExploreModeBossSlider;
    /// <summary>
    /// Fetched in Start only after OnStart has run, so a subclass OnStart cannot rely on it yet.
    /// </summary>
    protected BWMissionLoadText m_BWMissionLoadText;

    /// <summary>
    /// Only reset to false in Start within this class.
    /// </summary>
    protected bool m_bMonsterSlider_Rest= false;
    
    public Transform m_PauseMenu;

    public DHInGameLoadText m_dhInGameLoadText;

    public GameObject Noti_MessageToPlayer;

    public GameObject m_AutoAttackBtn;
    public UIButton m_PowerMoveUp_BTN = null;
    public UIButton m_Attack_Basic = null;
    public UIButton m_Attack_Whilwing = null;
    public UIButton m_Attack_LandTremor = null;
    public UIButton m_Attack_shield = null;

    /// <summary>
    /// These four fill sprites show cooldown progress from 0 to 1 in the cooldown coroutines;
    /// ReFreshSkillActiveState hides them when MP is below the skill cost.
    /// </summary>
    protected UISprite m_sprAttWhile;               // 폭풍회오리 버튼 에너지 채워지는 모습
    protected UISprite m_sprAttTremor;              // 랜드트레머 버튼 에너지 채워지는 모습
    protected UISprite m_sprAttShield;              // 방패돌진 버튼 에너지 채워지는 모습
    protected UISprite m_sprPowerMoveUp;            // 선행구르기 버튼 에너지 채워지는 모션

    /// <summary>
    /// Acts as the maximum HP in every ratio here: potion heal size, the HP cap, slider value and
    /// the "cur/max" label.
    /// </summary>
    public float staticPlayerHP;                    // 플레이어가 가진 체력
    public UISlider m_HealthSlider;
    public GameObject m_Joystic;
    public UILabel m_PlayerHP;                      // 체력 보여주는것

    /// <summary>
    /// IEnHPInCrease keeps regenerating only while this stays false.
    /// </summary>
    protected bool bUIGameOver = false;            // UIManager 가 감시해서 Update() 를 멈출지 판단

    public UISlider m_sliderPetHP;                  // 펫 체력 슬라이더 UI
    public UISprite m_sliderPetExp;                 // 펫 경험치(구슬) 스프라이트 UI
    public UISprite m_sprPetFace;                   // 펫 초상화 (몸통표시 물병 마력량 표시)
    public UILabel m_uiPetLevel;                    // 펫 레벨 표기
    public GameObject m_objPetHirachy = null;       // 펫 객체
    public eIDDelegate onEventController = null;    // 메인캐릭터 스킬, 펫 사용 이벤트 

    public bool m_bAutoModeUse = false;             // default 'false'이며, 한 스테이지 통과 시 'true' 로 바뀜
    protected bool m_bSuperUnlimitWorking = false;   // Initial=false인 상태에서 외부에서 호출해야 Unlimit 구병 모드 발동

    public UILabel m_PlayerMPtxt;
    public UISlider m_MP_Slider;
    public UILabel m_uiManaCount;
    public UILabel m_uiPotionCount;
    public UISprite m_HP_Bottle;
    public UISprite m_MP_Bottle;

    public bool m_bGameExit = false;

    protected bool m_bUnlimitUsed = false;
    /// <summary>
    /// True while OnPausePopupShow waits for the popup animation, false once the wait ends.
    /// </summary>
    protected bool m_bWorking;

    /// <summary>
    /// Loop flags for the cooldown coroutines: each coroutine sets its flag true on entry and
    /// clears it when the fill completes, which ends its loop.
    /// </summary>
    protected bool m_bActive_MoveUp_ = true;
    protected bool m_bActive_Stun = true;
    protected bool m_bActive_whirwind = true;
    protected bool m_bActive_bTremor = true;
    //////////////////////////////////////////////////////////////////////////////////////////
    protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill1_LV_Tremor = 0;         // 랜드 트레머
    protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill2_LV_WhrilWind = 0;      // 휠윈드
    protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill3_LV_ShieldStun = 0;     // 스턴쉴드
    protected CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Skill4_LV_SpeedMoveUp = 0;    // 포워드 롤
    //////////////////////////////////////////////////////////////////////////////////////////
    protected int m_iTremor_LimiLv = 1;
    protected int m_iWhirlWind_LimitLv = 12;
    protected int m_iStunShield_LimitLv = 8;
    protected int m_iRoll_LimitLv = 5;

    /// <summary>
    /// Kill target for explore mode; replaced by the table value for the saved explore level before
    /// it is used.
    /// </summary>
    private float fMAX_EXPLORE_MODE_ENEMY = 50.0f; //탐험 모드 모두 죽기 기준

    // Use this for initialization
    void Awake()
    {
    }

    /// <summary>
    /// Registers the two reward event names, which match the OnRewardAds_Button and OnGoldReward
    /// hooks, then loads limits, syncs potion counts and sets up explore mode before OnStart runs.
    /// </summary>
    void Start()
    {
        LVEventListener.AddListener("OnRewardAds_Button", this);
        LVEventListener.AddListener("OnGoldReward", this);

        // Each skill's unlock level comes from a fixed row of the mission table; the rows map to
        // tremor, whirlwind, stun shield and roll as assigned here.
        m_iTremor_LimiLv = DHGlobal.s_ScriptCSVPool.MissionTables[136].totalCount;
        m_iWhirlWind_LimitLv = DHGlobal.s_ScriptCSVPool.MissionTables[139].totalCount;
        m_iStunShield_LimitLv = DHGlobal.s_ScriptCSVPool.MissionTables[138].totalCount;
        m_iRoll_LimitLv = DHGlobal.s_ScriptCSVPool.MissionTables[137].totalCount;

        m_bWorking = false;

        // 메인인게임 스타트에서 확인한 마나포션 수량을 맞춰놓는다.
        if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 0)
        {
            TPlayerPrefs.SetInt("hpotion_count", SingltonBase<DHGlobal>.Instance.g_iHPotionCount);
        }
        else
        {
            TPlayerPrefs.SetInt("hpotion_count", 0);
        }

        if (SingltonBase<DHGlobal>.Instance.g_iManaCount > 0)
        {
            TPlayerPrefs.SetInt("mpotion_count", SingltonBase<DHGlobal>.Instance.g_iManaCount);
        }
        else
        {
            TPlayerPrefs.SetInt("mpotion_count", 0);
        }

        m_bMonsterSlider_Rest = false;

        // Explore mode shows the kill text and boss slider and starts the polling coroutine; every
        // other mode hides them. The null checks let scenes without these widgets pass.
        if(SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
        {
			if(m_uiExploreModetxt != null)		m_uiExploreModetxt.enabled = true;
			if(m_ExploreModeBossSlider != null) m_ExploreModeBossSlider.gameObject.SetActive(true);

            StartCoroutine("IEExPloreModeWorking");
        }
        else
        { 
			if(m_uiExploreModetxt != null)		m_uiExploreModetxt.enabled = false;
			if(m_ExploreModeBossSlider != null) m_ExploreModeBossSlider.gameObject.SetActive(false);
		}

        // OnStart runs before the two text components are fetched, so m_dhInGameLoadText set in
        // the inspector is still in place during OnStart and is then replaced by GetComponent.
        OnStart();
        m_BWMissionLoadText = GetComponent<BWMissionLoadText>();
        m_dhInGameLoadText = GetComponent<DHInGameLoadText>();
    }

    //탐험 모드에서 표시
    IEnumerator IEExPloreModeWorking()
    {
		// Dereferences both explore widgets without null checks, unlike Start, so it needs them
		// assigned.
		m_uiExploreModetxt.enabled = true;
		m_ExploreModeBossSlider.gameObject.SetActive(true);
        m_ExploreModeBossSlider.value = 0;

        // The saved explore level, default 0, indexes ExploreLVInfoTable, whose IRewardGem value
        // is used as the kill target.
        int ExploreLv = TPlayerPrefs.GetInt("ExploreLv", 0);

        Debug.Log("ExploreLv>>>" + ExploreLv);

        //ExploreLVInfoTable의 IRewardGem 값 = 처치 수
        fMAX_EXPLORE_MODE_ENEMY = (DHGlobal.s_ScriptCSVPool.ExploreLVInfoTable[ExploreLv].IRewardGem);

        Debug.Log("fMAX_EXPLORE_MODE_ENEMY>>>" + fMAX_EXPLORE_MODE_ENEMY);

        //인게임 시작하자 마자 슬라이더 바가 다시 표시된다
        Debug.Log("m_ExploreModeBossSlider.value>>>" + m_ExploreModeBossSlider.value);

        m_uiExploreModetxt.text = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString() + "/" + fMAX_EXPLORE_MODE_ENEMY.ToString();

        float m_fkillcount = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
        // Slider shows kills over target; with 20 kills and a target of 50 the label reads "20/50"
        // and the value is 0.4.
        m_ExploreModeBossSlider.value = m_fkillcount / fMAX_EXPLORE_MODE_ENEMY;

        // Polls every 0.35 s until the kill count reaches the target. If the target is already
        // reached on entry, the loop body never runs and the boss notifications inside it are not
        // posted; only the message sequence below runs.
        while (m_ExploreModeBossSlider.value < 1 && SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill < fMAX_EXPLORE_MODE_ENEMY)
        {

            m_uiExploreModetxt.text = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString() + "/" + fMAX_EXPLORE_MODE_ENEMY.ToString();

            m_fkillcount = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
            m_ExploreModeBossSlider.value = m_fkillcount / fMAX_EXPLORE_MODE_ENEMY;

            yield return new WaitForSeconds(0.35f);

            // Checked after the wait so a kill landing during the 0.35 s is caught in the same
            // pass; the loop condition then fails and the loop ends after this block.
            if (m_ExploreModeBossSlider.value >= 1 || SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill >= fMAX_EXPLORE_MODE_ENEMY)
            { 

                // Clamps overshoot in the shared kill count, for example 53 kills with a target of
                // 50 becomes 50, so the label never exceeds the target.
                if (SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill > fMAX_EXPLORE_MODE_ENEMY)
                {
                    SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill = (int)fMAX_EXPLORE_MODE_ENEMY;
                }

                m_uiExploreModetxt.text = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString() + "/" + fMAX_EXPLORE_MODE_ENEMY.ToString();

                m_fkillcount = SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
                m_ExploreModeBossSlider.value = m_fkillcount / fMAX_EXPLORE_MODE_ENEMY;

                //보스가 나타나야 하는 부분 - 스폰설정
                DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.FINAL_EXPLORE_BOSS_APPEAR);

                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.EXPLORE_BOSS_APEAR);
            }
        }
        yield return new WaitForSeconds(0.25f);      //처음에 조금 지연되어 실행되는것을 반복 테스트로 반영함

        // Alternates the two player messages twice, 0.25 s apart, and ends on RECOVER_FROM_DIE;
        // the sequence takes 1 s.
        for (int i = 0; i < 2; i++)
        {
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);

            yield return new WaitForSeconds(0.25f);

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.EXPLORE_BOSS_APEAR);

            yield return new WaitForSeconds(0.25f);
        }

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
    }

    /// <summary>
    /// Unregisters the same two names Start registered, then gives subclasses the OnExitDestroy
    /// hook.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnGoldReward", this);
        LVEventListener.RemoveListener("OnRewardAds_Button", this);
        OnExitDestroy();
    }

    /// <summary>
    /// Drinks one HP potion: heals a quarter of max HP, capped at max, then empties the bottle
    /// sprite and refills it over about 10 s. The potion is unusable until the refill ends.
    /// </summary>
    protected void OnAddPotion()
    {
        // 포션이 있을 때만 실행 해 준다.
        // 아래 'g_iHPotionCount' 는 DHGlobal.cs 에서 선언 됐음
        int nPlayerLV = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        float fPlayerMaxHP = staticPlayerHP;
        
        // Does nothing at full HP, so no potion is spent when it would heal nothing.
        if(SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP >= fPlayerMaxHP)
            return;
        // #### 포션 갯수 체크
        if (SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 0 && m_HP_Bottle.fillAmount >= 1.0f)
        {
            // Needs a potion in stock and a full bottle; the bottle's fillAmount doubles as the
            // potion cooldown.
            SingltonBase<DHGlobal>.Instance.g_iHPotionCount -= 1;

            // With max HP 400 this heals 100; at 350 HP the result of 450 is capped to 400.
            float fHp = (staticPlayerHP * 0.25f);
            Debug.Log("fHp:" + fHp + "staticPlayerHP:" + staticPlayerHP);
            SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP += fHp;
            if (SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP > staticPlayerHP)
            {
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = staticPlayerHP;
            }
            float ratio = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP / staticPlayerHP;
            m_HealthSlider.value = ratio;
            m_PlayerHP.text = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP + "/" + staticPlayerHP;
            // The label shows the remaining count against a fixed denominator of 5.
            m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_POTION);

            // Setting fill to 0 locks further use until IEHP_BottleFill brings it back to 1.
            m_HP_Bottle.fillAmount = 0;
            StartCoroutine("IEHP_BottleFill");
        }
    }

    /// <summary>
    /// MP counterpart of OnAddPotion: restores 30% of total MP, capped, and uses the MP bottle fill
    /// as the cooldown.
    /// </summary>
    protected void OnAddMana()
    {
        // 포션이 있을 때만 실행 해 준다.
        // 아래 'g_iManaCount' 는 DHGlobal.cs 에서 선언 됐음
        int nPlayerLV = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        // Returns at full MP so no mana potion is wasted.
        if ((DHMP.fCurrentMP / DHMP.fTotalMP) >= 1.0f)
            return;

        if (SingltonBase<DHGlobal>.Instance.g_iManaCount > 0 && m_MP_Bottle.fillAmount >= 1.0f)
        {
            SingltonBase<DHGlobal>.Instance.g_iManaCount -= 1;

            // With total 200 and current 150 this gives 210, which the cap below cuts to 200.
            DHMP.fCurrentMP += DHMP.fTotalMP * 0.3f;

            if (DHMP.fCurrentMP > DHMP.fTotalMP)
            {
                DHMP.fCurrentMP = DHMP.fTotalMP;
            }

            float ratio = DHMP.fCurrentMP / DHMP.fTotalMP;
            m_MP_Slider.value = ratio;
            m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
            m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SND_POTION);

			m_MP_Bottle.fillAmount = 0;
			StartCoroutine("IEMP_BottleFill");
        }
    }

    /// <summary>
    /// Refills the HP bottle over 10 s of game time; the loop is timed by Time.time and the fill by
    /// summed deltaTime, both scaled time, so the refill stops advancing while timeScale is 0.
    /// </summary>
    protected IEnumerator IEHP_BottleFill()
    {
        // Deadline 10 s ahead; the final assignment makes the fill exactly 1 whatever the summed
        // deltas reached.
        float ftime = Time.time + 10;
        float fFill = 0f;
        float ft = 0f;

        while (ftime - Time.time > 0.0f)
        {
            // A tenth of each frame's delta, so ft grows by 0.1 per second and reaches 1 after 10
            // s.
            ft += Time.deltaTime * 0.1f;
            fFill = Mathf.Lerp(0f, 1f, ft);
            m_HP_Bottle.fillAmount = fFill;
            yield return new WaitForEndOfFrame();
        }
        
        m_HP_Bottle.fillAmount = 1.0f;
    }

    /// <summary>
    /// Same 10 s refill as IEHP_BottleFill, applied to the MP bottle.
    /// </summary>
    protected IEnumerator IEMP_BottleFill()
    {
        float ftime = Time.time + 10;
        float fFill = 0f;
        float ft = 0f;

        while (ftime - Time.time > 0.0f)
        {
            ft += Time.deltaTime * 0.1f;
            fFill = Mathf.Lerp(0f, 1f, ft);
            m_MP_Bottle.fillAmount = fFill;
            yield return new WaitForEndOfFrame();
        }
        
        m_MP_Bottle.fillAmount = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
    }

    protected virtual void OnRewardAds_Button()
    {

    }

    protected virtual void OnGoldReward()
    {
    }
    
    /// <summary>
    /// Allows auto mode only in SINGLE and STAGE_BOSS: it is on when the saved best normal score
    /// for the current chapter and stage is 1 or more, or when the first-stage tutorial is done and
    /// the language index is 0.
    /// </summary>
    protected virtual void OnAutoModeUsed()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
        {
            string strLevelName = Application.loadedLevelName;
            int tCurrentWorld = 0;
            string strstagemap = strLevelName.Substring(strLevelName.Length - 3, 3);
            if (strstagemap.Substring(strstagemap.Length - 3, 1) == "0")
            {
                strstagemap = "1" + strstagemap;
            }

            // Chapter and stage both default to 0, giving the key "max_normal_score0_0" when
            // nothing is saved.
            int stage_normal_history = TPlayerPrefs.GetInt("cur_stag_normal", 0);
            int chapter_normal_history = TPlayerPrefs.GetInt("cur_chap_normal", 0);
            tCurrentWorld = TPlayerPrefs.GetInt("max_normal_score" + chapter_normal_history + "_" + stage_normal_history, 0);

            if (tCurrentWorld >= 1)
            {
                m_bAutoModeUse = true;
            }
            else
            {
                m_bAutoModeUse = false;
            }

            // Applied after the score test, so it can turn auto mode on but never off.
            if (TPlayerPrefs.GetBool("tutor_stage1", false) && (int)SingltonBase<DHGlobal>.Instance.g_eLangugage == 0)
            {
                m_bAutoModeUse = true;
            }
        }
        else
        {
            m_bAutoModeUse = false;
        }


    }

    /// <summary>
    /// Called at the end of Start, after explore setup and before the text components are fetched.
    /// </summary>
    protected virtual void OnStart()
    {
    }

    protected virtual void OnExitDestroy()
    {
    }


    public virtual void OnStageTutotialStart()
    {
    }

    /// <summary>
    /// Empty hooks for button, gauge, UI, enemy position and HP-damage events; subclasses supply
    /// the behaviour.
    /// </summary>
    public virtual void OnEventBtn(GameObject obj, eID IneID)
    {
    }

    public virtual void OnEventGauge(GameObject obj, eID IneID)
    {
    }

    public virtual void onEventUI(GameObject obj, eID IneID)
    {
    }

    public virtual void OnPositionEnemy(Vector3 Invec, int order, bool InShow)
    {
    }

    public virtual void OnEventHPUI(GameObject go, float InDemage)
    {
    }

    /// <summary>
    /// Shows a mission message for 2 s with a clear sound. If the notice panel is already visible
    /// the message is dropped, not queued.
    /// </summary>
    protected virtual IEnumerator OnNotiTOPlayer(eMISSION_NAME m_Message)
    {
        // Only one message shows at a time because the check uses the panel's own active state.
        if (!Noti_MessageToPlayer.activeSelf)
        {
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);

            string strMissionMsg = null;
            strMissionMsg = m_BWMissionLoadText.GetList(m_Message);
            Noti_MessageToPlayer.SetActive(true);
            Noti_MessageToPlayer.GetComponent<DHNotiToPlayerInGame>().OnMessageToPlayer(strMissionMsg);
            // Real-time length of the message depends on timeScale, since WaitForSeconds uses
            // scaled time.
            yield return new WaitForSeconds(2.0f);
            Noti_MessageToPlayer.SetActive(false);

        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Enables or disables the colliders of unlocked skill buttons only; locked buttons keep their
    /// current state, so a lock followed by an unlock cannot open a locked skill.
    /// </summary>
    protected virtual void OnButtonLock(bool istrue)
    {
        // Uses the level in g_CharactorInfo, while OnSkillOpenCheck and OpenSkill read the level
        // from ObscuredPrefs.
        int nPlayerLV = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;

        if (Skill2_LV_WhrilWind >= 1 || nPlayerLV >= m_iWhirlWind_LimitLv)
        {
            m_Attack_Whilwing.GetComponent<Collider>().enabled = istrue;
        }

        if (Skill1_LV_Tremor >= 1 || nPlayerLV >= m_iTremor_LimiLv)
        {
            m_Attack_LandTremor.GetComponent<Collider>().enabled = istrue;
        }

        if (Skill3_LV_ShieldStun >= 1 || nPlayerLV >= m_iStunShield_LimitLv)
        {
            m_Attack_shield.GetComponent<Collider>().enabled = istrue;
        }

        if (Skill4_LV_SpeedMoveUp >= 1 || nPlayerLV >= m_iRoll_LimitLv)
        {
            m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = istrue;
        }
    }

    /// <summary>
    /// Rereads the four activation flags, then for each skill either unlocks it (collider on, fill
    /// sprite shown and full) or locks it (collider off, fill 0, message object 1 hidden). A skill
    /// counts as unlocked when its flag is 1 or more or the given level reaches its limit.
    /// </summary>
    protected virtual void ReFreshSKill(int level)
    {
        // Get Player Lv & Check Skill Activate Flag & SKill LockLevel Check 
        Skill1_LV_Tremor = ObscuredPrefs.GetInt("act_skill_1");    // 랜드 트레머
        Skill2_LV_WhrilWind = ObscuredPrefs.GetInt("act_skill_2"); // 휠윈드     
        Skill3_LV_ShieldStun = ObscuredPrefs.GetInt("act_skill_3");// 스턴쉴드    
        Skill4_LV_SpeedMoveUp = ObscuredPrefs.GetInt("act_skill_4");// 포워드 롤  

        // With a limit of 1, any level of 1 or more unlocks tremor even with a flag of 0.
        if (Skill1_LV_Tremor >= 1 || level >= m_iTremor_LimiLv)
        {
            m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
            m_sprAttTremor.enabled = true;
            m_sprAttTremor.fillAmount = 1f;
        }
        else
        {
            // The locked branch does not change the sprite's enabled state, only its fill.
            m_Attack_LandTremor.GetComponent<Collider>().enabled = false;
            m_sprAttTremor.fillAmount = 0f;
            m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        }

        if (Skill2_LV_WhrilWind >= 1 || level >= m_iWhirlWind_LimitLv)
        {
            m_Attack_Whilwing.GetComponent<Collider>().enabled = true;
            m_sprAttWhile.enabled = true;
            m_sprAttWhile.fillAmount = 1f;
        }
        else
        {
            m_Attack_Whilwing.GetComponent<Collider>().enabled = false;            
            m_sprAttWhile.fillAmount = 0f;
            m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        }

        if (Skill3_LV_ShieldStun >= 1 || level >= m_iStunShield_LimitLv)
        {
            m_Attack_shield.GetComponent<Collider>().enabled = true;
            m_sprAttShield.enabled = true;
            m_sprAttShield.fillAmount = 1f;
        }
        else
        {
            m_Attack_shield.GetComponent<Collider>().enabled = false;
            m_sprAttShield.fillAmount = 0f;
            m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        }

        if (Skill4_LV_SpeedMoveUp >= 1 || level >= m_iRoll_LimitLv)
        {
            m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = true;
            m_sprPowerMoveUp.fillAmount = 1f;
            m_sprPowerMoveUp.enabled = true;
        }
        else
        {
            m_PowerMoveUp_BTN.GetComponent<Collider>().enabled = false;            
            m_sprPowerMoveUp.fillAmount = 0f;
            m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);   
        }
    }

    /// <summary>
    /// Restores missing activation flags from the saved level, then refreshes the buttons.
    /// </summary>
    public virtual void OnSkillOpenCheck(bool m_InInitial)
    {
        // Level comes from the per-character ObscuredPrefs key; a missing key reads as 0 through
        // GetInt.
        int nPlayerLV = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        // Get Player Lv & Check Skill Activate Flag & SKill LockLevel Check 
        Skill1_LV_Tremor = ObscuredPrefs.GetInt("act_skill_1");    // 랜드 트레머
        Skill2_LV_WhrilWind = ObscuredPrefs.GetInt("act_skill_2"); // 휠윈드     
        Skill3_LV_ShieldStun = ObscuredPrefs.GetInt("act_skill_3");// 스턴쉴드    
        Skill4_LV_SpeedMoveUp = ObscuredPrefs.GetInt("act_skill_4");// 포워드 롤  

        // 기존 UserData에는 skill함수가 true 처리 되어있지만 skill함수가 false가 되는 경우가 발생(원인 불부명)
        // 데이터를 다시 쌓기 위한 초기화 코드
        if (nPlayerLV > m_iTremor_LimiLv && Skill1_LV_Tremor <= 0) ObscuredPrefs.SetInt("act_skill_1", 1); //랜드 트레머
        // These repair checks use a strict "greater than": with a limit of 8 and level 8 no flag
        // is written, yet ReFreshSKill still unlocks the button through its level test.
        if (nPlayerLV > m_iRoll_LimitLv && Skill4_LV_SpeedMoveUp <= 0) ObscuredPrefs.SetInt("act_skill_4", 1); //포워드 롤
        if (nPlayerLV > m_iStunShield_LimitLv && Skill3_LV_ShieldStun <= 0) ObscuredPrefs.SetInt("act_skill_3", 1); //스턴쉴드
        if (nPlayerLV > m_iWhirlWind_LimitLv && Skill2_LV_WhrilWind <= 0) ObscuredPrefs.SetInt("act_skill_2", 1); //휠윈드     

        // The Skill fields still hold the pre-repair values here; ReFreshSKill rereads the prefs,
        // so the repaired flags take effect.
        ReFreshSKill(nPlayerLV);
    }

    /// <summary>
    /// Unlocks a skill on reaching a level: it posts the mission-complete event, sets the
    /// activation flag and records mission progress. It acts only when the saved level equals one
    /// of the literal cases and also reaches the table limit and the skill is not yet active.
    /// </summary>
    protected virtual void OpenSkill()
    {
        int nPlayerLV = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        // The flag tests use the Skill fields as last loaded by ReFreshSKill, not a fresh read.
        switch (nPlayerLV)
        {
            case 1:
                if (nPlayerLV >= m_iTremor_LimiLv && Skill1_LV_Tremor <= 0)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_LAND_TREMOR);
                    ObscuredPrefs.SetInt("act_skill_1", 1);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.OPEN_SKILL_LAND_TREMOR + "_" + (int)DHGlobal.g_CurrentPlayerIndex, 1);
                }
                break;
            case 5:
                if (nPlayerLV >= m_iRoll_LimitLv && Skill4_LV_SpeedMoveUp <= 0)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_FORWARD_ROLL);
                    ObscuredPrefs.SetInt("act_skill_4", 1);
                    // Tremor records progress as 1; this and the other two record the skill's
                    // limit level as the progress value.
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.OPEN_SKILL_FORWARD_ROLL + "_" + (int)DHGlobal.g_CurrentPlayerIndex, m_iRoll_LimitLv);
                }
                break;
            case 8:
                if (nPlayerLV >= m_iStunShield_LimitLv && Skill3_LV_ShieldStun <= 0)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_STUN_SHIELD);
                    ObscuredPrefs.SetInt("act_skill_3", 1);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.OPEN_SKILL_STUN_SHIELD + "_" + (int)DHGlobal.g_CurrentPlayerIndex, m_iStunShield_LimitLv);
                }
                break;
            case 12:
                if (nPlayerLV >= m_iWhirlWind_LimitLv && Skill2_LV_WhrilWind <= 0)
                {
                    DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.OPEN_SKILL_WHIRLWIND);
                    ObscuredPrefs.SetInt("act_skill_2", 1);
                    TPlayerPrefs.SetInt("ms_all_" + (int)eMISSION_NAME.OPEN_SKILL_WHIRLWIND + "_" + (int)DHGlobal.g_CurrentPlayerIndex, m_iWhirlWind_LimitLv);
                }
                break;
        }

        // Runs for every level, including ones matching no case, so the buttons always reflect the
        // current flags.
        ReFreshSKill(nPlayerLV);
    }

    protected virtual void CountMonsterDead()
    {
    }

    /// <summary>
    /// For JOYSTICK the joystick visibility follows istrue; for any other control type the joystick
    /// is only hidden, and istrue has no effect.
    /// </summary>
    protected void ControllerType(CONTROLTYPE InCONTROLTYPE, bool istrue)
    {
        if (InCONTROLTYPE == CONTROLTYPE.JOYSTICK)
        {
            m_Joystic.SetActive(istrue);
            return;
        }

        // Skips the SetActive call when the joystick is already hidden.
        if (m_Joystic.activeSelf)
        {
            m_Joystic.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the pause popup, hides the joystick and fills the popup texts, then waits for the
    /// opening animation before freezing time and audio.
    /// </summary>
    IEnumerator OnPausePopupShow()
    {
        // 인게임 에서 메뉴 버튼 메시지 뜨게하기.
        m_PauseMenu.gameObject.SetActive(true);
        ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, false); 
        m_PauseMenu.GetComponent<DHPausePopUp>().OnSetText(m_dhInGameLoadText.GetList(eInGame.TITLE), m_dhInGameLoadText.GetList(eInGame.GOTO_WORLDMAP), m_dhInGameLoadText.GetList(eInGame.OK));
        // Waits at most 1.2 s; freezing afterwards lets the animation play while time still runs.
        float fTime = Time.time + 1.2f;
        while (m_PauseMenu.GetComponent<DHPausePopUp>().m_animation.isPlaying && fTime - Time.time > 0.0f)
        {
            m_bWorking = true;
            yield return new WaitForEndOfFrame();
        }
        m_bWorking = false;
        // A resume during the wait has closed the menu already; time and audio keep running.
        if (!m_PauseMenu.gameObject.activeSelf)
            yield break;
        // timeScale 0 also stops the scaled-time waits and fills in the other coroutines until the
        // game resumes.
        Time.timeScale = 0;
        AudioListener.pause = true;
    }

    /// <summary>
    /// Started by name so it can be stopped by name.
    /// </summary>
    protected virtual void SetOnPauseMenu()
    {
        StartCoroutine("OnPausePopupShow");
    }

    /// <summary>
    /// Whirlwind cooldown: locks the button, fills its sprite from 0 to 1 over the table cooldown,
    /// then unlocks and flashes message objects 1 and 2.
    /// </summary>
    protected virtual IEnumerator WorkingProgrssbar_WhirlWind()
    {
        m_Attack_Whilwing.GetComponent<Collider>().enabled = false;
        m_sprAttWhile.fillAmount = 0.0f;
        m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        m_bActive_whirwind = true;
        float ft = 0f;

        int Level = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
        // The cooldown index is the activation value minus one, so a skill with value 1 uses index
        // 0.
        int fTableData = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, Skill2_LV_WhrilWind - 1);
        float fWDelay = Time.time + fTableData;

        while (m_bActive_whirwind)
        {
            // Fill grows by deltaTime over cooldown each frame; with an 8 s cooldown it reaches 1
            // after 8 s of scaled time. A cooldown of 0 gives an infinite step, which Lerp clamps
            // to 1 on the first frame.
            m_sprAttWhile.fillAmount = Mathf.Lerp(0f, 1f, ft += Time.deltaTime / fTableData);

            // The Time.time deadline ends the fill even if the summed deltas fall short of 1.
            if (m_sprAttWhile.fillAmount >= 1.0f || Time.time - fWDelay > 0.0f)
            { 
                m_bActive_whirwind = false;
            }

            yield return new WaitForEndOfFrame();
        }
        m_sprAttWhile.color = new Color(1f, 1f, 1f, 1f);

        m_sprAttWhile.fillAmount = 1;

        // Ready flash: object 2 shows for 0.5 s, object 1 for 1 s, then both are hidden.
        m_Attack_Whilwing.GetComponent<Collider>().enabled = true;
        m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
        m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
    }

    /// <summary>
    /// Tremor cooldown, same fill and flash as whirlwind, but guarded by its flag: it runs only
    /// when m_bActive_bTremor is false, and a call while the flag is true just waits one frame.
    /// </summary>
    protected virtual IEnumerator SetEnegyTremor()
    {
        if (!m_bActive_bTremor)
        {
            m_bActive_bTremor = true;
            m_Attack_LandTremor.GetComponent<Collider>().enabled = false;
            m_sprAttTremor.fillAmount = 0.0f;
            m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);

            int Level = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;

            int fTableData = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, Skill1_LV_Tremor - 1);
            float fWDelay = Time.time + fTableData;

            float ft = 0f;
            while (m_bActive_bTremor)
            {
                m_sprAttTremor.fillAmount = Mathf.Lerp(0f, 1f, ft += Time.deltaTime / fTableData);

                if (m_sprAttTremor.fillAmount >= 1.0f || Time.time - fWDelay > 0.0f)
                {
                    m_bActive_bTremor = false;
                }

                yield return new WaitForEndOfFrame();
            }
            m_sprAttTremor.color = new Color(1f, 1f, 1f, 1f);
            m_sprAttTremor.fillAmount = 1f;
            m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
            m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
            m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
            yield return new WaitForSeconds(0.5f);
            m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        }
        // Every path ends with this one-frame wait.
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Forward-roll cooldown, same sequence as whirlwind, keyed to the roll activation value.
    /// </summary>
    protected virtual IEnumerator SetPowerMoveUp()
    {
        m_PowerMoveUp_BTN.GetComponent<UIButton>().GetComponent<Collider>().enabled = false;
        m_sprPowerMoveUp.fillAmount = 0.0f;

        m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        m_bActive_MoveUp_ = true;
        int Level = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;

        int fTableData = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, Skill4_LV_SpeedMoveUp - 1);
        float fWDelay = Time.time + fTableData;
        float ft = 0f;
        while (m_bActive_MoveUp_)
        {
            m_sprPowerMoveUp.fillAmount = Mathf.Lerp(0f, 1f, ft += Time.deltaTime / fTableData);

            if (m_sprPowerMoveUp.fillAmount >= 1.0f || Time.time - fWDelay > 0.0f)
            { 
                m_bActive_MoveUp_ = false;
            }

            yield return new WaitForEndOfFrame();
        }
        m_sprPowerMoveUp.color = new Color(1f, 1f, 1f, 1f);
        m_sprPowerMoveUp.fillAmount = 1;

        m_PowerMoveUp_BTN.GetComponent<UIButton>().GetComponent<Collider>().enabled = true;
        m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
        m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
    }

    /// <summary>
    /// Shield-dash cooldown, same sequence, keyed to the stun-shield activation value.
    /// </summary>
    protected virtual IEnumerator SetEnegyShiledDash()
    {
        m_Attack_shield.GetComponent<UIButton>().GetComponent<Collider>().enabled = false;
        m_sprAttShield.fillAmount = 0.0f;
        m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);
        float ft = 0f;
        m_bActive_Stun = true;

        int fTableData = DHSkill.GetCoolTime(eSKILL.ACTIVE_SKILL_3_SD_STUN, Skill3_LV_ShieldStun - 1);
        float fWDelay = Time.time + fTableData;
        while (m_bActive_Stun)
        {
            m_sprAttShield.fillAmount = Mathf.Lerp(0f, 1f, ft += Time.deltaTime / fTableData);

            if (m_sprAttShield.fillAmount >= 1.0f || Time.time - fWDelay > 0.0f)
            { 
                m_bActive_Stun = false;
            }

            yield return new WaitForEndOfFrame();
        }
        m_sprAttShield.color = new Color(1f, 1f, 1f, 1f);

        m_sprAttShield.fillAmount = 1;

        m_Attack_shield.GetComponent<UIButton>().GetComponent<Collider>().enabled = true;
        m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
        m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);

    }


    /// <summary>
    /// Regeneration loop: adds fGetBackHp to HP, waits 0.5 s, adds fGetBackMP to MP, waits 0.5 s,
    /// and repeats until bUIGameOver is set. Each resource ticks once per second.
    /// </summary>
    protected virtual IEnumerator IEnHPInCrease()
    {
        float tTime = 0f;

        while (!bUIGameOver)
        {


            // To Hp Up Increase
            tTime = ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP / staticPlayerHP);
            // Only regenerates below full; the add is capped at max HP.
            if (tTime < 1)
            {
                SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP += DHCharacterInfo.fGetBackHp;

                if (SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP > staticPlayerHP)
                {
                    SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = staticPlayerHP;
                }


                tTime = ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP / staticPlayerHP);

                m_PlayerHP.text  = string.Format("{0:F0}", SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP) + "/" + staticPlayerHP;
                m_HealthSlider.value = tTime;
            }

            // The game-over flag is checked only at the top of the loop, so one more MP tick can
            // follow after it is set.
            yield return new WaitForSeconds(0.5f);

            // To Mp Up Increase

            tTime = (DHMP.fCurrentMP / DHMP.fTotalMP);

            if (tTime < 1)
            {
                DHMP.fCurrentMP += DHCharacterInfo.fGetBackMP;
                if (DHMP.fCurrentMP > DHMP.fTotalMP)
                {
                    DHMP.fCurrentMP = DHMP.fTotalMP;
                }

                tTime = (DHMP.fCurrentMP / DHMP.fTotalMP);

                m_MP_Slider.value = tTime;
                m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
                // Skill availability is rechecked only when MP changes here, so other MP spending
                // needs its own refresh.
                ReFreshSkillActiveState();
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Hides an unlocked skill's fill sprite while MP is below that skill's cost and shows it
    /// otherwise. Skills unlocked only by level, with a flag of 0, are not checked.
    /// </summary>
    protected void ReFreshSkillActiveState()
    {

        if (Skill2_LV_WhrilWind >= 1)
        {
            if (DHMP.fCurrentMP < DHMP.fSpent_WhirlWind)
            {
                m_sprAttWhile.enabled = false;
            }
            else
            {
                m_sprAttWhile.enabled = true;
            }
        }

        if (Skill3_LV_ShieldStun >= 1)
        {
            if (DHMP.fCurrentMP < DHMP.fSpent_ShieldDash)
            {
                m_sprAttShield.enabled = false;
            }
            else
            {
                m_sprAttShield.enabled = true;
            }
        }

        if (Skill1_LV_Tremor >= 1)
        {
            if (DHMP.fCurrentMP < DHMP.fSpent_Tremor)
            {
                m_sprAttTremor.enabled = false;
            }
            else
            {
                m_sprAttTremor.enabled = true;
            }
        }

        if (Skill4_LV_SpeedMoveUp >= 1)
        {
            if (DHMP.fCurrentMP < DHMP.fSpent_PowerMoveUP)
            {
                m_sprPowerMoveUp.enabled = false;
            }
            else
            {
                m_sprPowerMoveUp.enabled = true;
            }
        }
    }

    /// <summary>
    /// On going to background, saves all data and starts the server upload; the stamina and mission
    /// timers get both pause and resume.
    /// </summary>
    protected void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            SingltonBase<DHGlobal>.Instance.SaveDataAll();
            StateGameToServer(pauseStatus);
        }
        else
        {
        }
        DHStaminaTimer.OnPauseTimer(pauseStatus);
        DHMissionManager.OnMissionPauseTimer(pauseStatus);
    }


    /// <summary>
    /// Saves and starts the upload on quit, the same as a pause.
    /// </summary>
    protected void OnApplicationQuit()
    {
        
        SingltonBase<DHGlobal>.Instance.SaveDataAll();
        
        StateGameToServer(true);
    }

    /// <summary>
    /// Starts the DHGlobal upload coroutine on this component with argument 1, so it runs only
    /// while this object stays alive.
    /// </summary>
    public void StateGameToServer(bool InStatus)
    {
        StartCoroutine(SingltonBase<DHGlobal>.Instance.OnLoginStoreDataToServer(1));
    }



}
