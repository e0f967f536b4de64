using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHTownUIManager : BWUIManagerBase
{
	public UISlider m_Exp_Slider;
	public UILabel m_PlayerExptxt;
	public GameObject m_objSmithy;
	public UISprite[] m_sprCheckBoxQuality;
	public GameObject m_objRewardIOS;
	public UILabel m_uiRewardTitle1;
	public UILabel m_uiRewardTitle2;
	public UILabel m_uiContent;
	public GameObject m_TowManager;
	public GameObject m_objShareBtn;
	public GameObject m_objLoadData;
	public GameObject m_ObjSaveData;
	public GameObject m_BoxAnim;
	public GameObject m_ExClamMark_MailBox;
	public GameObject m_UIExClamMark_MailBox;
	public GameObject m_UIGridDailyMailBox;
	public GameObject m_objNewInven_Btn;
	public GameObject m_objNewInven_TopHead;
	public DHTownLoadText m_LoadTextBase;
	public UILabel m_uiPlayerName;

    UIInput uiInput ; 
    public GameObject uiobjIInput;

    
	public GameObject m_objMasgerkey;

	public UILabel[] m_UITxt;
	public UISprite m_FreeItemCheck;
	public UISprite m_FreeItemCheck2;
	
	public GameObject m_LeaderBoard;
	public GameObject m_AchieveBoard;
	public GameObject m_GameExitPopup;
	public UILabel[] m_uiTapMission;
	public UILabel m_uiMissionTitle;
	
	public UILabel m_PetManager;
	public UILabel m_ItemShopManaer;
	public UILabel m_MissoinManager;
	public UILabel m_InvenToryManager;
	
	public GameObject m_MissionPannel;
	public GameObject m_objGotoInventory;
	public GameObject m_objGotoItemShop;
	public GameObject m_ObjGotoMission;
	public GameObject m_ObjPortal;
	public GameObject m_ObjGotoPostOffice;
	public GameObject m_ObjGotoWorldMap;
	public GameObject m_ObjGotoPetStore;
	public GameObject m_ObjPause;
	public GameObject m_FX_Ring;
	
	public GameObject m_ObjTimeAttackMode;
	public GameObject m_ObjTimeExploreMode;
	public GameObject m_ObjTimeSingleBossMode;
	public GameObject m_objSmith;

	bool              m_bOnceTime_reward ;

	public GameObject m_objTutorial;
	public GameObject  m_UIMission;
	public UILabel   m_MissionContent ;
	public UILabel   m_MissionTitle ;

	public GameObject m_DayRewardPopUp;
	public GameObject m_objGotoItemShopPopUp;

	public eIDDelegate OnEventSound;

	public GameObject m_GotoItemShop;
	public GameObject m_GotoGachar;
	public GameObject m_GotoInventory;
	public GameObject m_objDayMIssionList;
	public GameObject m_objMailBoxList;
	public GameObject m_objPetStorePupup;
	public GameObject m_objWorldMap;
	
	public Vector3[] m_PlayerPosion;

	public GameObject tempObject ;

	public string[] m_SND_sprString;

	public Transform m_PointEffect;

	public GameObject m_objRewardButton ;
	public GameObject m_objRewardReady;
	
	public GameObject m_ShowMessage;
	public GameObject m_ItemInfos;

	public UISprite m_uiSprite;
	
	public UILabel  m_KeyEnterCount;
	public UILabel  m_KeyLastTime;

	public Transform   m_BackGroundTrans;
	public UILabel     m_UILevelShow;

	public float  staticPetHP ; 

	protected float DefaultSubWarriorHP = 10F;
	protected float DefaultHealerHP = 10F;
	
	public Transform target;
	Transform mTrans;
	Camera mGameCam;
	Camera mUICam;
	Vector3 mPos;
	bool mVisible = true;
	
	bool isWorking;
	
	public GameObject              m_UILabelBoard;
	public UILabel                 m_uilalbel;
	public UILabel                 m_uiFX_BG_ONOFF;
	public UILabel                 m_uiFX_EF_ONOFF;
	public UISprite 		       m_sprFX_BG_ONOFF;
	public UISprite 			   m_sprFX_EF_ONOFF;
	public UILabel                 m_uiLangugeHangle;
	public UILabel                 m_uiLanguageEnglish;
	public UILabel                 m_uiSettingTitle;
	public UILabel                 m_uiLoadData;
	public UILabel                 m_uiSaveData;
	public GameObject              m_HangleCheckSate;
	public GameObject              m_EnglishCheckState;
	public GameObject              m_RussianCheckState ;
	public GameObject              m_ChinaCheckState ;

	public UILabel                 m_HealingPotion ;
	public UILabel                 m_ManaPotion ;
	public UILabel                 m_uiGoldCoin ;
	public UILabel                 m_uiDiamond ;
	public UILabel                 m_uiStone ;
	public UILabel                 m_uiCrackOfDia ;
	public UILabel                 m_uiItemMount ;
	public UILabel                 m_uiGameDelayTime ;
	public UILabel                 m_uiReCeiveAll;
	public UILabel                 m_uiShopOk ;
	public UILabel                 m_uiInventoryOk ;
	public UILabel                 m_uiGotoWorkdMapOK ;
	public UILabel                 m_uiPetOk;
	public UILabel                 m_uiSmith;
	
	public GameObject m_ResultBoard ;
    bool    bPlayerDie = false ;
	protected int                  CurrentGoldCoin = 0 ;
	protected int                  CurrentItemTotal = 0 ; 
	public GameObject              m_FX_Sprite;
	public GameObject              m_PauseBtn ;
	
	public GameObject m_PopUpCritical;

	public UILabel[] m_uiMsg;

	public GameObject m_JoinGamePopup;
	public GameObject m_JoinPortalGate;

	public UISprite m_sprAtkCheck ;
	public UISprite m_sprDefCheck ;
	public UISprite m_sprExpCheck ;
	public UISprite m_sprAutoCheck ;
	public UISprite m_uiStageImge ;
	public UILabel  m_uiSaraMsg ;

	int currentPlayerOrder = 0 ;

	public GameObject m_FXJoystic;
	public GameObject TempFX_Ring ;

	bool m_bGift;
	bool m_bFirstTimeTouch;
	bool bWorkAutoAttack;
	bool m_bTutor;
	eGameMode eTempGameMode;

	protected override void OnExitDestroy()
	{
		if( DHUIScene.DungeonManager != null )
        {
            OnEventSound -= new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
        }

		LVEventListener.RemoveListener("OnCommunity",this);
		LVEventListener.RemoveListener("OnShareEvent",this);
		LVEventListener.RemoveListener("OnShare",this);
		LVEventListener.RemoveListener("OnShareExit",this);

		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnPetHPUI");
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "ONMessageToNPC");
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnMessageToUIManager");
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "MissionComplete");

		LVEventListener.RemoveListener("MoveToItemShop",this);
		LVEventListener.RemoveListener("MoveDirectScene",this);
        LVEventListener.RemoveListener("SaveData",this);
        LVEventListener.RemoveListener("LoadData",this);

        LVEventListener.RemoveListener("OnExitGotoShop",this);
        LVEventListener.RemoveListener("Exit_GamePopup",this);
        LVEventListener.RemoveListener("OnExitPortalPopup",this);
        LVEventListener.RemoveListener("OnTimeAttack",this);
        LVEventListener.RemoveListener("OnExpore",this);
        LVEventListener.RemoveListener("OnBossRaid",this);
        LVEventListener.RemoveListener("OnJoinGame",this);
        LVEventListener.RemoveListener("OnAtkUp",this);
        LVEventListener.RemoveListener("OnDefUp",this);
        LVEventListener.RemoveListener("OnAutoSkill",this);
        LVEventListener.RemoveListener("OnExpx2",this);
        LVEventListener.RemoveListener("OnManaUp",this);
        LVEventListener.RemoveListener("OnPotionUp",this);
        LVEventListener.RemoveListener("OnPotionUp",this);
        LVEventListener.RemoveListener("OnAchieve",this);
        LVEventListener.RemoveListener("OnLeaderBoard",this);
        LVEventListener.RemoveListener("Pause_To_Game",this);
        LVEventListener.RemoveListener("WantToShopOutSide",this);
        LVEventListener.RemoveListener("WantToInvenOutSide",this);
        LVEventListener.RemoveListener("PetStorePopUpClose",this);
        LVEventListener.RemoveListener("WorldMapPopUpClose",this);
        LVEventListener.RemoveListener("OnGotoFriend",this);
        LVEventListener.RemoveListener("OnLanguage_Hangle",this);
        LVEventListener.RemoveListener("OnLanguage_English",this);
		LVEventListener.RemoveListener("OnLanguage_Rusian",this);
        
        LVEventListener.RemoveListener("OnMasterkey",this); 			
        LVEventListener.RemoveListener("OnReceiveItem",this);  		
        LVEventListener.RemoveListener("OnReciveAll",this);    		
        LVEventListener.RemoveListener("SetQaulity",this);
		
		m_LoadTextBase = null;
		m_BWMissionLoadText = null;
	}

	protected override void OnStart()
	{	
		#if !UNITY_EDITOR
		ObscuredInt key = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		#endif

		if( m_uiGameDelayTime != null )
		{
			m_uiGameDelayTime.enabled = false;
		}
		
		bUIGameOver       = false;
		isWorking         = false;

		m_PauseBtn.SetActive(true);
		m_FX_Sprite.SetActive(true);
        if( m_PopUpCritical != null )
            m_PopUpCritical.SetActive(false);
		
		if( m_GotoItemShop != null )
			m_GotoItemShop.SetActive(false);
		
		if( m_GotoInventory != null )
			m_GotoInventory.SetActive(false);
		
		if( m_GotoGachar != null )
			m_GotoGachar.SetActive(false);

		if( m_objDayMIssionList != null )
			m_objDayMIssionList.SetActive(false);
		
		if( m_objMailBoxList != null )
			m_objMailBoxList.SetActive(false);

		if( m_objMasgerkey != null )
			m_objMasgerkey.SetActive(false);

		m_objPetStorePupup.SetActive(false);
		m_objWorldMap.SetActive(false);

		m_ItemInfos.SetActive(false);
		UpdateLevel();
		mTrans                      = transform;
		mUICam                      = NGUITools.FindCameraForLayer(gameObject.layer);
		SetSlider();	
		
		ButtonUnLockGameover(true);
		m_PauseMenu.gameObject.SetActive(false);

		m_objGotoItemShopPopUp.SetActive(false);
		m_ShowMessage.SetActive(false);
		
		int CurrentPetIndex = 0 ;
		
		if( SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0 )
		{
			if( SingltonBase<DHGlobal>.Instance.g_PetCurentIndex < 0 )
				SingltonBase<DHGlobal>.Instance.g_PetCurentIndex = 0;
			
			staticPetHP = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health ;
			UpdatePetHP();	
			UpdatePetExp();
		}
		
		OnEventSound += new eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, ONMessageToNPC, "ONMessageToNPC");
	
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnMessageToUIManager, "OnMessageToUIManager");
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnPetHPUI, "OnPetHPUI");
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, MissionComplete, "MissionComplete");
		
		LVEventListener.AddListener("OnCommunity",this);
		LVEventListener.AddListener("OnShareEvent",this);
		LVEventListener.AddListener("OnShare",this);
		LVEventListener.AddListener("OnShareExit",this);
		LVEventListener.AddListener("MoveToItemShop",this);
		// The OK of the inventory, world-map and pet-store popups: its parameter names the scene.
		LVEventListener.AddListener("MoveDirectScene",this);
		LVEventListener.AddListener("OnAtkUp",this);
		LVEventListener.AddListener("OnDefUp",this);
		LVEventListener.AddListener("OnExpx2",this);
		LVEventListener.AddListener("OnAutoSkill",this);
		LVEventListener.AddListener("OnManaUp",this);
		LVEventListener.AddListener("OnPotionUp",this);
		LVEventListener.AddListener("SaveData",this);
		LVEventListener.AddListener("LoadData",this);
		LVEventListener.AddListener("OnExitGotoShop",this);
		LVEventListener.AddListener("Exit_GamePopup",this);
		LVEventListener.AddListener("OnExitPortalPopup",this);
		LVEventListener.AddListener("OnTimeAttack",this);
		LVEventListener.AddListener("OnExpore",this);
		LVEventListener.AddListener("OnBossRaid",this);
		LVEventListener.AddListener("OnJoinGame",this);
		LVEventListener.AddListener("OnGameExit",this);
		LVEventListener.AddListener("OnReward_Button",this);
		
		LVEventListener.AddListener("OnAchieve",this);
		LVEventListener.AddListener("OnLeaderBoard",this);
		LVEventListener.AddListener("Pause_To_Game",this);
		LVEventListener.AddListener("WantToShopOutSide",this);
		LVEventListener.AddListener("WantToInvenOutSide",this);
		LVEventListener.AddListener("PetStorePopUpClose",this);
		LVEventListener.AddListener("WorldMapPopUpClose",this);
		LVEventListener.AddListener("OnGotoFriend",this);
		LVEventListener.AddListener("OnLanguage_Hangle",this);
		LVEventListener.AddListener("OnLanguage_English",this);
		LVEventListener.AddListener("OnLanguage_Rusian",this);
		
		LVEventListener.AddListener("OnMasterkey",this); 			
		LVEventListener.AddListener("OnReceiveItem",this);  		
		LVEventListener.AddListener("OnReciveAll",this);    		
		LVEventListener.AddListener("SetQaulity",this);   			
		DefaultData();

		m_bTutor                    = false; 
		bPlayerDie                  = false;

		SetMP();

		m_LeaderBoard.SetActive(true);
		m_AchieveBoard.SetActive(true);
		
		m_JoinPortalGate.SetActive(false);

		m_JoinGamePopup.SetActive(false);

		m_objSmithy.SetActive(false);
		GetComponent<DHSmithyManager>().m_objSmithy_Result.SetActive(false);

		SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0 ;
		SingltonBase<DHGlobal>.Instance.g_iManaCount = 0 ;

		SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  = false ;
		SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  = false ;
		SingltonBase<DHGlobal>.Instance.g_bCheckExpx2    = false ;
		SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking =false ;

		m_uiManaCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iManaCount +"/5)" ;
		m_uiPotionCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iHPotionCount +"/5)" ;
		
		m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up ;
		m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up ;
		m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
		m_sprAutoCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;

        CurrentItemTotal = 0;
		OnUpdateMyAsset();
		
		m_LoadTextBase = GetComponent<DHTownLoadText>();
		UpdateLanguageText();
		m_UIMission.SetActive(false);

		DHStaminaTimer.OnPauseTimer(false);

		m_uiPlayerName.text = TPlayerPrefs.GetString("PlayerName",string.Empty);

		UpdateEnterKey();

        m_FX_Ring.SetActive(false);

		if( !TPlayerPrefs.GetBool("tutor_town",false)  )
		{
			m_AutoAttackBtn.SetActive(false);
			m_objShareBtn.SetActive(false);
			m_Joystic.SetActive(false);
			m_objTutorial.SetActive(true);
			m_objRewardButton.SetActive(false) ;
			m_objSmith.SetActive(false);
			m_LeaderBoard.GetComponent<Collider>().enabled = false;
			m_AchieveBoard.GetComponent<Collider>().enabled = false;
			m_objTutorial.GetComponent<DHTutorial_Town>().PreAnyKeyTxt(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY));
			StartCoroutine("OnTownTutorialStart");
		}else{
			
			m_AutoAttackBtn.SetActive(true);
			StartCoroutine("OnAnimStop");
			m_objShareBtn.SetActive(true);
			m_objSmith.SetActive(true);
			
            m_objTutorial.SetActive(false);

			if( DHMissionManager.NewDayJoinGameCheck() )
			{
				m_DayRewardPopUp.SetActive(true);
				m_ShowMessage.SetActive(true);
				int index = TPlayerPrefs.GetInt("DayMsg",0);
				
				if( index == 0 || index == 1 )
				{
					m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
				                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_1));
					TPlayerPrefs.SetInt("DayMsg",2) ;
				}else if( index == 2 )
				{

					m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
				                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_2));
					TPlayerPrefs.SetInt("DayMsg",3) ;
				}else if( index == 3 )
				{

					m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
				                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_3));
					TPlayerPrefs.SetInt("DayMsg",4) ;
				}else if( index == 4 )
				{	
					
					m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
				                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_4));
					TPlayerPrefs.SetInt("DayMsg",1) ;
				}
				
			}else
			{
				m_ShowMessage.SetActive(false);
			}
			

			m_objRewardButton.SetActive(true) ;
			m_objRewardReady.SetActive(true); 
		}

		OnMissionText();
		OnUIText();

		m_BoxAnim.animation["open"].speed= -1; 
		m_BoxAnim.animation.Play("open");

		OnNewFreeItem();


		int localIndex = (int) DHGlobal.g_CurrentPlayerIndex ; 
		if( SingltonBase<DHGlobal>.Instance.g_MailBoxList[localIndex].g_MailBoxElementList.Count > 0 )
		{
			m_ExClamMark_MailBox.SetActive(true);
			m_UIExClamMark_MailBox.SetActive(true);
		}else{
			m_ExClamMark_MailBox.SetActive(false);
			m_UIExClamMark_MailBox.SetActive(false);
		}

		if( newEquipMent() )
		{
			m_objNewInven_Btn.SetActive(true);
			m_objNewInven_TopHead.SetActive(true);
		}else
		{
			m_objNewInven_Btn.SetActive(false);
			m_objNewInven_TopHead.SetActive(false);
		}

		OnPlayerMPReset();
		OnPlayerHPReset();


		Invoke("MissionCheck",0.5f);
	}

	void OnPlayerHPReset()
	{
		ObscuredInt key = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = DHCharacterInfo.g_fGetHealth();
		staticPlayerHP  =  DHCharacterInfo.g_fGetHealth();
		m_PlayerHP.text = ((int)(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP).ToString()+"/"+ staticPlayerHP.ToString();

	}
	void OnPlayerMPReset()
	{
		DHMP.ResetMP();
		m_MP_Slider.value        = 1.0f ;
		m_PlayerMPtxt.text = DHMP.fCurrentMP + "/" + DHMP.fTotalMP ; 
	}
	IEnumerator IEShowPopUPIOSReward()
	{
		bool m_bTure = true ;
		m_objRewardIOS.SetActive(true) ;

		while( m_bTure )
		{
			if( Input.GetMouseButtonDown(0) )
			{
				m_bTutor = false ;
				m_objRewardIOS.SetActive(false);
				break ;
			}
			yield return new WaitForFixedUpdate() ;
		}
		
		m_objRewardIOS.SetActive(false);
	}

	void MissionCheck()
	{
		DHMissionManager.OnDayMissionCheck();
		DHMissionManager.OnWeekMissionCheck();
		DHMissionManager.OnMonthMissionCheck();
	}
	
	
	IEnumerator OnAnimStop()
	{
		
		yield return new WaitForSeconds(2.0f);
		m_AutoAttackBtn.animation.Stop();
        
	}
	
	
	void OnGotoFriend()
	{
		if( !TPlayerPrefs.GetBool("tutor_town",false) )
			return ;
		MoveDirectScene("DHRankScene");
	}

	void MoveDirectScene(string SceneName)
	{
		if( DHGlobal.g_bSceneLoading )
			return ;
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName ;
		Application.LoadLevelAdditive("DHShortLoaderScene");

	}

	void OnShareExit()
	{

		if( !SingltonBase<DHGlobal>.Instance.g_bMenuScene )
		{
			Time.timeScale = 1 ;
		}
		GetComponent<Share>().OnExit();
	}

	void OnCommunity()
	{
		if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE )
		{
			Application.OpenURL("http://cafe.example/community/");
		}else
		{
			Application.OpenURL("https://social.example/studio/?fref=ts");
		}

	}

	void OnShareEvent()
	{
		StartCoroutine("IEShareEvent");
	}
	
	IEnumerator IEShareEvent()
	{
		// 사진 저장
		GetComponent<Share>().ScreenShot();
		yield return new WaitForSeconds(0.2f);
		GetComponent<Share>().OnShowSharePopUp();
		yield return new WaitForSeconds(0.2f);

		if( !SingltonBase<DHGlobal>.Instance.g_bMenuScene )
		{
			Time.timeScale = 0 ;
		}
	}
	
	void OnShare()
	{
		GetComponent<Share>().GotoScreenShot();
	}
	void OnUIText()
	{
		m_UITxt[1].text = m_LoadTextBase.GetList(eTownTxt.ITEM_SHOP);
		m_UITxt[2].text = m_LoadTextBase.GetList(eTownTxt.TRY_MODE);
		m_UITxt[3].text = m_LoadTextBase.GetList(eTownTxt.PET_SHOP);
		m_UITxt[4].text = m_LoadTextBase.GetList(eTownTxt.MAIL);
		m_UITxt[5].text = m_LoadTextBase.GetList(eTownTxt.INVENTORY);
		m_UITxt[6].text = m_LoadTextBase.GetList(eTownTxt.MISSION_LIST);
		m_UITxt[7].text = m_LoadTextBase.GetList(eTownTxt.WORLD_MAP);
		m_uiSettingTitle.text = m_LoadTextBase.GetList(eTownTxt.SETTING_TITLE);
		m_uiLoadData.text = m_LoadTextBase.GetList(eTownTxt.LOAD_DATA);
		m_uiSaveData.text = m_LoadTextBase.GetList(eTownTxt.SAVE_DATA);
	}

	void OnUpdateLanguage()
	{
		UpdateLanguageText();
		m_TowManager.GetComponent<DHTownManager>().UpdateLanguageText();
		m_objTutorial.GetComponent<DHTutorial_Town>().PreAnyKeyTxt(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY));
		OnMissionText();
		OnUIText();
		
		int index = TPlayerPrefs.GetInt("DayMsg",0);
		
		if( index == 0 || index == 1 )
		{
			if( m_ShowMessage.activeInHierarchy )
			m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
			                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_1));
		}else if( index == 2 )
		{
			if( m_ShowMessage.activeInHierarchy )
			m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
			                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_2));
		}else if( index == 3 )
		{
			if( m_ShowMessage.activeInHierarchy )
			m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
			                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_3));
		}else if( index == 4 )
		{	
			if( m_ShowMessage.activeInHierarchy )
			m_ShowMessage.GetComponent<DHTownDayMessage>().OnMessageShow(m_LoadTextBase.GetList(eTownTxt.PRESS_ANY_KEY)
			                                                             , m_LoadTextBase.GetList(eTownTxt.TIP_4));
		}
		
	}
    void OnNewFreeItem()
    {
		int key = TPlayerPrefs.GetInt("Free_Key_DelayTime",0); 
		int gold = TPlayerPrefs.GetInt("Free_Gold_DelayTime",0);
		int gem = TPlayerPrefs.GetInt("Free_Gem_DelayTime",0);
		if( key <= 0 ||  gold <= 0 || gem <= 0)
		{
			m_FreeItemCheck.enabled = true;
			m_FreeItemCheck2.enabled = true;
		}else
		{
			m_FreeItemCheck.enabled = false;
			m_FreeItemCheck2.enabled = false;
		}

        
    }
    void SaveData()
    {	
        OnEventSound(gameObject,eID.BUTTON_PRESS);
        if(SingltonBase<DHGlobal>.Instance.Authenticated)
            SingltonBase<DHGlobal>.Instance.SaveAllDataToCloude();
    }


    void LoadData()
    {	
        OnEventSound(gameObject,eID.BUTTON_PRESS);
        if(SingltonBase<DHGlobal>.Instance.Authenticated)
            SingltonBase<DHGlobal>.Instance.LoadAutoSave();
    }

	void OnMissionText()
	{
		m_uiMissionTitle.text = m_LoadTextBase.GetList(eTownTxt.MISSION_TITLE);
		m_uiTapMission[0].text = m_LoadTextBase.GetList(eTownTxt.DAILY_MISSION);
		m_uiTapMission[1].text = m_LoadTextBase.GetList(eTownTxt.WEEK_MISSOIN);
		m_uiTapMission[2].text = m_LoadTextBase.GetList(eTownTxt.MONTH_MISSION);
		m_uiTapMission[3].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON1);
		m_uiTapMission[4].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON2);
		m_uiTapMission[5].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON3);
		
		m_uiTapMission[6].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON4);
		m_uiTapMission[7].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON5);
		m_uiTapMission[8].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON6);
		m_uiTapMission[9].text = m_LoadTextBase.GetList(eTownTxt.HERO_MISSON7);
		
        m_uiShopOk.text = m_LoadTextBase.GetList(eTownTxt.OK);
        m_uiInventoryOk.text = m_LoadTextBase.GetList(eTownTxt.OK);
        m_uiGotoWorkdMapOK.text = m_LoadTextBase.GetList(eTownTxt.OK);
        m_uiPetOk.text = m_LoadTextBase.GetList(eTownTxt.OK);
        m_uilalbel.text = m_LoadTextBase.GetList(eTownTxt.FREE_REWARD);
	}

	IEnumerator OnTownTutorialStart()
	{

		m_GameExitPopup.SetActive(false);
		m_FXJoystic.SetActive(false);
		m_ObjPortal.SetActive(false);
		m_objGotoInventory.SetActive(false);
		m_objGotoItemShop.SetActive(false);
		m_ObjGotoMission.SetActive(false);
		m_ObjGotoPostOffice.SetActive(false);
		m_ObjGotoWorldMap.SetActive(false);
		m_ObjGotoPetStore.SetActive(false);
		m_ObjPause.SetActive(false);

		ButtonUnLockGameover(false);

		yield return new WaitForEndOfFrame();
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_TOWN_TALK_START);
	}


	public void Tutorial_OnItemShop()
	{
		m_objGotoItemShop.SetActive(true);
		ResetAndAddFxPosition(m_objGotoItemShop.transform);
	}

	public void OffColliderItemShopIcon()
	{
		TempFX_Ring.SetActive(false);
		m_objGotoItemShop.GetComponent<Collider>().enabled = false;
	}

	public void OffColliderPetIcon()
	{
		TempFX_Ring.SetActive(false);
		m_ObjGotoPetStore.GetComponent<Collider>().enabled = false;
	}
	public void OffColliderMailBoxIcon()
	{
		TempFX_Ring.SetActive(false);
		m_ObjGotoPostOffice.GetComponent<Collider>().enabled = false;
	}

	public void OffCollideInventoryIcon()
	{
		TempFX_Ring.SetActive(false);
		m_objGotoInventory.GetComponent<Collider>().enabled = false;
	}

	public void OffCollideMissioIcon()
	{
		TempFX_Ring.SetActive(false);
		m_ObjGotoMission.GetComponent<Collider>().enabled = false;
	}

	public void Tutorial_OnPortalEnter()
	{
		m_objGotoItemShop.GetComponent<Collider>().enabled = false;
		m_ObjPortal.SetActive(true);
		ResetAndAddFxPosition(m_ObjPortal.transform);
	}

	public void Tutorial_OntimeAttackMode()
	{
		TempFX_Ring.SetActive(true);
		ResetAndAddFxPosition(m_ObjTimeAttackMode.transform);
	}

	public void Tutorial_OnExploreMode()
	{
		ResetAndAddFxPosition(m_ObjTimeExploreMode.transform);

	}

	public void Tutorial_OnBossRaidMode()
	{
		ResetAndAddFxPosition(m_ObjTimeSingleBossMode.transform);
	}

	public void Tutorial_OnPetShopEnter()
	{
        m_JoinPortalGate.SetActive(false);
		m_objGotoItemShop.GetComponent<Collider>().enabled = false;
		m_ObjPortal.GetComponent<Collider>().enabled = false;

		m_ObjGotoPetStore.SetActive(true);

		ResetAndAddFxPosition(m_ObjGotoPetStore.transform);
	}

	public void Tutorial_OnMailBox()
	{
		m_ObjGotoPetStore.GetComponent<Collider>().enabled = false;
		m_ObjGotoPostOffice.SetActive(true);
		ResetAndAddFxPosition(m_ObjGotoPostOffice.transform);
	}

	public void Tutorial_Inventory()
	{
		m_objMailBoxList.SetActive(false);
		m_ObjGotoPostOffice.GetComponent<Collider>().enabled = false;
		m_objGotoInventory.SetActive(true);
		ResetAndAddFxPosition(m_objGotoInventory.transform);
	}

	public void Tutorial_MissionListMove()
	{
		m_objGotoInventory.GetComponent<Collider>().enabled = false;
		StartCoroutine("OnScrollList");
	}
    
    IEnumerator OnScrollList()
    {
        yield return new WaitForEndOfFrame();
        Vector3 maPointertVec = m_MissionPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_MissionPannel.transform.position) ;
    
        Vector3 whereTOGO = new Vector3(-400,0,0);

        SpringPanel.Begin(m_MissionPannel,whereTOGO,5.0f);
        yield return new WaitForSeconds(1.0f); 

        maPointertVec = m_MissionPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_MissionPannel.transform.position) ;
    
        whereTOGO = new Vector3(0,0,0);

        SpringPanel.Begin(m_MissionPannel,whereTOGO,5.0f);

    }

	public void Tutorial_MissionList()
	{
		m_objGotoInventory.GetComponent<Collider>().enabled = false;
		m_ObjGotoMission.SetActive(true);
        ResetAndAddFxPosition(m_ObjGotoMission.transform);
	}

	public void Tutorial_GotoWorlMode()
	{        
		m_ObjGotoMission.GetComponent<Collider>().enabled = false;
		m_ObjGotoWorldMap.SetActive(true);
		ResetAndAddFxPosition(m_ObjGotoWorldMap.transform);
	}
	public void OnGotoWorldMap()
	{
		TempFX_Ring.SetActive(false);
		m_objWorldMap.SetActive(true);
		ButtonUnLockGameover(false);
	}

	
	void ResetAndAddFxPosition(Transform InTrans)
	{
		if( TempFX_Ring == null )
		{
            TempFX_Ring = (GameObject) Instantiate(m_FX_Ring, Vector3.zero, Quaternion.identity);
		}
		
		TempFX_Ring.transform.parent = InTrans.transform ;
		TempFX_Ring.transform.localPosition = Vector3.zero;
		TempFX_Ring.transform.localScale = Vector3.one ;
        TempFX_Ring.SetActive(true);

	}
	
	void UpdateEnterKey()
	{
		int key = TPlayerPrefs.GetInt("enterkey",0);
		m_KeyEnterCount.text = (key).ToString()+"/15";
	}

	
    void OnEnable()
    {
		m_bOnceTime_reward = false;
        Invoke("OnRePreshScreeen",0.5f);
    }

    void OnRePreshScreeen()
    {
        DefaultData();
    }

	void SetMP()
	{
		DHMP.Initialize();
	}
	
	void UpdatePetHP()
	{
		
		if( SingltonBase<DHGlobal>.Instance.g_bPetJoin  )
		{
			m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP ;
			if( m_sliderPetHP.value <= 0 )
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnPetDie",true);
			}

		}else{
			m_sliderPetHP.gameObject.SetActive(false);
			
		}
	}
	
	void UpdatePetLevel()
	{
		if( SingltonBase<DHGlobal>.Instance.g_bPetJoin  )
		{
			m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
		}
	}


    void UpdatePetExp()
	{
	    if( SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0 )
		{
			float fExp = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp ;
			var petLevel = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV ;
			if( petLevel > 40 )
				petLevel = 40 ;
						
			float fNeedExp = DHGlobal.s_ScriptCSVPool.PetExpTable[petLevel].fNeedExp ;
			var pPecente = fExp / fNeedExp ;
            m_sliderPetExp.fillAmount = pPecente ;
		}
	}



	void UpdateLevel()
	{
		if( m_UILevelShow != null )
		{
			ObscuredInt key = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
			m_UILevelShow.text = key.ToString() ;
		}
		
	    float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP  ;
 
        var player_lv = (int) SingltonBase<DHGlobal>.Instance.g_CharactorInfo[((int)DHGlobal.g_CurrentPlayerIndex)].iLevel ;
 
        float fNeedExp = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[player_lv].fNeed_EXP;
        var pPecente = fExp / fNeedExp ; 
        m_Exp_Slider.value = pPecente;

        if( SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0 && SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp >= DHGlobal.s_ScriptCSVPool.PetExpTable[Math.Min(SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV, 40)].fNeedExp )
        {
			SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV+=1 ;
			SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].iExp = 0 ;
			UpdatePetLevel();
		}              
	}
	

	void OnPlayeState(float Infloat )
	{
		if( Infloat <= 0 || bPlayerDie )
		{
			OnGameResult(false);
			
		}
	}

	void OnEnemyGhost(object InGhost)
	{
		Debug.Log("ghost");
	}
	
	void OnCritical( object obj )
	{
			
		float damage = (float)obj;
		m_PopUpCritical.SetActive(true);
		m_PopUpCritical.GetComponent<DHCritical>().SetDemagePoint(damage);
	}

	void OnShowDiamond(bool InbGameResult )
	{
		m_uiDiamond.text = ObscuredPrefs.GetInt("mygem").ToString() ;
	
	}
	void OnItemCollect( object InItem )
	{
		int i = (int)InItem ;
		CurrentItemTotal +=  i ;

		m_uiItemMount.text = CurrentItemTotal.ToString();
	}
	void OnPlayerGoldCoin( object InGold )
	{
		int i = (int)InGold ;
		if( i >= 0 )
		{
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
		CurrentGoldCoin+= i ;
		m_uiGoldCoin.text = CurrentGoldCoin.ToString();
		}
		
		
	}

    public void UpdateMyAsset()
    {
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
        m_uiGoldCoin.text = CurrentGoldCoin.ToString() ;
    }
	
	IEnumerator OnCheckGold()
	{
		float fTime = Time.time + 7.5f ;
		while( Time.time - fTime < 0 )
		{
			ObscuredPrefs.SetInt("mygold",CurrentGoldCoin);
			yield return new WaitForSeconds(1.0f);
		}
		StopAllCoroutines();
	}

	public void OnEventHPUI(GameObject go, float InDemage)
	{

		        if( bPlayerDie || bUIGameOver )
                        return ;

                OnShowGaugeScreen();

        OnPlayeState(m_HealthSlider.value);
	}
	
	void OnPetHPUI( object InHp)
	{
		int i = (int)InHp ;
		if( SingltonBase<DHGlobal>.Instance.g_bPetJoin  )
		{
		         SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health -= i;
				 UpdatePetHP();
		}
	}

	void OnShowGaugeScreen()
	{
		int currentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
		
		if( (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[currentPlayer].fHP < 0 )
		{
			Debug.LogWarning("hp is less 0");
			SingltonBase<DHGlobal>.Instance.g_CharactorInfo[currentPlayer].fHP = 0 ;
			bPlayerDie = true;
		}else if( (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[currentPlayer].fHP < staticPlayerHP*0.25f )
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.GOING_TO_DIE);	
		}
		
		m_PlayerHP.text = ((int)(float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[currentPlayer].fHP).ToString();
		m_HealthSlider.value        =  (float)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[currentPlayer].fHP / 100F;
	}
	

	void MissionComplete( object obj )
	{
		
		eMISSION_NAME eMissoinName = (eMISSION_NAME)(int)obj;
		
		string str = null ;

	        onEventController(gameObject,eID.EFFECT_LEVELUP);
		
	
		str = m_BWMissionLoadText.GetList(eMissoinName);
		
	
		int localIndex = (int) DHGlobal.g_CurrentPlayerIndex ; 

		if( eMissoinName == eMISSION_NAME.COUPONE_REWARD_FACEBOOK 
		   || eMissoinName == eMISSION_NAME.COUPONE_REWARD_PRE_REG
		   || eMissoinName == eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG
		   || eMissoinName == eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR
		   || eMissoinName == eMISSION_NAME.COUPONE_REWARD_SPECIAL_C5000 
		   )
			m_bGift = true ;
		else
			m_bGift = false ;


		if( !m_bGift )
			DHPostOfficeUtil.OnStoreRewardMailBox(eMissoinName);

		StartCoroutine("EIShowMIssionUI",str);

		Debug.Log("m_eMISSION_NAME>>>>"+eMissoinName);
		
		if( eMissoinName == eMISSION_NAME.DayMission_Clear )
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
		}
		else if( eMissoinName == eMISSION_NAME.WeekMission_Clear )
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
		}
		else if( eMissoinName == eMISSION_NAME.Month_Mission_Clear )
		{
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
		}


	}

	IEnumerator EIShowMIssionUI(string msg)
	{

		m_UIMission.SetActive(true);

		yield return new WaitForEndOfFrame();

		float fAlpha = 0 ;
		float fTime  = 0 ;
		float fShowTime = Time.time + 1.0f ;

		if( m_bGift )
		{
		   m_MissionTitle.text = m_LoadTextBase.GetList(eTownTxt.GIFT_TITLE);
		}else{
		   m_MissionTitle.text = m_LoadTextBase.GetList(eTownTxt.MISSION_TITLE);
		}

		m_MissionContent.text = msg ;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.FX_SOUND_MISSION_CLEAR);

		while( fShowTime - Time.time > 0 )
		{
			fAlpha =	fTime += Time.deltaTime ;
			fAlpha = Mathf.Lerp(0,1,fAlpha);
			m_MissionTitle.alpha = fAlpha;
			m_MissionContent.alpha = fAlpha;
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(1.0f);

		fAlpha = 1 ;
		fTime  = 0 ;
		fShowTime = Time.time + 1.0f ;

		while( fShowTime - Time.time > 0 )
		{
			fAlpha =	fTime += Time.deltaTime ;
			fAlpha = Mathf.Lerp(1,0,fAlpha);
			m_MissionTitle.alpha = fAlpha;
			m_MissionContent.alpha = fAlpha;
			yield return new WaitForEndOfFrame();
		}
		
		m_UIMission.SetActive(false);

	}

	string GetPlayerName( eID InName )
	{
		switch( InName )
		{
			case eID.ARCHER:
				return "ArcherUI";
			case eID.WARLOCK:
				return "WarlockUI";
			case eID.WARRIOR:
				return "WarriorUI";
		}

		return null ;
	}
	
	void DefaultData()
	{
		CurrentGoldCoin = ObscuredPrefs.GetInt("mygold");
        CurrentItemTotal = 0;
		m_uiGoldCoin.text = CurrentGoldCoin.ToString();
		
		if( !SingltonBase<DHGlobal>.Instance.g_bPetJoin  )
		{
			m_objPetHirachy.SetActive(false);
		}else{
			
			m_objPetHirachy.SetActive(true);
			
			if( !m_sprPetFace.enabled )
			{
				Debug.Log("꺼져 있다");
				m_sprPetFace.enabled = true ;	
			}

			m_uiPetLevel.text = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].LV.ToString();
			m_sliderPetHP.value = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Pet_Health / staticPetHP ;
			m_sprPetFace.spriteName = SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].Ui_Prefabe_Name;
		}
	}
	
    void OnGameResult(bool InbGameResult )
    {
        if( InbGameResult )
        {
            m_PauseBtn.SetActive(false);
            bUIGameOver = true;
            ButtonUnLockGameover(false);
			Debug.LogError("이거 계속 들어 오면 안된다");
        }else{

			bPlayerDie = true ;
			ButtonUnLockGameover(false);
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.PLAYER_DIE);
			
			m_PauseBtn.SetActive(false);
			
			Debug.LogError("이거 계속 들어 오면 안된다");
			
			mGameCam.gameObject.GetComponent<GrayscaleEffect>().enabled = true ;
			
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnEventZoomInOut",eID.PLAYER_DIE_ZOOM_IN);

        }
    }

    void SetChangeCoor(GameObject ingameObject )
    {
        TweenColor tc = UITweener.Begin<TweenColor>(ingameObject,0.5f);
        tc.from = new Color(0,0,1,0.25f);
        tc.to = new Color(1,1,1,1);
    }


    void SetSlider()
    {
		if( m_BackGroundTrans != null )
		{
       		m_BackGroundTrans.GetComponent<BoxCollider>().enabled = false ;
		}
        
        m_MP_Slider.value           = 1.0f;
        m_HealthSlider.value        = 1.0f;
        m_Exp_Slider.value          = 0;
		
	    float fExp = (int)SingltonBase<DHGlobal>.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iEXP  ;
        var player_lv = (int) SingltonBase<DHGlobal>.Instance.g_CharactorInfo[((int)DHGlobal.g_CurrentPlayerIndex)].iLevel ;
		
		if( player_lv > 40 )
			player_lv = 40 ; 
		
        float fNeedExp = (int)DHGlobal.s_ScriptCSVPool.WarriorInfoTable[player_lv].fNeed_EXP;
        var pPecente = fExp / fNeedExp ;
		m_PlayerExptxt.text = fExp +"/"+fNeedExp;
        m_Exp_Slider.value = pPecente;  
        
        UpdatePetExp();
    }




    void LateUpdate()
    {
	   float time = DHStaminaTimer.GetCurrentSeconde();
       bool isFull = DHStaminaTimer.OnUpdateTimer();
       
		if(isFull)
		{
			if(m_KeyLastTime.enabled)
				m_KeyLastTime.enabled = false ;
			
		}else{
		
		int min = (int)time / 60;
		int sec = (int)time % 60;
		
		var strMinute = (min >= 10) ? "" : "0";
		var strSeconde = (sec >= 10) ? "" : "0";
		
        if(!m_KeyLastTime.enabled)
            m_KeyLastTime.enabled = true ;

		m_KeyLastTime.text = strMinute + min +":"+ strSeconde + sec;
		
		if(DHStaminaTimer.m_bUpdateTime)
		{
		  UpdateEnterKey();
		  DHStaminaTimer.m_bUpdateTime = false ;
		}
		}

		
		#region UpdateCamera
		if( target == null )
		{
			target  = GameObject.FindGameObjectWithTag("Player").transform;
			mGameCam = NGUITools.FindCameraForLayer(target.gameObject.layer);
			return ;
		}

		mPos = mGameCam.WorldToViewportPoint(target.position);
		
		bool isVisible = (mPos.z > 0f && mPos.x > 0f && mPos.x < 1f && mPos.y > 0f && mPos.y < 1f);
		
		
		if (mVisible != isVisible)
		{
			mVisible = isVisible;
			UIWidget[] widgets = gameObject.GetComponentsInChildren<UIWidget>();
			foreach (UIWidget w in widgets) w.enabled = mVisible;
		}
		 
		
		if (mVisible)
		{
			mPos = mUICam.ViewportToWorldPoint(mPos);
			mPos.z = 0f;
			mTrans.position = mPos + new Vector3(0.1f,1.45f,0) ;
			
		}
		#endregion
		
		
		if( !m_bFirstTimeTouch && Input.GetMouseButtonDown(0))
		{
				if( Screen.width-200 > Input.mousePosition.x)
				{
					m_bFirstTimeTouch = true ;
					m_FXJoystic.SetActive(false);
				}
		}
		
		
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			
            if(GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
            {
                OnShareExit();
                return;
            }

            	if(m_objSmithy.activeInHierarchy)
				{
				OnMessageToUIManager(eID.CLOSE_GACHA_POPUP);
				return ;
				}
		
		
				if(m_objGotoItemShopPopUp.activeInHierarchy)
				{
				 	OnExitGotoShop();
				 	return ;  
				}
		
				if( m_JoinGamePopup.activeInHierarchy )
				{
					Exit_GamePopup();
					return;
				}
		
				if( m_objDayMIssionList.activeInHierarchy )
				{
			 		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.MISSIONT_CLOSE);	
			 		return ;
				}

				if( m_GotoInventory.activeInHierarchy )
				{
					Debug.Log ("m_objGotoInventory=");
					WantToInvenOutSide();
					return ; 
				} 
			
				if( m_GotoItemShop.activeInHierarchy )
				{
					Debug.Log ("WantToShopOutSide=");
					WantToShopOutSide();
					return ; 
				} 
		
				if( m_JoinPortalGate.activeSelf )
				{
					OnExitPortalPopup();
					return ;
				}
		
				if( m_objMailBoxList.activeInHierarchy )
				{
				 	DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.MAIL_BOX_CLOSE);	
			 		return ;
				}

				if( m_objPetStorePupup.activeInHierarchy )
				{
					PetStorePopUpClose();
			 		return ;
				}
		
				if( m_objWorldMap.activeInHierarchy )
				{
				 	WorldMapPopUpClose();
			 		return ;
				}

				if( m_PauseMenu.gameObject.activeInHierarchy )
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.PAUSE_TO_GAME);
					return ;
				}
		
				if( !SingltonBase<DHGlobal>.Instance.m_bGameExit )
				{
					SingltonBase<DHGlobal>.Instance.m_bGameExit = true ;
					SetGameOut();
				}else{
					Pause_To_Game();
				}
		
		}

        
	}
	void WorldMapPopUpClose()
	{
		OnEventBtn(gameObject,eID.WORLDMAP_POPUP_CLOSE);
	}
	void WantToShopOutSide()
	{
		OnEventBtn(gameObject,eID.WANT_TO_SHOP_OUTSIDE);
	}
	void PetStorePopUpClose()
	{
		OnEventBtn(gameObject,eID.PETSTORE_POPUP_CLOSE);
	}
	void WantToInvenOutSide()
	{
		OnEventBtn(gameObject,eID.WANT_TO_INVENTORY_OUTSIDE);
	}
	
	void Pause_To_Game()
	{
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false ;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.PAUSE_TO_GAME);
	}
	
	

	void SetGameEndDelayTime( int fTime )
	{
		if( fTime > 0 )
		{
			m_uiGameDelayTime.text = fTime.ToString();
		}else
		{
			m_uiGameDelayTime.enabled = false ;
		}
	}
	
	public override void OnEventBtn(GameObject obj, eID IneID )
    {

		switch( IneID )
		{

			case eID.GAME_TO_PAUSE:
					Debug.Log("pause pause pause ");
					SetOnPauseMenu();
				break ;

			case eID.PAUSE_TO_GAME:
				if(SingltonBase<DHGlobal>.Instance.m_bGraphicChange)
				{
					SingltonBase<DHGlobal>.Instance.m_bGraphicChange = false ;
					m_GameExitPopup.gameObject.SetActive(false);

				}else{
				m_PauseMenu.gameObject.SetActive(false);
				m_GameExitPopup.gameObject.SetActive(false);
				ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler ,true);
				}

				break;
			case eID.FX_BG_ON_OFF:
			if(TPlayerPrefs.GetBool("ON_SND_BGM", false))
				m_sprFX_BG_ONOFF.spriteName = m_SND_sprString[0];
			else
				m_sprFX_BG_ONOFF.spriteName = m_SND_sprString[1];
			break;
			
		case eID.FX_EF_ON_OFF:
			Debug.Log("on off:"+TPlayerPrefs.GetBool("ON_SND_EF", false));

			if(TPlayerPrefs.GetBool("ON_SND_EF", false))
				m_sprFX_EF_ONOFF.spriteName = m_SND_sprString[0];
			else
				m_sprFX_EF_ONOFF.spriteName = m_SND_sprString[1];
			
			break;
		
		case eID.LESS_DIAMOND:
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSwitchWinLose",eGameResult.GOTO_SHOP_POPUP);
				break;
			case eID.SELECTED_CONTROLER:
				m_PauseMenu.gameObject.SetActive(false);
			break;
			case eID.CONTROL_TO_PUASE_MENU:
				m_PauseMenu.gameObject.SetActive(true);
				ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler ,false);
			break;

			case eID.SELECTED_JOYSTIC:
				SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.JOYSTIC ;
				ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler ,true);
			break;
			
		case eID.SELECTED_TOUCH:
				SingltonBase<DHGlobal>.Instance.g_SelectedControler = CONTROLTYPE.TOUCH ;
				ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler ,false);
			break;
		
		case eID.SHOW_MYBAG:
		    break;
		
		case eID.WANT_TO_GACHA_OUTSIDE:
			m_GotoGachar.SetActive(false);
			break;

		case eID.UNLIMITED_MODE_START:
				StartCoroutine("OnUnlimtModeSpentEnegy");
		    	break;
		   		
		case eID.MISSIONT_CLOSE:
			m_PauseBtn.SetActive(true);
			ButtonUnLockGameover(true);
			m_objDayMIssionList.SetActive(false); 
		
			break;

		case eID.MISSSION_OPEN:
			if( !TPlayerPrefs.GetBool("tutor_town",false)  )
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_ARRIVE_MISSION);
				m_objDayMIssionList.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
			}else{
				m_PauseBtn.SetActive(false);
			}

			ButtonUnLockGameover(false);
			m_objDayMIssionList.SetActive(true); 
			break;
		
		case eID.UPDATEA_MYASSET:
			UpdateMyAsset();
			break;
			
		case eID.MAIL_BOX_OPEN:
			if( !TPlayerPrefs.GetBool("tutor_town",false)  )
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_ARRIVE_MAIL_BOX);
				m_objMailBoxList.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			}else
			{
				m_PauseBtn.SetActive(false);
			}
			ButtonUnLockGameover(false);		
			m_objMailBoxList.SetActive(true); 
			break;
		
		case eID.GOTO_PETSTORE:
			ButtonUnLockGameover(false);
			break;

		case eID.WANT_TO_SHOP:
		case eID.GOTO_ITEMSHOP:
				ButtonUnLockGameover(false);	
			break;
		
		case eID.WANT_TO_INVENTORY:
				ButtonUnLockGameover(false);
			break;
		
		case eID.GOTO_WORLDMAP:
			ButtonUnLockGameover(false);
			break;
		
		
		case eID.WORLDMAP_POPUP_CLOSE:
			if( m_objWorldMap.activeSelf )
			{
				OnEventSound(gameObject,eID.UPDATEA_MYASSET);
				if( !TPlayerPrefs.GetBool("tutor_town",false) )
				{
					return ;
				}	
				m_objWorldMap.SetActive(false);
			}
			
			
			break;
			
		case eID.PETSTORE_POPUP_CLOSE:
			if( m_objPetStorePupup.activeSelf )
			{
				OnEventSound(gameObject,eID.UPDATEA_MYASSET);
			  	ButtonUnLockGameover(true);
				m_objPetStorePupup.SetActive(false);
			}
			break;  
		
		case eID.WANT_TO_SHOP_OUTSIDE:
            OnEventSound(gameObject,eID.BUTTON_PRESS);
			m_GotoItemShop.SetActive(false);
			ButtonUnLockGameover(true);
			break;
		
		case eID.WANT_TO_INVENTORY_OUTSIDE:
            OnEventSound(gameObject,eID.SND_OPEN_BOX);
			ButtonUnLockGameover(true);
			m_GotoInventory.SetActive(false);
			break;
		
		case eID.MAIL_BOX_CLOSE:
			m_PauseBtn.SetActive(true);
			ButtonUnLockGameover(true);
			m_objMailBoxList.SetActive(false); 
			break;
		
		case eID.CHAT_OPEN:
			ButtonUnLockGameover(false);
			break;
		
		case eID.CHAT_CLOSE:
				m_PauseBtn.SetActive(true);
				ButtonUnLockGameover(true);
				m_objMailBoxList.SetActive(false); 
				break;
		
		case eID.PETSTORE_POPUP_OPEN:
			
				if( !TPlayerPrefs.GetBool("tutor_town",false) )
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_ARRIVE_PET_SHOP);
				}else if( DHGlobal.m_bJustBackOut )
				{
					DHGlobal.m_bJustBackOut = false;
				}else
				{
					OnEventSound(gameObject,eID.UPDATEA_MYASSET);
				m_objPetStorePupup.SetActive(true);
				}
			break;
		
		case eID.WORLDMAP_POPUP_OPEN:
			if( !TPlayerPrefs.GetBool("tutor_town",false) )
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA__ARRIVE_WORLDMAP);
			}else if( DHGlobal.m_bJustBackOut )
			{
				DHGlobal.m_bJustBackOut = false;
			}else
			{
				m_objWorldMap.SetActive(true);
			}
			break;
		
		case eID.PROTAL_GAME_CLOSE:
				OnExitPortalPopup();
				m_PauseBtn.SetActive(true);
				break;
		
		case eID.PORTAL_GAME_OPEN:
			ButtonUnLockGameover(false);
			m_JoinPortalGate.SetActive(true);

			if( !TPlayerPrefs.GetBool("tutor_town",false) )
			{
				TempFX_Ring.SetActive(false);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_OPEN_PORTAL_GATE);
				m_ObjTimeAttackMode.GetComponent<Collider>().enabled = false;
				m_ObjTimeExploreMode.GetComponent<Collider>().enabled = false;
				m_ObjTimeSingleBossMode.GetComponent<Collider>().enabled = false;
			}else
			{
				m_PauseBtn.SetActive(false);
			}

			break;

		}
	}
	void SetQaulity(string strlv)
	{
		SingltonBase<DHGlobal>.Instance.m_bGraphicChange = true ;
		SingltonBase<DHGlobal>.Instance.m_iGraphicLv = System.Int32.Parse(strlv);
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		m_GameExitPopup.SetActive(true);
		m_GameExitPopup.GetComponent<DHExitgamePopUp>().OnSetText(m_LoadTextBase.GetList(eTownTxt.TITLE),
		                                                  m_LoadTextBase.GetList(eTownTxt.RESTART_GAME_TO_GRAPHIC),
		                                                  m_LoadTextBase.GetList(eTownTxt.OK)
		                                                  );
	}

	void OnMasterkey()
	{
    uiInput = uiobjIInput.GetComponent<UIInput>();

    StartCoroutine( OnCheckMasterkey2(uiInput.label.text) );
	}



	IEnumerator OnCheckMasterkey2(string msg)
	 {
    WWWForm form = new WWWForm();
    yield return new WaitForEndOfFrame();

    string name = TPlayerPrefs.GetString("PlayerName",string.Empty);

    form.AddField("name",name);
    form.AddField("pwd",msg);

    WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_MASTER_KEY_VALUE), form);
    yield return webRequest;

    float ftime = Time.time + 5.0f;
    while( webRequest.isDone == false && (ftime-Time.time) > 0 ){
        yield return null;
    }

    if( webRequest.error != null )
	{
        Debug.Log("Add Rank Error: "+webRequest.error );
	}
    else
    {
        Debug.Log("Success:"+webRequest.text);
        string[] keyAndValue = webRequest.text.Split(new char[] { '&', '=' });   
        Debug.Log("keyAndValue[0] :"+keyAndValue[0]);

        if( keyAndValue[0].Equals("1"))
        {    
             SingltonBase<DHGlobal>.Instance.g_bYouAreMaster = true ;

			OnEventSound(gameObject,eID.BUTTON_PRESS);
        }else if( keyAndValue[0].Equals("2"))
        {
             int tempCoint = ObscuredPrefs.GetInt("mygold");
             int nCount = System.Int32.Parse(keyAndValue[1]);
             tempCoint += nCount;
             ObscuredPrefs.SetInt("mygold", tempCoint);
			 OnEventSound(gameObject,eID.BUTTON_PRESS);
			OnUpdateMyAsset();
        }else if( keyAndValue[0].Equals("3"))
        { 
             int m_CurrentGem = ObscuredPrefs.GetInt("mygem");
             int nCount = System.Int32.Parse(keyAndValue[1]);

             m_CurrentGem += nCount;

             ObscuredPrefs.SetInt("mygem", m_CurrentGem);
             OnUpdateMyAsset();
			OnEventSound(gameObject,eID.BUTTON_PRESS);
        }else if( keyAndValue[0].Equals("4"))
        {
             int nCount = System.Int32.Parse(keyAndValue[1]);
            
             if( nCount == 8 )
             {
                    for( int i = 1 ; i < 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_1_" + i,true);
             }else if( nCount == 9 )
             {
                    for( int i = 1 ; i <= 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_1_" + i,true);
             }else if( nCount == 28 )
             {
                    for( int i = 1 ; i < 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_2_"+i,true);
             }else if( nCount == 29 )
             {
                    for( int i = 1 ; i <= 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_2_"+i,true);
             }else if( nCount == 38 )
             {
                    for( int i = 1 ; i < 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_3_"+i,true);
             }else if( nCount == 39 )
             {
                    for( int i = 1 ; i <= 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_3_"+i,true);
             }else if( nCount == 48 )
             {
                    for( int i = 1 ; i < 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_4_"+i,true);
             }else if( nCount == 49 )
             {
                    for( int i = 1 ; i <= 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_4_"+i,true);
             }else if( nCount == 58 )
             {
                    for( int i = 1 ; i < 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_5_"+i,true);
             }else if( nCount == 59 )
             {
                    for( int i = 1 ; i <= 9 ; i ++ )
						TPlayerPrefs.SetBool("chap_normal_5_"+i,true);
             }

        }

    }
    webRequest.Dispose();
}

	
	void OnExitPortalPopup()
	{
        OnEventSound(gameObject,eID.BUTTON_PRESS);
		
		if( !TPlayerPrefs.GetBool("tutor_town",false) )
			return ;
		m_PauseBtn.SetActive(true);
		ButtonUnLockGameover(true);
		m_JoinPortalGate.SetActive(false); 
	}
	
	void ControllerType(CONTROLTYPE InCONTROLTYPE , bool istrue )
	{
		if( InCONTROLTYPE == CONTROLTYPE.JOYSTIC )
		{
			m_Joystic.SetActive(istrue);
		}else
		{
			if( m_Joystic.gameObject.activeSelf )
			m_Joystic.SetActive(false);
		}
	}
	
	void SetOnPauseMenu()
	{
        m_PauseMenu.gameObject.SetActive(true);
        ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler,false);

		if(TPlayerPrefs.GetBool("ON_SND_BGM", false))
			m_sprFX_BG_ONOFF.spriteName = m_SND_sprString[0];
		else
			m_sprFX_BG_ONOFF.spriteName = m_SND_sprString[1];
		
		if(TPlayerPrefs.GetBool("ON_SND_EF", false))
			m_sprFX_EF_ONOFF.spriteName = m_SND_sprString[0];
		else
			m_sprFX_EF_ONOFF.spriteName = m_SND_sprString[1];
		

		switch( SingltonBase<DHGlobal>.Instance.g_eLangugage )
		{
			case eLangugage.HANGLE:
			
				m_HangleCheckSate.GetComponent<UIToggle>().value = true ;
				m_EnglishCheckState.GetComponent<UIToggle>().value = false ;
				m_RussianCheckState.GetComponent<UIToggle>().value = false ;
				m_ChinaCheckState.GetComponent<UIToggle>().value = false ;
			
			break;
			case eLangugage.ENGLISH:
				
				m_HangleCheckSate.GetComponent<UIToggle>().value = false;
				m_EnglishCheckState.GetComponent<UIToggle>().value = true;
				m_RussianCheckState.GetComponent<UIToggle>().value = false ;
				m_ChinaCheckState.GetComponent<UIToggle>().value = false ;
			break;
			case eLangugage.RUSIAN:
				
				m_HangleCheckSate.GetComponent<UIToggle>().value = false;
				m_EnglishCheckState.GetComponent<UIToggle>().value = false;
				m_RussianCheckState.GetComponent<UIToggle>().value = true;
				m_ChinaCheckState.GetComponent<UIToggle>().value = false ;
			break;
			case eLangugage.CHINESE:
				m_HangleCheckSate.GetComponent<UIToggle>().value = false;
				m_EnglishCheckState.GetComponent<UIToggle>().value = false;
				m_RussianCheckState.GetComponent<UIToggle>().value = false ;
				m_ChinaCheckState.GetComponent<UIToggle>().value = true ;
			break;
		}

		int currentQuality = QualitySettings.GetQualityLevel();

		if(currentQuality > 5)
			currentQuality = 5;

		Debug.Log("currentQuality>>>>>>>>>>>>"+currentQuality);

		switch(currentQuality)
		{
		case 0:
			{
			m_sprCheckBoxQuality[0].enabled = true ;
			m_sprCheckBoxQuality[1].enabled = false ;
			m_sprCheckBoxQuality[2].enabled = false ;

			}
			break;

		case 2:
			{
			m_sprCheckBoxQuality[1].enabled = true ;
			m_sprCheckBoxQuality[0].enabled = false ;
			m_sprCheckBoxQuality[2].enabled = false ;
			}
			break;

		case 5:
			{
			m_sprCheckBoxQuality[2].enabled = true ;
			m_sprCheckBoxQuality[0].enabled = false ;
			m_sprCheckBoxQuality[1].enabled = false ;
			}
			break;

		}
	}
	
	void UpdateLanguageText()
	{
		#if !UNITY_EDITOR
		ObscuredInt key = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		#else
		int key  = 0 ;
		#endif

		if( null == m_BWMissionLoadText )
		{
			m_BWMissionLoadText = GetComponent<BWMissionLoadText>();
		}
		
		m_BWMissionLoadText.OnUpdateLoad();
		m_LoadTextBase.OnUpdateLoad();
		
		m_uiFX_BG_ONOFF.text = m_LoadTextBase.GetList(eTownTxt.BGM);
		m_uiFX_EF_ONOFF.text = m_LoadTextBase.GetList(eTownTxt.FX);
		m_uiLangugeHangle.text = m_LoadTextBase.GetList(eTownTxt.HANGLE);
		m_uiLanguageEnglish.text = m_LoadTextBase.GetList(eTownTxt.ENGLISH);
        m_uiReCeiveAll.text = m_LoadTextBase.GetList(eTownTxt.RECEIVE_ALL);
		
		
		{		
			m_uiMsg[0].text = m_LoadTextBase.GetList(eTownTxt.ITEMSHOP_MSG);
			m_uiMsg[1].text = m_LoadTextBase.GetList(eTownTxt.GACHAR_MSG);
			m_uiMsg[2].text = m_LoadTextBase.GetList(eTownTxt.INVENTORY_MSG);
			m_uiMsg[3].text = m_LoadTextBase.GetList(eTownTxt.GOTO_WORLDMAP);
		}

		if( (int)key >= 5 )
		{
			m_uiMsg[4].text = m_LoadTextBase.GetList(eTownTxt.PETSTORE_MSG);
		}else
		{
			m_uiMsg[4].text = m_LoadTextBase.GetList(eTownTxt.PET_SHOP_NEED_5LEVEL);
		}

		m_uiMsg[5].text = m_LoadTextBase.GetList(eTownTxt.EXPLAIN_GARCH_UPGRADE);
		m_uiMsg[6].text = m_LoadTextBase.GetList(eTownTxt.MAIL_BOX);
		m_uiMsg[7].text = m_LoadTextBase.GetList(eTownTxt.MAIL);
		m_uiMsg[8].text = m_LoadTextBase.GetList(eTownTxt.REFUND);
		m_uiMsg[9].text = m_LoadTextBase.GetList(eTownTxt.COUPONE);
		m_uiMsg[10].text = m_LoadTextBase.GetList(eTownTxt.UNDER_CONSTRUCT);
		
		m_uiMsg[11].text = m_LoadTextBase.GetList(eTownTxt.OK);
		m_uiMsg[12].text = m_LoadTextBase.GetList(eTownTxt.SEND);
		m_uiMsg[13].text = m_LoadTextBase.GetList(eTownTxt.SEND);
		m_uiMsg[14].text = m_LoadTextBase.GetList(eTownTxt.STRONG);
		
		
		m_uiRewardTitle1.text = m_LoadTextBase.GetList(eTownTxt.TUTORIAL_REWARD);
		m_uiRewardTitle2.text = m_LoadTextBase.GetList(eTownTxt.CHAPTER1_REWARD);
		m_uiContent.text = m_LoadTextBase.GetList(eTownTxt.REWARD_CONTENT);
		m_uiSmith.text =   m_LoadTextBase.GetList(eTownTxt.SMITH);

	}
	
	void ONMessageToNPC( object obj)
	{
		eID ineID = (eID )(int)obj ;
		
		switch( ineID )
		{
        case eID.WANT_TO_GACHA:
				m_GotoGachar.SetActive(true);
				m_GotoItemShop.SetActive(false);
				m_GotoInventory.SetActive(false);
			
			break;
		case eID.WANT_TO_SHOP:
				if( !TPlayerPrefs.GetBool("tutor_town",false) )
				{
					if( !m_bTutor )
					{
						DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_TOUCH_ITEMSHOP_ICON2);
						m_bTutor = true ;
					}
				}else if( DHGlobal.m_bJustBackOut )
				{
					DHGlobal.m_bJustBackOut = false;
				}else
				{
					m_GotoItemShop.SetActive(true);
				}				
					
				m_GotoGachar.SetActive(false);
				m_GotoInventory.SetActive(false);
			break;
			
		case eID.WANT_TO_INVENTORY:
				m_BoxAnim.animation["open"].speed= 1; 
				m_BoxAnim.animation["open"].time = m_BoxAnim.animation["open"].length;
				m_BoxAnim.animation.Play("open");
			
				if( !TPlayerPrefs.GetBool("tutor_town",false) )
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk",InTownTalk.SARA_ARRIVE_INVETORY);
				}else if( DHGlobal.m_bJustBackOut )
				{
					DHGlobal.m_bJustBackOut = false;
				}else
				{
				
				m_GotoInventory.SetActive(true);
				}
				
				m_GotoGachar.SetActive(false);
				m_GotoItemShop.SetActive(false);
			break;
			
		
		case eID.WANT_TO_GACHA_OUTSIDE:
			m_GotoGachar.SetActive(false);
			break;
		case eID.WANT_TO_SHOP_OUTSIDE:
			m_GotoItemShop.SetActive(false);
			break;
			
		case eID.WANT_TO_INVENTORY_OUTSIDE:
			m_BoxAnim.animation["open"].speed= -1; 
			m_BoxAnim.animation["open"].time = m_BoxAnim.animation["open"].length * 0.5F;
			m_BoxAnim.animation.Play("open");
			
			m_GotoInventory.SetActive(false);
			break;
		}
	}
	
	void OnLanguage_Hangle()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.g_eLangugage = eLangugage.HANGLE   ;
		TPlayerPrefs.SetInt("language",(int) SingltonBase<DHGlobal>.Instance.g_eLangugage);
		
		OnUpdateLanguage();
		
		DHGlobal.s_ScriptCSVPool.UpdateLanguage();
	}
	
	void OnLanguage_English()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.g_eLangugage = eLangugage.ENGLISH ;
		TPlayerPrefs.SetInt("language",(int) SingltonBase<DHGlobal>.Instance.g_eLangugage);
		
		DHGlobal.s_ScriptCSVPool.UpdateLanguage();
		
		OnUpdateLanguage();
	}

	void OnLanguage_Rusian()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		SingltonBase<DHGlobal>.Instance.g_eLangugage = eLangugage.RUSIAN   ;
		TPlayerPrefs.SetInt("language",(int) SingltonBase<DHGlobal>.Instance.g_eLangugage);
		
		DHGlobal.s_ScriptCSVPool.UpdateLanguage();
		OnUpdateLanguage();
	}

	
	void OnMessageToUIManager( object obj )
	{
		eID ineID = (eID )(int)obj ;
		
		switch( ineID )
		{
			case eID.OPEN_GACHA_POPUP:
			ButtonUnLockGameover(false);
			
			m_PauseBtn.SetActive(false);
			m_objSmithy.SetActive(true);
			m_ItemInfos.SetActive(true);
			GetComponent<DHSmithyManager>().m_objSmithy_Result.SetActive(false);
				
			break;
			
		case eID.CLOSE_GACHA_POPUP:
			ButtonUnLockGameover(true);
			
			m_PauseBtn.SetActive(true);
			m_objSmithy.SetActive(false);
			m_ItemInfos.SetActive(false);
			GetComponent<DHSmithyManager>().m_objSmithy_Result.SetActive(false);
			
			break;
			
		case eID.GET_ITEM_INGAME:
			StartCoroutine("OnGetItem");
			break;
			
			case eID.BOSSBATTLE_TO_UI:
			StartCoroutine("OnBossBattleReady");
			break;
			
		case eID.APPLICATION__PUASE_FALSE:
			UpdateEnterKey();
			
			break;
			
		case eID.UPDATEA_MYASSET:
			OnUpdateMyAsset();
			break;

		case eID.ADS_TOWN_COUNT_END:
			m_objRewardButton.SetActive(true) ;
			m_objRewardReady.SetActive(true) ;
			m_bOnceTime_reward = false ;
			m_JoinGamePopup.GetComponent<DHTownJoinGame>().AdsResetBuff(true);
			break;
			
		case eID.HELPER_FINISH:
			m_ShowMessage.SetActive(false);
			
			break;
		case eID.WORLDMAP_POPUP_CLOSE:
			WorldMapPopUpClose();
			break;
			
		case eID.PETSTORE_POPUP_OPEN:
			OnEventBtn(gameObject,eID.PETSTORE_POPUP_OPEN);
			break;
			
		case eID.PETSTORE_POPUP_CLOSE:
			OnEventBtn(gameObject,eID.PETSTORE_POPUP_CLOSE);
			break;

		case eID.COUPONE_SUCCESS_RECEIVE:
			OnUpdateMyAsset();
			OnEventSound(gameObject,eID.WORLDMAP_POPUP_OPEN);
			break;
        case eID.BUTTON_PRESS:
		    OnEventSound(gameObject,eID.BUTTON_PRESS);
            break;  
		}

	}

	void OnTimeAttack()
	{
		OnEventSound(gameObject,eID.WORLDMAP_POPUP_OPEN);
		if( TPlayerPrefs.GetInt("curr_normal_score1_9",0) <= 0 )
			return ;

		m_JoinPortalGate.SetActive(false);
		m_JoinGamePopup.SetActive(true); 
		eTempGameMode = eGameMode.CRACK_OF_TIME ;
		m_uiSaraMsg.text = m_LoadTextBase.GetList(eTownTxt.TIME_ATTACK).Replace("\\n","\n");
		m_uiStageImge.spriteName = "timeattackMode";
		m_uiStageImge.width = 340 ;
		m_uiStageImge.height = 150 ;
	}
	void OnExpore()
	{
		OnEventSound(gameObject,eID.WORLDMAP_POPUP_OPEN);
		
		if( TPlayerPrefs.GetInt("curr_normal_score5_9",0) <= 0 )
			return ;

		m_JoinPortalGate.SetActive(false);
		m_JoinGamePopup.SetActive(true); 
		eTempGameMode = eGameMode.EXPLORE_LOBBY ;	  
		if( TPlayerPrefs.GetInt("curr_normal_score5_9",0) > 0 )
		{
			m_uiSaraMsg.text = m_LoadTextBase.GetList(eTownTxt.EXPLOR_PET);
		}else
		{
			m_uiSaraMsg.text = m_LoadTextBase.GetList(eTownTxt.YOU_NEED_40_LEVEL);
		}
		m_uiStageImge.spriteName = "exploreMode";
		m_uiStageImge.width = 340 ;
		m_uiStageImge.height = 150 ; 
	}

	void OnBossRaid()
	{
		OnEventSound(gameObject,eID.WORLDMAP_POPUP_OPEN);
		if( TPlayerPrefs.GetInt("curr_normal_score1_9",0) <= 0 )
			return ;
		
		if( TPlayerPrefs.GetInt("BossRaidLimitTime",0) > 0 )
			return ;

		m_JoinPortalGate.SetActive(false);
		m_JoinGamePopup.SetActive(true); 
		
		eTempGameMode = eGameMode.SINGLE_BOSS_RAID ;
		m_uiSaraMsg.text = m_LoadTextBase.GetList(eTownTxt.BOSS_RAID);
		m_uiStageImge.spriteName = "bossraidMode";

		m_uiStageImge.width = 340 ;
		m_uiStageImge.height = 150 ;

	}
	
	
	void OnUpdateMyAsset()
	{
		m_uiGoldCoin.text = ObscuredPrefs.GetInt("mygold").ToString() ;
		m_uiDiamond.text = ObscuredPrefs.GetInt("mygem").ToString() ;
		m_uiStone.text = TPlayerPrefs.GetInt("mystone" ,0).ToString();
		m_uiCrackOfDia.text = TPlayerPrefs.GetInt("crackdiamond",0).ToString() ;
		
		m_HealingPotion.text = TPlayerPrefs.GetInt("h_potion",0).ToString() ;
		m_ManaPotion.text =TPlayerPrefs.GetInt("m_potion",0).ToString() ;
	}
	
	void Exit_GamePopup()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		ResetGameReadyState();
		OnUpdateMyAsset();
		
		SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0 ;
		SingltonBase<DHGlobal>.Instance.g_iManaCount = 0 ;
		
		SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  = false ;
		SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  = false ;
		SingltonBase<DHGlobal>.Instance.g_bCheckExpx2    = false ;
		SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking =false ;

		m_uiManaCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iManaCount +"/5)" ;
		m_uiPotionCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iHPotionCount +"/5)" ;
		
		
		
		m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up ;
		m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up ;
		m_sprAutoCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;
		m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
		m_JoinPortalGate.SetActive(true);
		m_JoinGamePopup.SetActive(false);
	}

	void OnJoinGame()
	{

		int enterKey = TPlayerPrefs.GetInt("enterkey",0);
		
		if( enterKey > 0 )
		{
			
			enterKey--;
			TPlayerPrefs.SetInt("enterkey",enterKey);
			if( enterKey == (DHStaminaTimer.MAX_COUNT_15-1) )
			{
				DHStaminaTimer.OnStartTimer();
			}
			
		}else{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.YOU_NEED_KEY).Replace("\\n","\n")
			                                                                       ,m_LoadTextBase.GetList(eTownTxt.OK)
			                                                                       ,m_LoadTextBase.GetList(eTownTxt.TITLE));
            
			return ;
		}
		
		int player_lv = ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		SingltonBase<DHGlobal>.Instance.g_SingleBossClearStage = 0 ;
		SingltonBase<DHGlobal>.Instance.g_Explore_PetClearStage = 0 ;
		
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eTempGameMode ;
		
		string strSceneNumber = null;
		
		switch(eTempGameMode)
		{
			case eGameMode.SINGLE_BOSS_RAID:
				MoveScene("DHBossRaidLobby");
				break;
				
			case eGameMode.EXPLORE_LOBBY:
				MoveScene("ExploreModeLobby");
				break;
				
			case eGameMode.CRACK_OF_TIME:
				MoveScene("DHCrackOfTimeLobby");
				break;
		}
	}

	void MoveScene(string SceneName)
	{
		DHStaminaTimer.OnPauseTimer(true);
		DHMissionManager.OnMissionPauseTimer(true);
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName;
		DHGlobal.m_LoadingSceneName = SceneName ;
		Application.LoadLevel("DHLoaderScene");

	}
	
	void ResetGameReadyState()
	{
		int tempCoint = ObscuredPrefs.GetInt("mygold");
		int temp = 0 ;
		
        if( !m_bOnceTime_reward )
        {
			if(  SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  )
			{
				temp += 500 ;
				SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  = false ;
			}
			
			
			if( SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  )
			{
				temp += 500 ;
				SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  = false ;
			}
			if( SingltonBase<DHGlobal>.Instance.g_iHPotionCount > 0 )
            {
                    int count = TPlayerPrefs.GetInt("h_potion",0);
                    count+=SingltonBase<DHGlobal>.Instance.g_iHPotionCount;
                    TPlayerPrefs.SetInt("h_potion",count);
                    SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0 ;
            }
        }else{
            SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  = false ;
            SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  = false ;
            TPlayerPrefs.SetInt("h_potion",TPlayerPrefs.GetInt("h_potion",0) + SingltonBase<DHGlobal>.Instance.g_iHPotionCount);
            SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0 ;
        }

		if( SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking )
		{
			temp += 250 ;
			SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking =false ;
		}
		if( SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 )
		{
			temp += 500 ;
			SingltonBase<DHGlobal>.Instance.g_bCheckExpx2 = false ;
		}
		
		Debug.Log("nTempGold:"+temp);
		
		tempCoint += temp;

		ObscuredPrefs.SetInt("mygold", tempCoint);
		
		
        if( SingltonBase<DHGlobal>.Instance.g_iManaCount > 0 )
        {
				int count = TPlayerPrefs.GetInt("m_potion",0);
				count+=SingltonBase<DHGlobal>.Instance.g_iManaCount;
				TPlayerPrefs.SetInt("m_potion",count);
				SingltonBase<DHGlobal>.Instance.g_iManaCount = 0 ;
		}
	}
	
	IEnumerator OnGetItem()
	{
		TweenScale tweenscale = m_FX_Sprite.GetComponent<TweenScale>();
		tweenscale.enabled = true;

		m_FX_Sprite.transform.localScale = new Vector3(2.0f,2.0f,2.0f);
		TweenScale.Begin(m_FX_Sprite.gameObject,0.25f,new Vector3(1,1, 1));
		
		CurrentItemTotal++;
		m_uiItemMount.text = CurrentItemTotal.ToString();
		
		yield return new WaitForSeconds(0.25f);
		
		m_FX_Sprite.GetComponent<TweenScale>().enabled = false;
		m_FX_Sprite.gameObject.transform.localScale = Vector3.one ;
		
		
	}
	
	void ButtonUnLockGameover(bool istrue)
	{
		m_Joystic.GetComponent<BWJoystics>().SetGameOver(!istrue);
	}
	
	void OnAutoSkill()
	{


		OnEventSound(gameObject,eID.BUTTON_PRESS);
		
		int gold = ObscuredPrefs.GetInt("mygold");
		
		if( gold >= 250 )
		{
			
			SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking = !SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;	
			m_sprAutoCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckeAutoSkillWorking;
			if( m_sprAutoCheck.enabled )
			{
				gold -= 250 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}else
			{
				gold += 250 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}
			OnUpdateMyAsset();
		}else{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.GOT0_ITEM_SHOP_GOLD).Replace("\\n","\n")
			                                                                  ,m_LoadTextBase.GetList(eTownTxt.OK)
			                                                                  ,m_LoadTextBase.GetList(eTownTxt.TITLE));
		}
	}
	
	void OnGotoShop()
	{
		MoveScene("DHItemShop");
	}
	
	void OnExitGotoShop()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);

		m_objGotoItemShopPopUp.SetActive(false);
	}

	void MoveToItemShop()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		MoveDirectScene("DHItemShop");
	}

	void OnReward_Button()
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnUnityAdStart",eID.ADS_TWON_REWARD);
	}


    /// <summary>
    /// 타운 시작 보상.
    /// </summary>
	public void OnRewardGive()
	{
		SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  = true ;
		m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;
		m_sprAtkCheck.parent.GetComponent<Collider>().enabled = false;
		SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  = true ;
		m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up ;
		m_sprDefCheck.parent.GetComponent<Collider>().enabled = false;
		m_objRewardButton.SetActive(false);
		m_objRewardReady.SetActive(false);
        m_bOnceTime_reward = true ;
		m_JoinGamePopup.GetComponent<DHTownJoinGame>().AdsResetBuff(false);
		StartCoroutine( SingltonBase<DHGlobal>.Instance.OnNetwork_Ads(5) );
	}
	
    #region ITem
	void OnAtkUp()
	{
        OnEventSound(gameObject,eID.BUTTON_PRESS);
		int gold = ObscuredPrefs.GetInt("mygold");
		
		if( gold >= 500 || SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up  =	!SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up ;
			m_sprAtkCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up;	
			
			if( m_sprAtkCheck.enabled && !m_bOnceTime_reward )
			{
				gold -= 500 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}else if( !m_bOnceTime_reward )
			{
				gold += 500 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}
			
			OnUpdateMyAsset();
			
		}else{

			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.GOT0_ITEM_SHOP_GOLD).Replace("\\n","\n"),
			                                                                    m_LoadTextBase.GetList(eTownTxt.OK),
			                                                                    m_LoadTextBase.GetList(eTownTxt.TITLE));
			
		}

	}
	
	void OnDefUp()
	{
        OnEventSound(gameObject,eID.BUTTON_PRESS);
		int gold = ObscuredPrefs.GetInt("mygold");
		
		if( gold >= 500 || SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up  =	!SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up ;
			m_sprDefCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up;	
			
			if( m_sprDefCheck.enabled && !m_bOnceTime_reward )
			{
				gold -= 500 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}else if( !m_bOnceTime_reward )
			{
				gold += 500 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}
			OnUpdateMyAsset();
			
		}else{
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.GOT0_ITEM_SHOP_GOLD).Replace("\\n","\n"),
			                                                                    m_LoadTextBase.GetList(eTownTxt.OK),
			                                                                    m_LoadTextBase.GetList(eTownTxt.TITLE));
		}
	}
	
	void OnExpx2()
	{
        OnEventSound(gameObject,eID.BUTTON_PRESS);
	
		int gold = ObscuredPrefs.GetInt("mygold");
		
		if( gold >= 500 || SingltonBase<DHGlobal>.Instance.g_bCheckExpx2)
		{
			SingltonBase<DHGlobal>.Instance.g_bCheckExpx2  = !SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
			m_sprExpCheck.enabled = SingltonBase<DHGlobal>.Instance.g_bCheckExpx2;
			if( m_sprExpCheck.enabled )
			{
				gold -= 500 ;
				
				ObscuredPrefs.SetInt("mygold",gold);
			}else
			{
				gold += 500 ;
				ObscuredPrefs.SetInt("mygold",gold);
			}
			
			OnUpdateMyAsset();
		}else{
			
			m_objGotoItemShopPopUp.SetActive(true);
			m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.GOT0_ITEM_SHOP_GOLD).Replace("\\n","\n"),
			                                                                    m_LoadTextBase.GetList(eTownTxt.OK),
			                                                                    m_LoadTextBase.GetList(eTownTxt.TITLE));
		}
	}
	
	void OnManaUp()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		int potion = TPlayerPrefs.GetInt("m_potion",0);
		
		if( SingltonBase<DHGlobal>.Instance.g_iManaCount == 5 )
		{
			SingltonBase<DHGlobal>.Instance.g_iManaCount = 0 ;
			potion += 5 ;
			TPlayerPrefs.SetInt("m_potion", potion);
			m_uiManaCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iManaCount +"/5)" ;
			OnUpdateMyAsset();
		}else{		
		
			potion = TPlayerPrefs.GetInt("m_potion",0);
			
			if( potion > 0 && SingltonBase<DHGlobal>.Instance.g_iManaCount < 5)
			{
				SingltonBase<DHGlobal>.Instance.g_iManaCount++ ;
				potion-=1;
				TPlayerPrefs.SetInt("m_potion", potion);				
				m_uiManaCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iManaCount +"/5)" ;
				OnUpdateMyAsset();
			}else if( potion <= 0 )
			{
				m_objGotoItemShopPopUp.SetActive(true);
				m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.GOTO_ITEM_SHOP_MANA).Replace("\\n","\n"),
				                                                                    m_LoadTextBase.GetList(eTownTxt.OK),
				                                                                    m_LoadTextBase.GetList(eTownTxt.TITLE));
			}
			
			
		}
	}
   
	void OnPotionUp()
	{
		OnEventSound(gameObject,eID.BUTTON_PRESS);
		int potion = TPlayerPrefs.GetInt("h_potion",0);
		
		if( SingltonBase<DHGlobal>.Instance.g_iHPotionCount == 5 )
		{
			SingltonBase<DHGlobal>.Instance.g_iHPotionCount = 0 ;
			potion += 5 ;
			TPlayerPrefs.SetInt("h_potion", potion);
			m_uiPotionCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iHPotionCount +"/5)" ;
			OnUpdateMyAsset();
		}else{	
				potion = TPlayerPrefs.GetInt("h_potion",0);
				
				if( potion > 0 && SingltonBase<DHGlobal>.Instance.g_iHPotionCount < 5)
				{
					SingltonBase<DHGlobal>.Instance.g_iHPotionCount++ ;
					potion-=1;
					TPlayerPrefs.SetInt("h_potion", potion);
				
					m_uiPotionCount.text = "("+SingltonBase<DHGlobal>.Instance.g_iHPotionCount +"/5)" ;
					OnUpdateMyAsset();
				}else if( potion <= 0 )
				{
					m_objGotoItemShopPopUp.SetActive(true);
					m_objGotoItemShopPopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(m_LoadTextBase.GetList(eTownTxt.GOTO_ITEM_SHOP_HEALPOTION).Replace("\\n","\n"),
					                                                                    m_LoadTextBase.GetList(eTownTxt.OK),
					                                                                    m_LoadTextBase.GetList(eTownTxt.TITLE));
				}
		}
		
	}
	#endregion
	void OnAchieve()
	{
		SingltonBase<DHGlobal>.Instance.ShowAchievementsUI();
	}
	
	void OnLeaderBoard()
	{
		SingltonBase<DHGlobal>.Instance.ShowLeaderboardUI();
	}
	
	void OnGameExit()
	{
		StartCoroutine("GameExit");
	}
	
	IEnumerator GameExit()
	{
		if( SingltonBase<DHGlobal>.Instance.m_bGraphicChange )
		{
			m_GameExitPopup.GetComponent<DHExitgamePopUp>().OnSetText(m_LoadTextBase.GetList(eTownTxt.TITLE),
			                                                  m_LoadTextBase.GetList(eTownTxt.GAME_END_SOON),
			                                                  m_LoadTextBase.GetList(eTownTxt.OK)
			                                                  );
			
			Debug.Log ("DHGlobal.Instance.m_iGraphicLv,>>"+ SingltonBase<DHGlobal>.Instance.m_iGraphicLv);
			QualitySettings.SetQualityLevel(SingltonBase<DHGlobal>.Instance.m_iGraphicLv,true);
			
			
			Application.Quit ();
				
		}else{
			m_GameExitPopup.GetComponent<DHExitgamePopUp>().OnExitWorkingStart(m_LoadTextBase.GetList(eTownTxt.EXIT_READY));
					
			m_bGameExit = true ;
			
			 yield return new WaitForSeconds(0.5f);
			
			 OnApplicationPause(true);
			
			m_GameExitPopup.GetComponent<DHExitgamePopUp>().OnExitWorkingMid(m_LoadTextBase.GetList(eTownTxt.EXIT_SAVE_DATA_START));
			
			yield return new WaitForSeconds(0.5f);
			
			m_GameExitPopup.GetComponent<DHExitgamePopUp>().OnExitWorkingEnd(m_LoadTextBase.GetList(eTownTxt.EXIT_SAVE_DATA_END));
			
			yield return new WaitForSeconds(0.5f);
			
			Application.Quit ();
		}
	}
	
	IEnumerator GameOutPopUp()
	{
		m_GameExitPopup.SetActive(true);
		ControllerType(SingltonBase<DHGlobal>.Instance.g_SelectedControler,false);
		m_GameExitPopup.GetComponent<DHExitgamePopUp>().OnSetText(m_LoadTextBase.GetList(eTownTxt.TITLE),
		                                                  m_LoadTextBase.GetList(eTownTxt.GAME_OUT_MSG),
		                                                  m_LoadTextBase.GetList(eTownTxt.OK));

		float fTime = Time.time + 0.6f;

		while( m_GameExitPopup.GetComponent<DHExitgamePopUp>().m_animation.isPlaying && fTime - Time.time > 0 )
		{
			yield return new WaitForEndOfFrame();
		}

	}
	
	void SetGameOut()
	{
		StartCoroutine("GameOutPopUp");
	}

	bool newEquipMent()
	{
		int currentPlayerOrder = (int) DHGlobal.g_CurrentPlayerIndex ;
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Foot)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}

		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}
		
		foreach( PartsItem p in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP)
		{
			if(p.bNewOne)
				return p.bNewOne;
		}

		return false;
	}

	void OnReceiveItem( string value )
		{
		int localIndex = (int) DHGlobal.g_CurrentPlayerIndex ;
		string ss = value;

            eMISSION_NAME m_eMISSION_NAME = (eMISSION_NAME)(int) System.Enum.Parse(typeof(eMISSION_NAME), value, true);
			
			DHPostOfficeUtil.OnGiveRewardPostOffice(m_eMISSION_NAME);
			OnNetToTotalGem(m_eMISSION_NAME);

			m_UIGridDailyMailBox.GetComponent<DHMailBoxUIGrid>().OnReFreshUIGirdBase();
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.UPDATEA_MYASSET);

			if( SingltonBase<DHGlobal>.Instance.g_MailBoxList[localIndex].g_MailBoxElementList.Count > 0 )
			{
				m_ExClamMark_MailBox.SetActive(true);
				m_UIExClamMark_MailBox.SetActive(true);
			}else{
				m_ExClamMark_MailBox.SetActive(false);
				m_UIExClamMark_MailBox.SetActive(false);
			}

			
		}
		
	public void OnNetToTotalGem(eMISSION_NAME InMsg)
	{
        switch( InMsg )
        {
        case eMISSION_NAME.WeekMission_Clear:
        case eMISSION_NAME.SingleBossRaid_50_Clear:
        case eMISSION_NAME.Month_Mission_Clear:
        case eMISSION_NAME.WORLD_MODE_2000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_3000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_4000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_5000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_6000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_7000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_8000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_9000_CLEAR:
        case eMISSION_NAME.WORLD_MODE_10000_CLEAR:
        case eMISSION_NAME.KILL_MONSTER_10000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_20000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_30000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_40000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_50000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_60000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_70000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_80000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_90000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_100000_TIMES_WORLDMODE:
        case eMISSION_NAME.KILL_MONSTER_110000_TIMES_WORLDMODE:
        case eMISSION_NAME.TIMEATTACK_MODE_10000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_20000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_30000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_40000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_50000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_60000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_70000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_80000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_90000_CLEAR:
        case eMISSION_NAME.TIMEATTACK_MODE_100000_CLEAR:
        case eMISSION_NAME.SINGLE_BOSS_RAID_1000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_2000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_3000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_4000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_5000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_6000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_7000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_8000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_9000_TIMES:
        case eMISSION_NAME.SINGLE_BOSS_RAID_10000_TIMES:
        case eMISSION_NAME.EXPLORE_MODE_1000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_2000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_3000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_4000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_5000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_6000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_7000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_8000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_9000_TIME_CLEAR:
        case eMISSION_NAME.EXPLORE_MODE_10000_TIME_CLEAR:
        case eMISSION_NAME.PUSH_GIFT_GEM:
        case eMISSION_NAME.COUPONE_REWARD_FACEBOOK:
        case eMISSION_NAME.COUPONE_REWARD_PRE_REG:
        case eMISSION_NAME.COUPONE_REWARD_SPECIAL_REG:
        case eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR:
        case eMISSION_NAME.COUPONE_REWARD_SPECIAL_C5000:
        case eMISSION_NAME.JOIN_GAME_REWARD_24:
        case eMISSION_NAME.JOIN_GAME_REWARD_26:
        case eMISSION_NAME.JOIN_GAME_REWARD_28:
        case eMISSION_NAME.JOIN_GAME_REWARD_5:
        case eMISSION_NAME.JOIN_GAME_REWARD_19:
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IEAddGemToTotalGem(20002,TPlayerPrefs.GetInt("temp_gem",0)));
            TPlayerPrefs.SetInt("temp_gem",0);
            break;
        }
	}

		
	
		
	void OnReciveAll()
	{
		foreach(MailBox_Element ine in new List<MailBox_Element>(SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList) ) 
		{
			DHPostOfficeUtil.OnGiveRewardPostOffice(ine.MissionName);
			
			OnNetToTotalGem(ine.MissionName);
		}
		
		m_UIGridDailyMailBox.GetComponent<DHMailBoxUIGrid>().OnReFreshUIGirdBase();
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer",eID.UPDATEA_MYASSET);

		m_ExClamMark_MailBox.SetActive(false);
		m_UIExClamMark_MailBox.SetActive(false);
	}

	public delegate void eIDDelegate(GameObject go, eID IneID);
}
