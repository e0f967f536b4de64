/*
 * Runs the in-game HUD: it fills the HP, MP, EXP, pet and companion bars from the DHGlobal
 * singleton and saved prefs, and changes buttons and labels as game events arrive. OnStart reads
 * saved state, sets up the UI for the current game mode and registers callbacks with
 * LVEventListener and DHNotificationCenter, and OnExitDestroy removes the same registrations. At
 * run time, notification callbacks and the base-class overrides OnEventBtn, OnEventGauge and
 * OnEventHPUI update shared fields such as bPlayerDie, CurrentGoldCoin, iCrackOfTime and the MP
 * values held by DHMP. A first-stage tutorial, gated by the "tutor_stage1" pref, hides the
 * controls and moves forward one step at a time through OnInGameTalk posts until CloseTutorialAll
 * sets that pref. Timed effects run as coroutines started by name so that other handlers can stop
 * or restart them by the same name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

/// <summary>
/// Fields such as m_Joystic, m_Attack_Basic, m_PauseMenu and m_AutoAttackBtn are not declared here,
/// so they come from BWUIManagerBase, along with the virtual hooks this class overrides.
/// </summary>
public class DHUITutorialManger : BWUIManagerBase
{
    /// <summary>
    /// Hidden while the chapter 1-1 tutorial runs and shown in every other start path.
    /// </summary>
    public GameObject m_objCameraShare;

    /// <summary>
    /// Hint object shown while OnCheckEnemy waits for the player to get close to an enemy, and
    /// hidden when that wait ends.
    /// </summary>
    public GameObject m_Attack_Tutorial;

	/// <summary>
	/// Death latches: each one is set once so that OnPetDie or OnPlayerAIDie is posted only once,
	/// even though the HP bars keep being updated.
	/// </summary>
	bool bPetDie = false;
    bool bPlayerAI1Die = false;
    bool bPlayerAI2Die = false;

	[HideInInspector]
	public float staticPetHP;
    [HideInInspector]
    public float staticPlayerHP2;
    [HideInInspector]
    public float staticPlayerHP1;
    [HideInInspector]
    public float staticPlayerEXP;

    /// <summary>
    /// Set to true when whirlwind MP is spent and cleared by the ATTACK_WHIRL_WIND_END message.
    /// </summary>
    bool bWorkingSpentWhriWind = false;

    #region UIMissionComplete

    public GameObject m_UIMission;
    public UILabel m_MissionTitle;
    public UILabel m_MissionContent;

    #endregion

    #region uiGameProgress
    public UISlider m_sliderPlayerAI1HP;
    public UISlider m_sliderPlayerAI2HP;
	public UILabel  m_StartCount_CrackOftime;
    public UILabel  m_GameTime_CrackOfTime;
    public GameObject m_GameTime_CrackOfTimeFX;
	public UILabel  m_KillCount;
    public GameObject m_GameOfTimeKillCount;
	/// <summary>
	/// Guard that keeps Crack of Time bonus-time animations from overlapping: a second request made
	/// during the first one only waits a frame.
	/// </summary>
	protected bool isWorkdingTimeOfCrack = false;
	#endregion

	public Vector3[] m_PlayerPosion;
	public GameObject tempObject;
	public string[] m_SND_BG;
	public string[] m_SND_FX;

	public Transform m_PointEffect;

	/// <summary>
	/// Reset in OnStart and set to true once the tremor button is opened in the tutorial.
	/// </summary>
	public bool m_bBugFixSkillUseTutorial = false;

    #region itemUI
    public GameObject m_ItemInfos;
    public UISprite m_sprItem;

    public GameObject m_DiamondInfo;
    #endregion

    public Transform m_AutoAttackFX;
	/// <summary>
	/// Sprite of the basic attack button. It is greyed to half alpha while auto attack is on and
	/// restored to white when auto attack stops.
	/// </summary>
	private UISprite m_sprAttBase;

    /// <summary>
    /// Makes the tutorial's first basic-attack press run only once. It is cleared again when a
    /// tutorial phase begins.
    /// </summary>
    bool m_bPushBaseAttack = false;
    public UISprite m_uiSprite;

    #region Tutorial
    public GameObject m_TouchFX;
    #endregion

    #region MonsterGauge
    /// <summary>
    /// Monster gauge. Each kill adds 0.2 to it; when it reaches full, unlimited mode becomes
    /// available, and while that mode runs the gauge drains back to zero.
    /// </summary>
    public UISlider m_MonsterSlider;
    /// <summary>
    /// Its BoxCollider is the tap area that starts unlimited mode: enabled means a tap is accepted,
    /// and OnTouchKnife loops for as long as it stays enabled.
    /// </summary>
    public Transform m_BackGroundTrans;
    #endregion

    #region player
    public UISlider     m_Exp_Slider;
	public UILabel		m_PlayerExptxt;
	public UILabel      m_UILevelShow;
    #endregion

    bool mVisible = true;

    protected float DefaultSubWarriorHP = 10.0f;
    protected float DefaultHealerHP = 10.0f;

    /// <summary>
    /// Seconds left in Crack of Time. It starts at 30 and each kill adds 2.
    /// </summary>
    protected int iCrackOfTime = 30;


    #region Audiolistner
    /// <summary>
    /// Player transform. LateUpdate finds it by the "Player" tag the first time, together with the
    /// game camera used for the grayscale effect on death.
    /// </summary>
    public Transform target;
	private Transform mTrans;
	private Camera mGameCam;
	private Camera mUICam;

	private Vector3 mPos;
	#endregion

	#region Msg
	public GameObject m_UILabelBoard;
	public UILabel m_uiEXPx2lalbel;

    public UILabel m_uiGoldCoin;
	public UILabel m_uiDiamond;
    public UILabel m_uiItemMount;

    public UILabel m_uiGameDelayTime;
    #endregion

    public Transform m_SelectedController;

    public UISprite m_PlayerAI_Face1;
    public UISprite m_PlayerAI_Face2;
    public UILabel m_uilabelName1;
    public UILabel m_uilabelName2;

    public GameObject m_PlayerAIRootA;
    public GameObject m_PlayerAIRootB;


    /// <summary>
    /// Cached from m_PointEffect in OnStart and used to show the level-up number effect.
    /// </summary>
    private PNGNumEffect m_NumEffect = null;

	public GameObject m_SkillBtns;
	public GameObject m_ResultBoard;
    public GameObject m_BossBattleTitle;


    /// <summary>
    /// Player-dead flag. It is set when HP drops below zero, when a game is lost and when Crack of
    /// Time ends; it is cleared on revival. While it is set, HP UI updates are ignored and the
    /// Crack of Time loop stops.
    /// </summary>
    bool bPlayerDie = false;

    /// <summary>
    /// Gold saved before this run. The gold label shows this value plus
    /// DHGlobal.InGameTempGoldCoin, so the saved amount is not changed until OnCheckGold writes it
    /// back.
    /// </summary>
    protected int CurrentGoldCoin = 0;

    /// <summary>
    /// Item count shown on the HUD. In explore mode it starts from the saved "crackdiamond" count;
    /// in other modes it starts at 0 and counts pickups.
    /// </summary>
    protected int CurrentItemTotal = 0;

	public GameObject m_FX_GetItem;
	public GameObject m_FX_Sprite;
    

    public GameObject m_PauseBtn;
    public GameObject m_PopUpCritical;

    /// <summary>
    /// Off-screen enemy arrows, indexed by the order argument of OnPositionEnemy, which accepts
    /// values below 10.
    /// </summary>
    public GameObject[] m_spriteArrow;

    //infiniteMode post
    public GameObject InfinitePopupOffset;
    public UISprite  m_ItemLvOfColor;
    public UISprite m_item;
    public UILabel  m_RewardOfGem;

    //튜토리얼 켜줄 놈.
    public GameObject m_objTalkManager;
    /// <summary>
    /// Becomes true once the tutorial's tap prompt is shown. Until then, UNLIMITED_MODE_START is
    /// ignored during the tutorial.
    /// </summary>
    bool m_tutorialOneTime = false;

    /// <summary>
    /// Last companion parsed from an HP message. Its enum value is used directly as the PlayerLists
    /// index.
    /// </summary>
    private ePlayerAI_UNIQUE m_ePlayerAI_UNIQUE;

    /// <summary>
    /// Loop condition of the gauge pulse in OnUnlimitModeWorking. Clearing it ends the pulse.
    /// </summary>
    bool m_bStopUnlimitNotic = false;

    #region targeting rotate
    /// <summary>
    /// Read by OnAutoAttackCircle to show or hide the auto-attack ring.
    /// </summary>
    bool bWorkAutoAttack = false;
    #endregion

    /// <summary>
    /// When true, a kill updates EXP but returns before adding to the monster gauge.
    /// </summary>
    bool m_bMonsterGaugeWorking = false;

    /// <summary>
    /// Removes, by the same names, each listener and observer that OnStart registered: 7
    /// LVEventListener names and 8 notification names.
    /// </summary>
    protected override void OnExitDestroy()
    {
        LVEventListener.RemoveListener("OnShareEvent", this);
        LVEventListener.RemoveListener("OnShare", this);
        LVEventListener.RemoveListener("OnShareExit", this);

        LVEventListener.RemoveListener("OnAddPotion", this);
        LVEventListener.RemoveListener("OnAddMana", this);
        LVEventListener.RemoveListener("OnBaseAttak", this);
        LVEventListener.RemoveListener("PressTremorSkill", this);

        DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerAIHPUI");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPetHPUI");
        DHNotificationCenter.instance.RemoveObserver(this, "ONMessageToNPC");
        DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
        DHNotificationCenter.instance.RemoveObserver(this, "MissionComplete");
        DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerGoldCoin");
        DHNotificationCenter.instance.RemoveObserver(this, "OnEnemyGhost");
        DHNotificationCenter.instance.RemoveObserver(this, "OnCritical");

        // Drops the text-loader component reference taken in OnStart.
        m_dhInGameLoadText = null;

    }

    /// <summary>
    /// Order matters here: button sprites are cached, the bars are reset, and callbacks are
    /// registered before the mode-specific and tutorial branches that post notifications or start
    /// coroutines.
    /// </summary>
    protected override void OnStart()
    {
        m_dhInGameLoadText = GetComponent<DHInGameLoadText>();

        // Runs before m_bAutoModeUse is read below to decide whether the auto attack button is
        // shown.
        OnAutoModeUsed();

        if (m_uiGameDelayTime != null)
        {
            m_uiGameDelayTime.gameObject.SetActive(false);
        }

        // Clears the game-over and skill-active flags so that a reused manager starts from a clean
        // state.
        bWorkingSpentWhriWind = false;
        bUIGameOver = false;
        m_bActive_MoveUp_ = false;
        m_bActive_Stun = false;
        m_bActive_whirwind = false;
        m_bActive_bTremor = false;

        m_SkillBtns.SetActive(true);
        m_PauseBtn.SetActive(true);

        if (m_bAutoModeUse)
        {
            m_AutoAttackBtn.SetActive(true);
        }
        else
        {
            m_AutoAttackBtn.SetActive(false);
        }

        m_ItemInfos.SetActive(true);
        m_DiamondInfo.SetActive(false);

        m_AutoAttackFX.gameObject.SetActive(false);
		m_FX_GetItem.SetActive (false);
		m_FX_Sprite.SetActive (true);

        if (m_PopUpCritical != null)
        {
            m_PopUpCritical.SetActive(false);
        }

        // m_objMessage[0] of each skill button holds its icon sprite; index 1 is the highlight
        // ring switched on and off by the tutorial, and index 2 is the overlay the tremor button
        // hides when it opens.
        m_sprAttBase = m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();

        ObscuredInt objIndex1 = (ObscuredInt)ObscuredPrefs.GetInt("act_skill_1");
        ObscuredInt objIndex2 = (ObscuredInt)ObscuredPrefs.GetInt("act_skill_2");
        ObscuredInt objIndex3 = (ObscuredInt)ObscuredPrefs.GetInt("act_skill_3");
        ObscuredInt objIndex4 = (ObscuredInt)ObscuredPrefs.GetInt("act_skill_4");

        // Unlocks the joystick, the skill buttons and the basic attack collider before the
        // tutorial or Crack of Time branches lock them again.
        ButtonUnLockGameover(true);

        m_sprAttTremor = m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprAttWhile = m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprAttShield = m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_sprPowerMoveUp = m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
        m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(false);

        OnSkillOpenCheck(true);

        mTrans = transform;

        m_bMonsterGaugeWorking = false;

        // Camera that renders this UI layer, found through NGUI.
        mUICam = NGUITools.FindCameraForLayer(gameObject.layer);

        m_BossBattleTitle.SetActive(false);
        m_PauseMenu.gameObject.SetActive(false);
        m_SelectedController.gameObject.SetActive(false);
        m_uiEXPx2lalbel.gameObject.SetActive(false);
        m_GameTime_CrackOfTimeFX.SetActive(false);

        if (m_NumEffect == null)
        {
            m_NumEffect = m_PointEffect.gameObject.GetComponent<PNGNumEffect>();
        }

        // MP, gauge, level and EXP are set before HP and MP are reset to full, so every bar shows
        // valid values from the first frame.
        SetMP();
        SetSlider();
        UpdatePlayerLevel();
        OnPlayerHPReset();
        OnPlayerMPReset();

        // EXP bar example: level 5 with iEXP 120 and WarriorInfoTable[5].fNeed_EXP 400 gives the
        // text "120/400" and a slider value of 0.3. The table is indexed directly by level.
        float fLev = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel;
        float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iEXP;

        m_UILevelShow.text = fLev.ToString();
        staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLev].fNeed_EXP;

        float fValue = fExp / staticPlayerEXP;

        m_PlayerExptxt.text = fExp + "/" + staticPlayerEXP;
        m_Exp_Slider.value = fValue;


        // Pet values are read only when the store has a slot. staticPetHP is the current health at
        // this point, so the pet bar starts full.
        if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
        {
            staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;

            UpdatePetHP();
            UpdateExpPlayerAndPet();
        }

        SettingSingleBossRaid();

        LVEventListener.AddListener("OnShareEvent", this);
        LVEventListener.AddListener("OnShare", this);
        LVEventListener.AddListener("OnShareExit", this);
        LVEventListener.AddListener("OnAddPotion", this);
        LVEventListener.AddListener("OnAddMana", this);
        LVEventListener.AddListener("OnBaseAttak", this);
        LVEventListener.AddListener("PressTremorSkill", this);

        DHNotificationCenter.instance.AddObserver(this, OnPlayerAIHPUI, "OnPlayerAIHPUI");
        DHNotificationCenter.instance.AddObserver(this, ONMessageToNPC, "ONMessageToNPC");
        DHNotificationCenter.instance.AddObserver(this, this.OnMessageToUIManager, "OnMessageToUIManager");
        DHNotificationCenter.instance.AddObserver(this, this.MissionComplete, "MissionComplete");
        DHNotificationCenter.instance.AddObserver(this, OnPetHPUI, "OnPetHPUI");

        DHNotificationCenter.instance.AddObserver(this, OnPlayerGoldCoin, "OnPlayerGoldCoin");
        DHNotificationCenter.instance.AddObserver(this, this.OnEnemyGhost, "OnEnemyGhost");

        DHNotificationCenter.instance.AddObserver(this, OnCritical, "OnCritical");

        bPetDie = false;

        // PVP hides the pet panel; every other mode fills the gold label and the pet panel through
        // DefaultData.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP)
        {
            m_objPetHirachy.SetActive(false);

        }
        else
        {
            DefaultData();
        }

        bPlayerDie = false;

        isWorkdingTimeOfCrack = false;

        for (int index = 0; index < m_spriteArrow.Length; ++index)
        {
            m_spriteArrow[index].SetActive(false);
        }

        CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
        CurrentItemTotal = 0;

		// Crack of Time shows the kill counter and a "00:30" timer, hides auto attack and starts
		// the timed run. Explore mode shows the saved crackdiamond count with a stone icon. All
		// other modes use the pocket icon.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
        {
            m_GameOfTimeKillCount.SetActive(true);
            m_AutoAttackBtn.SetActive(false);
            m_StartCount_CrackOftime.gameObject.SetActive(true);
            m_GameTime_CrackOfTime.gameObject.SetActive(true);
            m_GameTime_CrackOfTime.text = "00:30" + "  Sec";
            StartCoroutine("OnStartCrackOfTime");
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
            m_GameOfTimeKillCount.SetActive(false);
            m_StartCount_CrackOftime.gameObject.SetActive(false); ;
            m_GameTime_CrackOfTime.gameObject.SetActive(false);
            m_AutoAttackBtn.SetActive(false);
            m_sprItem.spriteName = "piece_stone";
            m_sprItem.width = 53;
            m_sprItem.height = 69;
            Debug.Log("TPlayerPrefs.GetIntcrackdiamond:" + TPlayerPrefs.GetInt("crackdiamond", 0));
            CurrentItemTotal = TPlayerPrefs.GetInt("crackdiamond", 0);
            m_uiItemMount.text = CurrentItemTotal.ToString();
        }
		else
		{
            m_GameOfTimeKillCount.SetActive(false);
            m_StartCount_CrackOftime.gameObject.SetActive(false); ;
            m_GameTime_CrackOfTime.gameObject.SetActive(false);
            m_sprItem.spriteName = "pocket";
        }

        m_TouchFX.SetActive(false);
        InfinitePopupOffset.SetActive (false);

		m_bBugFixSkillUseTutorial = false;

		m_UIMission.SetActive (false);

		// Only players who have finished the tutorial take this path in SINGLE or STAGE_BOSS. It
		// records "from_stage" and, if auto mode was used before, turns it back on after
		// OnAutoButtonPush's 0.5 s delay.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS) {
			if (TPlayerPrefs.GetBool ("tutor_stage1", false)) {
				TPlayerPrefs.SetBool ("from_stage", true);
				if (m_bAutoModeUse) {
					m_AutoAttackBtn.SetActive (true);
					if (TPlayerPrefs.GetBool ("useAutoBefore", false)) {
						StartCoroutine ("OnAutoButtonPush");
					}
				} else {
					m_AutoAttackBtn.SetActive (false);
				}
			}
		}
        // The tutorial starts only on the DHChapter1_1 scene and only while "tutor_stage1" is
        // unset. Every other case shows the share button and turns off the joystick's hint ring.
        if (!TPlayerPrefs.GetBool("tutor_stage1", false) && Application.loadedLevelName == "DHChapter1_1")
        {
            m_objCameraShare.SetActive(false);
            m_tutorialOneTime = false;
            OnStageTutotialStart();
        }
        else
        {
            m_objCameraShare.SetActive(true);
            m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
        }

        Noti_MessageToPlayer.SetActive(false);

        // HP regeneration is started by name so that StopAllCoroutines on death ends it and
        // OnGameRevival can start it again.
        StartCoroutine("IEnHPInCrease");

        // From level 40 the EXP bar is hidden. 40 is also the level cap used for the EXP table
        // lookups below.
        if (ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex) >= 40)
        {
            m_Exp_Slider.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Restores normal time, which IEShareEvent set to 0, before closing the share popup.
    /// </summary>
    void OnShareExit()
    {
        Time.timeScale = 1.0f;
        GetComponent<Share>().OnExit();
    }

    void OnShareEvent()
    {
        StartCoroutine("IEShareEvent");
    }

    /// <summary>
    /// Takes the screenshot, waits, shows the popup, waits, and only then pauses. WaitForSeconds
    /// uses scaled time, so if the pause came first the waits would never finish. The game is not
    /// paused in the menu scene.
    /// </summary>
    IEnumerator IEShareEvent()
    {
        GetComponent<Share>().ScreenShot();
        yield return new WaitForSeconds(0.2f);

        GetComponent<Share>().OnShowSharePopUp();
        yield return new WaitForSeconds(0.2f);

        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
            Time.timeScale = 0;
        }
    }

    void OnShare()
    {
        GetComponent<Share>().GotoScreenShot();
    }

    // unity ads
    protected override void OnRewardAds_Button()
    {
        DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.REVIVAL_PLAYER_INGAME);
    }

    protected override void OnGoldReward()
    {
        DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_GOLD_TWICE_REWARD);
    }

	/// <summary>
	/// First tutorial step: the joystick is moved to (-500, 150) and every control is locked, then
	/// the talk manager opens with the chapter-begin script and a touch-to-continue line.
	/// </summary>
	public override void OnStageTutotialStart()
	{
		m_Joystic.transform.parent.transform.localPosition = new Vector3(-500, 150, 0);
        m_bPushBaseAttack = false;
        m_KillCount.enabled = false;
		m_PauseBtn.SetActive(false);
		m_SkillBtns.SetActive(false);
		m_AutoAttackBtn.SetActive(false);
		ButtonUnLockGameover (false);
		m_objTalkManager.SetActive(true);
        m_objTalkManager.GetComponent<DHBossStageTalkBase>().SetPressAnyTxt(m_dhInGameLoadText.GetList(eInGame.TOUCH_TO_SCREEN));
        DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_BEGIN);
    }

    /// <summary>
    /// Unlocks the joystick, moves it back to the origin and plays the fade: true blinks it as a
    /// hint, false hides its sprite and ring.
    /// </summary>
    public void OnOpenJoystice(bool InWokingFalse)
    {
        m_Joystic.GetComponent<BWJoystics>().SetGameOver(false);
        OnSetJoysticPosition();
        StartCoroutine("OnJoysticFadeInOut", InWokingFalse);
    }

    public void OnSetJoysticPosition()
    {
        m_Joystic.transform.parent.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// With true, the sprite and ring are shown, the sprite is hidden after 0.3 s and the ring
    /// stays on. With false, both are hidden right away and the joystick is recentred.
    /// </summary>
    IEnumerator OnJoysticFadeInOut(bool InWokingFalse)
    {
        if (InWokingFalse)
        {
            m_Joystic.GetComponent<BWJoystics>().SetSprite(true);
            m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            m_Joystic.GetComponent<BWJoystics>().SetSprite(false);
            yield return new WaitForSeconds(0.3f);
        }
        else
        {
            m_Joystic.GetComponent<BWJoystics>().SetSprite(false);
            m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
            m_Joystic.transform.parent.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
	/// <summary>
	/// Tutorial tremor step: turns the player toward the nearest "enemy" within radius 8, using the
	/// x/z direction as a yaw angle. If no enemy is in range it returns before clearing the ring or
	/// advancing the talk.
	/// </summary>
	void PressTremorSkill()
	{
		Transform target = GameObject.FindGameObjectWithTag ("Player").transform;
		Transform enemy = DHUtility.FindNearestTarget(target,8,"enemy");
		if(enemy == null)
		{
			return;
		}
		Vector3 direction =  enemy.position - target.position;
		float angle = DHUtility.getAngle(0, 0, direction.x,  direction.z);
        target.localRotation = Quaternion.Euler(0, angle, 0);
		m_Attack_LandTremor.GetComponent<DHUIButtonMessage> ().m_objMessage [1].SetActive (false);

        DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.PRESS_TREMOR_SKILL_BUTTON);
        OpenSkill ();
	}
	/// <summary>
	/// Acts only during the tutorial and only on the first press. It locks the joystick and the
	/// basic attack, hides the hint rings and posts the next talk line; m_bPushBaseAttack stops
	/// repeat presses from posting it again.
	/// </summary>
	void OnBaseAttak()
	{
        if (!TPlayerPrefs.GetBool("tutor_stage1", false) && !m_bPushBaseAttack)
        {
            m_Joystic.GetComponent<BWJoystics>().SetGameOver(true);
            OnBaseAttakBtn(false);
            m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
            OnBasicAttackRingOff();
            m_bPushBaseAttack = true;
            DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.PRESS_BASE_ATTACK_BUTTON);
            m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
        }
	}
    /// <summary>
    /// OnDelayLast recentres the joystick and starts a blink. The false fade that starts right
    /// after it in the same frame hides the sprite and ring, and after 2 s OnDelayLast runs the
    /// false fade again.
    /// </summary>
    public void OpenJoystic()
    {
        m_Joystic.GetComponent<BWJoystics>().SetGameOver(false);
        StartCoroutine("OnDelayLast");
        StartCoroutine("OnJoysticFadeInOut", false);
    }

    /// <summary>
    /// Tutorial step that allows only the basic attack: the joystick stays locked, the attack
    /// collider and skill buttons are enabled and the attack ring is highlighted until OnBaseAttak
    /// or OnBasicAttackRingOff turns it off.
    /// </summary>
    public void OnOpenBasicSkill()
	{
		m_Joystic.GetComponent<BWJoystics>().FxRing.SetActive(false);
		m_Joystic.GetComponent<BWJoystics>().SetGameOver(true);
		OnBaseAttakBtn (true);
		m_SkillBtns.SetActive(true);
		m_Attack_Basic.GetComponent<DHUIButtonMessage> ().m_objMessage [1].SetActive (true);
	}

    public bool SkillActive()
    {
        return m_SkillBtns.activeSelf;
    }

	public void OnBasicAttackRingOff()
	{
		m_Attack_Basic.GetComponent<DHUIButtonMessage> ().m_objMessage [1].SetActive (false);
	}

	/// <summary>
	/// Makes the tremor button usable, with full fill, white colour and no overlay, while the basic
	/// attack and joystick stay locked so the tremor is the only action left. The player is forced
	/// to stand and monsters are paused until OpenJoysticAndBaseAttack resumes them.
	/// </summary>
	public void OnTremorSkillButtonOpen()
	{

        DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.OPEN_TREMOR_SKILL_BUTTON);

        m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[1].SetActive(true);
        m_Attack_LandTremor.GetComponent<Collider>().enabled = true;
        m_sprAttTremor.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_sprAttTremor.fillAmount = 1.0f;
        m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[2].SetActive(false);
        OnBaseAttakBtn(false);
        m_Joystic.GetComponent<BWJoystics>().SetGameOver(true);

        //강제로 스텐드로 만든다.
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SET_STATND_FOR_TUTORIAL);
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_PUASE);

        m_bBugFixSkillUseTutorial = true;
	}

    #region TUT B

    /// <summary>
    /// Enables the tap area before setting m_tutorialOneTime, so the UNLIMITED_MODE_START that a
    /// tap produces is accepted during the tutorial.
    /// </summary>
    public void UnLimitTouchFX()
    {
        m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;
        m_tutorialOneTime = true;
        m_TouchFX.SetActive(true);
        StartCoroutine("OnTouchKnife");
    }

    /// <summary>
    /// Turns the touch effect back on every 1.5 s for as long as the tap collider stays enabled.
    /// OnUnlimtModeSpentEnegy disables the collider, which ends the loop.
    /// </summary>
    IEnumerator OnTouchKnife()
    {
        while (m_BackGroundTrans.GetComponent<BoxCollider>().enabled)
        {
            m_TouchFX.SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
    }

    #endregion

    public void OnCheckEnemys()
    {
        m_Attack_Tutorial.SetActive(true);
        StartCoroutine("OnCheckEnemy");
    }

	/// <summary>
	/// Each frame it looks for the nearest enemy within radius 8 and compares squared distance with
	/// 2, which means a real distance under about 1.41. For example, an offset of (1, 0, 1) gives 2
	/// and keeps waiting, while (1, 0, 0.9) gives 1.81 and opens the tremor step.
	/// </summary>
	IEnumerator OnCheckEnemy()
	{

        bool bWorking = true;
		Transform target = null;

        while (bWorking)
        {
            // If the player is not found yet, the lookup is retried and a frame passes before the
            // enemy search.
            if (!target)
            {
                if (target == null)
                {
                    target = GameObject.FindGameObjectWithTag("Player").transform;
                }

                yield return new WaitForEndOfFrame();
            }

            Transform enemy = DHUtility.FindNearestTarget(target, 8, "enemy");
            if (enemy != null)
            {
                float fdistance = (enemy.position - target.position).sqrMagnitude;

                if (fdistance < 2f)
                {
                    Vector3 direction = enemy.position - target.position;
                    float angle = DHUtility.getAngle(0, 0, direction.x, direction.z);
                    target.localRotation = Quaternion.Euler(0, angle, 0);

                    OnTremorSkillButtonOpen();

                    bWorking = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        m_Attack_Tutorial.SetActive(false);
    }

    /// <summary>
    /// Ends the tremor pause: monsters resume, the pause button and joystick come back and the
    /// basic attack is enabled. Auto attack stays hidden.
    /// </summary>
    public void OpenJoysticAndBaseAttack()
    {
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
        m_AutoAttackBtn.SetActive(false);
        m_PauseBtn.SetActive(true);
        m_Joystic.GetComponent<BWJoystics>().SetGameOver(false);
        OnBaseAttakBtn(true);
    }

    /// <summary>
    /// After this, every "tutor_stage1" check takes the normal path, including on later starts,
    /// because the flag is stored in prefs.
    /// </summary>
    public void CloseTutorialAll()
    {
        TPlayerPrefs.SetBool("tutor_stage1", true);
    }

    IEnumerator OnDelayLast()
    {
        OnSetJoysticPosition();
        StartCoroutine("OnJoysticFadeInOut", true);
        yield return new WaitForSeconds(2f);
        StartCoroutine("OnJoysticFadeInOut", false);
    }

    /// <summary>
    /// Only used in single boss raid mode. Entries 0 and 1 of PlayerLists fill the two companion
    /// panels, and their starting HP values become the 100% marks of the bars.
    /// </summary>
    void SettingSingleBossRaid()
    {
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
        {
            if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count > 0)
            {
                m_PlayerAIRootA.SetActive(true);
                m_PlayerAIRootB.SetActive(true);

                int iHelmetIndex1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].HelmetLV;
                int iHelmetIndex2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].HelmetLV;

                int iName1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].playrname;
                int iName2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].playrname;

                staticPlayerHP1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP;
                staticPlayerHP2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP;

                // A helmet level of 0 or less shows the "NONE" sprite; higher levels index the
                // ItemHelmet table for a face sprite.
                if (iHelmetIndex1 <= 0)
                {
                    m_PlayerAI_Face1.spriteName = "NONE";
                }
                else
                {
                    m_PlayerAI_Face1.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetIndex1].strUIName;
                }

                if (iHelmetIndex2 <= 0)
                {
                    m_PlayerAI_Face2.spriteName = "NONE";
                }
                else
                {
                    m_PlayerAI_Face2.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetIndex2].strUIName;
                }


                // Local companions get their name from ClientNameTable by id; server companions
                // use their own name. Example: PlayerLv 12 gives "Lv:12", a line break, then the
                // name.
                if (!SingltonBase<DHGlobal>.Instance.PlayerLists[0].bFromServerData)
                {

                    m_uilabelName1.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[iName1].name;
                }
                else
                {
                    m_uilabelName1.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv + "\n" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].strPlayerName;
                }


                if (!SingltonBase<DHGlobal>.Instance.PlayerLists[1].bFromServerData)
                {
                    m_uilabelName2.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[iName2].name;
                }
                else
                {
                    m_uilabelName2.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv + "\n" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].strPlayerName;
                }

                // At this point each companion's HP equals its stored maximum, so both bars start
                // at 1.
                UpdatePlayerAIHP();
            }

        }
        else
        {
            m_PlayerAIRootA.SetActive(false);
            m_PlayerAIRootB.SetActive(false);
            m_uilabelName1.gameObject.SetActive(false);
            m_uilabelName2.gameObject.SetActive(false);
            m_sliderPlayerAI1HP.gameObject.SetActive(false);
            m_sliderPlayerAI2HP.gameObject.SetActive(false);
            
        }
    }

    // killlCount && timeAttack 
    IEnumerator OnStartCrackOfTime()
	{
        int iTime = 4;
        float fTime = Time.time + iTime;
        float ft = 0f;

        m_Joystic.SetActive(false);
        m_KillCount.enabled = false;
        m_PauseBtn.SetActive(false);
        ButtonUnLockGameover(false);
        m_SkillBtns.SetActive(false);

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SOUND_REUME);

        while (fTime - Time.time > 0f)
        {
            ft += Time.deltaTime;
            
            if (ft > 1.0f)
            {
                int ifTime = (int)ft;
                iTime -= ifTime;

                m_StartCount_CrackOftime.text = iTime.ToString();
                ft = 0;
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CRACK_OF_TIME_COUNT);
            }
            yield return new WaitForEndOfFrame();
        }
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CRACK_OF_TIME_COUNT);

        m_StartCount_CrackOftime.gameObject.SetActive(false);

		m_Joystic.SetActive(true);
        m_KillCount.enabled = true;

        m_Joystic.SetActive(true);
        m_KillCount.enabled = true;
        m_PauseBtn.SetActive(true);
        ButtonUnLockGameover(true);
        m_SkillBtns.SetActive(true);

        // Phase 2 starts from 30 s. Kills add 2 s through OnEventGauge while this loop runs.
        iCrackOfTime = 30;

        m_GameTime_CrackOfTime.text = "00:"+ iCrackOfTime + "  Sec";


        DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACK_OF_TIME_START);

        ft = 0f;
        float fScale = 1.0f;
        float fScaletime = 0.0f;

        // The run ends when the time runs out or the player dies. Each whole second is subtracted;
        // 75 shows "1:15  Sec" and 9 shows "00:9  Sec", because seconds are not zero-padded.
        while (iCrackOfTime > 0f && !bPlayerDie)
        {
			ft += Time.deltaTime;
			if (ft > 1.0f)
			{
                iCrackOfTime = iCrackOfTime -(int)ft;

                int min = iCrackOfTime / 60;
                int sec = iCrackOfTime % 60;

                if (min > 0)
                {
                    m_GameTime_CrackOfTime.text =  min + ":" + sec + "  Sec";
                }
                else
                {
                    m_GameTime_CrackOfTime.text = "00:" + sec + "  Sec";
                }
                ft = 0;


                // From 10 s down the label turns red.
                if (iCrackOfTime > 10)
                {
                    m_GameTime_CrackOfTime.color = Color.white;
                }
                else
                {
                    m_GameTime_CrackOfTime.color = Color.red;
                }
                m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
			}

            // From 10 s down the label also pulses: the scale goes from 2 to 1 over 0.5 s, because
            // the lerp factor grows by twice the frame time, then starts again.
            if (iCrackOfTime <= 10)
            {
                m_GameTime_CrackOfTime.gameObject.transform.localScale = new Vector3(fScale, fScale, fScale);
                fScale = Mathf.Lerp(2.0f, 1.0f, (fScaletime += Time.deltaTime*2.0f));

                if (fScale <= 1.0f)
                {
                    fScaletime = 0f;
                }
            }
			yield return new WaitForEndOfFrame();
        }

        // A timeout with the player still alive goes through the loss path. A death has already
        // run that path.
        if (!bPlayerDie)
        {
            OnGameResult(false);
        }

		// Marks the run over so other HP updates are ignored, then refreshes the kill count every
		// 0.25 s for 1.5 s so that late kills still show.
		bPlayerDie = true;

        ft = Time.time + 1.5f;

        while (ft - Time.time > 0f)
        {
            m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill;
            yield return new WaitForSeconds(0.25f);
        }
	}

    /// <summary>
    /// Bonus-time effect for a Crack of Time kill: it starts the label at scale 2, shows the FX,
    /// and after 0.1 s shrinks the label toward 1 until 0.5 s after the start. A call made while
    /// the effect is running only waits a frame.
    /// </summary>
    IEnumerator OnStartCrackOfTimeAddtimeFX()
    {

        if (!isWorkdingTimeOfCrack)
        {

            isWorkdingTimeOfCrack = true;
            
            float fTime = Time.time + 0.5f;
            float ft = 0f;
            float fScale = 2f;

            m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale, fScale, fScale);
            m_GameTime_CrackOfTimeFX.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            while (fTime - Time.time > 0f)
            {
                fScale = Mathf.Lerp(2.0f, 1.0f, (ft += Time.deltaTime * 2f));
                m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale, fScale, fScale);
                yield return new WaitForEndOfFrame();
            }
            isWorkdingTimeOfCrack = false;
        }
        yield return new WaitForEndOfFrame();
    }

	/// <summary>
	/// Sets current HP to the value DHCharacterInfo.g_fGetHealth returns and uses that value as the
	/// 100% mark, so the bar reads 1 and the text reads "max/max". The potion count is shown out of
	/// 5.
	/// </summary>
	void OnPlayerHPReset()
	{
		ObscuredInt iCasting_lv = (ObscuredInt)TPlayerPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex, 0);
        SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = DHCharacterInfo.g_fGetHealth();
        staticPlayerHP = DHCharacterInfo.g_fGetHealth();

        m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].fHP / staticPlayerHP;
		m_PlayerHP.text = (int)(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].fHP + "/" + staticPlayerHP;
		m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
	}

	/// <summary>
	/// Refills MP through DHMP.ResetMP and shows a full bar. The mana potion count is shown out of
	/// 5.
	/// </summary>
	void OnPlayerMPReset()
	{
		DHMP.ResetMP ();
		m_MP_Slider.value = 1.0f;
		m_PlayerMPtxt.text = DHMP.fCurrentMP + "/" + DHMP.fTotalMP;
		m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
	}
	/// <summary>
	/// Stores Rest as the new EXP and redraws the bar against the current level's requirement.
	/// After a level-up, Rest is the carry-over, for example 30 of the new level's 500 gives a
	/// slider value of 0.06.
	/// </summary>
	void OnPlayerExpReset(int Rest = 0)
	{
		float fLev = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel;
		SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iEXP = Rest;
		float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iEXP;

		m_UILevelShow.text = fLev.ToString ();
		staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLev].fNeed_EXP;

		float fValue = fExp / staticPlayerEXP;

		m_PlayerExptxt.text = fExp + "/" + staticPlayerEXP;
		m_Exp_Slider.value = fValue;
	}

	/// <summary>
	/// Refreshes the pet panel 0.5 s after each enable, through a by-name Invoke.
	/// </summary>
	void OnEnable()
	{
		Invoke ("OnRePreshScreeen", 0.5f);
	}

	void OnRePreshScreeen()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.PVP) {
			m_objPetHirachy.SetActive (false);
		} else {
			DefaultData ();
		}
	}

    #region MP
	void SetMP ()
	{
		DHMP.Initialize ();

    }
    #endregion

    /// <summary>
    /// Only used in single boss raid mode. For example, 150 HP left of 600 gives a bar value of
    /// 0.25. When a bar reaches 0, OnPlayerAIDie is posted once for that companion, guarded by its
    /// latch.
    /// </summary>
    void UpdatePlayerAIHP()
    {
		if(SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.SINGLE_BOSS_RAID)
		{
			return;
		}

        m_sliderPlayerAI1HP.value = ( SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP/ staticPlayerHP1);
        m_sliderPlayerAI2HP.value = (SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP / staticPlayerHP2);

        if (!bPlayerAI1Die && m_sliderPlayerAI1HP.value <= 0f)
        {
            bPlayerAI1Die = true;
            DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.ONE);
        }

        if (!bPlayerAI2Die && m_sliderPlayerAI2HP.value <= 0f)
        {
            bPlayerAI2Die = true;
            DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.TWO);
        }
    }

	/// <summary>
	/// Bar value is current pet health divided by staticPetHP. The first time it reaches 0,
	/// OnPetDie is posted. If no pet has joined, or the pet is already dead, the bar is hidden.
	/// </summary>
	void UpdatePetHP()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie) {
			
			m_sliderPetHP.value = (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP);


                if (m_sliderPetHP.value <= 0f)
                {
                    bPetDie = true;
                    DHNotificationCenter.instance.PostNotification("OnPetDie", true);
                }
		}
		else {
			m_sliderPetHP.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// The pet level is capped at 40 before it indexes PetExpTable. When iExp reaches the
	/// requirement, for example 300 of 300 giving 1.0, the level goes up by one and EXP resets to
	/// 0, so any overflow is dropped. The new level's health then becomes the 100% mark and the HP
	/// bar is redrawn full.
	/// </summary>
	void UpdatePetExp()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie) {
			
            float fpetExp = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp;

            if(SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > 40f)
            {
                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = 40;
            }

			int index = SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV;
			float fNeedExp = DHGlobal.s_ScriptCSVPool.PetExpTable[index].fNeedExp;

			float fpetValue = fpetExp / fNeedExp;

			m_sliderPetExp.fillAmount = fpetValue;

			if (fpetValue >= 1.0f) {
				
				SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV++;

                if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > 40f)
                {
                    SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = 40;
                }

                SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp = 0;
				UpdatePetLevel ();
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_UPGRADE_LEVEL_UP);
				staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
				m_sliderPetHP.value = (SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP);
				m_sliderPetExp.fillAmount = 0;
			}
		}
	}


	void UpdatePetLevel()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie) {
			
			m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString ();

		}
	}

	/// <summary>
	/// Redraws the level label and EXP bar from DHGlobal. For example, 80 EXP of a 200 requirement
	/// gives a slider value of 0.4.
	/// </summary>
	void UpdatePlayerLevel()
	{
		if (m_UILevelShow != null) {
			m_UILevelShow.text = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel.ToString ();
		}

		float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iEXP;
		int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo [(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel;
		float fNeedexp = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;

		float fValue = fExp / fNeedexp;

		m_PlayerExptxt.text = fExp + "/" + fNeedexp;
		m_Exp_Slider.value = fValue;
    }

    void OnPlayeState(float Infloat)
    {

    }

	void OnEnemyGhost(object InGhost)
	{
    }
	void OnCritical(object obj)
	{
        // The payload must be a boxed float; unboxing any other type throws InvalidCastException.
        float fDemaze = (float)obj;
        m_PopUpCritical.SetActive(true);
        m_PopUpCritical.GetComponent<DHCritical>().SetDemagePoint(fDemaze);
    }

    /// <summary>
    /// On death the item counter is swapped for the saved gem balance; otherwise the item counter
    /// is shown and the gem display is hidden.
    /// </summary>
    void OnShowDiamond(bool bInPlayerDie)
    {
		if (bInPlayerDie) {
			m_ItemInfos.SetActive (false);
			m_DiamondInfo.SetActive (true);
			m_uiDiamond.text = ObscuredPrefs.GetInt ("mygem").ToString ();
		} else {
			m_ItemInfos.SetActive (true);
			m_DiamondInfo.SetActive (false);
		}

    }

    /// <summary>
    /// A payload of 0 or more is a gold gain added to the run total. For example, saved 1000 with
    /// gains of 30 and 20 shows 1050. A payload of -100 schedules the save; any other negative
    /// value is ignored.
    /// </summary>
    void OnPlayerGoldCoin(object InGold)
    {
        int temp = (int)InGold;
        if (temp >= 0)
        {
            // A zero base is read again from prefs before the label is built.
            if (CurrentGoldCoin == 0)
            {
                CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
            }
            SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin += temp;
            m_uiGoldCoin.text = (CurrentGoldCoin + SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin).ToString();
        }
        else if (temp == -100)
        {
            // Restarting the timer means that if several save requests arrive within 5.5 s, only
            // the last one writes.
            StopCoroutine("OnCheckGold");
            StartCoroutine("OnCheckGold");
        }
    }

    public void UpdateMyAsset()
    {
        CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
        m_uiGoldCoin.text = CurrentGoldCoin.ToString();
    }

    /// <summary>
    /// After 5.5 s, writes the saved gold plus this run's gains back to "mygold".
    /// </summary>
    IEnumerator OnCheckGold()
    {
        yield return new WaitForSeconds(5.5f);
        CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
        CurrentGoldCoin += SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin;
        ObscuredPrefs.SetInt("mygold",CurrentGoldCoin);
    }

    /// <summary>
    /// InDemage is not used: the bar is redrawn from the HP stored in DHGlobal. Updates are ignored
    /// once the player is dead or the game is over.
    /// </summary>
    public override void OnEventHPUI(GameObject go, float InDemage)
    {
        if (bPlayerDie) { return; }
        if (bUIGameOver) { return; }

		UpDatePlayerHP();
    }

    /// <summary>
    /// The payload is "damage:NAME". For example, "35:ONE" subtracts 35 from PlayerLists[(int)ONE].
    /// With no companions, both die messages are posted instead. Non-numeric damage makes int.Parse
    /// throw FormatException, and an unknown name makes Enum.Parse throw ArgumentException.
    /// </summary>
    void OnPlayerAIHPUI(object InHp)
    {
        string strText = (string)InHp;

        string[] strtoken = strText.Split(':');
        if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0)
        {
            DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.ONE);
            DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.TWO);
            return;

        }
        float iSubHp = int.Parse(strtoken[0]);
        m_ePlayerAI_UNIQUE = (ePlayerAI_UNIQUE)System.Enum.Parse(typeof(ePlayerAI_UNIQUE), strtoken[1]);

        SingltonBase<DHGlobal>.Instance.PlayerLists[(int)m_ePlayerAI_UNIQUE].fHP -= iSubHp;


        UpdatePlayerAIHP();
    }
	/// <summary>
	/// The payload is an int damage amount and applies only while a pet has joined.
	/// </summary>
	void OnPetHPUI(object InHp)
	{
		int iSubHp = (int)InHp;
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin) {

			SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= iSubHp;
			UpdatePetHP ();
		} 
	}

	/// <summary>
	/// HP below 0 is clamped to 0 and marks the player dead. HP under 25% of the maximum posts
	/// GOING_TO_DIE on every update; for example, 150 of 800 is under the 200 threshold. An empty
	/// bar, or the dead flag, ends the game as a loss.
	/// </summary>
	void UpDatePlayerHP()
	{
		int iCurrentPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		if ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo [iCurrentPlayerIndex].fHP < 0f) {
			Debug.LogWarning ("hp is less 0");
			SingltonBase<DHGlobal>.Instance.g_CharactorInfo [iCurrentPlayerIndex].fHP = 0f;
			bPlayerDie = true;
		} else if ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iCurrentPlayerIndex].fHP <staticPlayerHP*0.25f) {
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GOING_TO_DIE);
		}

		int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iCurrentPlayerIndex].iLevel;
		m_PlayerHP.text = ((int)(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iCurrentPlayerIndex].fHP).ToString() + "/" + DHCharacterInfo.g_fGetHealth();
		m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iCurrentPlayerIndex].fHP / staticPlayerHP;
		m_PlayerHP.text = (int)(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iCurrentPlayerIndex].fHP + "/" + staticPlayerHP;

		if (m_HealthSlider.value <= 0f || bPlayerDie)
		{
			OnGameResult(false);
		}
	}

    /// <summary>
    /// Maps the three class IDs to UI names and returns null for any other ID.
    /// </summary>
    string GetPlayerName(eID InName)
    {
        switch (InName)
        {
            case eID.ARCHER:
                return "ArcherUI";
            case eID.WARLOCK:
                return "WarlockUI";
            case eID.WARRIOR:
                return "WarriorUI";
        }

        return null;
    }

	/// <summary>
	/// Resets the gold label to the saved amount and clears the item count. When a pet has joined,
	/// it shows the pet panel with level, HP ratio and face sprite, and re-enables the face sprite
	/// if it was turned off.
	/// </summary>
	void DefaultData()
	{
		CurrentGoldCoin = ObscuredPrefs.GetInt ("mygold");
		CurrentItemTotal = 0;
		m_uiGoldCoin.text = CurrentGoldCoin.ToString ();

		if (!SingltonBase<DHGlobal>.Instance.g_bPetJoin) {
			m_objPetHirachy.SetActive (false);
		} else {
			m_objPetHirachy.SetActive (true);
			if(!m_sprPetFace.enabled)
			{
				Debug.Log("꺼져 있다");
				m_sprPetFace.enabled = true;	
			}
			m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString ();
			m_sliderPetHP.value = (SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP);
			m_sprPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot [SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
		}
	}

    /// <summary>
    /// true is a win and false is a loss. Both stop the hard-AI equipment notifications and hide
    /// the monster gauge.
    /// </summary>
    void OnGameResult(bool InbGameResult)
    {
		m_MonsterSlider.gameObject.SetActive (false);

        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_STOP);

        if (InbGameResult)
        {
            m_PauseBtn.SetActive(false);
            bUIGameOver = true;
            // This locks every control, including the basic attack collider, which
            // OnBaseAttakBtn(true) then turns back on.
            ButtonUnLockGameover(false);
            Debug.LogError("이거 계속 들어 오면 안된다");

			m_AutoAttackBtn.SetActive(false);

            m_uiGameDelayTime.gameObject.SetActive(false);
            OnBaseAttakBtn(true);

            for (int index = 0; index < m_spriteArrow.Length; ++index)
            {
                m_spriteArrow[index].SetActive(false);
            }

			// Counts wins in "adscount". A stored value of 0 or less is treated as 0, so -3
			// becomes 1 after this win.
			int count = TPlayerPrefs.GetInt("adscount", 0);
			if (count <= 0) { count = 0; }

			count++;

			TPlayerPrefs.SetInt("adscount", count);
        }
        else
        {
            // Loss path: controls are locked, the death message is posted, the camera turns
            // grayscale and zooms in, and the Crack of Time UI ends.
            bPlayerDie = true;
            ButtonUnLockGameover(false);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PLAYER_DIE);

            m_PauseBtn.SetActive(false);
            m_SkillBtns.SetActive(false);
			m_AutoAttackBtn.SetActive(false);

            mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = true;
            DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_DIE_ZOOM_IN);

            m_GameTime_CrackOfTime.enabled = false;

			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
            {
                m_GameOfTimeKillCount.SetActive(false);
                DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACk_OF_TIME_END);
                
            }
        }
    }

    /// <summary>
    /// Undoes the loss path. bPlayerDie is cleared before UpDatePlayerHP runs so that the redraw
    /// after the HP refill does not end the game again.
    /// </summary>
    void OnGameRevival()
    {

        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
        OnShowDiamond(false);
        bPlayerDie = false;
		m_MonsterSlider.gameObject.SetActive (true);

        ButtonUnLockGameover(true);
        m_SkillBtns.SetActive(true);
        if (m_bAutoModeUse)
        {
            m_AutoAttackBtn.SetActive(true);
        }
        m_PauseBtn.SetActive(true);
        mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = false;

        DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.REVIVAL);
		OnSkillOpenCheck (false);
		OnPlayerHPReset ();
		OnPlayerMPReset ();
		UpDatePlayerHP ();
		m_MP_Bottle.fillAmount  = 1f;
		m_HP_Bottle.fillAmount = 1f;

        // HP regeneration was stopped by StopAllCoroutines on death. The gauge drain is restarted
        // only if unlimited mode was still running.
        StartCoroutine("IEnHPInCrease");
        if (m_bSuperUnlimitWorking)
        {
            StartCoroutine("OnUnlimtModeSpentEnegy");
        }
		int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel;
		ReFreshSKill (iLevel);
    }
    
    /// <summary>
    /// Tweens the object's colour over 0.5 s from translucent blue to opaque white.
    /// </summary>
    void SetChangeCoor(GameObject ingameObject)
    {
        TweenColor tc = UITweener.Begin<TweenColor>(ingameObject, 0.5f);
        tc.from = new Color(0f, 0f, 1.0f, 0.25f);
        tc.to = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// The gauge starts empty with the tap area off, so unlimited mode can only begin after kills
    /// fill the gauge.
    /// </summary>
    void SetSlider()
    {
        if (m_MonsterSlider != null)
        {
            m_MonsterSlider.value = 0f;
        }

        if (m_BackGroundTrans != null)
        {
            m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Ignored while unlimited mode runs. At 0.2 per kill, about five kills fill the gauge, which
    /// is then clamped to 1 and its tap area enabled.
    /// </summary>
    void MonsterGauge(float fPoint)
    {
        if (m_bSuperUnlimitWorking)
        {
            return;
        }
        m_MonsterSlider.value += fPoint;

        if (m_MonsterSlider.value >= 1f)
        {
            

			m_MonsterSlider.value = 1f;
            m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;

            // During the tutorial the full gauge pauses play for an explanation instead: controls
            // are locked, the tap area is disabled again, and UnLimitTouchFX later re-enables it.
            if (!TPlayerPrefs.GetBool("tutor_stage1",false))
			{
                m_bPushBaseAttack = false;
				m_KillCount.enabled = false;
				m_PauseBtn.SetActive (false);
				m_SkillBtns.SetActive (false);
				m_AutoAttackBtn.SetActive (false);
				ButtonUnLockGameover (false);
				m_objTalkManager.SetActive (true);
                m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.SET_STATND_FOR_TUTORIAL);
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_PUASE);
                DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.EXPLAIN_UNLIMIT_START_MODE);

            }
            // The pulse runs until OnUnlimtModeSpentEnegy clears this flag.
            m_bStopUnlimitNotic = true;
            StartCoroutine("OnUnlimitModeWorking");
        }
    }
    

    /// <summary>
    /// Starts the unlimited-mode drain: the tap area is disabled, the pulse is stopped and the
    /// scale reset, then the gauge drains from 1 to 0 linearly at 0.1 per second, which takes 10 s.
    /// The loop runs while the 12 s window is open or the gauge is above 0.
    /// </summary>
    IEnumerator OnUnlimtModeSpentEnegy()
    {
        m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
        m_bStopUnlimitNotic = false;
        StopCoroutine("OnUnlimitModeWorking");
      

        m_MonsterSlider.transform.localScale = new Vector3(1f, 1f, 1f);
        float fTime = Time.time + 12f;

        UISlider m_UISlider = m_MonsterSlider.GetComponent<UISlider>();

        float ftm = 0f;

        while (fTime - Time.time > 0f || m_MonsterSlider.value > 0f)
        {
            // While m_bMonsterSlider_Rest is set during the boss intro, the lerp factor is not
            // advanced, so the gauge stays where it is and the loop keeps running because the
            // value is above 0.
            if (m_bMonsterSlider_Rest)
            {
                float fTemp = fTime - Time.time;

                fTime = Time.time + fTemp;
            }
            else
            {
                m_MonsterSlider.value = Mathf.Lerp(1f, 0.0f, ftm += Time.deltaTime*0.1f);
            }
            // MonsterGauge reads this flag and adds nothing for as long as the drain runs.
            // Clearing it afterwards lets kills fill the gauge again.
            m_bSuperUnlimitWorking = true;

            yield return new WaitForEndOfFrame();
        }

        m_bSuperUnlimitWorking = false;

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMINTED_MODE_END);
    }

    /// <summary>
    /// Pulses the gauge scale between 1 and 1.05; each half-cycle takes 0.2 s because t grows by
    /// five times the frame time. It starts by shrinking from 1.05 and flips direction at each end.
    /// </summary>
    IEnumerator OnUnlimitModeWorking()
    {
        float t = 0f;
        float fLefpSclae = 1f;

        bool bChange = false;
        m_TouchFX.SetActive(true);

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMITED_MODE_START);

        while (m_bStopUnlimitNotic)
        {
            if (bChange)
            {
                t += Time.deltaTime*5f;
                fLefpSclae = Mathf.Lerp(1f, 1.05f, t);
            }
            else
            {

                t += Time.deltaTime*5f;
                fLefpSclae = Mathf.Lerp(1.05f, 1f, t);
            }

            m_MonsterSlider.transform.localScale = new Vector3(fLefpSclae, fLefpSclae, fLefpSclae);

            if (bChange == false)
            {
                if (fLefpSclae <= 1.0f)
                {
                    t = 0f;
                    bChange = true;
                }
            }
            else
            {
                if (fLefpSclae >= 1.05f)
                {
                    t = 0f;
                    bChange = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }
	public void MPUpdate()
	{
	}
	public void MPSpend()
	{
	}

	void LateUpdate() 
	{
		// The first frame only finds the player and the game camera used later by the grayscale
		// effect, then returns.
		if (target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;
			mGameCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
			return;
		}

		// Escape first closes an open share photo. Otherwise it toggles between the pause menu and
		// the game, and m_bGameExit records which state is showing.
		if (Input.GetKeyDown (KeyCode.Escape) && !m_bWorking) {
			if (GetComponent<Share> ().m_ShowSharePhoto.activeInHierarchy) {
				OnShareExit ();
				return;
			}
            if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
            {
				
                SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                SetOnPauseMenu();
            }
            else
            {
				
                SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PAUSE_TO_GAME);
            }
        }
    }


    /// <summary>
    /// A positive value shows the seconds. 0 or less disables the label component while its object
    /// stays active.
    /// </summary>
    void SetGameEndDelayTime(int fTime)
    {
        if (fTime > 0)
        {
			m_uiGameDelayTime.text = fTime.ToString();
        }
        else
        {
			m_uiGameDelayTime.enabled = false;
        }
    }

	IEnumerator OnAutoAttackCircle()
	{
        m_AutoAttackFX.gameObject.SetActive(bWorkAutoAttack);
		yield return new WaitForEndOfFrame ();
	}

    void ONMessageToNPC(object obj)
    {

    }
    

    /// <summary>
    /// Button and game-flow events sent through the base class.
    /// </summary>
    public override void OnEventBtn(GameObject obj, eID IneID)
    {
        switch (IneID)
        {
            case eID.ALL_GAME_END:
                {
                    // Boss killed: the camera zooms, controls are locked and the win screen is
                    // requested, with its own variant for explore mode.
                    DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
                    m_uiGameDelayTime.gameObject.SetActive(true);
                    ButtonUnLockGameover(false);
                    m_SkillBtns.SetActive(false);
                    m_AutoAttackBtn.SetActive(false);

                    if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
                    {
                        if (m_ExploreModeBossSlider != null)
                        {
                            m_ExploreModeBossSlider.gameObject.SetActive(false);
                        }

                        DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.EXPLORE_MODE_WIN);
                    }
                    else
                    {
                        DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.WIN);
                    }
                    
                }
                break;
            case eID.BOSS_STAGE_TALK_LAST_START:
                {
                    DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);

                    ButtonUnLockGameover(false);
                    m_SkillBtns.SetActive(false);
                    m_AutoAttackBtn.SetActive(false);
                    DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_END_TALK_START);
                }
                break;

            case eID.GAME_END_DELAY_TIME:
                {
                    // obj must carry a DHDungeonController, which supplies the end-countdown
                    // value. STAGE_BOSS shows only the countdown; other modes also zoom in and
                    // hide auto attack.
                    if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
                    {
                        m_uiGameDelayTime.gameObject.SetActive(true);

                        if (!m_uiGameDelayTime.gameObject.activeSelf)
                        {
                            m_uiGameDelayTime.gameObject.SetActive(true);
                        }

                        ButtonUnLockGameover(true);
                        SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
                    }
                    else
                    {
                        DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);

                        m_AutoAttackBtn.SetActive(false);
                        m_uiGameDelayTime.gameObject.SetActive(true);
                        if (!m_uiGameDelayTime.gameObject.activeSelf)
                        {
                            m_uiGameDelayTime.gameObject.SetActive(true);
                        }
                        ButtonUnLockGameover(true);
                        SetGameEndDelayTime(obj.GetComponent<DHDungeonController>().SendEndTime());
                    }
                }
                break;

            case eID.VICTORY_STAGE:
                // Clears skill-active flags and stops the whirlwind bar before the win UI locks
                // controls.
                m_bActive_MoveUp_ = false;
                m_bActive_Stun = false;
                m_bActive_whirwind = false;
                m_bActive_bTremor = false;

                StopCoroutine("WorkingProgrssbar_WhirlWind");
                OnGameResult(true);
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                
                OnGameRevival();
                break;
            case eID.ATTACK_WHIRL_WIND:
                StartCoroutine("WorkingProgrssbar_WhirlWind");
                break;

            case eID.ATTACK_SD_DASH_SKILL:
                StartCoroutine("SetEnegyShiledDash");
                break;
            case eID.ATTACK_SECOND_SKILL:
                StartCoroutine("SetEnegyTremor");
				// During the tutorial the tremor press also runs the facing-and-advance step.
				if (!TPlayerPrefs.GetBool("tutor_stage1", false))
				{
					PressTremorSkill ();
				}
                break;

            case eID.SKILL_POWER_SPEED_MOVE:
                StartCoroutine("SetPowerMoveUp");
                break;

            case eID.GAME_TO_PAUSE:
                {
                    Debug.Log("pause pause pause ");
                    SetOnPauseMenu();
                }
                break;
            case eID.PAUSE_TO_GAME:
                {
                    m_PauseMenu.gameObject.SetActive(false);
                    // Restores the controller type the player chose while the menu was open.
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, true);
                }
                break;

            case eID.PLAYER_DIE:
                {

                    m_bActive_MoveUp_ = false;
                    m_bActive_Stun = false;
                    m_bActive_whirwind = false;
                    m_bActive_bTremor = false;

                    // Stopping every coroutine also ends the Crack of Time timer, HP regen and
                    // the unlimited drain. OnGameRevival restarts IEnHPInCrease and the drain.
                    StopAllCoroutines();
                    StopCoroutine("WorkingProgrssbar_WhirlWind");
                    OnShowDiamond(true);
                }
                break;
            case eID.LESS_DIAMOND:
                {
                    DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.GOTO_SHOP_POPUP);
                }
                break;
            case eID.SELECTED_CONTROLER:
                {
                    m_PauseMenu.gameObject.SetActive(false);
                    m_SelectedController.gameObject.SetActive(true);
                }
                break;
            case eID.CONTROL_TO_PUASE_MENU:
                {
                    m_PauseMenu.gameObject.SetActive(true);
                    m_SelectedController.gameObject.SetActive(false);
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, false);
                }
                break;
            case eID.SELECTED_JOYSTIC:
                {

                    // The assignment inside the argument stores the choice in DHGlobal and applies
                    // it in the same call.
                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.JOYSTIC,true);
                }
                break;
            case eID.SELECTED_TOUCH:
                {

                    ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.TOUCH,false);
                }
                break;

            case eID.AUTO_ATTACK:
                // The global auto-attack flag decides the state: while it is on, the basic attack
                // is greyed and locked and the ring is shown; while it is off, they are restored.
                if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
                {

                    m_sprAttBase.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                    OnBaseAttakBtn(false);
                    bWorkAutoAttack = true;
                    StartCoroutine("OnAutoAttackCircle");
                }
                else
                {
                    m_sprAttBase.color = new Color(1.0f, 1f, 1f, 1f);
                    OnBaseAttakBtn(true);
                    bWorkAutoAttack = false;
					m_AutoAttackFX.gameObject.SetActive(false);
                }
                break;
            case eID.SHOW_MYBAG:
                break;

            case eID.UNLIMITED_MODE_START:
                {
                    // During the tutorial, taps are ignored until the tap prompt has been shown.
                    // The first accepted tap ends the tutorial, restores the controls and resumes
                    // monsters. Every accepted start then runs the drain.
                    if (!TPlayerPrefs.GetBool("tutor_stage1", false) && !m_tutorialOneTime)
                    {
                        return;
                    }
                    if (!TPlayerPrefs.GetBool("tutor_stage1", false))
                    {
                        OpenJoysticAndBaseAttack();
                        
                        CloseTutorialAll();
                        OnBaseAttakBtn(true);
                        m_SkillBtns.SetActive(true);
                        ButtonUnLockGameover(true);
                        m_AutoAttackBtn.SetActive(false);
                        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MONSTER_RESUME);
                        DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.EXPLAIN_UNLIMIT_TOUCH_END_MODE);
                    }
                    StartCoroutine("OnUnlimtModeSpentEnegy");
                }
                break;

            case eID.UPDATEA_MYASSET:
                UpdateMyAsset();
                break;
            case eID.PLAYER_EXPX2:
                {
                    m_uiEXPx2lalbel.gameObject.SetActive(true);
                }
                break;
            default:
                break;


        }
    }

    /// <summary>
    /// The payload is unboxed as int and then cast to eID; unboxing a boxed eID to its underlying
    /// int is also allowed, so posts of either type work.
    /// </summary>
    void OnMessageToUIManager(object obj)
    {
        eID eMSG = (eID)(int)obj;

        switch (eMSG)
        {
            case eID.NOTI_YOU_NEED_MANA:
                // A notice is started only if none is already showing.
                if (!Noti_MessageToPlayer.activeSelf)
                {
                    StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_NEED_MANA);
                }
                break;
            case eID.REVIVAL_PLAYER_INGAME:
                if (!Noti_MessageToPlayer.activeSelf)
                {
                    StartCoroutine("OnNotiTOPlayer", eMISSION_NAME.YOU_REVIVAL_ONCE_TIME);
                }
                break;
            case eID.GET_ITEM_INGAME:
                StartCoroutine("OnGetItem");
                break;
            case eID.GET_CRACK_OF_DIAMOND:
                StartCoroutine("OnGetCrackOfItem");
                break;
            case eID.BOSSBATTLE_TO_UI:
                StartCoroutine("OnBossBattleReady");
                break;

            case eID.BOSS_STAGE_TALK_BEGIN_END:
                StartCoroutine("OnBossTalkBeginEnd");
                break;

            case eID.BOSSBATTLE_TO_GAME:
                // Re-posts as BOSSBATTLE_TO_UI, which this same handler turns into
                // OnBossBattleReady.
                DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.BOSSBATTLE_TO_UI);
                break;

            case eID.ATTACK_WHIRL_WIND:
                StartCoroutine("MP_SpentAsWhirlWind");
                break;

            case eID.SKILL_POWER_SPEED_MOVE:
                StartCoroutine("MP_SpentPowerMoveUp");
                break;

            case eID.ATTACK_WHIRL_WIND_END:
                bWorkingSpentWhriWind = false;
                break;

            case eID.ATTACK_SD_DASH_SKILL:
                UpdateShiedDsahGauge();
                break;

            case eID.ATTACK_SECOND_SKILL:
                UpdateTremorGauge();
                break;

            case eID.GIVE_REWARD_GEM_TIMEATTACK:
                StartCoroutine("OnShowRewardOfInfinite");
                break;

            case eID.MOVE_TO_PORTAL:
                ButtonUnLockGameover(true);
                m_SkillBtns.SetActive(true);
                if (m_uiGameDelayTime != null)
                {
                    m_uiGameDelayTime.gameObject.SetActive(false);
                }
                DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_TO_PORTAL);
                break;
        }

    }

    /// <summary>
    /// Shows the last entry of fMountOfExpArr as the reward item, with the gem count, for 2 s.
    /// </summary>
    IEnumerator OnShowRewardOfInfinite()
    {
        InfinitePopupOffset.SetActive (true);
        yield return new WaitForEndOfFrame ();
        int InserItem = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count-1;
        m_item.atlas = m_item.GetComponent<DHItemEquipAtlas> ().GetAtals ((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr [InserItem].InPart);
        m_ItemLvOfColor.spriteName = DHReInforce.GetSprClassName (SingltonBase<DHGlobal>.Instance.fMountOfExpArr [InserItem].item_Grade,false);
        m_item.spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr [InserItem].Item_Name;
        m_RewardOfGem.text = "X"+SingltonBase<DHGlobal>.Instance.nCountOfGem;
		yield return new WaitForSeconds (2f);
		InfinitePopupOffset.SetActive (false);
    }

    /// <summary>
    /// Subtracts the move-up cost from current MP. "{0:F0}" rounds the text to whole points, so
    /// 79.6 shows as 80.
    /// </summary>
    IEnumerator MP_SpentPowerMoveUp()
    {
        float fInCurrentMP = 0f;
        fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;

        DHMP.fCurrentMP -= DHMP.fSpent_PowerMoveUP;
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;

        yield return new WaitForEndOfFrame();
    }

    IEnumerator MP_SpentAsWhirlWind()
    {
        float fInCurrentMP = 0f;
        bWorkingSpentWhriWind = true;

        fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;

        DHMP.fCurrentMP -= DHMP.fSpent_WhirlWind;
        m_PlayerMPtxt.text = DHMP.fCurrentMP + "/" + DHMP.fTotalMP;

        m_MP_Slider.value = fInCurrentMP;
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Ratio is taken after the spend. For example, 60 of 100 MP minus 15 leaves 45, which shows as
    /// 0.45 and "45/100". The tremor update below works the same way.
    /// </summary>
    void UpdateShiedDsahGauge()
    {
        DHMP.fCurrentMP -= DHMP.fSpent_ShieldDash;
        float fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
    }

    void UpdateTremorGauge()
    {
        DHMP.fCurrentMP -= DHMP.fSpent_Tremor;
        float fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
        m_MP_Slider.value = fInCurrentMP;
        m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
    }

	/// <summary>
	/// Pops the item icon from scale 2 to 1 over 0.25 s and counts one pickup, then turns the
	/// TweenScale off again.
	/// </summary>
	IEnumerator OnGetItem()
	{
		m_FX_GetItem.SetActive (true);

		TweenScale tsc = m_FX_Sprite.GetComponent<TweenScale>();
		tsc.enabled = true;
		m_FX_Sprite.transform.localScale = new Vector3 (2f, 2f, 2f);
		TweenScale.Begin(m_FX_Sprite.gameObject, 0.25f, new Vector3(1f,1f,1f));

		CurrentItemTotal++;
		m_uiItemMount.text = CurrentItemTotal.ToString ();

		yield return new WaitForSeconds(0.25f);
		m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
	}

	/// <summary>
	/// Crack diamonds are saved at once: the stored count is read, incremented and written back, so
	/// 7 becomes 8 both in prefs and on the label.
	/// </summary>
	IEnumerator OnGetCrackOfItem()
	{
		m_FX_GetItem.SetActive (true);

		TweenScale tsc = m_FX_Sprite.GetComponent<TweenScale>();
		tsc.enabled = true;
		m_FX_Sprite.transform.localScale = new Vector3 (2f, 2f, 2f);
		TweenScale.Begin(m_FX_Sprite.gameObject, 0.25f, new Vector3(1f,1f,1f));
		CurrentItemTotal = TPlayerPrefs.GetInt ("crackdiamond", 0);
        Debug.Log("iCrackOfDiamond:" +CurrentItemTotal);
        CurrentItemTotal = CurrentItemTotal + 1;


		TPlayerPrefs.SetInt ("crackdiamond", CurrentItemTotal);

        Debug.Log("crackdiamond:" + TPlayerPrefs.GetInt("crackdiamond", 0));


		m_uiItemMount.text = CurrentItemTotal.ToString ();

		yield return new WaitForSeconds(0.25f);
		m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
	}

    /// <summary>
    /// Runs after the boss talk: it restores the controls that OnBossBattleReady hid, restarts
    /// hard-AI equipment and lets the gauge drain resume.
    /// </summary>
    IEnumerator OnBossTalkBeginEnd()
    {
        yield return new WaitForEndOfFrame();
        m_SkillBtns.SetActive(true);

        if (m_bAutoModeUse)
        {
            m_AutoAttackBtn.SetActive(true);
        }

        m_PauseBtn.SetActive(true);
        ButtonUnLockGameover(true);
        m_ItemInfos.SetActive(true);
        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
        m_bMonsterSlider_Rest = false;
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
    }

    /// <summary>
    /// Freezes the gauge drain, hides the controls and arrows and shows the boss title for 3.8 s.
    /// STAGE_BOSS then hands over to a talk, which ends in OnBossTalkBeginEnd; other modes restore
    /// the controls here.
    /// </summary>
    IEnumerator OnBossBattleReady()
    {
        m_bMonsterSlider_Rest = true;
        m_SkillBtns.SetActive(false);
        m_AutoAttackBtn.SetActive(false);
        m_PauseBtn.SetActive(false);
        ButtonUnLockGameover(false);
        m_ItemInfos.SetActive(false);
        m_DiamondInfo.SetActive(false);
        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager",eID.HARD_AI_EQUIPMET_STOP);
        m_BossBattleTitle.SetActive(true);
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_UI);
        for (int i = 0; i < m_spriteArrow.Length; ++i)
        {
            m_spriteArrow[i].SetActive(false);
        }

        yield return new WaitForSeconds(3.8f);
        m_BossBattleTitle.SetActive(false);
        DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager",eID.MAIN_CAMERA);
        
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
        {
            DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_BEGIN);
        }
        else
        {
            
            yield return new WaitForEndOfFrame();
            m_SkillBtns.SetActive(true);
            if (m_bAutoModeUse)
            {
                m_AutoAttackBtn.SetActive(true);
            }
            m_PauseBtn.SetActive(true);
            ButtonUnLockGameover(true);
            m_ItemInfos.SetActive(true);
            DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
            m_bMonsterSlider_Rest = false;
        }

    }
	/// <summary>
	/// Redraws the player EXP bar with the level capped at 40 for the table lookup, then updates
	/// pet EXP.
	/// </summary>
	void UpdateExpPlayerAndPet()
	{
		float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)(DHGlobal.g_CurrentPlayerIndex)].iEXP;
		int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo [(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel;
        if (iLevel > 40)
        {
            iLevel = 40;
        }
		float fNeedexp = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;

		float fValue = fExp / fNeedexp;

		m_PlayerExptxt.text = fExp + "/" + fNeedexp;
		m_Exp_Slider.value = fValue;

		UpdatePetExp ();
	}

    /// <summary>
    /// Turns auto mode back on through a player message 0.5 s after start.
    /// </summary>
    IEnumerator OnAutoButtonPush()
    {
        yield return new WaitForSeconds(0.5f);
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ON_AUTO_MODE_AUTOMATICALLY);
    }

    public override void OnEventGauge(GameObject obj, eID IneID)
    {
        switch (IneID)
        {
            // Crack of Time counts the kill and adds 2 s with the bonus effect; explore mode only
            // counts the kill.
            case eID.MONSTER_DIE:
				if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
                {
                    SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
                    SingltonBase<DHGlobal>.Instance.m_CountOfReset++;
                    iCrackOfTime += 2;
                    StartCoroutine("OnStartCrackOfTimeAddtimeFX");
                }
                else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
                {
                    SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
                }
			{
				float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo [(int)(DHGlobal.g_CurrentPlayerIndex)].iEXP;
				int iLevel = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo [(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel;
                if(iLevel >40)
                {
                    iLevel = 40;
                }
				float fNeedexp = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable [iLevel].fNeed_EXP;

				float fValue = fExp / fNeedexp;
				UpdatePetExp ();

				// At or under the requirement the bar updates and the gauge gains 0.2. For
				// example, 380 of 400 gives 0.95. Over the requirement the player levels up: 430
				// of 400 carries 30 into the new level.
				if (fValue <= 1f) {
					m_PlayerExptxt.text = fExp + "/" + fNeedexp;
					m_Exp_Slider.value = fValue;

                    // This return leaves the whole handler, so the gauge is skipped while the flag
                    // is set.
                    if (m_bMonsterGaugeWorking)
                    {
                        return;
                    }

					MonsterGauge (0.2f);
				} else {
					onEventController (gameObject, eID.EFFECT_LEVELUP);
					m_NumEffect.OnSetNumEffectByType (100, PNGNumEffect.NumType.LELVEL_UP, mPos);

					// Carry-over EXP is never negative. After SetLevelUp, HP and MP are refilled,
					// the EXP bar is redrawn with the carry-over, and skills are refreshed for the
					// new level.
					float fLvUPEXP = fExp - fNeedexp;
					if (fLvUPEXP <= 0f) {
						fLvUPEXP = 0f;
					}
					SingltonBase<DHGlobal>.Instance.SetLevelUp ((int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo [(int)(DHGlobal.g_CurrentPlayerIndex)].iLevel,(int)fLvUPEXP);
					OnPlayerHPReset ();
					OnPlayerMPReset ();
					OnPlayerExpReset ((int)fLvUPEXP);
					ReFreshSkillActiveState ();
					OpenSkill ();
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
					TPlayerPrefs.SetBool ("LvDone",true);
				}
			}
                break;
        }
    }

    /// <summary>
    /// Shows a skill-name caption for 1.2 s. Stopping OnShowMsg first makes a new press restart the
    /// timer instead of being hidden early by the previous one.
    /// </summary>
    public override void onEventUI(GameObject obj, eID IneID)
    {
        switch (IneID)
        {
            case eID.ATTACK_HOR_RIGHT:
                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "기본 베기");
                break;
            case eID.ATTACK_HOR_LEFT_HAND:
                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "램던-왼손으로 베기");
                break;
            case eID.ATTACK_WHIRL_WIND:
                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "윙 윈드-기술");
                break;
            case eID.ATTACK_SD_DASH_SKILL:
                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "점프 강타 -기술");
                break;
            case eID.ATTACK_SECOND_SKILL:
                StopCoroutine("OnShowMsg");
                StartCoroutine("OnShowMsg", "대지 강타  -기술");
                break;
        }
    }

    /// <summary>
    /// true unlocks play: the joystick leaves its game-over state, the buttons unlock and the basic
    /// attack collider is enabled. false reverses all three. SetGameOver takes the opposite value.
    /// </summary>
    void ButtonUnLockGameover(bool istrue)
	{
		m_Joystic.GetComponent<BWJoystics>().SetGameOver(!istrue);
		OnButtonLock(istrue);
		OnBaseAttakBtn(istrue);
	}

	void OnBaseAttakBtn(bool istrue)
	{
		m_Attack_Basic.GetComponent<Collider> ().enabled = istrue;
	}

	/// <summary>
	/// Shares the EXP×2 label for the caption and clears it when it hides.
	/// </summary>
	IEnumerator OnShowMsg(string str)
	{
		m_uiEXPx2lalbel.text = str;
		m_UILabelBoard.SetActive (true);
		yield return new WaitForSeconds (1.2f);
		m_uiEXPx2lalbel.text = string.Empty;
		m_UILabelBoard.SetActive (false);
	}

    /// <summary>
    /// order must be below 10. Arrows appear only while the pause button is active in the
    /// hierarchy, that is during normal play, and point by an angle built from z then x, the
    /// reverse order of the facing code.
    /// </summary>
    public override void OnPositionEnemy(Vector3 Invec,int order, bool InShow)
    {
        if (order >= 10)
        {
            Debug.LogError("Over Flow");
            return;
        }

        if(InShow)
        {
            if(!m_PauseBtn.activeInHierarchy)
            {
                return;
            }
            if (!m_spriteArrow[order].activeSelf)
            {
                m_spriteArrow[order].SetActive(true);
            }
            m_spriteArrow[order].transform.rotation = Quaternion.Euler(0f,0f,DHUtility.getAngle(0f,0f,Invec.z,Invec.x));
        }
        else
        {
             m_spriteArrow[order].SetActive(false);
        }
    }

	void GoToMyBag()
	{

	}

	/// <summary>
	/// The payload is an int cast to eMISSION_NAME. It plays the level-up effect, stores the reward
	/// mail and shows the popup. Day, week and month clears also notify the server with 1, 2 and 3.
	/// </summary>
	void MissionComplete(object obj)
	{
        eMISSION_NAME eIndex = (eMISSION_NAME)(int)obj;

        string strContent = null;
        onEventController(gameObject, eID.EFFECT_LEVELUP);

        strContent = m_BWMissionLoadText.GetList(eIndex);

        int iCurrentPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        DHPostOfficeUtil.OnStoreRewardMailBox(eIndex);
        StartCoroutine("EIShowMIssionUI", strContent);

        if (eIndex == eMISSION_NAME.DayMission_Clear)
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
        }
        else if (eIndex == eMISSION_NAME.WeekMission_Clear)
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
        }
        else if (eIndex == eMISSION_NAME.Month_Mission_Clear)
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
        }
    }

    /// <summary>
    /// Fades the title and content in over 1 s, holds them for 1 s, then fades them out over 1 s.
    /// Mathf.Lerp clamps its factor to 1, so a long frame cannot overshoot.
    /// </summary>
    IEnumerator EIShowMIssionUI(string msg)
	{
        m_UIMission.SetActive(true);
        yield return new WaitForEndOfFrame();

        float fAlpha = 0f;
        float fTime = 0f;

        float fShowTime = Time.time + 1f;

        m_MissionTitle.text = m_dhInGameLoadText.GetList(eInGame.MISSION_TITLE);
        m_MissionContent.text = msg;

        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);

        //ShowAlpha
        while (fShowTime - Time.time > 0f)
        {
            fAlpha = Mathf.Lerp(0f, 1.0f, fTime += Time.deltaTime);
            m_MissionTitle.alpha = fAlpha;
            m_MissionContent.alpha = fAlpha;
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1f);

        //HideAlpha
        fAlpha = 1f;
        fTime = 0f;
        fShowTime = Time.time + 1f;

        while (fShowTime - Time.time > 0f)
        {
            fAlpha = Mathf.Lerp(1f, 0f, fTime += Time.deltaTime);
            m_MissionTitle.alpha = fAlpha;
            m_MissionContent.alpha = fAlpha;
            yield return new WaitForEndOfFrame();
        }
        m_UIMission.SetActive(false);
    }

}
