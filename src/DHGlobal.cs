using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.Text;
using System;
using System.Linq;

#if UNITY_IPHONE
#endif
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;

public class DHGlobal : SingltonBase<DHGlobal>
{
    public static  readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>()
    {
        {"Android", "YOUR_ANDROID_REVMOB_MEDIA_ID"},
        {"IOS", "copy your iOS RevMob Media ID here"}
    };

    public int BUNDLE_VERSION = 4;
    public int MAX_GAME_LEVEL = 30;
    public float m_SoundVolmn_BGM = 1f;
    public float m_SoundVolmn_EFF = 0.35f;
    public int MaxDisplay = 30;
    public float m_fHealerHealthGauge = 1f;
    public int g_BossStageIndex = 1;
    public float g_x = 1f;

    public RevMob revmob;

    public eGameMode g_eGameMode = eGameMode.SINGLE;
    public eGameMode g_ePrevGameMode = eGameMode.SINGLE;
    public int m_iGameLevel = 1;

    public eHeyzapState g_eHeyZapState;
    public bool g_bYouAreMaster = false;
    public int m_iGraphicLv = 3;
    public eParts g_m_eParts;
    public eID g_eIdCurrentPlayer = eID.WARRIOR;
    public GameState g_GameState = GameState.READY_GO;

    public bool bCritial = false;

    public static  int MAX = 1;
    public static  string m_LoadingSceneName;
    public static string m_PrevLoadingSceneName;
    public static string m_BackToSceneName;
    public static bool m_bJustBackOut = false;

    public bool m_bHardMode = false;
    public Dictionary<string, object> dicBundleList;
    public TOWN_POS m_eTownPos;
    public bool m_bChatOn = false;
    public bool m_bGameExit = false;
    public bool m_bWhileWind = false;
    public bool bDelayTime = false;
    public bool m_bPressDefenseBtn = false;
    public bool m_bUnBeatableMode = false;
    public bool m_bInvincibleState = false;
    public string m_NextChapterOpenName;

    public int m_CountOfMonsterKill = 0 ;
    public int m_CountOfReset = 0;

    public bool g_bUseDisplay = false ;



    public static DHCSVDataPool s_ScriptCSVPool;

    public bool g_bPHOTON_MULTIPLAY = false;
    public int g_iWayPointNum;
    public int g_ItemCount = 0;

    public float DivHP = 100f;
    public int g_CrackOfDiamond = 0;
    public int g_SingleBossClearStage;
    public int g_Explore_PetClearStage;

    public int g_PetCurentIndex = 0;
    public bool g_bPetJoin;

    public bool g_bKeyLock = false;

    public int g_iGearTotalCount = 30; // 기어 총 개수

    public eItemClass g_eItemClassAsReinforce;
    public eItemClass g_eItemClassAsSelectedOne;

    public static bool g_bSceneLoading;

    public bool m_bGraphicChange = false;

    #region CHECK_GOLD_CHEST

    public int check_gold_1;
    public int check_gold_2;
    public int check_gold_3;
    public int check_gold_4;

    public int check_ston_10;
    public int check_ston_55;

    public int check_hp_10;
    public int check_hp_55;

    public int check_mp_10;
    public int check_mp_55;

    public int check_soul_7;
    public int check_soul_77;

    public int check_key_10;
    public int check_key_55;

    #endregion


    public bool g_bInsidePetStore = false;
    public bool g_bInsideMailBox = false;
    public bool g_bInsideMode = false;
    public bool g_bInsideMission = false;
    public bool g_gInsideWorldmap = false;
    public bool g_bInsideItemShop = false;
    public bool g_bInsideInventory = false;
    public bool g_bInsideGachar = false;

    public PlayerSlotInfo m_PlayerSlotInfo;

    public static PLAYER g_CurrentPlayerIndex;


    public ITEM_SHOP_TYPE g_ItemShop_Type;

    public INVENTORY_TYPE g_Inventory_Type;



    public CONTROLTYPE g_SelectedControler;
    public bool g_bSetUpDone = false;

    public int g_iManaCount = 0;
    public int g_iHPotionCount = 0;

    public bool g_bCheckAtk10Up = false;
    public bool g_bCheckDef10Up = false;
    public bool g_bCheckExpx2 = false;
    public bool g_bCheckeAutoSkillWorking = false;

    public eLangugage g_eLangugage;

    public bool g_bHideChatWindow = false;

    public bool g_bMenuScene = false;

    public bool g_bAUTO_ATTACK_WORKING = false;
    public bool g_bAutoGotoTarget = false;

    public int g_CurrentWayPoint = 0;
    public int g_CurrentSelectedPetID = 0;

    public eInventoryState g_InventoryState;

    public float RemovePartItemMount =0f;
    public float nTotalExp;
    public int CurrentSelectedLv;
    public int PreviousSelectedLv;

    public float fTempMouunPercent = 0f;

    public float nCurrentExp;

    public MailBoxList[] g_MailBoxList;
    public Aquired_SlotList[] g_Aquired_SlotList;
    public CharactorInfo[] g_CharactorInfo;
    public List<Pet> PetStoreSlot;
    public List<PartsItem> fMountOfExpArr;
    public List<PLAYER_LIST> PlayerLists;
    public List<GameObject> SpiderEnemyList;

    public int g_iUIGridCount;

    public int InGameTempGoldCoin = 0;
    public int InGameTempExp = 0;

    public int nCountOfGem = 0;
    public int nCountOfGold = 0;

    public string strProductId;
    public int g_ValuePrice = 0;

    public bool isSetUpFinish;

    bool mAuthenticating;
    bool mSaving;
    Texture2D mScreenImage;
    System.TimeSpan mPlayingTime;
    System.DateTime mLoadedTime;
    public bool g_LoadingRankDone;
    public Texture2D[] g_UIPhoto;
    public Texture2D g_MyUIPhoto;
    System.TimeSpan mTotalPlayingTime;
    System.DateTime mStartTime;
    IUserProfile[] m_gIUserProfile;

    public DHGlobal()
    {
        if (g_CharactorInfo == null) g_CharactorInfo = new CharactorInfo[MAX];
        if (g_MailBoxList == null)
        {
            g_MailBoxList = new MailBoxList[MAX];
            g_MailBoxList[0] = new MailBoxList();
        }
        if (g_Aquired_SlotList == null)
        {
            g_Aquired_SlotList = new Aquired_SlotList[MAX];
            g_Aquired_SlotList[0] = new Aquired_SlotList();
        }
        if (PetStoreSlot==null) PetStoreSlot = new List<Pet>();
        LoadCSVData();

        g_bSetUpDone = TPlayerPrefs.GetBool("ON_SETUP", false);
        mAutoSaveName = "Autosaved";

        g_bYouAreMaster = false;

        Screen.sleepTimeout= (int)SleepTimeout.NeverSleep;

        #region HEAZAP

        HeyZapInitilize();

        #endregion

        SetPlayerSlotInfo();
        UpdatePetSlot();
        RestUpdate();

    }

    void OnHeyZapBroad(string state, string tag, string From) 
    {
    }

    void HeyZapInitilize()
    {

        if (TPlayerPrefs.GetBool("noadsok", false))
        {   
            return;
        }
 
        #region ScreenSetting
        int x = Screen.width - 640;
        int width = x;
        int mid = x / 6;

        #endregion


        revmob = RevMob.Start(REVMOB_APP_IDS, "DHGLobal");

        if (revmob != null)
        {
            revmob.CreateBanner(RevMob.Position.TOP, 0, 0, 922, 137);
            revmob.HideBanner();
        }

        OnLoadBanner();

    }
   public void OnTopLeftBannerHide()
   {
       if (revmob!=null)
       {
           revmob.HideBanner();
       }
   }

   public void OnBottmeLeftBannerHide()
   {
       if (revmob!=null)
       {
           revmob.HideBanner();
       }
   }

   public void OnTopLeftBannerShow()
   {
       if (TPlayerPrefs.GetBool("noadsok", false))
       {
           return;
       }
       if (revmob!=null)
       {
           revmob.ShowBanner(RevMob.Position.TOP,Screen.width / 2 - 389 ,0,922,137);
       }
   }

   public void OnBottmeLeftBannerShow()
   {
       if (TPlayerPrefs.GetBool("noadsok", false))
       {
           return;
       }
       if (revmob!=null)
       {
           revmob.ShowBanner(RevMob.Position.BOTTOM,100, Screen.height - 200,922,137);
       }
   }


    #region AD
    public void InterstitialAdHeyzap(eHeyzapState IneHeyzapState) 
    { 
        
        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            return;
        }

    }

    public void ShowInterstitialAd(eHeyzapState IneHeyzapState) 
    {
        g_eHeyZapState = IneHeyzapState;
    }

    public void ShowHZVideoAd(eHeyzapState IneHeyzapState) 
    {
        g_eHeyZapState = IneHeyzapState;
    
    }


    public void OnHideBanner() 
    { 

        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            return;
        }
    
    
    }
    public void HeyZap_Destroy()
    { 

        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            return;
        }
    
    
    }

    public void OnBannerShow(string CUSTOM_POSITION) 
    { 
        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            return;
        }
    
    }

    #endregion
    public void LoadCSVData()
    {
        if (s_ScriptCSVPool == null)
        {
            s_ScriptCSVPool = new DHCSVDataPool();
            s_ScriptCSVPool.LoadCSV();
        }
        
    }


    public void RestUpdate()
    {
        g_bSetUpDone = TPlayerPrefs.GetBool("ON_SETUP", false);
 
		SetAchivement();

        SetCharactorAbilityAndAllocate();

        SetCharactorEquipment();

        LoadSlotData();

        SetMission();

        SetSound();

        SetControler();

        TPlayerPrefs.SetBool("ON_SETUP", true); // 이건 맨 마지막에 한다 
        g_bSetUpDone = TPlayerPrefs.GetBool("ON_SETUP", false);

        RequestInterstitial();

    }

    public void gLoaderScene(string scenName)
    {
        Application.LoadLevel(scenName);
    }

    public void OnVibrate()
    {
        Handheld.Vibrate();
    }

    public void AddRestOfMana_HP()
    {
        if (g_iManaCount > 0)
        {
            int tempMpotion = TPlayerPrefs.GetInt("m_potion", 0);
            tempMpotion += g_iManaCount;
            TPlayerPrefs.SetInt("m_potion", tempMpotion);
        }
        if (g_iHPotionCount > 0)
        {
            int tempHpotion = TPlayerPrefs.GetInt("h_potion", 0);
            tempHpotion += g_iHPotionCount;
            TPlayerPrefs.SetInt("h_potion", tempHpotion);
        }

        g_iManaCount = 0;
        g_iHPotionCount = 0;
    }

    public void AllDataClear()
    {
        //전부 삭제
        int index = (int)g_CurrentPlayerIndex;
        TPlayerPrefs.DeleteAll();

        #region json

        if (g_Aquired_SlotList!=null)
		{
			g_Aquired_SlotList[index].SlotPartItem_Foot.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Helmet.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Necklare.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Pants.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Shield.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Soulder.Clear();
			g_Aquired_SlotList[index].SlotPartItem_WP.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Ring.Clear();
			g_Aquired_SlotList[index].SlotPartItem_Wing.Clear();
		}
        if (PetStoreSlot!=null) PetStoreSlot.Clear();

        g_PetCurentIndex = 0;
         
        if (g_MailBoxList!=null) g_MailBoxList[index].g_MailBoxElementList.Clear();
        #endregion
        Debug.Log("다시 기본 세팅 로비 임");
        TPlayerPrefs.SetBool("ON_SETUP", false);
    }

    public void SaveAllDataToCloude()
    {
        
        OnSaveDataBase();

        // 자동 저장이 시작된다
        AutoSaveData();
    }

    void SaveAchiveData()
    {
        int index = (int)g_CurrentPlayerIndex;

    }

    #region 강제 저장

    public void SaveDataAll() //중간에 포 비식 불러 저장하기 위해 만든것
    {
        TPlayerPrefs.SetInt("language", (int)g_eLangugage);

        OnSaveDataBase();       
      
        TPlayerPrefs.Save();
        AutoSaveData();
    }

    private void OnSaveDataBase()
    {
        SaveAchiveData();

        SavePetList();
        SaveSlotData();

        DHStaminaTimer.OnPauseTimer(true);
        DHMissionManager.OnMissionPauseTimer(true);
    }
    #endregion

    public void SaveSlotData() // 전부 다 저장하게 한다 .
    {
		SaveMailboxList();
		int index = (int)g_CurrentPlayerIndex;
        //exp만 저장 한다 ///

        TPlayerPrefs.SetInt("p_" + index + "_exp", (int)g_CharactorInfo[(int)g_CurrentPlayerIndex].iEXP);

        //파츠별로 저장 해야 된다 .

        SaveSlotData(eParts.HELMET);
        SaveSlotData(eParts.SHIELD);
        SaveSlotData(eParts.SHOULDER);
        SaveSlotData(eParts.WEAPON);
        SaveSlotData(eParts.ARMOR);
        SaveSlotData(eParts.FOOT);
        SaveSlotData(eParts.WING);
        SaveSlotData(eParts.RING);
        SaveSlotData(eParts.NECKLARE);
    }

    private void LoadSlotData() // 
    {
        if (g_bSetUpDone)
        {
  			LoadMailBoxList();
            LoadSlotData(eParts.HELMET);
            LoadSlotData(eParts.SHIELD);
            LoadSlotData(eParts.SHOULDER);
            LoadSlotData(eParts.WEAPON);
            LoadSlotData(eParts.ARMOR);
            LoadSlotData(eParts.FOOT);
            LoadSlotData(eParts.WING);
            LoadSlotData(eParts.RING);
            LoadSlotData(eParts.NECKLARE);
        }
		   
        else
        {
            // 세팅된게 없다 
        }

        Debug.Log("로드 데이타");
    }

    void SaveSlotData(eParts InParts)
    {
        int index = (int)g_CurrentPlayerIndex;

        #region 분류별로 저장 한다

        switch (InParts)
        {
            case eParts.HELMET:
                TPlayerPrefs.SetInt("s_" + index + "_h", g_Aquired_SlotList[index].SlotPartItem_Helmet.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Helmet.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_h_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Helmet[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_h_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_h_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_h_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_h_name" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_h_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_h_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_h_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_h_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_h_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Helmet[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_h_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_h_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_h_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_h_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_h_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_h_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_h_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_h_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_h_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Helmet[i].iCN_GY);

                }
                break;


            case eParts.SHOULDER:
                TPlayerPrefs.SetInt("s_" + index + "_sh", g_Aquired_SlotList[index].SlotPartItem_Soulder.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Soulder.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_sh_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Soulder[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_StrongLv);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_sh_name" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_sh_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_sh_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Item_EquipValue);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Soulder[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_sh_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].iAddExp);
                    
                    
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_sh_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_sh_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_sh_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Soulder[i].iCN_GY);
                }
                break;


            case eParts.ARMOR:
                TPlayerPrefs.SetInt("s_" + index + "_a", g_Aquired_SlotList[index].SlotPartItem_Pants.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Pants.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_a_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Pants[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_a_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_a_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_a_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_a_name" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_a_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_a_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_a_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_a_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_a_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Pants[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_a_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_a_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_a_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_a_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_a_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_a_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_a_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_a_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_a_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Pants[i].iCN_GY);                   
                }
                break;
            case eParts.WEAPON:
                TPlayerPrefs.SetInt("s_" + index + "_w", g_Aquired_SlotList[index].SlotPartItem_WP.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_WP.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_w_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_WP[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_w_lv" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_w_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_w_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_idef" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_w_name" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_w_norname" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_w_conname" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_w_pu" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_w_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_w_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_WP[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_w_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_w_coin" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_w_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_w_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_w_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_w_zone" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_w_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_w_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_w_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_WP[i].iCN_GY);            
                }
                break;
            case eParts.SHIELD:
                TPlayerPrefs.SetInt("s_" + index + "_sd", g_Aquired_SlotList[index].SlotPartItem_Shield.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Shield.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_sd_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Shield[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_sd_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_sd_name" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_sd_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_sd_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_sd_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Shield[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_sd_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_sd_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_sd_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_sd_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_sd_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Shield[i].iCN_GY);
                }
                break;
            case eParts.FOOT:
                TPlayerPrefs.SetInt("s_" + index + "_ft", g_Aquired_SlotList[index].SlotPartItem_Foot.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Foot.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_ft_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Foot[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_ft_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_ft_name" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_ft_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_ft_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_ft_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Foot[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_ft_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_ft_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_ft_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_ft_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_ft_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Foot[i].iCN_GY);

                }
                break;
            case eParts.RING:
                TPlayerPrefs.SetInt("s_" + index + "_rg", g_Aquired_SlotList[index].SlotPartItem_Ring.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Ring.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_rg_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Ring[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_rg_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_rg_name" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_rg_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_rg_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_rg_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Ring[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_rg_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_rg_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_rg_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_rg_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_rg_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Ring[i].iCN_GY);
                }
                break;
            case eParts.NECKLARE:
                TPlayerPrefs.SetInt("s_" + index + "_nk", g_Aquired_SlotList[index].SlotPartItem_Necklare.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Necklare.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_nk_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Necklare[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_nk_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_nk_name" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_nk_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_nk_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_nk_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Necklare[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_nk_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_nk_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].iZone);

                    TPlayerPrefs.SetFloat("s_" + index + "_nk_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_nk_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_nk_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Necklare[i].iCN_GY);
                }
                break;
            case eParts.WING:
                TPlayerPrefs.SetInt("s_" + index + "_wg", g_Aquired_SlotList[index].SlotPartItem_Wing.Count);
                for (int i = 0; i < g_Aquired_SlotList[index].SlotPartItem_Wing.Count; i++)
                {
                    TPlayerPrefs.SetInt("s_" + index + "_wg_p" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Wing[i].m_WEAPONE_PROPERTY);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_lv" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_Index);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_ulv" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_StrongLv);

                    TPlayerPrefs.SetFloat("s_" + index + "_wg_iatk" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_Atk);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_idef" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_Def);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_iaddhp" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_AddHP);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_icriratio" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_CritiRatio);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_icridmg" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_CriDamageRatio);
                    TPlayerPrefs.SetString("s_" + index + "_wg_name" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_Name);
                    TPlayerPrefs.SetString("s_" + index + "_wg_norname" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_NormalName);
                    TPlayerPrefs.SetString("s_" + index + "_wg_conname" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_Name_Content);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_equpv" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Item_EquipValue);

                    TPlayerPrefs.SetFloat("s_" + index + "_wg_pu" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].PowerUp);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_nexp" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].iNeedExp);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_grade" + i, (int)g_Aquired_SlotList[index].SlotPartItem_Wing[i].item_Grade);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_eqlimit" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].iEquipLimitLV);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_coin" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].Price);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_frehp" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].fRecoveryHp);
                    TPlayerPrefs.SetBool("s_" + index + "_wg_bnewOne" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].bNewOne);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_AddExp" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].iAddExp);


                    TPlayerPrefs.SetFloat("s_" + index + "_wg_atk_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].fAtkSpeed);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_move_spd" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].fMoveSpeed);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_zone" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].iZone);
                    
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_atk_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].fAtk_GY);
                    TPlayerPrefs.SetFloat("s_" + index + "_wg_def_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].fDef_GY);
                    TPlayerPrefs.SetInt("s_" + index + "_wg_cn_gachar" + i, g_Aquired_SlotList[index].SlotPartItem_Wing[i].iCN_GY);
                }
                break;

        }
        #endregion

    }

    void LoadSlotData(eParts InParts)
    {
        int index = (int)g_CurrentPlayerIndex;

        #region 분류별로 저장 한다

        PartsItem partsItem = null;
        int totalCount = 0;
        #region eHelmet
        switch (InParts)
        {
            case eParts.HELMET:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_h", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.HELMET;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_h_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_h_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_h_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_h_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_h_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_h_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_h_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_h_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_h_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_h_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_h_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_h_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_h_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_h_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_h_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_h_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_h_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_h_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_h_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_h_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_h_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_h_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_h_zone" + i, 0);
                    
                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_h_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_h_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_h_cn_gachar" + i, 0);
                    
                    g_Aquired_SlotList[index].SlotPartItem_Helmet.Add(partsItem);
                }
                break;
                #endregion

                #region Shoulder
            case eParts.SHOULDER:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_sh", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {

                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.SHOULDER;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_sh_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_sh_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_sh_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_sh_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_sh_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_sh_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_sh_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_sh_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_sh_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_sh_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_sh_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_sh_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_sh_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_sh_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_sh_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_sh_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_sh_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_sh_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_sh_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_sh_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_sh_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_sh_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_sh_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_sh_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_sh_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_sh_cn_gachar" + i, 0);

                    g_Aquired_SlotList[index].SlotPartItem_Soulder.Add(partsItem);
                }
                break;
                #endregion
                #region Armore
            case eParts.ARMOR:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_a", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.ARMOR;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_a_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_a_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_a_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_a_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_a_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_a_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_a_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_a_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_a_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_a_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_a_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_a_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_a_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_a_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_a_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_a_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_a_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_a_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_a_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_a_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_a_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_a_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_a_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_a_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_a_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_a_cn_gachar" + i, 0);

                    g_Aquired_SlotList[index].SlotPartItem_Pants.Add(partsItem);
                }
                break;
                #endregion
                #region Weapon
            case eParts.WEAPON:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_w", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.WEAPON;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_w_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_w_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_w_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_w_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_w_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_w_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_w_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_w_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_w_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_w_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_w_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_w_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_w_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_w_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_w_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_w_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_w_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_w_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_w_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_w_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_w_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_w_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_w_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_w_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_w_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_w_cn_gachar" + i, 0);

                    g_Aquired_SlotList[index].SlotPartItem_WP.Add(partsItem);
                }
                break;
                #endregion
                #region Shield
            case eParts.SHIELD:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_sd", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.SHIELD;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_sd_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_sd_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_sd_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_sd_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_sd_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_sd_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_sd_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_sd_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_sd_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_sd_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_sd_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_sd_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_sd_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_sd_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_sd_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_sd_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_sd_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_sd_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_sd_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_sd_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_sd_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_sd_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_sd_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_sd_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_sd_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_sd_cn_gachar" + i, 0);

                    g_Aquired_SlotList[index].SlotPartItem_Shield.Add(partsItem);
                }
                break;
                #endregion
                #region Foot
            case eParts.FOOT:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_ft", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.FOOT;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_ft_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_ft_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_ft_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_ft_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_ft_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_ft_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_ft_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_ft_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_ft_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_ft_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_ft_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_ft_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_ft_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_ft_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_ft_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_ft_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_ft_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_ft_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_ft_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_ft_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_ft_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_ft_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_ft_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_ft_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_ft_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_ft_cn_gachar" + i, 0);

                    g_Aquired_SlotList[index].SlotPartItem_Foot.Add(partsItem);
                }
                break;
                #endregion
                #region Ring
            case eParts.RING:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_rg", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.RING;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_rg_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_rg_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_rg_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_rg_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_rg_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_rg_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_rg_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_rg_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_rg_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_rg_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_rg_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_rg_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_rg_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_rg_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_rg_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_rg_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_rg_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_rg_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_rg_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_rg_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_rg_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_rg_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_rg_zone" + i, 0);
                    
                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_rg_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_rg_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_rg_cn_gachar" + i, 0);

                    g_Aquired_SlotList[index].SlotPartItem_Ring.Add(partsItem);
                }
                break;
                #endregion
                #region Wing
            case eParts.WING:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_wg", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.WING;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_wg_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_wg_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_wg_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_wg_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_wg_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_wg_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_wg_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_wg_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_wg_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_wg_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_wg_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_wg_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_wg_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_wg_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_wg_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_wg_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_wg_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_wg_frehp" + i, 0f);
                    partsItem.bNewOne = TPlayerPrefs.GetBool("s_" + index + "_wg_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_wg_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_wg_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_wg_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_wg_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_wg_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_wg_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_wg_cn_gachar" + i, 0);
                    g_Aquired_SlotList[index].SlotPartItem_Wing.Add(partsItem);
                }
                break;
                #endregion
                #region Necklare
            case eParts.NECKLARE:

                totalCount = TPlayerPrefs.GetInt("s_" + index + "_nk", 0);

                if (totalCount <= 0)
                    return;

                for (int i = 0; i < totalCount; i++)
                {
                    partsItem = new PartsItem();
                    partsItem.InPart = eParts.NECKLARE;
                    partsItem.m_WEAPONE_PROPERTY = (WEAPONE_PROPERTY)TPlayerPrefs.GetInt("s_" + index + "_nk_p" + i, 0);
                    partsItem.Item_Index = TPlayerPrefs.GetInt("s_" + index + "_nk_lv" + i, 0);
                    partsItem.Item_StrongLv = TPlayerPrefs.GetInt("s_" + index + "_nk_ulv" + i, 0);
                    partsItem.Item_Atk = TPlayerPrefs.GetFloat("s_" + index + "_nk_iatk" + i, 0f);
                    partsItem.Item_Def = TPlayerPrefs.GetFloat("s_" + index + "_nk_idef" + i, 0f);
                    partsItem.Item_AddHP = TPlayerPrefs.GetFloat("s_" + index + "_nk_iaddhp" + i, 0f);
                    partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("s_" + index + "_nk_icriratio" + i, 0f);
                    partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("s_" + index + "_nk_icridmg" + i, 0f);
                    partsItem.Item_Name = TPlayerPrefs.GetString("s_" + index + "_nk_name" + i, string.Empty);
                    partsItem.Item_NormalName = TPlayerPrefs.GetString("s_" + index + "_nk_norname" + i, string.Empty);
                    partsItem.Item_Name_Content = TPlayerPrefs.GetString("s_" + index + "_nk_conname" + i, string.Empty);
                    partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("s_" + index + "_nk_equpv" + i, 0f);
                    partsItem.PowerUp = TPlayerPrefs.GetFloat("s_" + index + "_nk_pu" + i, 0f);
                    partsItem.iNeedExp = TPlayerPrefs.GetInt("s_" + index + "_nk_nexp" + i, 0);
                    partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("s_" + index + "_nk_grade" + i, 0);
                    partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("s_" + index + "_nk_eqlimit" + i, 0);
                    partsItem.Price = TPlayerPrefs.GetInt("s_" + index + "_nk_coin" + i, 0);
                    partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("s_" + index + "_nk_frehp" + i, 0f);
                    partsItem.bNewOne=TPlayerPrefs.GetBool("s_" + index + "_nk_bnewOne" + i, false);
                    partsItem.iAddExp = TPlayerPrefs.GetInt("s_" + index + "_nk_AddExp" + i, 0);
                    partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("s_" + index + "_nk_atk_spd" + i, 0f);
                    partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("s_" + index + "_nk_move_spd" + i, 0f);
                    partsItem.iZone = TPlayerPrefs.GetInt("s_" + index + "_nk_zone" + i, 0);

                    partsItem.fAtk_GY = TPlayerPrefs.GetFloat("s_" + index + "_nk_atk_gachar" + i, 0f);
                    partsItem.fDef_GY = TPlayerPrefs.GetFloat("s_" + index + "_nk_def_gachar" + i, 0f);
                    partsItem.iCN_GY = TPlayerPrefs.GetInt("s_" + index + "_nk_cn_gachar" + i, 0);
                    g_Aquired_SlotList[index].SlotPartItem_Necklare.Add(partsItem);
                }
                break;
                #endregion
        }
        #endregion

    }

    #region 메일 박스 리스트

    private void LoadMailBoxList()
    {
        int index = (int)g_CurrentPlayerIndex;
        int totalCount = TPlayerPrefs.GetInt("s_" + index + "missionTotal",0);
        MailBox_Element targetElement = null;
        for(int i =0;i<totalCount;++i)
        {
            targetElement = new MailBox_Element();
            targetElement.MissionName = (eMISSION_NAME)TPlayerPrefs.GetInt("s_" + index + "_missionname_" + i, 0);
            targetElement.RewardType = (ePostRewardType)TPlayerPrefs.GetInt("s_" + index + "reward" + i, 0);
            targetElement.iVlaue = TPlayerPrefs.GetInt("s_" + index + "value" + i, 0);
            targetElement.iStartTime = TPlayerPrefs.GetInt("s_" + index + "startTime" + i, 0);
            targetElement.m_bRewardFromEveryDay = TPlayerPrefs.GetBool("s_" + index + "everyday" + i, false);
            g_MailBoxList[index].g_MailBoxElementList.Add(targetElement);
        }
    }

    private void SaveMailboxList()
    {
        int index = (int)g_CurrentPlayerIndex;

        int count = 0;
        foreach(MailBox_Element m_Element in g_MailBoxList[index].g_MailBoxElementList)
        {
            TPlayerPrefs.SetInt("s_"+index+"_missionname_" + count, (int)m_Element.MissionName);
            TPlayerPrefs.SetInt("s_" + index + "reward" + count, (int)m_Element.RewardType);
            TPlayerPrefs.SetInt("s_" + index + "value" + count, m_Element.iVlaue);
            TPlayerPrefs.SetInt("s_" + index + "startTime" + count, m_Element.iStartTime);
            TPlayerPrefs.SetBool("s_" + index + "everyday" + count, m_Element.m_bRewardFromEveryDay);
            count++;
        }
        TPlayerPrefs.SetInt("s_"+index+"missionTotal",count);
    }
    #endregion

    #region PET LIST
    private void SavePetList()
    {
        int index = (int)g_CurrentPlayerIndex;
        TPlayerPrefs.SetInt("pet_total", PetStoreSlot.Count);
        int i = 0;
        foreach (Pet p in PetStoreSlot)
        {
            TPlayerPrefs.SetInt("pet_"+i+"_p", (int)p.m_ePetProperty);
            TPlayerPrefs.SetInt("pet_" + i + "_type", (int)p.m_ePetType);
            TPlayerPrefs.SetInt("pet_" + i + "_id", p.Id);
            TPlayerPrefs.SetInt("pet_" + i + "_lv", p.LV);
            TPlayerPrefs.SetInt("pet_" + i + "_bs_atk", p.BasicAtk);
            TPlayerPrefs.SetInt("pet_" + i + "_bs_def", p.BasicDef);
            TPlayerPrefs.SetFloat("pet_" + i + "_bs_crit", p.BaseCritirate);
            TPlayerPrefs.SetString("pet_" + i + "_name_prefab", p.Ui_Prefabe_Name);
            TPlayerPrefs.SetString("pet_" + i + "_name_pet", p.PetName);
            TPlayerPrefs.SetInt("pet_" + i + "_wp_atk", p.ItemWP_Atk);
            TPlayerPrefs.SetInt("pet_" + i + "_wp_def", p.ItemWP_Def);
            TPlayerPrefs.SetInt("pet_" + i + "_wp_lv", p.ItemWP_LV);
            TPlayerPrefs.SetInt("pet_" + i + "_rg_lv", p.ItemRingLV);
            TPlayerPrefs.SetInt("pet_" + i + "_nk_lv",p.ItemNecklareLV);
            TPlayerPrefs.SetInt("pet_" + i + "_sd_lv",p.ItemShieldLV);
            TPlayerPrefs.SetInt("pet_" + i + "_wp_class", (int)p.m_eItemClass_WP);
            TPlayerPrefs.SetInt("pet_" + i + "_sd_class", (int)p.m_eItemClass_Shield);
            TPlayerPrefs.SetInt("pet_" + i + "_nk_class",(int)p.m_eItemClass_Neck);
            TPlayerPrefs.SetInt("pet_" + i + "_rg_calss",(int)p.m_eItemClass_Ring);
            TPlayerPrefs.SetInt("pet_" + i + "_rg_atk", p.ItemRing_Atk);
            TPlayerPrefs.SetInt("pet_" + i + "_sd_atk", p.ItemShield_Atk);
            TPlayerPrefs.SetInt("pet_" + i + "_rg_def", p.ItemRing_Def);
            TPlayerPrefs.SetInt("pet_" + i + "_sd_def", p.ItemShield_Def);
            TPlayerPrefs.SetInt("pet_" + i + "_nk_atk", p.ItemNecklare_Atk);
            TPlayerPrefs.SetInt("pet_" + i + "_nk_def", p.ItemNecklare_Def);
            TPlayerPrefs.SetInt("pet_" + i + "_hp", p.Pet_Health);
            TPlayerPrefs.SetString("pet_" + i + "_wp_name", p.Attached_ItemWP_Name);
            TPlayerPrefs.SetString("pet_" + i + "_rg_name", p.Attached_ItemRING_Name);
            TPlayerPrefs.SetString("pet_" + i + "_nk_name", p.Attached_ItemNeckle_Name);
            TPlayerPrefs.SetString("pet_" + i + "_sd_name", p.Attached_ItemShield_Name);
            TPlayerPrefs.SetBool("pet_" + i + "_bselect", p.bSelectedParty);
            TPlayerPrefs.SetInt("pet_" + i + "_rg_hp", p.Item_Ring_HP);
            TPlayerPrefs.SetInt("pet_" + i + "_nk_hp", p.Item_Neck_HP);
            TPlayerPrefs.SetInt("pet_" + i + "_sd_hp", p.Item_SD_HP);
            TPlayerPrefs.SetInt("pet_" + i + "_coin", p.Selling_NeedCoin);
            TPlayerPrefs.SetFloat("pet_" + i + "_rg_cridmg", p.Item_Ring_Critical);
            TPlayerPrefs.SetFloat("pet_" + i + "_nk_cridmg", p.Item_Neck_Critical);
            TPlayerPrefs.SetFloat("pet_" + i + "_wp_cridmg", p.Item_WP_Critical);
            TPlayerPrefs.SetBool("pet_" + i + "_edata",p.RemoveDate);
            TPlayerPrefs.SetInt("pet_"+i+"_exp",p.iExp); // 펫 경험치를 저장 해야 된다 .
            TPlayerPrefs.SetFloat("pet_" + i + "_atkup", p.AtkUpToPlayer); // 펫
            TPlayerPrefs.SetFloat("pet_" + i + "_defup", p.DefUpToPlayer); // 펫
            TPlayerPrefs.SetFloat("pet_" + i + "_hpupx", p.HPUpToPlayer); // 펫
            TPlayerPrefs.SetInt("pet_"+i+"_exp",p.iExp);

            TPlayerPrefs.SetInt("pet_" + i + "_rand_id", p.rand_id);

            ++i;
        }
    }
    private void LoadPetList()
    {
        int index = (int)g_CurrentPlayerIndex;
        int totalCount = TPlayerPrefs.GetInt("pet_total",0);
        Pet targetPet = null;
        if (PetStoreSlot!=null)  PetStoreSlot.Clear();
        for(int i =0;i<totalCount;++i)
        {
            int petCount = i;
            targetPet = new Pet();
            targetPet.m_ePetProperty = (ePetProperty)TPlayerPrefs.GetInt("pet_" + petCount + "_p", 0);
            targetPet.m_ePetType = (ePetType)TPlayerPrefs.GetInt("pet_" + petCount + "_type", 0);
            targetPet.Id = TPlayerPrefs.GetInt("pet_" + petCount + "_id", 0);
            targetPet.LV = TPlayerPrefs.GetInt("pet_" + petCount + "_lv", 0);
            targetPet.BasicAtk = TPlayerPrefs.GetInt("pet_" + petCount + "_bs_atk", 0);
            targetPet.BasicDef = TPlayerPrefs.GetInt("pet_" + petCount + "_bs_def", 0);
            targetPet.BaseCritirate = TPlayerPrefs.GetFloat("pet_" + petCount + "_bs_crit", 0f);
            targetPet.Ui_Prefabe_Name = TPlayerPrefs.GetString("pet_" + petCount + "_name_prefab", string.Empty);
            targetPet.PetName = TPlayerPrefs.GetString("pet_" + petCount + "_name_pet", string.Empty);
            targetPet.ItemWP_Atk = TPlayerPrefs.GetInt("pet_" + petCount + "_wp_atk", 0);
            targetPet.ItemWP_Def = TPlayerPrefs.GetInt("pet_" + petCount + "_wp_def", 0);
            targetPet.ItemWP_LV = TPlayerPrefs.GetInt("pet_" + petCount + "_wp_lv", 0);
            targetPet.ItemRingLV = TPlayerPrefs.GetInt("pet_" + petCount + "_rg_lv", 0);
            targetPet.ItemNecklareLV = TPlayerPrefs.GetInt("pet_" + petCount + "_nk_lv", 0);
            targetPet.ItemShieldLV = TPlayerPrefs.GetInt("pet_" + petCount + "_sd_lv", 0);
            targetPet.m_eItemClass_WP = (eItemClass)TPlayerPrefs.GetInt("pet_" + petCount + "_wp_class", 0);
            targetPet.m_eItemClass_Shield = (eItemClass)TPlayerPrefs.GetInt("pet_" + petCount + "_sd_class", 0);
            targetPet.m_eItemClass_Neck = (eItemClass)TPlayerPrefs.GetInt("pet_" + petCount + "_nk_class", 0);
            targetPet.m_eItemClass_Ring = (eItemClass)TPlayerPrefs.GetInt("pet_" + petCount + "_rg_calss", 0);
            targetPet.ItemRing_Atk = TPlayerPrefs.GetInt("pet_" + petCount + "_rg_atk", 0);
            targetPet.ItemShield_Atk = TPlayerPrefs.GetInt("pet_" + petCount + "_sd_atk", 0);
            targetPet.ItemRing_Def = TPlayerPrefs.GetInt("pet_" + petCount + "_rg_def", 0);
            targetPet.ItemShield_Def = TPlayerPrefs.GetInt("pet_" + petCount + "_sd_def", 0);
            targetPet.ItemNecklare_Atk = TPlayerPrefs.GetInt("pet_" + petCount + "_nk_atk", 0);
            targetPet.ItemNecklare_Def = TPlayerPrefs.GetInt("pet_" + petCount + "_nk_def", 0);
            targetPet.Pet_Health = TPlayerPrefs.GetInt("pet_" + petCount + "_hp", 0);
            targetPet.Attached_ItemWP_Name = TPlayerPrefs.GetString("pet_" + petCount + "_wp_name", string.Empty);
            targetPet.Attached_ItemRING_Name = TPlayerPrefs.GetString("pet_" + petCount + "_rg_name", string.Empty);
            targetPet.Attached_ItemNeckle_Name = TPlayerPrefs.GetString("pet_" + petCount + "_nk_name", string.Empty);
            targetPet.Attached_ItemShield_Name = TPlayerPrefs.GetString("pet_" + petCount + "_sd_name", string.Empty);
            targetPet.bSelectedParty = TPlayerPrefs.GetBool("pet_" + petCount + "_bselect", false);
            targetPet.Item_Ring_HP = TPlayerPrefs.GetInt("pet_" + petCount + "_rg_hp", 0);
            targetPet.Item_Neck_HP = TPlayerPrefs.GetInt("pet_" + petCount + "_nk_hp", 0);
            targetPet.Item_SD_HP = TPlayerPrefs.GetInt("pet_" + petCount + "_sd_hp", 0);
            targetPet.Selling_NeedCoin = TPlayerPrefs.GetInt("pet_" + petCount + "_coin", 0);
            targetPet.Item_Ring_Critical = TPlayerPrefs.GetFloat("pet_" + petCount + "_rg_cridmg", 0f);
            targetPet.Item_Neck_Critical = TPlayerPrefs.GetFloat("pet_" + petCount + "_nk_cridmg", 0f);
            targetPet.Item_WP_Critical = TPlayerPrefs.GetFloat("pet_" + petCount + "_wp_cridmg", 0f);
            targetPet.RemoveDate = TPlayerPrefs.GetBool("pet_" + petCount + "_edata", false);
            targetPet.iExp=TPlayerPrefs.GetInt("pet_" + petCount + "_exp", 0);
            targetPet.AtkUpToPlayer = TPlayerPrefs.GetFloat("pet_" + petCount + "_atkup", 0f); // 펫
            targetPet.DefUpToPlayer= TPlayerPrefs.GetFloat("pet_" + petCount + "_defup", 0f); // 펫
            targetPet.HPUpToPlayer= TPlayerPrefs.GetFloat("pet_" + petCount + "_hpupx", 0f); // 펫
            targetPet.rand_id = TPlayerPrefs.GetInt("pet_" + petCount + "_rand_id", 0);

            switch(targetPet.Ui_Prefabe_Name)
            {
                case "eagle_1":
                case "boar_1":
                case "wolf_1":
                case "lion_1":
                    {
                        if (targetPet.DefUpToPlayer>0)
                        {
                            targetPet.m_ePetProperty = ePetProperty.ATK;
                            targetPet.AtkUpToPlayer = targetPet.DefUpToPlayer;
                            targetPet.DefUpToPlayer = 0;
                            targetPet.HPUpToPlayer = 0;
                        }
                        else if (targetPet.HPUpToPlayer>0)
                        {
                            targetPet.m_ePetProperty = ePetProperty.ATK;
                            targetPet.AtkUpToPlayer = targetPet.HPUpToPlayer;
                            targetPet.DefUpToPlayer = 0;
                            targetPet.HPUpToPlayer = 0;
                        }
                    }
                    break;
                case "crocodile_1":
                case "stag_1":
                case "rino_1":
                case "bear_1":
                    {
                        if (targetPet.DefUpToPlayer>0)
                        {
                            targetPet.m_ePetProperty = ePetProperty.HP;
                            targetPet.HPUpToPlayer = targetPet.DefUpToPlayer;
                            targetPet.AtkUpToPlayer = 0;
                            targetPet.DefUpToPlayer = 0;
                        }
                        else if (targetPet.AtkUpToPlayer>0)
                        {
                            targetPet.m_ePetProperty = ePetProperty.HP;
                            targetPet.HPUpToPlayer = targetPet.AtkUpToPlayer;
                            targetPet.DefUpToPlayer = 0;
                            targetPet.AtkUpToPlayer = 0;
                        }
                    }
                    break;
                case "fox_1":
                case "goat_1":
                case "crow_1":
                case "owl_1":
                    {
                        if (targetPet.AtkUpToPlayer>0)
                        {
                            targetPet.m_ePetProperty = ePetProperty.DEF;
                            targetPet.DefUpToPlayer = targetPet.AtkUpToPlayer;
                            targetPet.HPUpToPlayer = 0;
                            targetPet.AtkUpToPlayer = 0;
                        }
                        else if (targetPet.HPUpToPlayer>0)
                        {
                            targetPet.m_ePetProperty = ePetProperty.DEF;
                            targetPet.DefUpToPlayer = targetPet.HPUpToPlayer;
                            targetPet.AtkUpToPlayer = 0;
                            targetPet.HPUpToPlayer = 0;
                        }
                    }
                    break;
            }
            PetStoreSlot.Add(targetPet);
        }

    }
    #endregion

    public string GetURL(eURLMode InURLMode)
    {
        switch (InURLMode)
        {
            case eURLMode.CHECK_EVENT: // check event
                return "http://game-api.example/db_bloodwarrior/LoadEvent.php";
            case eURLMode.LOBBY_MODE:
                return "http://game-api.example/db_bloodwarrior/AddLoginTable.php";
            case eURLMode.ITEM_SHOP_MODE:
                return "http://game-api.example/db_bloodwarrior/AddItembuy_gem.php";
            case eURLMode.ITEM_SHOP_VERIFY: // verify
                return "http://game-api.example/db_bloodwarrior/verify_market_in_app.php";
            case eURLMode.SAVE_TIME_ATTACK_MODE:
                return "http://game-api.example/db_bloodwarrior/aos/SaveTimeAttackRank_AOS.php";
            case eURLMode.LOAD_TIME_ATTACK_RANK_LIST:
                return "http://game-api.example/db_bloodwarrior/aos/LoadTimeAttack_RankList_AOS.php";
            case eURLMode.LOAD_TIMEATTACK_PLAYER:
                return "http://game-api.example/db_bloodwarrior/aos/Load_TimeAttack_PlayerRank_AOS.php";
            case eURLMode.TIME_ATTACK_LOBBY_MY_LIST:
                return "http://game-api.example/db_bloodwarrior/LoadTimeAttack_MyRank.php";
            case eURLMode.SAVE_RANK_DATA:
                return "http://game-api.example/db_bloodwarrior/aos/SaveScoreWorldRank_AOS.php";
            case eURLMode.LOAD_MYWORLD_RANK:
                return "http://game-api.example/db_bloodwarrior/LoadWorldRank_MyRank.php";
            case eURLMode.LOAD_RANK_DATA:
                return "http://game-api.example/db_bloodwarrior/aos/LoadScoreWorldRank_AOS.php";
            case eURLMode.SAVE_EXPLORE_DATA:
                return "http://game-api.example/db_bloodwarrior/aos/SaveExploreModeRank_AOS.php";
            case eURLMode.LOAD_EXPLORE_LOBBY:
                return "http://game-api.example/db_bloodwarrior/aos/LoadExploreMode_RankList_AOS.php";
            case eURLMode.LOAD_EXPLORE_SELECTED_PLAYER:
                return "http://game-api.example/db_bloodwarrior/aos/Load_Explore_SelectedPlayerView_AOS.php";
            case eURLMode.LOBBY_ID_CHECK:
                return "http://game-api.example/db_bloodwarrior/LoginID_Check.php";
            case eURLMode.ITEM_ADS:
                return "http://game-api.example/db_bloodwarrior/AddFreeItem_Ads.php";
            case eURLMode.GIFT_ITEM_CHECK:
				return "http://game-api.example/db_bloodwarrior/ReceiveGiftItem.php";
            case eURLMode.CHECK_REFUND_OPEN:
                return "http://game-api.example/db_bloodwarrior/Check_RefundList.php";
            case eURLMode.CHECK_MASTER_KEY_VALUE:
                return "http://game-api.example/db_bloodwarrior/Masterkey_Value_Check.php";
            case eURLMode.UPDATE_URL_LINK:
                return "http://game-api.example/db_bloodwarrior/update_urls.json";
            case eURLMode.CHECK_REWARD_USER:
                return "http://game-api.example/db_bloodwarrior/CheckRewardItem_Status.php";
			case eURLMode.CHECK_COUPONE_NUMBER:
				return "http://game-api.example/db_bloodwarrior/Check_Coupon_Number.php";

			case eURLMode.CHECK_REFUND_GEM:
				return "http://game-api.example/db_bloodwarrior/Refund_GemStoreTable.php";
			case eURLMode.CHECK_MEM_ID:
				return "http://game-api.example/db_bloodwarrior/Receive_Member_Id.php";
			case eURLMode.ADD_MEM_ID_TO_LOGINTABLE:
				return "http://game-api.example/db_bloodwarrior/AddMemIdToLoginTable.php";
			case eURLMode.CHECK_RESET:
				return "http://game-api.example/db_bloodwarrior/Reset_MyConditoin.php";
			
			case eURLMode.CHECK_BLACK_LIST:
				return "http://game-api.example/db_bloodwarrior/CheckBlackList.php";
			case eURLMode.SKILL_CHEAT_DETECTED:
				return "http://game-api.example/db_bloodwarrior/Skill_Cheat_Detect.php";
			case eURLMode.REGISTER_SKCHEAT_BLACKLIST:
				return "http://game-api.example/db_bloodwarrior/AddBlackListUser.php";
			case eURLMode.CHECK_PUSH_GIFT:
				return "http://game-api.example/db_bloodwarrior/check_push_event.php";
			case eURLMode.ADD_BLACKLIST_COUNT:
				return "http://game-api.example/db_bloodwarrior/AddBlackListCountTable.php";
			case eURLMode.ADD_GEM_TO_TOTAL_GEMLIST:
				return "http://game-api.example/db_bloodwarrior/AddTotalGem.php";
			case eURLMode.CHECK_SERVER_MAIL_BOX:
				return "http://game-api.example/db_bloodwarrior/Check_ServerMailBox.php";
			case eURLMode.SEND_TO_ITEM_SHOP:
				return "http://game-api.example/db_bloodwarrior/AddItemShop.php";
			case eURLMode.NOTY_MISSION_DONE:
				return "http://game-api.example/db_bloodwarrior/AddMissionDone.php";
			case eURLMode.CHECK_MISSION_STATUS:
				return "http://game-api.example/db_bloodwarrior/Check_Mission_Status.php";
			case eURLMode.RESET_MISSION:
				return "http://game-api.example/db_bloodwarrior/ResetMission.php";
		
			default:
                return null;
        }
    }


    public int GetTotlaSlotCount ()
    {
        int totalCount = 0;

        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Helmet.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Foot.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_WP.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Pants.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Ring.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Shield.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Necklare.Count;
        totalCount += g_Aquired_SlotList[(int)g_CurrentPlayerIndex].SlotPartItem_Soulder.Count;

        return totalCount;

 
    }

    public bool MaxSlotCheck() // true 넘었다 . , false 넘지 않았다 . ~
    {
        int totalCount = this.GetTotlaSlotCount();
        int index = TPlayerPrefs.GetInt("OpenSlot", 0);

        switch (index)
        {
            case 1:
                MaxDisplay = 40;

                break;
            case 2:
                MaxDisplay = 50;

                break;
            case 3:
                MaxDisplay = 60;

                break;
            case 4:
                MaxDisplay = 70;

                break;
            default:
                MaxDisplay = 30;
                break;
        }

        if (totalCount > (MaxDisplay -6)) // 기본 30개이기 때문에 
        {
            return true;
        }
        else
        {
            return false;
        }
    }

	
	public IEnumerator IENotiToServerMissoinDone(int iType )  // 주간 미션 완료 
	{
        Debug.Log("iType 2 weekend   mission done");

		yield return new WaitForEndOfFrame();
		WWWForm form = new WWWForm();

		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("member_id", imem_id); // 중복에 체크하다 
		form.AddField("type", iType); 

		WWW webRequest = new WWW(GetURL(eURLMode.NOTY_MISSION_DONE), form);
		
		yield return webRequest;
		
		webRequest.Dispose();
	}

    public IEnumerator OnNetwork_Ads(int InAddIndex)
    {

        WWWForm form = new WWWForm();

        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);

        form.AddField("uuid", uuid);
        form.AddField("name", name);
        form.AddField("ads_number", InAddIndex);

        WWW webRequest = new WWW(GetURL(eURLMode.ITEM_ADS), form);

        yield return webRequest;

        webRequest.Dispose();
    }

	public IEnumerator IEAddGemToTotalGem(int gem_type, int igem_qauntity)
	{
		yield return new WaitForEndOfFrame();
		WWWForm form = new WWWForm();
		
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		int m_CurrentGem = (int)ObscuredPrefs.GetInt("mygem");

		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("member_id", imem_id); 
		form.AddField("gem_qauntity", igem_qauntity); 
		form.AddField("mygem",m_CurrentGem);
		form.AddField("gem_type",gem_type);
        form.AddField("storetype", "AOS");
		WWW webRequest = new WWW(GetURL(eURLMode.ADD_GEM_TO_TOTAL_GEMLIST), form);
		
		yield return webRequest;
		
		webRequest.Dispose();

	}
	public IEnumerator IECheckBlackList()
	{ 
		WWWForm form = new WWWForm();
		yield return new WaitForEndOfFrame();
		
		int imem_id = TPlayerPrefs.GetInt("mem_id",0);
        form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));
		form.AddField("name", TPlayerPrefs.GetString("PlayerName", string.Empty));
		form.AddField("mem_id",imem_id);
		WWW webRequest = new WWW(GetURL(eURLMode.CHECK_BLACK_LIST), form);

		float fTime = Time.time +2f;
		
		
		while (!webRequest.isDone && fTime - Time.time > 0f)
		{
			yield return null;
		}
            
		bool m_bError = false;
		// check for errors
		if (!string.IsNullOrEmpty(webRequest.error))
		{
            
			Debug.Log("---------------------------break---------------------------");
			
			m_bError = true;
		}

		if (!m_bError)
		{
			if (!string.IsNullOrEmpty(webRequest.text))
			{
				int nStatus= int.Parse(webRequest.text);
                Debug.Log ("nStatus>>>>"+nStatus);
				if (nStatus>0)
				{
					TPlayerPrefs.SetBool("black_list",true);
                    TPlayerPrefs.Save();
				}
				else
				{ 
					TPlayerPrefs.SetBool("black_list",false);
					
					TPlayerPrefs.Save();
				}
				
			}
		}
		webRequest.Dispose();
	}

    public IEnumerator IESaveDataToServer()
    {
        int CurrentChpater = TPlayerPrefs.GetInt("Reachchpter", 0);
        int currentTime = TPlayerPrefs.GetInt("best_second", 0);
        TPlayerPrefs.SetInt("Reachchpter_last", CurrentChpater);
        TPlayerPrefs.SetInt("best_second_last", currentTime);

        WWWForm form = new WWWForm();
        yield return new WaitForEndOfFrame();
        form.AddField("uuid", TPlayerPrefs.GetString("uuid", string.Empty));

        form.AddField("name", TPlayerPrefs.GetString("PlayerName", string.Empty));

        form.AddField("hm_lv", TPlayerPrefs.GetInt("W_HM_Index", 0));
        form.AddField("sh_lv", TPlayerPrefs.GetInt("W_SH_Index", 0));
        form.AddField("pt_lv", TPlayerPrefs.GetInt("W_PT_Index", 0));
        form.AddField("sd_lv", TPlayerPrefs.GetInt("W_SD_Index", 0));
        form.AddField("ft_lv", TPlayerPrefs.GetInt("W_FT_Index", 0));
        form.AddField("rg_lv", TPlayerPrefs.GetInt("W_RG_Index", 0));
        form.AddField("nk_lv", TPlayerPrefs.GetInt("W_NK_Index", 0));
        form.AddField("wp_lv", TPlayerPrefs.GetInt("W_WP_Index", 0));
		form.AddField("wg_lv", TPlayerPrefs.GetInt("W_WG_Index", 0));
        form.AddField("player_lv", ObscuredPrefs.GetInt("p_lv_" + (int)g_CurrentPlayerIndex));
        form.AddField("atk_score", (int)TPlayerPrefs.GetFloat("W_TotalAtk", 0f));
        form.AddField("def_score", (int)TPlayerPrefs.GetFloat("W_TotalDef", 0f));
        form.AddField("hp", (int)TPlayerPrefs.GetFloat("W_TotalHealth", 0f));

        form.AddField("working_atk", (int)DHCharacterInfo.fWorkingAtk);
        form.AddField("working_def", (int)DHCharacterInfo.fWorkingDef);
 
		form.AddField("best_chp", TPlayerPrefs.GetInt("Reachchpter", 0));
        form.AddField("best_second", TPlayerPrefs.GetInt("best_second", 0));
		form.AddField("country_code", TPlayerPrefs.GetString("countrycode", string.Empty));


		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		
        form.AddField("member_id", imem_id);

        int pet_index = 0;
        bool petExsit = false;
        for (int i = 0; i < PetStoreSlot.Count; ++i)
        {
            if (PetStoreSlot[i].bSelectedParty)
            {
                petExsit = true;
                string strPath = PetStoreSlot[i].Ui_Prefabe_Name;

                form.AddField("pet_lv", PetStoreSlot[i].LV);
                form.AddField("pet_rnd", PetStoreSlot[i].rand_id);
               
                switch (strPath)
                {
                    case "bear_1":
                        pet_index = 1;
                        break;
                    case "boar_1":
                        pet_index = 2;
                        break;
                    case "crocodile_1":
                        pet_index = 3;
                        break;
                    case "crow_1":
                        pet_index = 4;
                        break;
                    case "eagle_1":
                        pet_index = 5;
                        break;
                    case "fox_1":
                        pet_index = 6;
                        break;
                    case "goat_1":
                        pet_index = 7;
                        break;
                    case "lion_1":
                        pet_index = 8;
                        break;
                    case "owl_1":
                        pet_index = 9;
                        break;
                    case "rino_1":
                        pet_index = 10;
                        break;
                    case "stag_1":
                        pet_index = 11;
                        break;
                    case "wolf_1":
                        pet_index = 12;
                        break;
                }
            }
        }
        form.AddField("pet",pet_index);
        form.AddField("zone", (int)Application.systemLanguage);
        WWW webRequest = new WWW(GetURL(eURLMode.SAVE_RANK_DATA), form);
        float fTime = Time.time + 3.5f;

        while (!webRequest.isDone && fTime - Time.time > 0f)
        {
            yield return null;
        }
        bool m_bError = false;
        // check for errors
        if (!string.IsNullOrEmpty(webRequest.error))
        {
            Debug.Log("---------------------------break---------------------------");
            m_bError = true;
        }
        if (!m_bError)
        {
        }


        webRequest.Dispose();

    }

    public IEnumerator OnLoginStoreDataToServer(int InStatus)
    {
		string device = SystemInfo.deviceModel;
		int InStateGame = 0; 



		InStateGame = (int)Application.systemLanguage; // 이걸 넣어 준다 .
		yield return new WaitForEndOfFrame();
        string strUrl = GetURL(eURLMode.LOBBY_MODE); 
		WWWForm form = new WWWForm();

        if (Authenticated)
        {
            TPlayerPrefs.SetInt("UseLogin", 1);
        }
        else
        {
            TPlayerPrefs.SetInt("UseLogin", 0);
        }

        
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        if (string.IsNullOrEmpty(uuid))
        {
            if (TPlayerPrefs.GetInt("UseLogin", 0) == 1) // 구글 로그인 하는 넘이면?
            {
                uuid = Social.localUser.id;
                TPlayerPrefs.SetString("uuid", uuid);
            }
            else
            {
                uuid = GetUniqueID();
            }

           
        }  
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        int currenLv = (int)ObscuredPrefs.GetInt("p_lv_" + (int)g_CurrentPlayerIndex);
        int m_CurrentGem = (int)ObscuredPrefs.GetInt("mygem");
        int currentMoney = (int)ObscuredPrefs.GetInt("mygold");

        int currntChapeter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        int currntStage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
        int strVerstion = 115; 

		form.AddField("uuid", uuid);
		form.AddField("name", name);
		form.AddField("phone_num", device);
		form.AddField("mygem",  m_CurrentGem);
		form.AddField("mygold", currentMoney);
		form.AddField("UseLogin",TPlayerPrefs.GetInt("UseLogin",0));
		form.AddField("LoginStatus", InStateGame);
		form.AddField("lv", currenLv); // save lv
		form.AddField("current_chap", currntChapeter);
		form.AddField("currentStage", currntStage);
		form.AddField("MaxStage", strVerstion);

        int iads = 0;
        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            iads = 1;
        }
        else
        {
            iads = 0;
        }

        form.AddField("ads", iads);

		int imem_id = TPlayerPrefs.GetInt("mem_id", 0);
		if (imem_id > 0)
			form.AddField("mem_id", imem_id);

		string county_code = TPlayerPrefs.GetString("countrycode", string.Empty);

        
		int iindex = DHCountry.GetCountryIndex(county_code);
		form.AddField("destroy", iindex);


        
		WWW webRequest = new WWW(strUrl, form);

        float ftime = Time.time + 3f;

        while (!webRequest.isDone && ftime - Time.time > 0f)
        {
            yield return null;
        }

		yield return webRequest;
		
		webRequest.Dispose();

    }
    public IEnumerator OnSendDataToServer(bool InTimeAttack = true)
    {

        int currentPlayerOrder = (int)g_CurrentPlayerIndex;
        string strLeve2 = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0), false);


   
        WWWForm form = new WWWForm();
        
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        int gameLv = TPlayerPrefs.GetInt("TimeAtkLv", 0);
        if (InTimeAttack)
        {
            TPlayerPrefs.SetInt("tm_killcount", m_CountOfMonsterKill);
            gameLv = TPlayerPrefs.GetInt("TimeAtkLv", 0);
            TPlayerPrefs.SetInt("TimeAtkLv_Last",gameLv);
        }
        else
        {
            gameLv = TPlayerPrefs.GetInt("ExploreLv", 0);
            TPlayerPrefs.SetInt("ExploreLv_Last", gameLv);
            TPlayerPrefs.SetInt("ExClearTime", DHGameTimer.GetTotalTime());
        }

        form.AddField("uuid", uuid);
        form.AddField("name", name);
        form.AddField("kill_count", m_CountOfMonsterKill);
        form.AddField("total_gem", TPlayerPrefs.GetInt("tt_cr_gem", 0));
        form.AddField("hm_lv", TPlayerPrefs.GetInt("W_HM_Index", 0));
        form.AddField("sh_lv", TPlayerPrefs.GetInt("W_SH_Index", 0));
        form.AddField("pt_lv", TPlayerPrefs.GetInt("W_PT_Index", 0));
        form.AddField("sd_lv", TPlayerPrefs.GetInt("W_SD_Index", 0));
        form.AddField("ft_lv", TPlayerPrefs.GetInt("W_FT_Index", 0));
        form.AddField("rg_lv", TPlayerPrefs.GetInt("W_RG_Index", 0));
        form.AddField("nk_lv", TPlayerPrefs.GetInt("W_NK_Index", 0));
        form.AddField("wp_lv", TPlayerPrefs.GetInt("W_WP_Index", 0));
        form.AddField("wg_lv", TPlayerPrefs.GetInt("W_WG_Index", 0));
        form.AddField("player_lv", ObscuredPrefs.GetInt("p_lv_" + currentPlayerOrder));
        form.AddField("atk_score", (int)TPlayerPrefs.GetFloat("W_TotalAtk", 0f));
        form.AddField("def_score", (int)TPlayerPrefs.GetFloat("W_TotalDef", 0f));
        form.AddField("hp", (int)TPlayerPrefs.GetFloat("W_TotalHealth", 0f));
        form.AddField("country_code", TPlayerPrefs.GetString("countrycode", string.Empty));
		
        if(InTimeAttack)
            form.AddField("chpter", TPlayerPrefs.GetInt("TimeAtkLv", 0));
        else
        {
            form.AddField("chpter", TPlayerPrefs.GetInt("ExploreLv", 0));
            form.AddField("cleartime", TPlayerPrefs.GetInt("ExClearTime", 0));
        }
        int pet_index = 0;
        bool petExsit = false;
        for (int i = 0; i < PetStoreSlot.Count; ++i)
        {
            if (PetStoreSlot[i].bSelectedParty)
            {
                petExsit = true;
                string strPath = PetStoreSlot[i].Ui_Prefabe_Name;
                switch (strPath)
                {
                    case "bear_1":
                        pet_index = 1;
                        break;
                    case "boar_1":
                        pet_index = 2;
                        break;
                    case "crocodile_1":
                        pet_index = 3;
                        break;
                    case "crow_1":
                        pet_index = 4;
                        break;
                    case "eagle_1":
                        pet_index = 5;
                        break;
                    case "fox_1":
                        pet_index = 6;
                        break;
                    case "goat_1":
                        pet_index = 7;
                        break;
                    case "lion_1":
                        pet_index = 8;
                        break;
                    case "owl_1":
                        pet_index = 9;
                        break;
                    case "rino_1":
                        pet_index = 10;
                        break;
                    case "stag_1":
                        pet_index = 11;
                        break;
                    case "wolf_1":
                        pet_index = 12;
                        break;
                }
            }
        }
        form.AddField("pet", pet_index);

        WWW webRequest = null;
        if (InTimeAttack)
        {
            webRequest = new WWW(GetURL(eURLMode.SAVE_TIME_ATTACK_MODE), form);
        }
        else
        {
            webRequest = new WWW(GetURL(eURLMode.SAVE_EXPLORE_DATA), form);
        }

        float fTime = Time.time + 2.5f;

        while (!webRequest.isDone && fTime - Time.time > 0f)
        {
            yield return null;
        }
      
        yield return webRequest;

        webRequest.Dispose();

        AddRestOfMana_HP();
        if (InTimeAttack)
        {
            MoveScene("DHTown_");
        }
    }
    
       

    void MoveScene(string SceneName)
    {
        m_PrevLoadingSceneName = m_LoadingSceneName;
        m_LoadingSceneName = SceneName;
        Application.LoadLevel("DHLoaderScene");
        
    }


    public bool OnIsLoading() 
    {
        return interstitial.IsLoaded();
    }

    public void OnCenterAdsShowAdMob() 
    {

        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            return;
        }

        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    

    public void RequestInterstitial()
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
        {

            return;
        }


        string adsId = "YOUR_ADMOB_INTERSTITIAL_ID";
		string adsId1 = "YOUR_ADMOB_INTERSTITIAL_SECOND_ID";
        interstitial = new InterstitialAd(adsId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    public void OnLoadBanner()
    {
    }

    public void DestoryAdMobBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = null;
    }
    public void OnShowAdmobBanner ()
    {
        if (TPlayerPrefs.GetBool("noadsok", false))
        {
            return;
        }
        if (bannerView == null) 
        {
            OnLoadBanner();
        }

        if (bannerView != null)
        {
            bannerView.Show();
        }
    }


    public void OnDestoryCenter()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        DestoryAdMobBanner();
    }

    #region force googlePlay login

    BannerView bannerView;
    public InterstitialAd interstitial;
    #endregion

    public void Initialize()
    {
    }

    /// <summary>
    /// GameExit
    /// </summary>
    public void GameExit()
    {
    }

    #region setValue

    public void SetLevelUp(int InCurrentLevel, int RestOfExp)
    {
        //원하는 레벨로 맞추어 주어야 된다 .
        ObscuredInt baseLevel = (ObscuredInt)InCurrentLevel + 1;

        
        g_CharactorInfo[(int)g_CurrentPlayerIndex].iLevel = baseLevel;
        if ((int)g_CharactorInfo[(int)g_CurrentPlayerIndex].iLevel > 40)
        {
            g_CharactorInfo[(int)g_CurrentPlayerIndex].iLevel = 40;
        }
        g_CharactorInfo[(int)g_CurrentPlayerIndex].iEXP = RestOfExp;
        ObscuredPrefs.SetInt("p_lv_" + (int)g_CurrentPlayerIndex, (int)g_CharactorInfo[(int)g_CurrentPlayerIndex].iLevel);
        DHCharacterInfo.UpdateAbility(g_CurrentPlayerIndex, true);
        g_CharactorInfo[(int)g_CurrentPlayerIndex].fHP = (ObscuredFloat)(float)DHCharacterInfo.g_fGetHealth();
        DHMP.ResetMP();
        g_CharactorInfo[(int)g_CurrentPlayerIndex].fCritical = (ObscuredFloat)DHCharacterInfo.fCriticalDamage;
        DHMissionManager.CheckLevelUp_Player((int)baseLevel);
        
    }

    #endregion

    public bool GetCritical()
    {
        int value = UnityEngine.Random.Range(0, 100); //0~100
        if (value <= DHCharacterInfo.fCriticalRatio)
        {
            return true;
        }
        return false;
    }

    void SetPlayerSlotInfo()
    {
        if (fMountOfExpArr==null) fMountOfExpArr=new List<PartsItem>();
        if (PlayerLists==null) PlayerLists = new List<PLAYER_LIST>();
        m_PlayerSlotInfo = new PlayerSlotInfo(MAX);
        if (g_bSetUpDone==false)
        {
            m_PlayerSlotInfo.m_eIDArr[0] = eID.WARRIOR;
            m_PlayerSlotInfo.m_OpenSlots[0] = true;

            TPlayerPrefs.SetInt("OnclickParam_gem", 1);
            TPlayerPrefs.SetInt("OnclickParam_gold", 1);
            TPlayerPrefs.SetInt("OnclickParam_key", 1);
            TPlayerPrefs.SetInt("Free_Key_DelayTime", 0); //무료 꿀꺽기 초기화
            TPlayerPrefs.SetInt("Free_Gem_DelayTime", 0); // 무료젬 초기화
            TPlayerPrefs.SetInt("Free_Gold_DelayTime", 0); //무료 골드 초기화


            TPlayerPrefs.SetInt("BossRaidLimitTime", 0); // 보스 레이드 시간 초기화

        }
        else
		{
			m_PlayerSlotInfo.m_eIDArr[0] = eID.WARRIOR;
			m_PlayerSlotInfo.m_OpenSlots[0] = true;
		}

    }
    void SetControler()
    {
        if (g_bSetUpDone == false)
        {
            g_SelectedControler = CONTROLTYPE.JOYSTIC;
            TPlayerPrefs.SetInt("SelectedControler", (int)g_SelectedControler);
        }
        else
        {
            g_SelectedControler = (CONTROLTYPE)System.Enum.Parse(typeof(CONTROLTYPE), (TPlayerPrefs.GetInt("SelectedControler", 0)).ToString(), true);
        }
    }
    void SetSound()
    {

        if (g_bSetUpDone == false)
        {
            TPlayerPrefs.SetBool("ON_SND_BGM", true);
            TPlayerPrefs.SetBool("ON_SND_EF", true);
        }
        else
        {           
         
        }
    }

    void SetMission()
    {
        if (g_bSetUpDone == false)
        {
            DHMissionManager.ResetDayMission();
            DHMissionManager.ResetWeekendMission();
            DHMissionManager.ResetMonthMission();
            DHMissionManager.ResetAchieveMission();
        }
        else
        {
           
        }

        
    }

    public void ResetPetData()
    {
        // 펫은 총 12 개로 이루어져 있음 .
        PetStoreSlot.Clear(); // 모두 초기화 //
    }
    void CreateCrowWolf()
    {
        //crow - tag_spider
        Pet targetPet = new Pet();
        targetPet.Ui_Prefabe_Name = s_ScriptCSVPool.PetTypeTB_Def_Info[8].Ui_Prefabe_Name;
        targetPet.PetName = s_ScriptCSVPool.PetNameDefTable[8].strPetName;
        int index = 1;

        targetPet.Pet_Health = s_ScriptCSVPool.PetDef_Level_TB[index].Hp;
        targetPet.BaseCritirate = s_ScriptCSVPool.PetDef_Level_TB[index].Critical;
        targetPet.BasicAtk = s_ScriptCSVPool.PetDef_Level_TB[index].Atk;
        targetPet.BasicDef = s_ScriptCSVPool.PetDef_Level_TB[index].Def;
        targetPet.m_ePetType = ePetType.CROW;        
        targetPet.Id = 0; // 일단 의미 없음 .      
        targetPet.m_ePetProperty = ePetProperty.HP;
        targetPet.AtkUpToPlayer = s_ScriptCSVPool.PetTypeTB_Def_Info[index].Ability_AtkUp;
        targetPet.DefUpToPlayer = s_ScriptCSVPool.PetTypeTB_Def_Info[index].Ablilty_DefUp;
        targetPet.HPUpToPlayer = s_ScriptCSVPool.PetTypeTB_Def_Info[index].Ablilty_HPUp;

        targetPet.Id = PetStoreSlot.Count;
        PetStoreSlot.Add(targetPet);
  
        int totlaIndex = PetStoreSlot.Count;
        for(int i =0; i < totlaIndex;++i)
        {
            PetStoreSlot[i].Id = i;
        }

        //wolf
        targetPet = new Pet();
        targetPet.Ui_Prefabe_Name = s_ScriptCSVPool.PetTypeTB_Atk_Info[3].Ui_Prefabe_Name;
        targetPet.PetName = s_ScriptCSVPool.PetNamAtkTable[3].strPetName;
        index = 1;

        targetPet.Pet_Health = s_ScriptCSVPool.PetAtk_Level_TB[index].Hp;
        targetPet.BaseCritirate = s_ScriptCSVPool.PetAtk_Level_TB[index].Critical;
        targetPet.BasicAtk = s_ScriptCSVPool.PetAtk_Level_TB[index].Atk;
        targetPet.BasicDef = s_ScriptCSVPool.PetAtk_Level_TB[index].Def;
        targetPet.m_ePetType = ePetType.WOLF;
        targetPet.Id = 0; // 일단 의미 없음 .      
        targetPet.m_ePetProperty = ePetProperty.ATK;
        targetPet.AtkUpToPlayer = s_ScriptCSVPool.PetTypeTB_Atk_Info[index].Ability_AtkUp;
        targetPet.DefUpToPlayer = s_ScriptCSVPool.PetTypeTB_Atk_Info[index].Ablilty_DefUp;
        targetPet.HPUpToPlayer = s_ScriptCSVPool.PetTypeTB_Atk_Info[index].Ablilty_HPUp;
        targetPet.Id = PetStoreSlot.Count;
        PetStoreSlot.Add(targetPet);

        totlaIndex = PetStoreSlot.Count;
        for (int i = 0; i < totlaIndex; ++i)
        {
            PetStoreSlot[i].Id = i;
        }
    }
    public void SetGiftPet()
    {
        if (PetStoreSlot == null) PetStoreSlot = new List<Pet>();
        if (PetStoreSlot.Count > 0 && PetStoreSlot[0].m_ePetType == ePetType.BEAR) // 부활 기존의 곰이란 넘이 있다면 ㅡ
        {
            CreateCrowWolf();
        }
        else
        {
            CreateBasicBear();
            CreateCrowWolf();
        }
    }
    public void CreateBasicBear()// 서버에서 받지 않은 상태  -> 처음으로 만드는 넘만 곰 공격 특화형 임  =  처음에만 이넘으로 되게 한다 , 선물용으로도 플레이 하기 때문에 이놈은 서버에 보내서 검증되는 애들은 아니다 .
    {
        PetStoreSlot.Clear();
        Pet targetPet = new Pet();
        targetPet.Ui_Prefabe_Name = s_ScriptCSVPool.PetTypeTB_Hp_Info[1].Ui_Prefabe_Name;
        targetPet.PetName = s_ScriptCSVPool.PetNameHpTable[1].strPetName;
        int index = 1;

        targetPet.Pet_Health = s_ScriptCSVPool.PetHp_Level_TB[index].Hp;
        targetPet.BaseCritirate = s_ScriptCSVPool.PetHp_Level_TB[index].Critical;
        targetPet.BasicAtk = s_ScriptCSVPool.PetHp_Level_TB[index].Atk;
        targetPet.BasicDef = s_ScriptCSVPool.PetHp_Level_TB[index].Def;
        targetPet.m_ePetType = ePetType.BEAR;
        targetPet.Id = 0; // 일단 의미 없음 .      
        targetPet.m_ePetProperty = ePetProperty.HP;
        targetPet.AtkUpToPlayer = s_ScriptCSVPool.PetTypeTB_Hp_Info[index].Ability_AtkUp;
        targetPet.DefUpToPlayer = s_ScriptCSVPool.PetTypeTB_Hp_Info[index].Ablilty_DefUp;
        targetPet.HPUpToPlayer = s_ScriptCSVPool.PetTypeTB_Hp_Info[index].Ablilty_HPUp;


        targetPet.Id = PetStoreSlot.Count;
        PetStoreSlot.Add(targetPet);
        int totlaIndex = PetStoreSlot.Count;
        for (int i = 0; i < totlaIndex; ++i)
        {
            PetStoreSlot[i].Id = i;
        }
    }
    public void UpdatePetSlot()
    {
        if (g_bSetUpDone == true)
        {
            LoadPetList();
        }
        else
        {
            CreateBasicBear();
        }
    }
    void SetAchivement()
    {
        int currentSlot = (int)g_CurrentPlayerIndex;
        if (g_bSetUpDone == true)
        {
        }
        else
		{
            Debug.Log("처음 이다---------------------------------------------------------------------------------------");
        }
    }

    public void SetCharactorAbilityAndAllocate()
    {
        int currentSlot = (int)g_CurrentPlayerIndex;

		if (ObscuredPrefs.GetInt("p_lv_" + currentSlot) <= 0 )
        {
            ObscuredPrefs.SetInt("p_lv_" + currentSlot, 1);
        } // 레벨이 0 이면 셋팅 해 준다 . 
       



        g_bAUTO_ATTACK_WORKING = false;
        g_eIdCurrentPlayer = eID.WARRIOR;
        isSetUpFinish = true;
        m_bChatOn = false;

        string strDeviceOnLyId = GetUniqueID();

        if (g_bSetUpDone == true)
        {            
            g_eLangugage = (eLangugage)TPlayerPrefs.GetInt("language", 0);
			
            ObscuredInt currentExp = ObscuredPrefs.GetInt("p_lv_" + currentSlot);
            g_CharactorInfo[currentSlot].iLevel = currentExp;
            g_CharactorInfo[currentSlot].iEXP = TPlayerPrefs.GetInt("p_" + currentSlot + "_exp", 0);
            if ((int)g_CharactorInfo[currentSlot].iLevel > 40)
            {
                g_CharactorInfo[currentSlot].iLevel = 40;
            }
            g_CharactorInfo[currentSlot].fHP = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[(int)currentExp].fHP;
            DHMP.ResetMP();
            g_CharactorInfo[currentSlot].fCritical = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[(int)currentExp].fCritiDmg; // 이부분을 고려할 필요가 있다 . 
            DHCharacterInfo.UpdateAbility(g_CurrentPlayerIndex, true);
        }
        else
		{
            switch(Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    g_eLangugage  = eLangugage.HANGLE;
                    break;
                case SystemLanguage.Russian:
                    g_eLangugage = eLangugage.RUSIAN;
                    break;
                case SystemLanguage.Chinese:
                    g_eLangugage = eLangugage.CHINESE;
                    break;
                default:
                    g_eLangugage = eLangugage.ENGLISH;
                    break;
            }
			TPlayerPrefs.SetInt("language", (int)g_eLangugage);
            Debug.Log("처음 이다---------------------------------------------------------------------------------------");
            int beaseLevel = 1;
            g_CharactorInfo[currentSlot].iLevel = beaseLevel;
            g_CharactorInfo[currentSlot].iEXP = 0;
            ObscuredPrefs.SetInt("p_lv_" + currentSlot, beaseLevel);
            g_CharactorInfo[currentSlot].fHP = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[beaseLevel].fHP;
            DHMP.ResetMP();
            g_CharactorInfo[(int)g_CurrentPlayerIndex].fCritical = (ObscuredFloat)s_ScriptCSVPool.WarriorInfoTable[beaseLevel].fCritiDmg; // 이부분을 고려할 필요가 있다 . 
            DHCharacterInfo.UpdateAbility(g_CurrentPlayerIndex, true);
            Debug.Log("처음 이다---------------------------------------------------------------------------------------");

			TPlayerPrefs.SetBool("tutor_stage1", false);
			TPlayerPrefs.SetBool("tutor_Intro", false);
			ObscuredPrefs.SetInt("mygem", 3);
			TPlayerPrefs.SetInt("enterkey", DHStaminaTimer.MAX_COUNT_15);
			
			TPlayerPrefs.SetInt("cur_chap_normal", 1);
			TPlayerPrefs.SetInt("cur_stag_normal", 1);
			TPlayerPrefs.SetInt("max_chap_normal", 1);
        }
    }

    public void SetCharactorEquipment()
    {
        if (g_bSetUpDone == true)
        {
            ObscuredInt skillLV = TPlayerPrefs.GetInt("act_skill_1", 0);
        }
        else
        {
            //액티브 스킬
            ObscuredPrefs.SetInt("act_skill_1", 0);
            ObscuredPrefs.SetInt("act_skill_2", 0);
            ObscuredPrefs.SetInt("act_skill_3", 0);
            ObscuredPrefs.SetInt("act_skill_4", 0);
            ObscuredPrefs.SetInt("psv_atklv", 0);
            ObscuredPrefs.SetInt("psv_criti_ratio_lv", 0);
            ObscuredPrefs.SetInt("psv_criti_dmg_lv", 0);
            ObscuredPrefs.SetInt("psv_speed_lv", 0);
            ObscuredPrefs.SetInt("psv_hpup_lv", 0);
            ObscuredPrefs.SetInt("psv_armor_lv", 0);
            ObscuredPrefs.SetInt("psv_mp_lv", 0);

            int lv = 1;//
            ObscuredPrefs.SetInt("p_lv_" + (int)g_CurrentPlayerIndex, lv);

            #region 장비 착용별로 나누어서 저장 한다.

            TPlayerPrefs.SetInt("W_HM_Index", 0);
            TPlayerPrefs.SetInt("W_SH_Index", 0);
            TPlayerPrefs.SetInt("W_PT_Index", 0);
            TPlayerPrefs.SetInt("W_NK_Index", 0);
            TPlayerPrefs.SetInt("W_RG_Index", 0);
            TPlayerPrefs.SetInt("W_FT_Index", 0);
            TPlayerPrefs.SetInt("W_SD_Index", lv);

            TPlayerPrefs.SetInt("W_SD_Grade", (int)Enum.Parse(typeof(eItemClass), s_ScriptCSVPool.ItemShield[lv].strGrade));
            TPlayerPrefs.SetFloat("W_SD_AtkSp", s_ScriptCSVPool.ItemShield[lv].fAtk_Speed);
            TPlayerPrefs.SetFloat("W_SD_Atk", s_ScriptCSVPool.ItemShield[lv].fAtk);
            TPlayerPrefs.SetFloat("W_SD_Def", s_ScriptCSVPool.ItemShield[lv].fDef);
            TPlayerPrefs.SetFloat("W_SD_HPAdd", s_ScriptCSVPool.ItemShield[lv].fAddHP);
            TPlayerPrefs.SetFloat("W_SD_cri_ratio", s_ScriptCSVPool.ItemShield[lv].fCriti_Rate);
            TPlayerPrefs.SetFloat("W_SD_cri_dmg", s_ScriptCSVPool.ItemShield[lv].fCriti_Demage_Ratio);
            TPlayerPrefs.SetString("W_SD_ItemName", s_ScriptCSVPool.ItemShield[lv].strUIName);
            TPlayerPrefs.SetString("W_SD_CTName", s_ScriptCSVPool.ItemShieldNameInfo[lv].strContentName);
            TPlayerPrefs.SetFloat("W_SD_GetBackHp", s_ScriptCSVPool.ItemShield[lv].fGetBackHP);
            TPlayerPrefs.SetInt("W_SD_ZONE", s_ScriptCSVPool.ItemShield[lv].iZone);
            TPlayerPrefs.SetFloat("W_SD_MVSpeed", s_ScriptCSVPool.ItemShield[lv].fMoveSpeed);
            TPlayerPrefs.SetInt("W_SD_Exp", s_ScriptCSVPool.ItemShield[lv].iNeedExp);
            TPlayerPrefs.SetInt("W_SD_Price", s_ScriptCSVPool.ItemShield[lv].iPrice);

            TPlayerPrefs.SetFloat("W_SD_GetBackMP", 0f);
            TPlayerPrefs.SetFloat("W_SD_Ice", 0);
            TPlayerPrefs.SetFloat("W_SD_Poison", 0);
            TPlayerPrefs.SetFloat("W_SD_Fire", 0);
            TPlayerPrefs.SetInt("W_SD_StrongLV", 0);
            TPlayerPrefs.SetFloat("W_SD_P", 0f);
            TPlayerPrefs.SetInt("W_SD_LimitLv", s_ScriptCSVPool.ItemShield[lv].iEquip_LimitLv);

            TPlayerPrefs.SetInt("W_WP_Index", lv);
            TPlayerPrefs.SetInt("W_WP_Grade", (int)Enum.Parse(typeof(eItemClass), s_ScriptCSVPool.ItemWP[lv].strGrade));
            TPlayerPrefs.SetFloat("W_WP_AtkSp", s_ScriptCSVPool.ItemWP[lv].fAtk_Speed);
            TPlayerPrefs.SetFloat("W_WP_Atk", s_ScriptCSVPool.ItemWP[lv].fAtk);
            TPlayerPrefs.SetFloat("W_WP_Def", s_ScriptCSVPool.ItemWP[lv].fDef);
            TPlayerPrefs.SetFloat("W_WP_HPAdd", s_ScriptCSVPool.ItemWP[lv].fAddHP);
            TPlayerPrefs.SetFloat("W_WP_cri_ratio", s_ScriptCSVPool.ItemWP[lv].fCriti_Rate);
            TPlayerPrefs.SetFloat("W_WP_cri_dmg", s_ScriptCSVPool.ItemWP[lv].fCriti_Demage_Ratio);
            TPlayerPrefs.SetString("W_WP_ItemName", s_ScriptCSVPool.ItemWP[lv].strUIName);
            TPlayerPrefs.SetString("W_WP_CTName", s_ScriptCSVPool.ItemWPNameInfo[lv].strContentName);
            TPlayerPrefs.SetFloat("W_WP_GetBackHp", s_ScriptCSVPool.ItemWP[lv].fGetBackHP);
            TPlayerPrefs.SetInt("W_WP_ZONE", s_ScriptCSVPool.ItemWP[lv].iZone);
            TPlayerPrefs.SetInt("W_WP_Exp", s_ScriptCSVPool.ItemWP[lv].iNeedExp);
            TPlayerPrefs.SetFloat("W_WP_MVSpeed", s_ScriptCSVPool.ItemWP[lv].fMoveSpeed);
            TPlayerPrefs.SetInt("W_WP_Price", s_ScriptCSVPool.ItemWP[lv].iPrice);
            TPlayerPrefs.SetInt("W_WP_LimitLv", s_ScriptCSVPool.ItemWP[lv].iEquip_LimitLv);


            g_CharactorInfo[0].iEXP = 0;
            g_CharactorInfo[0].iLevel = 1;

            Debug.Log("s_ScriptCSVPool.ItemShield[current_level].iZone:" + s_ScriptCSVPool.ItemShield[lv].iZone);

            #endregion
        }
    }

    public int GetWeaponePower(eWeapon InWeaponeLevel)
    {
        return s_ScriptCSVPool.SwordTable[(int)InWeaponeLevel].AttackAbility;
    }

    #region Unique_ID

    public static string GetUniqueID()
    {

		string key = "uuid";
		string rtn = null;
        if (TPlayerPrefs.HasKey(key))
        {
			rtn = TPlayerPrefs.GetString(key, string.Empty);
        }
        else
        {
            rtn = SystemInfo.deviceUniqueIdentifier;
            TPlayerPrefs.SetString(key, rtn);
        }
        return rtn;

    }
#endregion



	#region Google play services

	public bool Authenticating {
		get { return mAuthenticating; }
	}
	
	public bool Authenticated {
		get {
			return  Social.Active.localUser.authenticated; 
	    }
	}
	
	/// <summary>
	/// Signs the out.
	/// </summary>
	public void SignOut() {
		((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut(); 
	}

	/// <summary>
	/// Authenticate this instance.
	/// </summary>
	public void Authenticate() {

        Debug.Log("mAuthenticating:"+mAuthenticating);
        Debug.Log("Authenticated:"+Authenticated);

		if (Authenticated || mAuthenticating) {                    
			Debug.LogWarning("Ignoring repeated call to Authenticate().");
			return;
		}
        

		var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.Build();
        

		// Assign our game configuration to the platform, so it will 
		// be used on the authentication.   This needs to be done before 
		// activation.
		GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);

		GooglePlayGames.PlayGamesPlatform.Activate();


		mAuthenticating = true;

        Social.localUser.Authenticate((bool success) => {
			mAuthenticating = false;

            Debug.Log("mAuthenticating>>>>>>>>>>>>"+success);

			if (success) {
                Debug.Log("Login successful!");

                Debug.Log ("Authentication successful");
                Social.LoadAchievements (achievements => {
                    if (achievements.Length == 0) {
                        Debug.Log ("Error: no achievements found");
                    }
                    else {
                        Debug.Log ("Got " + achievements.Length + " achievements");
                    }
                    
                });
                Social.LoadAchievements (achievements => {
                    if (achievements.Length == 0) {
                        Debug.Log ("Error: no achievements found");
                    }
                    else {
                        Debug.Log ("Got " + achievements.Length + " achievements");
                    }
                    
                });
                string playerName =TPlayerPrefs.GetString("PlayerName",string.Empty);

                if(string.IsNullOrEmpty(playerName)) LoadAutoSave();
                TPlayerPrefs.SetInt("UseLogin", 1);
                string playerInfo = "Username: " + Social.localUser.userName + 
                    "\nUser ID: " + Social.localUser.id + 
                        "\nIsUnderage: " + Social.localUser.underage;


                
                TPlayerPrefs.SetString("MyName", Social.localUser.userName);
                TPlayerPrefs.SetString("Myid", Social.localUser.id);

                if (Social.localUser.image != null)
                {
                    g_MyUIPhoto = new Texture2D(Social.localUser.image.width, Social.localUser.image.height, TextureFormat.RGB24, false); 
                    g_MyUIPhoto = Social.localUser.image;
                }
                else
                {
                    g_MyUIPhoto = new Texture2D(128, 128, TextureFormat.RGB24, false); 
                    g_MyUIPhoto = null;
                }

                Debug.Log(playerInfo);
            }
            else {

				mAuthenticating = false;

                Debug.LogWarning("Failed to sign in with Google Play Games.");
                
            }

		});


    }

    public void PostBestOfBestToLeaderboard(int score)
    {

    }

    /// <summary>
    /// Shows the leaderboard U.
    /// </summary>
    public void ShowLeaderboardUI() {
        Debug.Log("Authenticated:"+Authenticated);
        if (!Authenticated)
        {
            Authenticate();
        }

        if (Authenticated)
        {
            PostToLeaderboard();
            #if UNITY_IPHONE
            //iOS GameCenter Social Leaderboard UI call
            Social.ShowLeaderboardUI();
            #elif UNITY_ANDROID
            //Android Google Play Social Leaderboard UI call
            Social.ShowLeaderboardUI();
            #endif
        }

    }

    /// <summary>
    /// Posts to leaderboard.
    /// </summary>
    public void PostToLeaderboard() {

        //ATK
        float fAtk = DHCharacterInfo.fAtk;
        if (Authenticated && fAtk >= TPlayerPrefs.GetFloat("W_TotalAtk", 0f))
        {
            Social.ReportScore((long)fAtk, "YOUR_LEADERBOARD_ID_ATTACK", (bool success) => {
			// handle success or failure
			});
            
        }
        else
        {
            Debug.LogWarning("Not reporting score, auth = "+Authenticated + " " + fAtk + " <= " +TPlayerPrefs.GetFloat("W_TotalAtk", 0f));
        }

        //Mileston
        if (Authenticated)
        {
            Social.ReportScore(TPlayerPrefs.GetInt("ExplpreModeClear", 0), "YOUR_LEADERBOARD_ID_EXPLORE", (bool success) => {
			    // handle success or failure
			});
        }

        //BOSS3
        if (Authenticated)
        {
            Social.ReportScore(TPlayerPrefs.GetInt("BossRaidClear", 0), "YOUR_LEADERBOARD_ID_BOSS_RAID", (bool success) => {
                // handle success or failure
                if (success)
                {
                    TPlayerPrefs.SetBool("bBossRaidClear", false);
                }
            });
        }

        //BOSS3
        if (Authenticated)
        {
            Social.ReportScore(TPlayerPrefs.GetInt("m_iJoinTimeAttackCount", 0), "YOUR_LEADERBOARD_ID_TIME_ATTACK", (bool success) =>
            {
                // handle success or failure
                if (success)
                {                    
                }
            });
        }

    }

    static private void HighScoreCheck(bool result) {

        if (result)
        {
            Debug.Log ("score submission successful");
        }
        else
        {
           Debug.Log ("score submission failed");
       
        }
    }

    /// <summary>
    /// Captures the screenshot.
    /// </summary>
    public void CaptureScreenshot() {
        mScreenImage = new Texture2D(Screen.width, Screen.height);
        mScreenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        mScreenImage.Apply();

        Debug.Log("Captured screen: "+ mScreenImage);
    }

    #region achievements

    Dictionary<string, bool> mbUnlockedAchievements = new Dictionary<string, bool>();
    Dictionary<string, int> miPendingIncrements = new Dictionary<string, int>();

    /// <summary>
    /// Updates the achievements.
    /// </summary>
    public void UpdateAchievements() {

        if (Authenticated)
        {
			int currentSlot = (int)g_CurrentPlayerIndex;

			ProgressiveAchivement();
        }

    }
    
	void ProgressiveAchivement()
	{
        mbUnlockedAchievements["YOUR_ACHIEVEMENT_ID_LEVEL_40"] = false;//캐릭터 40레벨
        mbUnlockedAchievements["YOUR_ACHIEVEMENT_ID_HARD_MODE"] = false;//하드 도달
        mbUnlockedAchievements["YOUR_ACHIEVEMENT_ID_CHAPTER_CLEAR"] = false;//챕터16클리어
        mbUnlockedAchievements["YOUR_ACHIEVEMENT_ID_EXPLORE_MODE"] = false;//익스플로어모드
        mbUnlockedAchievements["YOUR_ACHIEVEMENT_ID_TIME_ATTACK"] = false; //타임어택

        int currentSlot = (int)g_CurrentPlayerIndex;

		if (TPlayerPrefs.GetInt("p_" + currentSlot + "_iachive_0", 0)>=40){
            UnlockAchievement("YOUR_ACHIEVEMENT_ID_LEVEL_40"); // GPGSIds.achievement_global_player Lv.40도달 !
		}
		if (TPlayerPrefs.GetInt("p_" + currentSlot + "_iachive_3", 0)>=40){
            UnlockAchievement("YOUR_ACHIEVEMENT_ID_EXPLORE_MODE"); // GPGSIds.achievement_worldclear 
		}
		if (TPlayerPrefs.GetInt("p_" + currentSlot + "_iachive_1", 0)>=45){
			UnlockAchievement("YOUR_ACHIEVEMENT_ID_HARD_MODE"); // GPGSIds.achievement_chaptclearhurd 
		}
		if (TPlayerPrefs.GetInt("p_" + currentSlot + "_iachive_2", 0)>=90){
			UnlockAchievement("YOUR_ACHIEVEMENT_ID_CHAPTER_CLEAR"); // GPGSIds.achievement_collect
		}
        Debug.Log("T타임 어택 오픈 ):" + TPlayerPrefs.GetInt("p_" + currentSlot + "_iachive_4", 0));
        if (TPlayerPrefs.GetInt("p_" + currentSlot + "_iachive_4", 0) >= 90)
        {
            UnlockAchievement("YOUR_ACHIEVEMENT_ID_TIME_ATTACK");
        }

	}

    /// <summary>
    /// Increments the achievement.
    /// </summary>
    public void FlushAchievements() {

        if (Authenticated)
        {
            foreach (string ach in miPendingIncrements.Keys)
            {
                Debug.Log("ach:" + ach + "miPendingIncrements[ach]:" + miPendingIncrements[ach]);

                PlayGamesPlatform playGames = (PlayGamesPlatform) Social.Active;
                playGames.IncrementAchievement(ach, miPendingIncrements[ach], (bool success) =>
                {
            });
            }
        }
    }

    /// <summary>
    /// Unlocks the achievement.
    /// </summary>
    /// <param name="achId">Ach identifier.</param>
    public void UnlockAchievement(string achId) {

        Debug.Log("무엇이 문제 인가: mbUnlockedAchievements.ContainsKey(" +achId+ "):" + mbUnlockedAchievements.ContainsKey(achId));

        Debug.Log("Authenticated:" + Authenticated);

        if (Authenticated && !(mbUnlockedAchievements.ContainsKey(achId) && mbUnlockedAchievements[achId]))
        {

            Social.ReportProgress(achId, 100.0f, (bool success) =>
            {
			});
            mbUnlockedAchievements[achId] = true;// Stateue them a unlocked

            Debug.Log ("achId:" + achId);
        }


    }

    void HandleAchievementLoad(
        IAchievement[] achivements)
    {
        Debug.Log("*** HandleAchievementLoaded");
        
        foreach (IAchievement achieve in achivements)
        {
            Debug.Log("* Achievement=" + achieve.ToString());
        }
    }
    void HandleAchievementDescriptionLoaded(IAchievementDescription[] achievementDescriptions)
    {
        Debug.Log("*** HandleAchieveDescriptionLoaded");
        foreach (IAchievementDescription achieve in achievementDescriptions)
        {
            Debug.Log("** acheivement =" + achieve.ToString());
        }
    }

    public void ReportProgress(string achid, double progress)
    {
        Social.ReportProgress(achid, progress, (bool success) => {
            // handle success or failure
        });

    }


    #endregion


    #region ShowAchievementUI
    public void ShowAchievementsUI()
    {
        if (Authenticated)
        {
            PostAchiveboard();
            //iOS GameCenter Social Leaderboard UI call
            Social.ShowAchievementsUI();
        }
    }

    public void PostAchiveboard()
    {
        if (!Authenticated)
            return;

        if (TPlayerPrefs.GetBool("Level40up", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_40", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("Level40up", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("bChapterhardStart", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_HARD_MODE", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("bChapterhardStart", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("bChapterAllClear", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_CHAPTER_CLEAR", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("bChapterAllClear", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("ExplpreModeOpen", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_EXPLORE_MODE", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("ExplpreModeOpen", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("TimeAttackModeOpen", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_TIME_ATTACK", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("TimeAttackModeOpen", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("ExploreMode1Clear", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_EXPLORE_CLEAR", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("ExploreMode1Clear", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("Bossraid1Clear", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_BOSS_RAID_CLEAR", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("Bossraid1Clear", false);
                }
            });
        }

        if (TPlayerPrefs.GetBool("TimeAttack1Clear", false))
        {
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_TIME_ATTACK_CLEAR", 100, (bool success) => {
                if (success)
                {
                    TPlayerPrefs.SetBool("TimeAttack1Clear", false);
                }
            });
        }

    }

    #endregion

    #region SAVE_GAMES


    public void LoadAutoSave() {

        if (!Authenticated)
            return;
        ((GooglePlayGames.PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
            mAutoSaveName,
            GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
            GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime,
            SavedGameOpenedForRead);
    }

    public void SavedGameOpenedForRead(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
    {
        if (status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
        {
            DHNotificationCenter.instance.PostNotification("OnMessage", "LOADING");
            mMsg = "Opened, reading...";
            Debug.Log(mMsg);
            mTotalPlayingTime = game.TotalTimePlayed;
            
            ((GooglePlayGames.PlayGamesPlatform) Social.Active).SavedGame.ReadBinaryData(
                game,
                SavedGameLoaded);
        }
        else
        {
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            Debug.Log("===================================Error opening game=================================================" + status);
            DHNotificationCenter.instance.PostNotification("OnMessage", "DATA_LOAD_FAIL");
            mMsg = "Error opening game: " + status;
            Debug.LogWarning(mMsg);
        }
    }
	/// <summary>
	/// Saveds the game opened for write.
	/// </summary>
	/// <param name="status">Status.</param>
	/// <param name="game">Game.</param>
	public void SavedGameOpenedForWrite(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
	{			
		DHNotificationCenter.instance.PostNotification("OnMessage", "SavedGameOpened:" + (int)status);
		Debug.Log ("===AutoSaveData==2=");
		if (status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success) {                    
			mMsg = "Opened, writing...";
			Debug.Log (mMsg);
                        
			// create the image
			byte[] pngData = (mScreenImage != null) ? mScreenImage.EncodeToPNG() : null;
                        
			// create the data
			byte[] savedData = TPlayerPrefs.WriteValuesToBytesBySerialize();
                        
			// update the description and played time - add a new play span relative to start time
			TimeSpan totalTime = mTotalPlayingTime.Add(System.DateTime.Now.Subtract(mStartTime));

			// write the description
			string desc;

			if (game.Filename.Equals(mAutoSaveName)) {
                desc = "Autosaved game at " + System.DateTime.Now;
			} else {
                desc = "Saved Game at " + System.DateTime.Now;
			}
                        
			// need a builder to configure the update
			GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate.Builder building = new GooglePlayGames
				.BasicApi
				.SavedGame
				.SavedGameMetadataUpdate
				.Builder();

			building = building.WithUpdatedPlayedTime(totalTime)
                                        .WithUpdatedDescription(desc);
                        
			// add the image
			if (pngData != null) {
Debug.Log ("Save image of len " + pngData.Length);
building = building.WithUpdatedPngCoverImage(pngData);
			} else {
Debug.Log ("No image avail");
			}                        
                        
			GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate updatedMetadata = building.Build();
                        
			((GooglePlayGames.PlayGamesPlatform) Social.Active).SavedGame.CommitUpdate(
				game,
				updatedMetadata, 
				savedData,
				SavedGameWritten);

        } else {
			// handle error
			mMsg = "Error opening game: " + status + " filename = " + game.Filename;
			Debug.LogWarning(mMsg);
		}
	}

	public void SavedGameWritten(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
	{
		if (status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success) {
			Debug.Log("Game " + game.Description + " written");
			Debug.Log(mMsg);
		} else {
			mMsg = "Error saving game: " + status;
			Debug.Log(mMsg);
		}
	}

	public void SavedGameLoaded(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, byte[] data)
	{
		if (status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success) {
			Debug.Log("SaveGameLoaded, success=" +status);
			
            TPlayerPrefs.ReadValuesFromBytesByDeserialize(data);
			// The lobby's "LOAD_DATA" reloads the player from the restored prefs; an empty (new) saved game restores
			// nothing, and DHLoadingData reports DATA_LOAD_FAIL for it.
			if (data != null && data.Length > 0)
				DHNotificationCenter.instance.PostNotification("OnMessage", "LOAD_DATA");
		} else {
			DHNotificationCenter.instance.PostNotification("OnMessage", "DATA_LOAD_FAIL");			
			Debug.LogWarning("Error reading game: " + status);
		}
	}
	

	string mMsg = string.Empty;
     string[] SENDER_IDS = new string[] {
        "YOUR_GCM_SENDER_ID"
    };
	/// <summary>
	/// Gets the total playing time.
	/// </summary>
	/// <value>The total playing time.</value>
	public System.TimeSpan TotalPlayingTime {
		get {
			var currentSpan = System.DateTime.Now.Subtract(mLoadedTime);
			return mPlayingTime.Add(currentSpan);
		}
	}

	// manage auto saved game
	string mAutoSaveName;

	/// <summary>
	/// auto save the data
	/// </summary>
	public void AutoSaveData() {

		if (!Authenticated)
			return;

        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
            mAutoSaveName,GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseLongestPlaytime,SavedGameOpenedForWrite);
	
	}


	
	public void OnShowLoadScoreDTOAY()
	{
		g_LoadingRankDone = false;

		ILeaderboard lb = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();      
		lb.id = "YOUR_LEADERBOARD_ID_RANKING";
		lb.userScope = UserScope.Global;       // in this case gloabal leaderboard contains scores of all player from all counites       
		lb.timeScope = TimeScope.Today;       
		
		// start loading
		lb.LoadScores(ok => {
			if (ok)
			{
				         
				LoadUsersAndDisplay(lb);
			}
			else
			{
				Debug.Log("Error retrieving leaderboardi");
			}
		});
	}

    

	public void OnShowLoadScoreWEEK()
	{
		g_LoadingRankDone = false;
		
		ILeaderboard lb = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();      
		lb.id = "YOUR_LEADERBOARD_ID_RANKING";

		lb.userScope = UserScope.Global;       // in this case gloabal leaderboard contains scores of all player from all counites       
		lb.timeScope = TimeScope.Week;       
		
		// start loading
		lb.LoadScores(ok => {
			if (ok)
			{
				LoadUsersAndDisplay(lb);
			}
			else
			{
				Debug.Log("Error retrieving leaderboardi");
			}
		});
	}

	public void OnShowLoadScore()
	{
		g_LoadingRankDone = false;
		if (!Authenticated)
			return;

		ILeaderboard lb = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();      
		lb.id = "YOUR_LEADERBOARD_ID_RANKING";  	
		lb.userScope = UserScope.Global;       // in this case gloabal leaderboard contains scores of all player from all counites       
		lb.timeScope = TimeScope.AllTime;

        // start loading
        lb.LoadScores(ok => {
			if (ok)
			{
				LoadUsersAndDisplay(lb);
			}
			else
			{
				Debug.Log("Error retrieving leaderboardi");
			}
		});
	}


	/// <summary>
	/// Loads the users and display.
	/// </summary>
	/// <param name="lb">Lb.</param>
	internal void LoadUsersAndDisplay(ILeaderboard lb) {
        int max;
        g_UIPhoto = null;
        max = lb.scores.Length;
        if (max > 100)
        {
            max = 100;
        }
        if (max <= 0)
        {
            max = 1;
        }
        g_UIPhoto = new Texture2D[max + 1];

        TPlayerPrefs.SetInt("RankMax", max);


        string myId = TPlayerPrefs.GetString("Myid", string.Empty);
        
        System.Collections.Generic.List<string> userIDs = new System.Collections.Generic.List<string>();

        foreach(IScore s  in lb.scores)
        {
            userIDs.Add(s.userID);
        }

		Social.LoadUsers(userIDs.ToArray(), (users => {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("Leaderboard loading: " + lb.title + " count = " + lb.scores.Length);
                for (int i = 0; i < max && i < lb.scores.Length; i++)
                {
					sb.Append("\n" + lb.scores[i].rank + " " + lb.scores[i].userID + " "+lb.scores[i].value);

                    IUserProfile user = FindUser(users, lb.scores[i].userID);
                    TPlayerPrefs.SetInt("Rank_" + i, lb.scores[i].rank);
                    TPlayerPrefs.SetLong("RankScore_" + i, lb.scores[i].value);
                    TPlayerPrefs.SetString("RankName_" + i, user.userName);

				
					if( user.state == UserState.Offline)
					{
                    	TPlayerPrefs.SetBool("Rank_OnLine_" + i, false);
					}else{
						TPlayerPrefs.SetBool("Rank_OnLine_" + i, true);	
					}					
					
                    
					TPlayerPrefs.SetBool("ThisIndexIsMe_" + i, false);
                    if (myId == lb.scores[i].userID)
                    {
                        TPlayerPrefs.SetInt("MyRank", lb.scores[i].rank);
                        TPlayerPrefs.SetLong("MyScore", lb.scores[i].value);
						TPlayerPrefs.SetBool("ThisIndexIsMe_" + i, true);
                    }
                   

                    if (user.image != null)
                    {          
                        
                        if (i > 100) { return; }
                        g_UIPhoto[i] = new Texture2D(user.image.width, user.image.height);
                        g_UIPhoto[i] = user.image;
                    }

                }
            }));
	}


	IUserProfile FindUser(IUserProfile[] users, string userid)
	{
		foreach (IUserProfile user in users)
		{
			if (user.id == userid)
				return user;
		}
		return null;
	}

	/// <summary>
	/// Loads the leaderboard users.
	/// </summary>
	/// <param name="userIDs">User I ds.</param>
	void LoadLeaderboardUsers(string[] userIDs)
	{
		Debug.Log("There was " + userIDs.Length + " user ids");
		if (Authenticated)
		{
			Social.LoadUsers(userIDs, OnLeaderboardUsersLoaded);
		}
	}

	// we finished loading users - print them out
	void OnLeaderboardUsersLoaded(IUserProfile[] profiles)
	{
		Debug.Log("There was " + profiles.Length + " profiles loaded");

		for (int i = 0; i < profiles.Length; i++)
		{
            TPlayerPrefs.SetString("RankName_" + i, profiles[i].userName);

			if( profiles[i].state == UserState.Offline)
			{
				TPlayerPrefs.SetBool("Rank_OnLine_" + i, false);
			}else{
				TPlayerPrefs.SetBool("Rank_OnLine_" + i, true);	
			}					
		}
		for(int i =0; i < profiles.Length;++i)
		{
            g_UIPhoto[i] = new Texture2D(profiles[i].image.width, profiles[i].image.height);
            g_UIPhoto[i] = profiles[i].image;
		}

        g_LoadingRankDone = true;



	}




	#endregion
	#endregion
}
