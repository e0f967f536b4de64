/*
 * Runs the in-game HUD for a dungeon run. It fills health, mana, experience, pet and companion
 * bars from the shared DHGlobal state, and it reacts to named notifications and button events by
 * toggling controls and starting timed coroutines. OnStart sets up the HUD for the current game
 * mode and registers the listeners and observers that OnExitDestroy removes. Many steps run as
 * coroutines started by name, so StopCoroutine with the same name, or StopAllCoroutines, can end
 * them. Monster kills feed player experience, pet experience and a gauge that starts a timed
 * unlimited mode once full; OnGameResult ends the run as a win or a loss.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using UnityEngine;

public class DHUIManager : BWUIManagerBase
{
	public UISprite m_sprTimeAtkReward;

	public GameObject LoadingBarCircle;

	/// <summary>
	/// Set once the pet's HP bar reaches zero, so OnPetDie is posted only once. It also stops later
	/// pet HP, experience and level refreshes.
	/// </summary>
	private bool bPetDie;

	/// <summary>
	/// Set once the first companion's HP bar reaches zero, so its OnPlayerAIDie notification is
	/// posted only once.
	/// </summary>
	private bool bPlayerAI1Die;

	private bool bPlayerAI2Die;

	/// <summary>
	/// Set to true by MP_SpentAsWhirlWind and cleared by the ATTACK_WHIRL_WIND_END message; OnStart
	/// also resets it.
	/// </summary>
	private bool bWorkingSpentWhriWind;

	public InGameTalk m_InGameTalk;

	public GameObject m_UIMission;

	public UILabel m_MissionTitle;

	public UILabel m_MissionContent;

	public GameObject m_objBossTalk_SKipButton;

	public UISlider m_sliderPlayerAI1HP;

	public UISlider m_sliderPlayerAI2HP;

	public UILabel m_StartCount_CrackOftime;

	public UILabel m_GameTime_CrackOfTime;

	public GameObject m_GameTime_CrackOfTimeFX;

	public UILabel m_KillCount;

	public GameObject m_GameOfTimeKillCount;

	/// <summary>
	/// Guard for OnStartCrackOfTimeAddtimeFX. While one scale pulse of the timer label is running,
	/// a new call skips the pulse.
	/// </summary>
	protected bool isWorkdingTimeOfCrack;

	public Vector3[] m_PlayerPosion;

	public GameObject tempObject;

	public Transform m_PointEffect;

	public GameObject m_ItemInfos;

	public UISprite m_sprItem;

	public GameObject m_DiamondInfo;

	public Transform m_AutoAttackFX;

	private UISprite m_sprAttBase;

	public UISprite m_uiSprite;

	public GameObject m_TouchFX;

	public UISlider m_MonsterSlider;

	public Transform m_BackGroundTrans;

	public UISlider m_Exp_Slider;

	public UILabel m_PlayerExptxt;

	public UILabel m_UILevelShow;

	/// <summary>
	/// Maximum pet health, read when the HUD starts or the pet levels up. It is the denominator of
	/// the pet HP bar, so the bar reads current health divided by this value.
	/// </summary>
	public float staticPetHP;

	/// <summary>
	/// Maximum HP of the second companion, taken from PlayerLists[1] at setup and used as the
	/// denominator of its HP bar.
	/// </summary>
	public float staticPlayerHP2;

	/// <summary>
	/// Maximum HP of the first companion, taken from PlayerLists[0] at setup and used as the
	/// denominator of its HP bar.
	/// </summary>
	public float staticPlayerHP1;

	/// <summary>
	/// Experience needed for the current player level, read from WarriorInfoTable. It is used as
	/// the denominator of the EXP bar.
	/// </summary>
	public float staticPlayerEXP;

	/// <summary>
	/// The object tagged Player. LateUpdate looks it up while the field is null and uses its layer
	/// to find the game camera.
	/// </summary>
	public Transform target;

	private bool mVisible = true;

	private Transform mTrans;

	/// <summary>
	/// The camera that renders the player, found in LateUpdate. OnGameResult and OnGameRevival turn
	/// its GrayscaleEffect on and off through this field.
	/// </summary>
	private Camera mGameCam;

	private Camera mUICam;

	private Vector3 mPos;

	public GameObject m_UILabelBoard;

	public UILabel m_uiEXPx2lalbel;

	public UILabel m_uiGoldCoin;

	public UILabel m_uiDiamond;

	public UILabel m_uiItemMount;

	public UILabel m_uiGameDelayTime;

	public Transform m_SelectedController;

	public UISprite m_PlayerAI_Face1;

	public UISprite m_PlayerAI_Face2;

	public UILabel m_uilabelName1;

	public UILabel m_uilabelName2;

	public GameObject m_PlayerAIRootA;

	public GameObject m_PlayerAIRootB;

	private PNGNumEffect m_NumEffect;

	public GameObject m_SkillBtns;

	public GameObject m_ResultBoard;

	public GameObject m_BossBattleTitle;

	/// <summary>
	/// True after the player's HP hits zero or a loss is reported. It blocks further HP updates and
	/// ends the timed-mode loop; OnGameRevival clears it.
	/// </summary>
	private bool bPlayerDie;

	/// <summary>
	/// Gold saved in ObscuredPrefs under mygold. The label shows this value plus
	/// DHGlobal.InGameTempGoldCoin, the gold picked up during the run.
	/// </summary>
	protected int CurrentGoldCoin;

	/// <summary>
	/// Item counter shown in m_uiItemMount. In normal stages it counts pickups up to 5; in pet
	/// exploration it mirrors the saved crackdiamond total.
	/// </summary>
	protected int CurrentItemTotal;

	public GameObject m_FX_GetItem;

	public GameObject m_FX_Sprite;

	public GameObject m_PauseBtn;

	public GameObject m_PopUpCritical;

	/// <summary>
	/// Enemy direction arrows, picked by the order argument of OnPositionEnemy. That method rejects
	/// orders of 10 and above.
	/// </summary>
	public GameObject[] m_spriteArrow;

	public GameObject InfinitePopupOffset;

	public UISprite m_ItemLvOfColor;

	public UISprite m_item;

	public UILabel m_RewardOfGem;

	public GameObject m_objTalkManager;

	protected float DefaultSubWarriorHP = 10f;

	protected float DefaultHealerHP = 10f;

	private ePlayerAI_UNIQUE m_ePlayerAI_UNIQUE;

	/// <summary>
	/// Seconds left in the timed mode. It starts at 90 and is counted down once per accumulated
	/// second by OnStartCrackOfTime.
	/// </summary>
	protected int iCrackOfTime = 90;

	/// <summary>
	/// True while the OnUnlimitModeWorking pulse loop runs. OnUnlimtModeSpentEnegy clears it, which
	/// ends that loop, and a second pulse cannot start while it is set.
	/// </summary>
	private bool m_bStopUnlimitNotic;

	private bool bWorkAutoAttack;

	/// <summary>
	/// While true, monster kills do not add to the unlimited-mode gauge. OnStart sets it to false.
	/// </summary>
	private bool m_bMonsterGaugeWorking;

	/// <summary>
	/// Closes the share screen. Outside the menu scene it first sets time scale back to 1, undoing
	/// the pause that IEShareEvent applied.
	/// </summary>
	private void OnShareExit()
	{
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			Time.timeScale = 1f;
		}
		GetComponent<Share>().OnExit();
	}

	/// <summary>
	/// Every listener and observer name that OnStart registers is removed here, so this object
	/// receives no callbacks after it is torn down. Any name added in OnStart needs a matching
	/// removal here.
	/// </summary>
	protected override void OnExitDestroy()
	{
		LVEventListener.RemoveListener("OnShareEvent", this);
		LVEventListener.RemoveListener("OnShare", this);
		LVEventListener.RemoveListener("OnShareExit", this);
		LVEventListener.RemoveListener("OnAddPotion", this);
		LVEventListener.RemoveListener("OnAddMana", this);
		LVEventListener.RemoveListener("OnSkipBossTalk", this);
		DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerAIHPUI");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPetHPUI");
		DHNotificationCenter.instance.RemoveObserver(this, "ONMessageToNPC");
		DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
		DHNotificationCenter.instance.RemoveObserver(this, "MissionComplete");
		DHNotificationCenter.instance.RemoveObserver(this, "OnPlayerGoldCoin");
		DHNotificationCenter.instance.RemoveObserver(this, "OnEnemyGhost");
		DHNotificationCenter.instance.RemoveObserver(this, "OnCritical");
		m_dhInGameLoadText = null;
	}

	/// <summary>
	/// Sets up the HUD for one run. It resets the skill and game-over flags, caches the skill icon
	/// sprites, fills the HP, MP and EXP bars, registers for events, and then shows or hides
	/// widgets by game mode.
	/// </summary>
	protected override void OnStart()
	{
		m_dhInGameLoadText = GetComponent<DHInGameLoadText>();
		OnAutoModeUsed();
		if (m_uiGameDelayTime != null)
		{
			m_uiGameDelayTime.gameObject.SetActive(false);
		}
		bWorkingSpentWhriWind = false;
		bUIGameOver = false;
		m_bActive_MoveUp_ = false;
		m_bActive_Stun = false;
		m_bActive_whirwind = false;
		m_bActive_bTremor = false;
		m_SkillBtns.SetActive(true);
		m_PauseBtn.SetActive(true);
		m_ItemInfos.SetActive(true);
		m_DiamondInfo.SetActive(false);
		m_AutoAttackFX.gameObject.SetActive(false);
		m_FX_GetItem.SetActive(false);
		m_FX_Sprite.SetActive(true);
		if (m_PopUpCritical != null)
		{
			m_PopUpCritical.SetActive(false);
		}
		// The basic-attack sprite is cached before ButtonUnLockGameover(true) runs, and the other
		// four skill sprites right after it. Each is the first message object of the button's
		// DHUIButtonMessage.
		m_sprAttBase = m_Attack_Basic.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		ButtonUnLockGameover(true);
		m_sprAttTremor = m_Attack_LandTremor.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		m_sprAttWhile = m_Attack_Whilwing.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		m_sprAttShield = m_Attack_shield.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		m_sprPowerMoveUp = m_PowerMoveUp_BTN.GetComponent<DHUIButtonMessage>().m_objMessage[0].GetComponent<UISprite>();
		OnSkillOpenCheck(true);
		mTrans = base.transform;
		m_bMonsterGaugeWorking = false;
		mUICam = NGUITools.FindCameraForLayer(base.gameObject.layer);
		m_BossBattleTitle.SetActive(false);
		m_PauseMenu.gameObject.SetActive(false);
		m_SelectedController.gameObject.SetActive(false);
		m_uiEXPx2lalbel.gameObject.SetActive(false);
		m_GameTime_CrackOfTimeFX.SetActive(false);
		if (m_NumEffect == null)
		{
			m_NumEffect = m_PointEffect.gameObject.GetComponent<PNGNumEffect>();
		}
		// DHMP must be set up before OnPlayerMPReset reads its current and total MP values for the
		// label.
		SetMP();
		SetSlider();
		UpdatePlayerLevel();
		OnPlayerHPReset();
		OnPlayerMPReset();
		// The EXP bar shows current experience divided by the experience needed for this level.
		// For example, 150 of 600 needed gives 0.25 and the label "150/600".
		int iLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
		int iExp = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP;
		float fExp = iExp;
		m_UILevelShow.text = iLevel.ToString();
		staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
		float value = fExp / staticPlayerEXP;
		m_PlayerExptxt.text = iExp + "/" + staticPlayerEXP;
		m_Exp_Slider.value = value;
		LoadingBarCircle.SetActive(false);
		// Pet HP is read only when the player owns at least one pet. The value read here becomes
		// the pet bar's maximum, so the bar starts full.
		if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
		{
			staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
			UpdatePetHP();
			UpdateExpPlayerAndPet();
		}
		// Each name registered here is removed again in OnExitDestroy.
		LVEventListener.AddListener("OnShareEvent", this);
		LVEventListener.AddListener("OnShare", this);
		LVEventListener.AddListener("OnShareExit", this);
		LVEventListener.AddListener("OnAddPotion", this);
		LVEventListener.AddListener("OnAddMana", this);
		LVEventListener.AddListener("OnSkipBossTalk", this);
		DHNotificationCenter.instance.AddObserver(this, OnPlayerAIHPUI, "OnPlayerAIHPUI");
		DHNotificationCenter.instance.AddObserver(this, ONMessageToNPC, "ONMessageToNPC");
		DHNotificationCenter.instance.AddObserver(this, OnMessageToUIManager, "OnMessageToUIManager");
		DHNotificationCenter.instance.AddObserver(this, MissionComplete, "MissionComplete");
		DHNotificationCenter.instance.AddObserver(this, OnPetHPUI, "OnPetHPUI");
		DHNotificationCenter.instance.AddObserver(this, OnPlayerGoldCoin, "OnPlayerGoldCoin");
		DHNotificationCenter.instance.AddObserver(this, OnEnemyGhost, "OnEnemyGhost");
		DHNotificationCenter.instance.AddObserver(this, OnCritical, "OnCritical");
		bPetDie = false;
		// PvP hides the pet panel and skips DefaultData. Every other mode loads gold and pet
		// display data through DefaultData.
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
		for (int i = 0; i < m_spriteArrow.Length; i++)
		{
			m_spriteArrow[i].SetActive(false);
		}
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
		CurrentItemTotal = 0;
		// Timed mode hides the auto button and item panel, shows the saved gem count, and starts
		// the countdown coroutine that runs the whole 90-second round.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			m_GameOfTimeKillCount.SetActive(true);
			m_AutoAttackBtn.SetActive(false);
			m_StartCount_CrackOftime.gameObject.SetActive(true);
			m_GameTime_CrackOfTime.gameObject.SetActive(true);
			m_ItemInfos.SetActive(false);
			m_DiamondInfo.SetActive(true);
			OnShowDiamond(bInPlayerDie: true);
			m_GameTime_CrackOfTime.text = "01:30  Sec";
			StartCoroutine("OnStartCrackOfTime");
		}
		else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
		{
			m_GameOfTimeKillCount.SetActive(false);
			m_StartCount_CrackOftime.gameObject.SetActive(false);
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
			m_StartCount_CrackOftime.gameObject.SetActive(false);
			m_GameTime_CrackOfTime.gameObject.SetActive(false);
			m_sprItem.spriteName = "pocket";
		}
		m_TouchFX.SetActive(false);
		InfinitePopupOffset.SetActive(false);
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			m_objTalkManager.SetActive(true);
			m_objTalkManager.GetComponent<DHBossStageTalkBase>().SetPressAnyTxt(m_dhInGameLoadText.GetList(eInGame.TOUCH_TO_SCREEN));
		}
		else
		{
			m_objTalkManager.SetActive(false);
		}
		// Normal and boss stages show the auto-attack button only when auto mode is allowed. If
		// auto was used before, it is switched back on after a short delay.
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE || SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			TPlayerPrefs.SetBool("from_stage", true);
			if (m_bAutoModeUse)
			{
				m_AutoAttackBtn.SetActive(true);
				if (TPlayerPrefs.GetBool("useAutoBefore", false))
				{
					StartCoroutine("OnAutoButtonPush");
				}
			}
			else
			{
				m_AutoAttackBtn.SetActive(false);
			}
		}
		m_UIMission.SetActive(false);
		Noti_MessageToPlayer.SetActive(false);
		m_objBossTalk_SKipButton.SetActive(false);
		// SettingSingleBossRaid must run after the common setup, because it shows or hides the
		// companion widgets by mode.
		SettingSingleBossRaid();
		// At a saved level of 40 or more, the EXP bar is hidden; 40 is also the cap that the
		// experience code clamps to.
		if (ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex) >= 40)
		{
			m_Exp_Slider.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Waits half a second, then asks the player to switch auto mode on.
	/// </summary>
	private IEnumerator OnAutoButtonPush()
	{
		yield return new WaitForSeconds(0.5f);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.ON_AUTO_MODE_AUTOMATICALLY);
	}

	/// <summary>
	/// Takes the screenshot, waits, then opens the share popup, and only then sets time scale to 0.
	/// WaitForSeconds runs on scaled time, so pausing any earlier would stall the coroutine at its
	/// own waits.
	/// </summary>
	private IEnumerator IEShareEvent()
	{
		GetComponent<Share>().ScreenShot();
		yield return new WaitForSeconds(0.2f);
		GetComponent<Share>().OnShowSharePopUp();
		yield return new WaitForSeconds(0.2f);
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			Time.timeScale = 0f;
		}
	}

	private void OnShareEvent()
	{
		StartCoroutine("IEShareEvent");
	}

	private void OnShare()
	{
		GetComponent<Share>().GotoScreenShot();
	}

	protected override void OnRewardAds_Button()
	{
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.REVIVAL_PLAYER_INGAME);
	}

	protected override void OnGoldReward()
	{
		DHNotificationCenter.instance.PostNotification("OnUnityAdStart", eID.ADS_GOLD_TWICE_REWARD);
	}

	/// <summary>
	/// Reads the four active skill levels from ObscuredPrefs. For each learned skill whose icon is
	/// not yet full, it restarts the refill coroutine by name; it does the same for a draining
	/// unlimited gauge and for partly empty HP and MP bottles.
	/// </summary>
	private void OnEnable()
	{
		Skill1_LV_Tremor = ObscuredPrefs.GetInt("act_skill_1");
		Skill2_LV_WhrilWind = ObscuredPrefs.GetInt("act_skill_2");
		Skill3_LV_ShieldStun = ObscuredPrefs.GetInt("act_skill_3");
		Skill4_LV_SpeedMoveUp = ObscuredPrefs.GetInt("act_skill_4");
		StartCoroutine("IEnHPInCrease");
		if (m_bSuperUnlimitWorking && m_MonsterSlider.value < 1f)
		{
			StartCoroutine("OnUnlimtModeSpentEnegy");
		}
		// The sprite null checks skip skills whose icon has not yet been cached by OnStart. A
		// level of 0 means the skill is not learned, so no refill is started for it.
		if (m_sprAttShield != null && Skill3_LV_ShieldStun > 0 && m_sprAttShield.fillAmount < 1f)
		{
			StartCoroutine("SetEnegyShiledDash");
		}
		if (m_sprPowerMoveUp != null && Skill4_LV_SpeedMoveUp > 0 && m_sprPowerMoveUp.fillAmount < 1f)
		{
			StartCoroutine("SetPowerMoveUp");
		}
		if (m_sprAttTremor != null && Skill1_LV_Tremor > 0 && m_sprAttTremor.fillAmount < 1f)
		{
			StartCoroutine("SetEnegyTremor");
		}
		if (m_sprAttWhile != null && m_sprAttWhile.fillAmount < 1f && Skill2_LV_WhrilWind > 0)
		{
			StartCoroutine("WorkingProgrssbar_WhirlWind");
		}
		if (m_MP_Bottle.fillAmount < 1f)
		{
			StartCoroutine("IEMP_BottleFill");
		}
		if (m_HP_Bottle.fillAmount < 1f)
		{
			StartCoroutine("IEHP_BottleFill");
		}
	}

	/// <summary>
	/// In single boss raid mode, shows the two companion panels and fills in their helmet face,
	/// name and HP. It reads the first two PlayerLists entries and returns early when that list is
	/// empty. In every other mode it hides those panels.
	/// </summary>
	private void SettingSingleBossRaid()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0)
			{
				return;
			}
			m_PlayerAIRootA.SetActive(true);
			m_PlayerAIRootB.SetActive(true);
			m_uilabelName1.gameObject.SetActive(true);
			m_uilabelName2.gameObject.SetActive(true);
			m_sliderPlayerAI1HP.gameObject.SetActive(true);
			m_sliderPlayerAI2HP.gameObject.SetActive(true);
			int helmetLV = SingltonBase<DHGlobal>.Instance.PlayerLists[0].HelmetLV;
			int helmetLV2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].HelmetLV;
			int playrname = SingltonBase<DHGlobal>.Instance.PlayerLists[0].playrname;
			int playrname2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].playrname;
			staticPlayerHP1 = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP;
			staticPlayerHP2 = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP;
			// A helmet level of 0 or less shows the NONE sprite. Otherwise the helmet table entry
			// for that level supplies the sprite name.
			if (helmetLV <= 0)
			{
				m_PlayerAI_Face1.spriteName = "NONE";
			}
			else
			{
				m_PlayerAI_Face1.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[helmetLV].strUIName;
			}
			if (helmetLV2 <= 0)
			{
				m_PlayerAI_Face2.spriteName = "NONE";
			}
			else
			{
				m_PlayerAI_Face2.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[helmetLV2].strUIName;
			}
			// Companions not loaded from server data take their name from the client name table;
			// server ones use their stored player name. Either way the label is "Lv:" plus the
			// level, a line break, then the name.
			if (!SingltonBase<DHGlobal>.Instance.PlayerLists[0].bFromServerData)
			{
				m_uilabelName1.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[playrname].name;
			}
			else
			{
				m_uilabelName1.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].PlayerLv + "\n" + SingltonBase<DHGlobal>.Instance.PlayerLists[0].strPlayerName;
			}
			if (!SingltonBase<DHGlobal>.Instance.PlayerLists[1].bFromServerData)
			{
				m_uilabelName2.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv + "\n" + DHGlobal.s_ScriptCSVPool.ClientNameTable[playrname2].name;
			}
			else
			{
				m_uilabelName2.text = "Lv:" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].PlayerLv + "\n" + SingltonBase<DHGlobal>.Instance.PlayerLists[1].strPlayerName;
			}
			UpdatePlayerAIHP();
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

	/// <summary>
	/// Runs the timed mode. During a 4-second lead-in the controls are locked and the count label
	/// ticks down. The 90-second round then runs until time is up or the player dies, and finally
	/// OnGameResult ends it.
	/// </summary>
	private IEnumerator OnStartCrackOfTime()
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
		// Each time the counted frame time passes one second, whole seconds are taken off iTime.
		// The label therefore reads about 3, 2, 1, and a count sound is posted on each tick and
		// once more at the end.
		while (fTime - Time.time > 0f)
		{
			ft += Time.deltaTime;
			if (ft > 1f)
			{
				iTime -= (int)ft;
				m_StartCount_CrackOftime.text = iTime.ToString();
				ft = 0f;
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CRACK_OF_TIME_COUNT);
			}
			yield return new WaitForEndOfFrame();
		}
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CRACK_OF_TIME_COUNT);
		m_StartCount_CrackOftime.gameObject.SetActive(false);
		m_Joystic.SetActive(true);
		m_KillCount.enabled = true;
		m_PauseBtn.SetActive(true);
		ButtonUnLockGameover(true);
		m_SkillBtns.SetActive(true);
		iCrackOfTime = 90;
		m_GameTime_CrackOfTime.text = "01:30  Sec";
		DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACK_OF_TIME_START);
		ft = 0f;
		float fScale = 1f;
		float fScaleTime = 0f;
		// The loop also exits when bPlayerDie is set, so a death during the round goes to the loss
		// branch below.
		while (iCrackOfTime > 0 && !bPlayerDie)
		{
			ft += Time.deltaTime;
			if (ft > 1f)
			{
				iCrackOfTime -= (int)ft;
				// The remaining seconds are split into minutes and seconds. For example, 75 gives
				// "01:15  Sec" and 45 gives "00:45  Sec".
				int min = iCrackOfTime / 60;
				int sec = iCrackOfTime % 60;
				if (min > 0)
				{
					m_GameTime_CrackOfTime.text = min.ToString("00") + ":" + sec.ToString("00") + "  Sec";
				}
				else
				{
					m_GameTime_CrackOfTime.text = "00:" + sec.ToString("00") + "  Sec";
				}
				ft = 0f;
				if (iCrackOfTime > 10)
				{
					m_GameTime_CrackOfTime.color = Color.white;
				}
				else
				{
					m_GameTime_CrackOfTime.color = Color.red;
				}
				m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString();
			}
			// In the last 10 seconds the label turns red and pulses. Its scale eases from 2 down
			// to 1 over half a second, since fScaleTime grows by twice the frame time, and then
			// the pulse starts again.
			if (iCrackOfTime <= 10)
			{
				m_GameTime_CrackOfTime.gameObject.transform.localScale = new Vector3(fScale, fScale, fScale);
				fScale = Mathf.Lerp(2f, 1f, fScaleTime += Time.deltaTime * 2f);
				if (fScale <= 1f)
				{
					fScaleTime = 0f;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		// Only a round that ran out of time with the player alive counts as a win. Any other exit
		// marks the player dead and reports a loss.
		if (!bPlayerDie && iCrackOfTime <= 0)
		{
			OnGameResult(true);
		}
		else
		{
			bPlayerDie = true;
			OnGameResult(false);
		}
		// For 1.5 more seconds the kill count label is refreshed every 0.25 seconds, so kills that
		// land right at the end still show.
		ft = Time.time + 1.5f;
		while (ft - Time.time > 0f)
		{
			m_KillCount.text = "Kill Count:" + SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill.ToString();
			yield return new WaitForSeconds(0.25f);
		}
	}

	/// <summary>
	/// Per-kill feedback in the timed mode. It scales the timer label to 2, turns on its effect,
	/// and eases the scale back toward 1 over half a second. The isWorkdingTimeOfCrack guard drops
	/// calls that arrive while a pulse is running.
	/// </summary>
	private IEnumerator OnStartCrackOfTimeAddtimeFX()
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
				fScale = Mathf.Lerp(2f, 1f, ft += Time.deltaTime * 2f);
				m_GameTime_CrackOfTime.transform.localScale = new Vector3(fScale, fScale, fScale);
				yield return new WaitForEndOfFrame();
			}
			isWorkdingTimeOfCrack = false;
		}
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Sets the current character's HP to the full value from DHCharacterInfo and makes that the HP
	/// bar maximum, so the bar reads 1. The potion label shows the count out of 5.
	/// </summary>
	private void OnPlayerHPReset()
	{
		SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = DHCharacterInfo.g_fGetHealth();
		staticPlayerHP = DHCharacterInfo.g_fGetHealth();
		m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP / staticPlayerHP;
		m_PlayerHP.text = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP + "/" + staticPlayerHP;
		m_uiPotionCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iHPotionCount + "/5)";
	}

	/// <summary>
	/// Refills MP through DHMP, sets the MP bar to full and shows the mana potion count out of 5.
	/// </summary>
	private void OnPlayerMPReset()
	{
		DHMP.ResetMP();
		m_MP_Slider.value = 1f;
		m_PlayerMPtxt.text = DHMP.fCurrentMP + "/" + DHMP.fTotalMP;
		m_uiManaCount.text = "(" + SingltonBase<DHGlobal>.Instance.g_iManaCount + "/5)";
	}

	/// <summary>
	/// Sets the character's experience to Rest, the experience carried over after a level-up, and
	/// redraws the level label and EXP bar against the new level's requirement.
	/// </summary>
	private void OnPlayerExpReset(int Rest = 0)
	{
		float fLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
		SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP = Rest;
		float fExp = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP;
		m_UILevelShow.text = fLevel.ToString();
		staticPlayerEXP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[(int)fLevel].fNeed_EXP;
		float value = fExp / staticPlayerEXP;
		m_PlayerExptxt.text = fExp + "/" + staticPlayerEXP;
		m_Exp_Slider.value = value;
	}

	private void OnRePreshScreeen()
	{
	}

	private void SetMP()
	{
		DHMP.Initialize();
	}

	/// <summary>
	/// Refreshes both companion HP bars as current HP divided by starting HP. When a bar first
	/// reaches zero, OnPlayerAIDie is posted with that companion's enum value, and the die flags
	/// keep it from being posted again.
	/// </summary>
	private void UpdatePlayerAIHP()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			m_sliderPlayerAI1HP.value = SingltonBase<DHGlobal>.Instance.PlayerLists[0].fHP / staticPlayerHP1;
			m_sliderPlayerAI2HP.value = SingltonBase<DHGlobal>.Instance.PlayerLists[1].fHP / staticPlayerHP2;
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
	}

	/// <summary>
	/// While the pet is joined and alive, the bar shows current health divided by staticPetHP, and
	/// OnPetDie is posted once when it reaches zero. Otherwise the pet HP bar is hidden.
	/// </summary>
	private void UpdatePetHP()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie)
		{
			m_sliderPetHP.value = (float)SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP;
			if (m_sliderPetHP.value <= 0f)
			{
				bPetDie = true;
				DHNotificationCenter.instance.PostNotification("OnPetDie", true);
			}
		}
		else
		{
			m_sliderPetHP.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Fills the pet experience bar and levels the pet up when the ratio reaches 1. For example,
	/// 300 experience against 300 needed gives a level-up: experience resets to 0, the level is
	/// capped at 40, max HP is taken from the new health and the bars are redrawn.
	/// </summary>
	private void UpdatePetExp()
	{
		if (!SingltonBase<DHGlobal>.Instance.g_bPetJoin || bPetDie)
		{
			return;
		}
		float fPetExp = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp;
		// The level is capped at 40 before it is used as an index into PetExpTable.
		if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > 40)
		{
			SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = 40;
		}
		int lV = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV;
		float fNeedExp = DHGlobal.s_ScriptCSVPool.PetExpTable[lV].fNeedExp;
		float fExpRate = fPetExp / fNeedExp;
		m_sliderPetExp.fillAmount = fExpRate;
		if (!(fExpRate >= 1f))
		{
			return;
		}
		SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV++;
		if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV > 40)
		{
			SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV = 40;
		}
		SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp = 0;
		UpdatePetLevel();
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PET_UPGRADE_LEVEL_UP);
		staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health;
		m_sliderPetHP.value = (float)SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP;
		m_sliderPetExp.fillAmount = 0f;
		DHMissionManager.CheckLevelUp_Pet(SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV);
	}

	private void UpdatePetLevel()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin && !bPetDie)
		{
			m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
		}
	}

	/// <summary>
	/// Redraws the level label, when it exists, and the EXP bar from the stored experience and
	/// level.
	/// </summary>
	private void UpdatePlayerLevel()
	{
		if ((bool)m_UILevelShow)
		{
			m_UILevelShow.text = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel.ToString();
		}
		float fExp = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP;
		int iLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
		float fNeed_EXP = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
		float value = fExp / fNeed_EXP;
		m_PlayerExptxt.text = fExp + "/" + fNeed_EXP;
		m_Exp_Slider.value = value;
	}

	private void OnPlayeState(float Infloat)
	{
	}

	private void OnEnemyGhost(object InGhost)
	{
	}

	/// <summary>
	/// The payload is a boxed float damage value, which is passed to the critical popup that this
	/// method turns on.
	/// </summary>
	private void OnCritical(object obj)
	{
		float demagePoint = (float)obj;
		m_PopUpCritical.SetActive(true);
		m_PopUpCritical.GetComponent<DHCritical>().SetDemagePoint(demagePoint);
	}

	/// <summary>
	/// True shows the gem panel with the saved mygem count in place of the item panel. False
	/// restores the item panel.
	/// </summary>
	private void OnShowDiamond(bool bInPlayerDie)
	{
		if (bInPlayerDie)
		{
			m_ItemInfos.SetActive(false);
			m_DiamondInfo.SetActive(true);
			m_uiDiamond.text = ObscuredPrefs.GetInt("mygem").ToString();
		}
		else
		{
			m_ItemInfos.SetActive(true);
			m_DiamondInfo.SetActive(false);
		}
	}

	/// <summary>
	/// A gold amount of zero or more is added to the run's temporary total, and the label shows
	/// saved plus temporary gold. With 500 saved, pickups of 20 and 30 show 550. The value -100
	/// restarts OnCheckGold, and other negative values are ignored.
	/// </summary>
	private void OnPlayerGoldCoin(object InGold)
	{
		int iGold = (int)InGold;
		if (iGold >= 0)
		{
			// A zero saved total is reloaded from mygold before it is added to the display.
			if (CurrentGoldCoin == 0)
			{
				CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
			}
			SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin += iGold;
			m_uiGoldCoin.text = (CurrentGoldCoin + SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin).ToString();
		}
		else if (iGold == -100)
		{
			StopCoroutine("OnCheckGold");
			StartCoroutine("OnCheckGold");
		}
	}

	/// <summary>
	/// Reloads saved gold from ObscuredPrefs and shows it without the temporary in-run gold.
	/// </summary>
	public void UpdateMyAsset()
	{
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
		m_uiGoldCoin.text = CurrentGoldCoin.ToString();
	}

	/// <summary>
	/// After 5.5 seconds, writes the saved gold plus the temporary in-run gold back to mygold.
	/// Restarting it through the -100 message pushes the write back to 5.5 seconds after the latest
	/// request.
	/// </summary>
	private IEnumerator OnCheckGold()
	{
		yield return new WaitForSeconds(5.5f);
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
		CurrentGoldCoin += SingltonBase<DHGlobal>.Instance.InGameTempGoldCoin;
		ObscuredPrefs.SetInt("mygold", CurrentGoldCoin);
	}

	/// <summary>
	/// HP changes after a death or game over are ignored here, so UpDatePlayerHP cannot report the
	/// loss a second time.
	/// </summary>
	public override void OnEventHPUI(GameObject go, float InDemage)
	{
		if (!bPlayerDie && !bUIGameOver)
		{
			UpDatePlayerHP();
		}
	}

	/// <summary>
	/// The payload is a string of the form "damage:member", for example "12.5:ONE". The damage is
	/// taken off the HP of the PlayerLists entry whose index is that ePlayerAI_UNIQUE member's
	/// numeric value. With no companions in the list, both are reported dead at once.
	/// </summary>
	private void OnPlayerAIHPUI(object InHp)
	{
		string strPayload = (string)InHp;
		string[] arrPayload = strPayload.Split(':');
		if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0)
		{
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.ONE);
			DHNotificationCenter.instance.PostNotification("OnPlayerAIDie", ePlayerAI_UNIQUE.TWO);
		}
		else
		{
			float fDamage = float.Parse(arrPayload[0]);
			m_ePlayerAI_UNIQUE = (ePlayerAI_UNIQUE)Enum.Parse(typeof(ePlayerAI_UNIQUE), arrPayload[1]);
			SingltonBase<DHGlobal>.Instance.PlayerLists[(int)m_ePlayerAI_UNIQUE].fHP -= fDamage;
			UpdatePlayerAIHP();
		}
	}

	/// <summary>
	/// The payload is a boxed int damage. It is taken from the current pet's health only while a
	/// pet has joined.
	/// </summary>
	private void OnPetHPUI(object InHp)
	{
		int iDamage = (int)InHp;
		if (SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= iDamage;
			UpdatePetHP();
		}
	}

	/// <summary>
	/// Clamps negative HP to 0 and marks the player dead. Below a quarter of max HP, for example
	/// under 100 of 400, GOING_TO_DIE is posted on every update. The bar and label are then
	/// redrawn, and a bar at 0 reports a loss even when HP is exactly 0 and was not clamped.
	/// </summary>
	private void UpDatePlayerHP()
	{
		int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		if ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iPlayerIndex].fHP < 0f)
		{
			Debug.LogWarning("hp is less 0");
			SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iPlayerIndex].fHP = 0f;
			bPlayerDie = true;
		}
		else if ((float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iPlayerIndex].fHP < staticPlayerHP * 0.25f)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.GOING_TO_DIE);
		}
		m_PlayerHP.text = ((int)(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iPlayerIndex].fHP).ToString() + "/" + staticPlayerHP;
		m_HealthSlider.value = (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[iPlayerIndex].fHP / staticPlayerHP;
		m_PlayerHP.text = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP + "/" + staticPlayerHP;
		if (m_HealthSlider.value <= 0f || bPlayerDie)
		{
			OnGameResult(false);
		}
	}

	/// <summary>
	/// Maps the three class IDs to their UI names; any other ID gives null.
	/// </summary>
	private string GetPlayerName(eID InName)
	{
		return InName switch
		{
			eID.WARRIOR => "WarriorUI", 
			eID.WARLOCK => "WarlockUI", 
			eID.ARCHER => "ArcherUI", 
			_ => null, 
		};
	}

	/// <summary>
	/// Shows saved gold, resets the item counter, and shows the pet panel only when a pet has
	/// joined, with the current pet's level, HP ratio and face sprite.
	/// </summary>
	private void DefaultData()
	{
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
		CurrentItemTotal = 0;
		m_uiGoldCoin.text = CurrentGoldCoin.ToString();
		if (!SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			m_objPetHirachy.SetActive(false);
			return;
		}
		m_objPetHirachy.SetActive(true);
		// The pet face sprite may be disabled in the scene, so it is switched on before the sprite
		// name is set.
		if (!m_sprPetFace.enabled)
		{
			Debug.Log("꺼져 있다");
			m_sprPetFace.enabled = true;
		}
		m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
		// staticPetHP was set from this same pet's health in OnStart when the pet list is not
		// empty, so the bar starts at 1.
		m_sliderPetHP.value = (float)SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP;
		m_sprPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
	}

	/// <summary>
	/// Ends the run. A win locks input, hides the auto button, arrows and delay timer, and in the
	/// timed mode also posts victory and ends that mode's state. A loss marks the player dead,
	/// locks controls, posts PLAYER_DIE and turns the game camera grey.
	/// </summary>
	private void OnGameResult(bool InbGameResult)
	{
		Debug.Log("InbGameResult+++++++++++++++" + InbGameResult);
		m_MonsterSlider.gameObject.SetActive(false);
		if (InbGameResult)
		{
			m_PauseBtn.SetActive(false);
			bUIGameOver = true;
			ButtonUnLockGameover(false);
			Debug.LogError("이거 계속 들어 오면 안된다");
			m_AutoAttackBtn.SetActive(false);
			m_uiGameDelayTime.gameObject.SetActive(false);
			OnBaseAttakBtn(true);
			for (int i = 0; i < m_spriteArrow.Length; i++)
			{
				m_spriteArrow[i].SetActive(false);
			}
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.VICTORY_STAGE);
				DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.PLAYER_DIE_ZOOM_IN);
				m_GameTime_CrackOfTime.enabled = false;
				m_GameOfTimeKillCount.SetActive(false);
				DHNotificationCenter.instance.PostNotification("CractOfTimeState", eID.CRACk_OF_TIME_END);
				ButtonUnLockGameover(false);
			}
		}
		else
		{
			bPlayerDie = true;
			ButtonUnLockGameover(false);
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PLAYER_DIE);
			m_PauseBtn.SetActive(false);
			m_SkillBtns.SetActive(false);
			m_AutoAttackBtn.SetActive(false);
			// mGameCam is set by LateUpdate once the Player-tagged object has been found.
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
	/// Revives the player after a loss. The order matters: bPlayerDie is cleared and HP is refilled
	/// before UpDatePlayerHP runs, because otherwise that call would see 0 HP and report the loss
	/// again. The HP regen coroutine is restarted, and the unlimited drain is restarted if it was
	/// running.
	/// </summary>
	private void OnGameRevival()
	{
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		OnShowDiamond(bInPlayerDie: false);
		bPlayerDie = false;
		ButtonUnLockGameover(true);
		m_MonsterSlider.gameObject.SetActive(true);
		m_SkillBtns.SetActive(true);
		if (m_bAutoModeUse)
		{
			m_AutoAttackBtn.SetActive(true);
		}
		m_PauseBtn.SetActive(true);
		mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = false;
		DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.REVIVAL);
		OnSkillOpenCheck(false);
		OnPlayerHPReset();
		OnPlayerMPReset();
		UpDatePlayerHP();
		StartCoroutine("IEnHPInCrease");
		if (m_bSuperUnlimitWorking)
		{
			StartCoroutine("OnUnlimtModeSpentEnegy");
		}
		// Both bottle fills are set to full at revival. OnEnable restarts bottle refills only when
		// a fill is below 1.
		m_MP_Bottle.fillAmount = 1f;
		m_HP_Bottle.fillAmount = 1f;
		int iLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
		ReFreshSKill(iLevel);
	}

	/// <summary>
	/// Tweens the object's colour from a faint, transparent blue to opaque white over half a
	/// second.
	/// </summary>
	private void SetChangeCoor(GameObject ingameObject)
	{
		TweenColor tweenColor = UITweener.Begin<TweenColor>(ingameObject, 0.5f);
		tweenColor.from = new Color(0f, 0f, 1f, 0.25f);
		tweenColor.to = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// The monster gauge starts empty, and the background collider stays off until MonsterGauge
	/// fills the gauge.
	/// </summary>
	private void SetSlider()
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
	/// Adds fPoint to the monster gauge unless unlimited mode is running. At 1 or more it clamps to
	/// 1, turns on the background collider and starts the pulse. Kills add 0.2 each, so about five
	/// kills fill it.
	/// </summary>
	private void MonsterGauge(float fPoint)
	{
		if (!m_bSuperUnlimitWorking)
		{
			m_MonsterSlider.value += fPoint;
			if (m_MonsterSlider.value >= 1f)
			{
				m_MonsterSlider.value = 1f;
				m_BackGroundTrans.GetComponent<BoxCollider>().enabled = true;
				StartCoroutine("OnUnlimitModeWorking");
			}
		}
	}

	/// <summary>
	/// Runs unlimited mode. It turns off the background collider, ends the pulse, and eases the
	/// gauge from 1 to 0 at 0.1 per second, so about 10 seconds. The loop keeps going until 12
	/// seconds have passed and the gauge is empty, then posts UNLIMINTED_MODE_END.
	/// </summary>
	private IEnumerator OnUnlimtModeSpentEnegy()
	{
		m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false;
		m_bStopUnlimitNotic = false;
		StopCoroutine("OnUnlimitModeWorking");
		m_MonsterSlider.transform.localScale = new Vector3(1f, 1f, 1f);
		float fTime = Time.time + 12f;
		float ftm = 0f;
		while (fTime - Time.time > 0f || m_MonsterSlider.value > 0f)
		{
			// While the boss intro sets m_bMonsterSlider_Rest, the gauge is not drained.
			if (m_bMonsterSlider_Rest)
			{
				float fRemain = fTime - Time.time;
				fTime = Time.time + fRemain;
			}
			else
			{
				m_MonsterSlider.value = Mathf.Lerp(1f, 0f, ftm += Time.deltaTime * 0.1f);
			}
			// The flag is set again on every frame of the loop, so MonsterGauge keeps ignoring
			// kills for the whole mode.
			m_bSuperUnlimitWorking = true;
			yield return new WaitForEndOfFrame();
		}
		m_bSuperUnlimitWorking = false;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMINTED_MODE_END);
	}

	/// <summary>
	/// Announces unlimited mode and pulses the gauge scale between 1 and 1.05, changing direction
	/// every 0.2 seconds because t grows by five times the frame time. It loops until
	/// m_bStopUnlimitNotic is cleared.
	/// </summary>
	private IEnumerator OnUnlimitModeWorking()
	{
		if (!m_bStopUnlimitNotic)
		{
			m_bStopUnlimitNotic = true;
			float t = 0f;
			float fLefpSclae = 1f;
			bool bChange = false;
			m_TouchFX.SetActive(true);
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.UNLIMITED_MODE_START);
			while (m_bStopUnlimitNotic)
			{
				if (bChange)
				{
					fLefpSclae = Mathf.Lerp(1f, 1.05f, t += Time.deltaTime * 5f);
				}
				else
				{
					fLefpSclae = Mathf.Lerp(1.05f, 1f, t += Time.deltaTime * 5f);
				}
				m_MonsterSlider.transform.localScale = new Vector3(fLefpSclae, fLefpSclae, fLefpSclae);
				if (!bChange)
				{
					if (fLefpSclae <= 1f)
					{
						t = 0f;
						bChange = true;
					}
				}
				else if (fLefpSclae >= 1.05f)
				{
					t = 0f;
					bChange = false;
				}
				yield return new WaitForEndOfFrame();
			}
		}
		yield return new WaitForEndOfFrame();
	}

	public void MPUpdate()
	{
	}

	public void MPSpend()
	{
	}

	/// <summary>
	/// Until the Player-tagged object is found, each frame retries the lookup and the game camera.
	/// Once found, Escape closes an open share photo, or else toggles between opening the pause
	/// menu and posting PAUSE_TO_GAME through DHGlobal.m_bGameExit.
	/// </summary>
	private void LateUpdate()
	{
		if (target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;
			mGameCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
		}
		else if (Input.GetKeyDown(KeyCode.Escape) && !m_bWorking)
		{
			if (GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
			{
				OnShareExit();
			}
			else if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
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
	/// A positive value is shown as the remaining end delay. Zero or less disables the label
	/// component while leaving its GameObject as it is.
	/// </summary>
	private void SetGameEndDelayTime(int fTime)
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

	private IEnumerator OnAutoAttackCircle()
	{
		m_AutoAttackFX.gameObject.SetActive(bWorkAutoAttack);
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// The joystick type sets joystick visibility to istrue. Any other type hides the joystick if
	/// it is showing.
	/// </summary>
	private void ControllerType(CONTROLTYPE InCONTROLTYPE, bool istrue)
	{
		if (InCONTROLTYPE == CONTROLTYPE.JOYSTICK)
		{
			m_Joystic.SetActive(istrue);
		}
		else if (m_Joystic.activeSelf)
		{
			m_Joystic.SetActive(value: false);
		}
	}

	private void ONMessageToNPC(object obj)
	{
	}

	/// <summary>
	/// Handles HUD button and game events by ID: locking and unlocking input, showing end-of-game
	/// delays and results, starting skill refill coroutines by name, switching pause and controller
	/// menus, and showing auto-attack state.
	/// </summary>
	public override void OnEventBtn(GameObject obj, eID IneID)
	{
		switch (IneID)
		{
		case eID.PLAYER_STUN_START:
			break;
		case eID.PLAYER_STUN_END:
			ButtonUnLockGameover(true);
			m_SkillBtns.SetActive(true);
			break;
		case eID.GOTO_CRACK_OF_TIME_LOBBY:
			LoadingBarCircle.SetActive(true);
			break;
		// Final win. It zooms the camera, locks input, shows the delay timer and reports the
		// explore-mode win or the normal win.
		case eID.ALL_GAME_END:
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
			m_uiGameDelayTime.gameObject.SetActive(true);
			ButtonUnLockGameover(false);
			m_SkillBtns.SetActive(false);
			m_objBossTalk_SKipButton.SetActive(false);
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
			break;
		// Start of the closing boss talk. With auto mode allowed and auto-attack running, the talk
		// is skipped at once. Otherwise the talk is posted, with a skip button shown only when
		// auto mode is allowed.
		case eID.BOSS_STAGE_TALK_LAST_START:
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.BOSS_DIE_ZOOM_IN);
			ButtonUnLockGameover(false);
			m_SkillBtns.SetActive(false);
			m_AutoAttackBtn.SetActive(false);
			m_InGameTalk = InGameTalk.STAGE_BOSS_CHAP_END_TALK_START;
			if (m_bAutoModeUse)
			{
				m_objBossTalk_SKipButton.SetActive(true);
				if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
				{
					OnSkipBossTalk();
				}
				else
				{
					DHNotificationCenter.instance.PostNotification("OnInGameTalk", m_InGameTalk);
				}
			}
			else
			{
				m_objBossTalk_SKipButton.SetActive(false);
				DHNotificationCenter.instance.PostNotification("OnInGameTalk", m_InGameTalk);
			}
			break;
		// Both branches show the end delay timer and unlock input. The remaining time is read from
		// the DHDungeonController on the sending object, so that object must carry one. Boss
		// stages also bring the skill buttons back, while other modes zoom in and hide the auto
		// button.
		case eID.GAME_END_DELAY_TIME:
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
			{
				m_objBossTalk_SKipButton.SetActive(false);
				m_SkillBtns.SetActive(true);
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
			break;
		// Clears the active-skill flags and stops the whirlwind refill before reporting the win.
		case eID.VICTORY_STAGE:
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
			break;
		case eID.SKILL_POWER_SPEED_MOVE:
			StartCoroutine("SetPowerMoveUp");
			break;
		case eID.GAME_TO_PAUSE:
			Debug.Log("pause pause pause ");
			SetOnPauseMenu();
			break;
		case eID.PAUSE_TO_GAME:
			m_PauseMenu.gameObject.SetActive(false);
			ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, istrue: true);
			break;
		case eID.PLAYER_DIE:
			m_bActive_MoveUp_ = false;
			m_bActive_Stun = false;
			m_bActive_whirwind = false;
			m_bActive_bTremor = false;
			// Stopping all coroutines also ends the timed countdown, gauge refills and the gold
			// save, and OnEnable does not run again to restart them. The unlimited drain ends too;
			// OnGameRevival restarts it.
			StopAllCoroutines();
			StopCoroutine("WorkingProgrssbar_WhirlWind");
			OnShowDiamond(bInPlayerDie: true);
			break;
		case eID.LESS_DIAMOND:
			DHNotificationCenter.instance.PostNotification("OnSwitchWinLose", eGameResult.GOTO_SHOP_POPUP);
			break;
		case eID.SELECTED_CONTROLER:
			m_PauseMenu.gameObject.SetActive(false);
			m_SelectedController.gameObject.SetActive(true);
			break;
		case eID.CONTROL_TO_PUASE_MENU:
			m_PauseMenu.gameObject.SetActive(true);
			m_SelectedController.gameObject.SetActive(false);
			ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler, istrue: false);
			break;
		case eID.SELECTED_JOYSTIC:
			// The assignment stores the chosen controller type in DHGlobal, and that stored value
			// is passed on to ControllerType.
			ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.JOYSTICK, istrue: true);
			break;
		case eID.SELECTED_TOUCH:
			ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.TOUCH, istrue: false);
			break;
		// With auto-attack running, the basic attack icon is dimmed to half grey, its collider is
		// disabled and the auto effect is shown. When it stops, all of this is undone.
		case eID.AUTO_ATTACK:
			if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
			{
				m_sprAttBase.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				OnBaseAttakBtn(false);
				bWorkAutoAttack = true;
				StartCoroutine("OnAutoAttackCircle");
			}
			else
			{
				m_sprAttBase.color = new Color(1f, 1f, 1f, 1f);
				OnBaseAttakBtn(true);
				bWorkAutoAttack = false;
				m_AutoAttackFX.gameObject.SetActive(false);
			}
			break;
		case eID.SHOW_MYBAG:
			break;
		case eID.UNLIMITED_MODE_START:
			StartCoroutine("OnUnlimtModeSpentEnegy");
			break;
		case eID.UPDATEA_MYASSET:
			UpdateMyAsset();
			break;
		case eID.PLAYER_EXPX2:
			m_uiEXPx2lalbel.gameObject.SetActive(true);
			break;
		case eID.MONSTER_DIE:
			break;
		}
	}

	/// <summary>
	/// Skips the current boss talk. The opening talk goes through BOSS_STAGE_TALK_BEGIN_END, which
	/// brings the controls back; any other talk is treated as the closing talk and posts its end to
	/// the player too.
	/// </summary>
	private void OnSkipBossTalk()
	{
		if (m_InGameTalk == InGameTalk.STAGE_BOSS_CHAP_BEGIN)
		{
			OnMessageToUIManager(eID.BOSS_STAGE_TALK_BEGIN_END);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSS_STAGE_TALK_LAST_END);
			OnMessageToUIManager(eID.BOSS_STAGE_TALK_LAST_END);
		}
		m_objBossTalk_SKipButton.SetActive(false);
	}

	/// <summary>
	/// The payload is unboxed as an int and read as an eID. Each case starts a coroutine by name,
	/// updates MP, or toggles controls.
	/// </summary>
	private void OnMessageToUIManager(object obj)
	{
		switch ((eID)(int)obj)
		{
		case eID.OFF_AUTO_MODE:
			m_AutoAttackBtn.SetActive(false);
			break;
		// The notice coroutine starts only when no notice is already showing, so repeated requests
		// do not stack.
		case eID.NOTI_YOU_NEED_MANA:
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
		case eID.BOSS_STAGE_TALK_LAST_END:
			StartCoroutine("OnBossTalkEndEnd");
			break;
		// BOSSBATTLE_TO_GAME takes the same path as BOSSBATTLE_TO_UI by calling this method again
		// with that ID.
		case eID.BOSSBATTLE_TO_GAME:
			OnMessageToUIManager(eID.BOSSBATTLE_TO_UI);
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
			StartCoroutine("IEPupTimAttackReward", false);
			break;
		case eID.GIVE_REWARD_GOLD_TIMEATTACK:
			StartCoroutine("IEPupTimAttackReward", true);
			break;
		// Leaving for the portal unlocks input, brings back the skill buttons, hides the delay
		// timer and passes the message on to the player.
		case eID.MOVE_TO_PORTAL:
			ButtonUnLockGameover(true);
			m_SkillBtns.SetActive(true);
			if (m_uiGameDelayTime != null)
			{
				m_uiGameDelayTime.gameObject.SetActive(false);
			}
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MOVE_TO_PORTAL);
			break;
		case eID.ADS_GOLD_TWICE_REWARD:
			break;
		}
	}

	/// <summary>
	/// Shows the timed-mode reward popup for 2 seconds: a coin or gem icon with the count from
	/// DHGlobal. The gold version also refreshes the gold label. The item image comes from the last
	/// entry of fMountOfExpArr, so that list must not be empty.
	/// </summary>
	private IEnumerator IEPupTimAttackReward(bool InbGold)
	{
		m_uiDiamond.text = ObscuredPrefs.GetInt("mygem").ToString();
		InfinitePopupOffset.SetActive(true);
		yield return new WaitForEndOfFrame();
		if (InbGold)
		{
			m_sprTimeAtkReward.spriteName = "coin";
			m_RewardOfGem.text = "X" + SingltonBase<DHGlobal>.Instance.nCountOfGold;
			UpdateMyAsset();
		}
		else
		{
			m_sprTimeAtkReward.spriteName = "zem";
			m_RewardOfGem.text = "X" + SingltonBase<DHGlobal>.Instance.nCountOfGem;
		}
		int index = SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count - 1;
		m_item.atlas = m_item.GetComponent<DHItemEquipAtlas>().GetAtals((int)SingltonBase<DHGlobal>.Instance.fMountOfExpArr[index].InPart);
		m_ItemLvOfColor.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.fMountOfExpArr[index].item_Grade, false);
		m_item.spriteName = SingltonBase<DHGlobal>.Instance.fMountOfExpArr[index].Item_Name;
		yield return new WaitForSeconds(2f);
		InfinitePopupOffset.SetActive(false);
	}

	/// <summary>
	/// Takes the power-move cost from MP, clamps MP at 0 and redraws the MP label rounded to whole
	/// points.
	/// </summary>
	private IEnumerator MP_SpentPowerMoveUp()
	{
		float fInCurrentMP = 0f;
		fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
		DHMP.fCurrentMP -= DHMP.fSpent_PowerMoveUP;
		if (DHMP.fCurrentMP < 0f)
		{
			DHMP.fCurrentMP = 0f;
		}
		m_MP_Slider.value = fInCurrentMP;
		m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// After one frame, marks whirlwind spending as active, takes its cost from MP with a floor of
	/// 0 and redraws the MP bar and label.
	/// </summary>
	private IEnumerator MP_SpentAsWhirlWind()
	{
		yield return new WaitForEndOfFrame();
		float fInCurrentMP = 0f;
		bWorkingSpentWhriWind = true;
		fInCurrentMP = DHMP.fCurrentMP / DHMP.fTotalMP;
		DHMP.fCurrentMP -= DHMP.fSpent_WhirlWind;
		if (DHMP.fCurrentMP < 0f)
		{
			DHMP.fCurrentMP = 0f;
		}
		m_PlayerMPtxt.text = DHMP.fCurrentMP + "/" + DHMP.fTotalMP;
		m_MP_Slider.value = fInCurrentMP;
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Takes the shield-dash cost from MP and redraws the bar from the result. For example, 30 MP
	/// against a cost of 50 clamps to 0, so the bar reads 0 and the label "0/" plus total MP.
	/// </summary>
	private void UpdateShiedDsahGauge()
	{
		DHMP.fCurrentMP -= DHMP.fSpent_ShieldDash;
		if (DHMP.fCurrentMP < 0f)
		{
			DHMP.fCurrentMP = 0f;
		}
		float value = DHMP.fCurrentMP / DHMP.fTotalMP;
		m_MP_Slider.value = value;
		m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
	}

	/// <summary>
	/// Same as the shield-dash update, but with the tremor cost.
	/// </summary>
	private void UpdateTremorGauge()
	{
		DHMP.fCurrentMP -= DHMP.fSpent_Tremor;
		if (DHMP.fCurrentMP < 0f)
		{
			DHMP.fCurrentMP = 0f;
		}
		float value = DHMP.fCurrentMP / DHMP.fTotalMP;
		m_MP_Slider.value = value;
		m_PlayerMPtxt.text = string.Format("{0:F0}", DHMP.fCurrentMP) + "/" + DHMP.fTotalMP;
	}

	/// <summary>
	/// After a quarter second, plays the pickup effect, scaling the icon from 2 down to 1, and adds
	/// one item with the counter capped at 5.
	/// </summary>
	private IEnumerator OnGetItem()
	{
		yield return new WaitForSeconds(0.25f);
		m_FX_GetItem.SetActive(true);
		TweenScale tweenscale = m_FX_Sprite.GetComponent<TweenScale>();
		tweenscale.enabled = true;
		m_FX_Sprite.transform.localScale = new Vector3(2f, 2f, 2f);
		TweenScale.Begin(m_FX_Sprite.gameObject, 0.25f, new Vector3(1f, 1f, 1f));
		CurrentItemTotal++;
		if (CurrentItemTotal > 5)
		{
			CurrentItemTotal = 5;
		}
		m_uiItemMount.text = CurrentItemTotal.ToString();
		yield return new WaitForSeconds(0.25f);
		m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
	}

	/// <summary>
	/// Plays the pickup effect and adds a random 1 to 6 pieces to the saved crackdiamond total,
	/// since Random.Range with ints excludes its upper bound. The new total is saved and shown.
	/// </summary>
	private IEnumerator OnGetCrackOfItem()
	{
		m_FX_GetItem.SetActive(true);
		TweenScale tweenscale = m_FX_Sprite.GetComponent<TweenScale>();
		tweenscale.enabled = true;
		m_FX_Sprite.transform.localScale = new Vector3(2f, 2f, 2f);
		TweenScale.Begin(m_FX_Sprite.gameObject, 0.25f, new Vector3(1f, 1f, 1f));
		CurrentItemTotal = TPlayerPrefs.GetInt("crackdiamond", 0);
		Debug.Log("iCrackOfDiamond:" + CurrentItemTotal);
		CurrentItemTotal += UnityEngine.Random.Range(1, 7);
		TPlayerPrefs.SetInt("crackdiamond", CurrentItemTotal);
		Debug.Log("crackdiamond:" + TPlayerPrefs.GetInt("crackdiamond", 0));
		m_uiItemMount.text = CurrentItemTotal.ToString();
		yield return new WaitForSeconds(0.25f);
		m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
	}

	/// <summary>
	/// Turns enemy AI back on and tells the talk manager that the closing talk is over.
	/// </summary>
	private IEnumerator OnBossTalkEndEnd()
	{
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		m_objTalkManager.GetComponent<DHBossStageTalkBase>().OnBossTalkEnd();
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// Ends the opening boss talk. It restores the skill buttons, gauge, auto and pause buttons and
	/// item panel over a few frames, returns control to the player, restarts enemy AI and the gauge
	/// drain, and revives the pet.
	/// </summary>
	private IEnumerator OnBossTalkBeginEnd()
	{
		m_objTalkManager.GetComponent<DHBossStageTalkBase>().OnBossTalkEnd();
		yield return new WaitForEndOfFrame();
		m_SkillBtns.SetActive(true);
		m_MonsterSlider.gameObject.SetActive(true);
		if (m_bAutoModeUse)
		{
			m_AutoAttackBtn.SetActive(true);
		}
		m_PauseBtn.SetActive(true);
		ButtonUnLockGameover(true);
		OnSkillOpenCheck(true);
		m_ItemInfos.SetActive(true);
		yield return new WaitForEndOfFrame();
		m_objBossTalk_SKipButton.SetActive(false);
		yield return new WaitForEndOfFrame();
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		m_bMonsterSlider_Rest = false;
		DHNotificationCenter.instance.PostNotification("MessageToPet", eID.REVIVAL_PLAYER_INGAME);
	}

	/// <summary>
	/// Boss intro. It pauses the gauge drain, hides all controls and arrows, stops enemy AI and
	/// shows the boss title for 3.8 seconds. A boss stage then starts the opening talk, or skips it
	/// under auto-attack; other modes restore the controls at once.
	/// </summary>
	private IEnumerator OnBossBattleReady()
	{
		m_bMonsterSlider_Rest = true;
		m_MonsterSlider.gameObject.SetActive(false);
		m_SkillBtns.SetActive(false);
		m_AutoAttackBtn.SetActive(false);
		m_PauseBtn.SetActive(false);
		ButtonUnLockGameover(false);
		m_ItemInfos.SetActive(false);
		m_DiamondInfo.SetActive(false);
		m_BossBattleTitle.SetActive(true);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_UI);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_STOP);
		for (int i = 0; i < m_spriteArrow.Length; i++)
		{
			m_spriteArrow[i].SetActive(false);
		}
		yield return new WaitForSeconds(3.8f);
		m_BossBattleTitle.SetActive(false);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.MAIN_CAMERA);
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.STAGE_BOSS)
		{
			m_InGameTalk = InGameTalk.STAGE_BOSS_CHAP_BEGIN;
			m_UIMission.SetActive(false);
			if (m_bAutoModeUse)
			{
				m_objBossTalk_SKipButton.SetActive(true);
				if (SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
				{
					OnSkipBossTalk();
				}
				else
				{
					DHNotificationCenter.instance.PostNotification("OnInGameTalk", m_InGameTalk);
				}
			}
			else
			{
				m_objBossTalk_SKipButton.SetActive(false);
				DHNotificationCenter.instance.PostNotification("OnInGameTalk", m_InGameTalk);
			}
			yield break;
		}
		yield return new WaitForEndOfFrame();
		m_SkillBtns.SetActive(true);
		if (m_bAutoModeUse)
		{
			m_AutoAttackBtn.SetActive(true);
		}
		m_PauseBtn.SetActive(true);
		ButtonUnLockGameover(true);
		m_MonsterSlider.gameObject.SetActive(true);
		OnSkillOpenCheck(true);
		m_ItemInfos.SetActive(true);
		m_objBossTalk_SKipButton.SetActive(false);
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.BOSSBATTLE_TO_GAME);
		DHNotificationCenter.instance.PostNotification("Noty_EnemeyPosManager", eID.HARD_AI_EQUIPMET_START);
		m_bMonsterSlider_Rest = false;
		DHNotificationCenter.instance.PostNotification("MessageToPet", eID.REVIVAL_PLAYER_INGAME);
	}

	/// <summary>
	/// Redraws the player EXP bar, with the level capped at 40 for the table lookup, and then
	/// updates pet experience.
	/// </summary>
	private void UpdateExpPlayerAndPet()
	{
		float fExp = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP;
		int iLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
		if (iLevel > 40)
		{
			iLevel = 40;
		}
		float fNeed_EXP = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
		float value = fExp / fNeed_EXP;
		m_PlayerExptxt.text = fExp + "/" + fNeed_EXP;
		m_Exp_Slider.value = value;
		UpdatePetExp();
	}

	/// <summary>
	/// On each monster kill, counts the kill for the timed and pet-exploration modes and checks
	/// player experience. A ratio above 1 levels up; for example, 650 against 600 needed carries 50
	/// over. Otherwise the EXP bar is redrawn and the monster gauge gets 0.2.
	/// </summary>
	public override void OnEventGauge(GameObject obj, eID IneID)
	{
		switch (IneID)
		{
		case eID.MONSTER_DIE:
		{
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
			{
				// Kills after the game state reaches ONGAME_END are not counted in the timed mode
				// and do not play the timer pulse.
				if (SingltonBase<DHGlobal>.Instance.g_GameState != GameState.ONGAME_END)
				{
					SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
					SingltonBase<DHGlobal>.Instance.m_CountOfReset++;
					StartCoroutine("OnStartCrackOfTimeAddtimeFX");
				}
			}
			else if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.EXPLORE_FOR_PET)
			{
				SingltonBase<DHGlobal>.Instance.m_CountOfMonsterKill++;
			}
			float fExp = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP;
			int iLevel = SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel;
			if (iLevel > 40)
			{
				iLevel = 40;
			}
			float fNeed_EXP = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[iLevel].fNeed_EXP;
			float value = fExp / fNeed_EXP;
			UpdatePetExp();
			// Exactly 1, for example 600 of 600, does not level up; only experience above the
			// requirement does.
			if (!(value <= 1f))
			{
				onEventController(base.gameObject, eID.EFFECT_LEVELUP);
				m_NumEffect.OnSetNumEffectByType(100, PNGNumEffect.NumType.LELVEL_UP, mPos);
				float fRestExp = fExp - fNeed_EXP;
				if (fRestExp <= 0f)
				{
					fRestExp = 0f;
				}
				// SetLevelUp gets the current level and the carried-over experience. The HP, MP
				// and EXP resets that follow then read the new level's values.
				SingltonBase<DHGlobal>.Instance.SetLevelUp((int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel, (int)fRestExp);
				OnPlayerHPReset();
				OnPlayerMPReset();
				OnPlayerExpReset((int)fRestExp);
				ReFreshSkillActiveState();
				OpenSkill();
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RECOVER_FROM_DIE);
				TPlayerPrefs.SetBool("LvDone", true);
			}
			else
			{
				m_PlayerExptxt.text = fExp + "/" + fNeed_EXP;
				m_Exp_Slider.value = value;
				if (!m_bMonsterGaugeWorking)
				{
					MonsterGauge(0.2f);
				}
			}
			break;
		}
		}
	}

	/// <summary>
	/// Shows a short skill name on the message board for known attack IDs. Each case stops the
	/// running OnShowMsg first, so the new text replaces the old one and gets a full display time.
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
	/// True unlocks play: the joystick leaves its game-over state, the skill buttons unlock and the
	/// basic attack collider is enabled. False does the reverse.
	/// </summary>
	private void ButtonUnLockGameover(bool istrue)
	{
		m_Joystic.GetComponent<BWJoystics>().SetGameOver(!istrue);
		OnButtonLock(istrue);
		OnBaseAttakBtn(istrue);
	}

	private void OnBaseAttakBtn(bool istrue)
	{
		m_Attack_Basic.GetComponent<Collider>().enabled = istrue;
	}

	/// <summary>
	/// Shows the text on the message board for 1.2 seconds, then clears it and hides the board.
	/// </summary>
	private IEnumerator OnShowMsg(string str)
	{
		m_uiEXPx2lalbel.text = str;
		m_UILabelBoard.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		m_uiEXPx2lalbel.text = string.Empty;
		m_UILabelBoard.SetActive(false);
	}

	/// <summary>
	/// Points arrow number order at an enemy, turned about the z axis by the angle DHUtility gives
	/// for the enemy's z and x offset. Orders of 10 or more are rejected, and arrows are not shown
	/// while the pause button is hidden, as during the lead-in, the boss intro or after the game
	/// ends.
	/// </summary>
	public override void OnPositionEnemy(Vector3 Invec, int order, bool InShow)
	{
		if (order >= 10)
		{
			Debug.LogError("Over Flow");
			return;
		}
		if (InShow)
		{
			if (!m_PauseBtn.activeInHierarchy)
			{
				return;
			}
			if (!m_spriteArrow[order].activeSelf)
			{
				m_spriteArrow[order].SetActive(true);
			}
			m_spriteArrow[order].transform.rotation = Quaternion.Euler(0f, 0f, DHUtility.getAngle(0f, 0f, Invec.z, Invec.x));
		}
		else
		{
			m_spriteArrow[order].SetActive(false);
		}
	}

	private void GoToMyBag()
	{
	}

	/// <summary>
	/// For a completed mission, plays the level-up effect, stores the reward in the mailbox and
	/// shows the mission popup. Daily, weekly and monthly completions also notify the server with
	/// 1, 2 or 3.
	/// </summary>
	private void MissionComplete(object obj)
	{
		eMISSION_NAME eMission = (eMISSION_NAME)(int)obj;
		string text = null;
		onEventController(base.gameObject, eID.EFFECT_LEVELUP);
		text = m_BWMissionLoadText.GetList(eMission);
		DHPostOfficeUtil.OnStoreRewardMailBox(eMission);
		StartCoroutine("EIShowMIssionUI", text);
		if (eMission == eMISSION_NAME.DayMission_Clear)
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
		}
		else if (eMission == eMISSION_NAME.WeekMission_Clear)
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
		}
		else if (eMission == eMISSION_NAME.Month_Mission_Clear)
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
		}
	}

	/// <summary>
	/// Shows the mission popup: the title and text fade in over 1 second, hold for 1 second and
	/// fade out over 1 second, and then the panel is hidden.
	/// </summary>
	private IEnumerator EIShowMIssionUI(string msg)
	{
		m_UIMission.SetActive(true);
		yield return new WaitForEndOfFrame();
		float fAlpha = 0f;
		float fTime = 0f;
		float fShowTime = Time.time + 1f;
		m_MissionTitle.text = m_dhInGameLoadText.GetList(eInGame.MISSION_TITLE);
		m_MissionContent.text = msg;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.FX_SOUND_MISSION_CLEAR);
		while (fShowTime - Time.time > 0f)
		{
			fAlpha = Mathf.Lerp(0f, 1f, fTime += Time.deltaTime);
			m_MissionTitle.alpha = fAlpha;
			m_MissionContent.alpha = fAlpha;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(1f);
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
