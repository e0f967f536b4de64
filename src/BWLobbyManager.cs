/*
 * Runs the single-player lobby scene: it sets up the lobby text, country picker, event banners and
 * popups, takes the player through guest or Google login and character-name entry, and finally
 * sends them to the town or intro scene. UI buttons reach it by name through LVEventListener, and
 * DHNotificationCenter observers deliver data-load and in-app purchase results. OnStart registers
 * every handler and OnExitGameObject removes the same set. Most state is shared through the
 * DHGlobal singleton and TPlayerPrefs/ObscuredPrefs keys such as PlayerName, countrycode, mygem
 * and the s3_ievent/s3_ipath event flags. Popups block the lobby buttons through OnAsPopUpShow and
 * the inherited m_bNoTouchScreen flag, and the Escape key closes whichever popup is on top.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
using UnityEngine.Advertisements;
using System.Linq;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Lobby controller built on DHUIManagerBase. It keeps the popup state machine here, while
/// persistent player data lives in prefs and DHGlobal. Many popups are plain GameObjects toggled
/// with SetActive, so the visible state is whichever objects are active at the time.
/// </summary>
public class BWLobbyManager : DHUIManagerBase, ISoundMessage
{
	

	//1.
	public GameObject m_objLv;

    //2.
    public GameObject m_objUICountry;
    public UILabel    m_uiCountyTitle;
    public UILabel    m_iuCounttext;
    
    //3.
    public GameObject m_objNationCodeList;
    public UISprite   m_sprCountryICon;  
	public UILabel    m_uiCountryNameTxt;
    
    
    //5.
    public UISprite m_sprOpenEvent1000;
	public UISprite m_sprOpenEvent500;
	public UISprite m_sprOpenEvent100;
    public UILabel  m_uiEventContent;
    public UILabel  m_uiFaceBookContetn;
    public UILabel  m_uiValiDate_Event2;
    
    
    //11.
    public GameObject m_objSellGemEventPopup;

    //13.
    public GameObject m_objGotoFaceBook;

    //20.
    public UILabel m_uiCurrentGem;

    //28.
    public UILabel m_ExPlain_Character;

    //29.
    public UILabel	m_Title_Character;

    //21.
    public GameObject	m_objLogInPopUp;          //구글로그인과 게스트로그인이 있는 팝업

    // 22.	
    public GameObject m_objVersionChkPopup;       //버전체크 팝업창

    // 23.	
    public GameObject m_objLoadingFailPopup;      //데이터 로드가 실패할경우 나오는 팝업창

    // 24.
    public UILabel m_txtLodingData;               //"데이터를 읽어오고 있습니다."
    public GameObject m_LoadingData;              //로딩중임을 알려주는 Sprite
    public Transform m_CurrentPet;               //들고있는 펫


    public GameObject m_ObjDataFromNative;
    string strUrl;

    // 19 캐릭터 표시 이미지. 없을경우 엠피표시.
    public GUIText m_guiCharacterName;

    //18 로그인의 닉넴 입력창.
    public GameObject m_objlLoginName;

    // 17 기능 준비중.
    public GameObject m_NotReadyPopUp;

    // 16 로그인할 닉네임을 입력하기 위해 사용하는 팝업창.
    public GameObject m_objLogInPopuP;

    // 15
    public GameObject m_objWrongCharacterPopup;

    // 14 삭제할 슬롯을 선택해 달라는 팝업창.
    public GameObject m_objDeleteSlotPopup;

    // 29 입력한 닉네임의 사용 가능 여부를 알려주는 팝업창.
    public GameObject m_objLoginCheckPopup;

    // 30
    public GameObject m_objLoginCheckPopup_loading;

    // 25.
    public GameObject m_objDeleteButton;
    public GameObject m_objPlayButton;
    public GameObject m_objEmptyButton;
    

    // 26.
    DHLobbyLoadText m_LobbyLoadText;
    // 6. 세팅 글
    public UILabel m_uiSlotEmpty;
    public UILabel m_uiSetting;
    public UILabel m_uiQuit;

    // 4 선택된 캐릭터 이름 label
    public UILabel m_uilbSelectedCharacter1;

    // 5 선택된 캐릭터 캐릭터닉넴 옆에 체크 표시해주는 Sprite.
    public UISprite m_sprSelectedCharacter1;

    // 6,7 슬롯1의 Lock 문구.
    public UILabel m_uiLock1;
    public UILabel m_uiLock2;

    // 8 삭제 라벨영어
    public UILabel m_uiDelete;

    // 9 게임시작 라벨
    public UILabel m_uiGamestart;

    // 10 캐릭터 생성 라벨
    public UILabel m_uiCreatCharecterTitle;
    public UILabel m_uiCreatCharecterOK;
    public UILabel m_uiInputYourName;

    // 11 알림 문구
    public UILabel m_uiAlarmTitle;
    public UILabel m_uiAlarmOK;
    public UILabel m_UIAlarmContent;

    // 12 삭제확인 문구
    public UILabel m_uiDeleteTitle;
    public UILabel m_uiDeleteOK;
    public UILabel m_UIDeleteContent;

    // 13 !!! 안씀.
    public UILabel m_uiExitOk;
    public UILabel m_uiExitContent;

    // 14,15
    public UILabel m_uiGooglePlus;
    public UISprite m_sprGoogleImage;
    public UITexture m_texture2d;

    public GameObject m_DisPlayer;
    protected DHPlayerEquiptment	m_PlayerEquiptment;

    protected DataFromNative m_DataFromNative;
    /// <summary>
    /// Guards OnGoogleLogin so Authenticate is started at most once per lobby instance. OnAwake
    /// sets it back to true and OnGoogleLogin clears it after the first call.
    /// </summary>
    bool sAutoAuthenticate = true;

    // 노출되는 UI.
    public GameObject m_UIGridPannel;
    /// <summary>
    /// Y scroll offsets for each page of the country grid, filled in OnStart with 40 entries, where
    /// page n uses index n-1.
    /// </summary>
    int[] ChapterPosition;

    /// <summary>
    /// Current page of the country grid, counted from 1. OnNation_Left and OnNation_Right keep it
    /// between 1 and g_iUIGridCount.
    /// </summary>
    int Chapter_Index = 1;

    public UILabel m_FreeCharge;
    public UILabel m_Coupon;

    /// <summary>
    /// Result of the last name-availability request, set by OnNetwork_Id_Check and read by
    /// SuccessLogin when the player confirms the result popup.
    /// </summary>
    protected eLoginCheck m_eLoginCheck;

    bool m_bCanMakePayments = false;

    // 테스트.
    public UILabel m_debugMsg;
    /// <summary>
    /// Counts OnMessage calls and nothing more.
    /// </summary>
    int nCount;

    // 로딩.
    bool m_bloadingworking;
    /// <summary>
    /// One-shot latches for LateUpdate, so the name-entry popup is closed only once when
    /// authentication starts and once when it succeeds, not on every frame. OnStart resets both to
    /// false.
    /// </summary>
    bool m_PassOncetime;
    bool m_PassOncetimeA;

    /// <summary>
    /// Name typed in GetLogInNameOK and kept until SuccessLogin saves it as PlayerName, once the
    /// server check allows it or falls back to guest mode.
    /// </summary>
    string TypingName;

	/// <summary>
	/// Removes exactly the listener names that OnStart registers, and both notification observers,
	/// so a destroyed lobby gets no more button or network callbacks.
	/// </summary>
	protected override void OnExitGameObject()
	{
		LVEventListener.RemoveListener("OnBuyItem_Ads1", this);
		LVEventListener.RemoveListener("OnBuyItem_Ads2", this);
		LVEventListener.RemoveListener("OnBuyItem_Ads3", this);
		LVEventListener.RemoveListener("OnExitGame_ads", this);
		LVEventListener.RemoveListener("Onmove_facebook", this);
		LVEventListener.RemoveListener("OnExitGame_path", this);
		LVEventListener.RemoveListener("OnShareEvent", this);
		LVEventListener.RemoveListener("OnShare", this);
		LVEventListener.RemoveListener("OnShareExit", this);
		LVEventListener.RemoveListener("OnGoogleLogin", this);
		LVEventListener.RemoveListener("OnGuestLogin", this);
		LVEventListener.RemoveListener("NoDelete_Cancel", this);
		LVEventListener.RemoveListener("DeleteCheckedSlot", this);
		LVEventListener.RemoveListener("WrongCharecterOK", this);	
		LVEventListener.RemoveListener("BTN_DeleteSlot", this);
		LVEventListener.RemoveListener("OnTouchSlot1", this);
		LVEventListener.RemoveListener("OnExitLogIn", this);
		LVEventListener.RemoveListener("GetLogInNameOK", this);
		LVEventListener.RemoveListener("OnExitPopUp", this);
		LVEventListener.RemoveListener("GotoVilleage", this);
		LVEventListener.RemoveListener("BTN_GameOption", this);
		LVEventListener.RemoveListener("BTN_GameInfo", this);
		LVEventListener.RemoveListener("NotReadyPopUp", this);
		LVEventListener.RemoveListener("GotoFaceBook", this);
		LVEventListener.RemoveListener("OnExitGame", this);
		LVEventListener.RemoveListener("OnExitInputLogIn", this);
		LVEventListener.RemoveListener("GooglePlus", this);
		LVEventListener.RemoveListener("SuccessLogin", this);
		LVEventListener.RemoveListener("OnNextTime", this);
		LVEventListener.RemoveListener("OnUpdate", this);

        LVEventListener.RemoveListener("OnResultShow", this);

        LVEventListener.RemoveListener("SelectCountryBtn", this);
        LVEventListener.RemoveListener("OnExit_NationPP", this);
        LVEventListener.RemoveListener("SelectCountry", this);
        
        LVEventListener.RemoveListener("OnNation_Right", this);
        LVEventListener.RemoveListener("OnNation_Left", this);


		// These must match the AddObserver calls in OnStart. If one is left registered, the
		// notification center could still call back into this destroyed component.
		DHNotificationCenter.instance.RemoveObserver(this,"OnMessage");
        DHNotificationCenter.instance.RemoveObserver(this, "OnCheckInApp");

        // Drops the version/update dictionary that IELoadVersion builds, so a later lobby load
        // starts without stale update links.
        if (null != SingltonBase<DHGlobal>.Instance.dicBundleList)
        {
            SingltonBase<DHGlobal>.Instance.dicBundleList.Clear();
            SingltonBase<DHGlobal>.Instance.dicBundleList = null;
        }
	}
    /// <summary>
    /// Creates sound only when DHGlobal says this is not the menu scene, then marks the game mode
    /// as SINGLE_MENU and re-arms the one-time Google authentication guard.
    /// </summary>
    protected override void OnAwake() 
	{

        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
            OnCreateSound();
        }
      
		SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE_MENU;
		sAutoAuthenticate = true;
    }




	/// <summary>
	/// Scene setup, and the order matters. Listeners are registered first, all popups are hidden,
	/// localized text is loaded, then the pet and the login popup are shown. After that the country
	/// grid, the event banners and the gem count are set up, and IEWorkingEvent starts last so it
	/// can check the popup state that was just set.
	/// </summary>
	protected override void OnStart()
	{
		m_objLv.SetActive(false);
		LVEventListener.AddListener("OnBuyItem_Ads1", this);
		LVEventListener.AddListener("OnBuyItem_Ads2", this);
		LVEventListener.AddListener("OnBuyItem_Ads3", this);
		LVEventListener.AddListener("OnExitGame_ads", this);
		LVEventListener.AddListener("Onmove_facebook", this);
		LVEventListener.AddListener("OnExitGame_path", this);

		LVEventListener.AddListener("OnShareEvent", this);
		LVEventListener.AddListener("OnShare", this);
		LVEventListener.AddListener("OnShareExit", this);;
		LVEventListener.AddListener("OnGoogleLogin", this);
		LVEventListener.AddListener("OnGuestLogin", this);
		LVEventListener.AddListener("NoDelete_Cancel", this);
		LVEventListener.AddListener("DeleteCheckedSlot", this);
		LVEventListener.AddListener("WrongCharecterOK", this);
		LVEventListener.AddListener("BTN_DeleteSlot", this);
		LVEventListener.AddListener("OnTouchSlot1", this);
		LVEventListener.AddListener("OnExitLogIn", this);
		LVEventListener.AddListener("GetLogInNameOK", this);
		LVEventListener.AddListener("OnExitPopUp", this);
		LVEventListener.AddListener("GotoVilleage", this);
		LVEventListener.AddListener("BTN_GameOption", this);
		LVEventListener.AddListener("BTN_GameInfo", this);
		LVEventListener.AddListener("NotReadyPopUp", this);
		LVEventListener.AddListener("GotoFaceBook", this);
		LVEventListener.AddListener("OnExitGame", this);
		LVEventListener.AddListener("OnExitInputLogIn", this);
		LVEventListener.AddListener("GooglePlus", this);
		LVEventListener.AddListener("SuccessLogin", this);
		LVEventListener.AddListener("OnNextTime", this);
		LVEventListener.AddListener("OnUpdate", this);
        LVEventListener.AddListener("OnResultShow", this);

        LVEventListener.AddListener("SelectCountryBtn", this);
        LVEventListener.AddListener("OnExit_NationPP", this);
        LVEventListener.AddListener("SelectCountry", this);

        LVEventListener.AddListener("OnNation_Right", this);
        LVEventListener.AddListener("OnNation_Left", this);
		
		// The OnMessage and OnCheckInApp observers receive data-load status strings and the
		// success flag of in-app purchases.
		DHNotificationCenter.instance.AddObserver(this,OnMessage,"OnMessage");
        DHNotificationCenter.instance.AddObserver(this, OnCheckInApp, "OnCheckInApp");
		// Pupups
		// 1. Setup
		m_objLogInPopuP.SetActive(false);
		m_NotReadyPopUp.SetActive(false);
		m_objWrongCharacterPopup.SetActive(false);
		m_objDeleteSlotPopup.SetActive(false);

		// 3. ObjList GameObject
		m_guiCharacterName.enabled = false;

		// 9. 유저 로그인 체크 팝업창.
		m_objLoginCheckPopup.SetActive(false);

        m_objLoginCheckPopup_loading.SetActive(false);

        m_objLoadingFailPopup.SetActive(false);
        
		// 버전 체크팝업 
		m_objVersionChkPopup.SetActive(false);
	
		m_objLogInPopUp.SetActive(false);
	
		// 이벤트 팝업
		m_objSellGemEventPopup.SetActive(false);
	
		// 페이스북 팝업	
		m_objGotoFaceBook.SetActive(false);
		
		// 멀티플레이 off
		SingltonBase<DHGlobal>.Instance.g_bPHOTON_MULTIPLAY = false;
	
		// 텍스트
		m_LobbyLoadText = GetComponent ("DHLobbyLoadText") as DHLobbyLoadText;
		// Every text lookup below needs the DHLobbyLoadText component on this same GameObject. If
		// it is missing, m_LobbyLoadText is null and these assignments throw.
		m_uiSlotEmpty.text = m_LobbyLoadText.GetList(eLobby.Empty);
		
		// 로딩텍스트 
		m_LoadingData.SetActive(false);
		m_txtLodingData.text = m_LobbyLoadText.GetList(eLobby.LOAD_DATA);

		// 6. 설정
		m_uiSetting.text =   m_LobbyLoadText.GetList(eLobby.Setting);
		m_uiQuit.text =      m_LobbyLoadText.GetList(eLobby.Quit);
		m_uiLock1.text =     m_LobbyLoadText.GetList(eLobby.Lock);
		m_uiDelete.text =    m_LobbyLoadText.GetList(eLobby.Delete);
		m_uiGamestart.text = m_LobbyLoadText.GetList(eLobby.Play); //  "게임시작";
	
		// 2. LogIn
		m_uiCreatCharecterTitle.text = m_LobbyLoadText.GetList(eLobby.CreateCharater);
		// The text table stores line breaks as a literal backslash followed by n. Replace turns
		// them into real newlines before they reach the label.
		m_uiCreatCharecterOK.text =    m_LobbyLoadText.GetList(eLobby.OK).Replace("\\n","\n");
		m_uiInputYourName.text =       m_LobbyLoadText.GetList(eLobby.InputYouChrNameHere).Replace("\\n","\n");

		// 3. alarm..
		m_uiAlarmTitle.text =  m_LobbyLoadText.GetList(eLobby.Notic);
		m_uiAlarmOK.text =     m_LobbyLoadText.GetList(eLobby.OK);
		m_UIAlarmContent.text =m_LobbyLoadText.GetList(eLobby.TYouSetChrLength3_12).Replace("\\n","\n");

		// 4. 삭제 문구.
		m_uiDeleteTitle.text =  m_LobbyLoadText.GetList(eLobby.Notic).Replace("\\n","\n");
		m_uiDeleteOK.text =     m_LobbyLoadText.GetList(eLobby.OK);		
		m_UIDeleteContent.text =m_LobbyLoadText.GetList(eLobby.DoYouDelSlot).Replace("\\n","\n");

	    	
		// 11. 
		m_FreeCharge.text     = m_LobbyLoadText.GetList(eLobby.FREE_CHARGE).Replace("\\n","\n");	
		m_Coupon.text         = m_LobbyLoadText.GetList(eLobby.COUPON).Replace("\\n","\n");				

		//====텍스트=========================================================================

		m_Title_Character.text  = m_LobbyLoadText.GetList(eLobby.TITLE_WARRIOR);	
		m_ExPlain_Character.text = m_LobbyLoadText.GetList(eLobby.EXPLAIN_WARRIOR).Replace("\\n","\n");		
		m_uiCountyTitle.text     = m_LobbyLoadText.GetList(eLobby.SELECT_YOUR_COUNTRY).Replace("\\n", "\n");
				
		// Equipment display on the shown character model. OnUpdateCondition and DeleteCheckedSlot
		// use it again to refresh the equipment after data changes.
		m_PlayerEquiptment = m_DisPlayer.GetComponent( "DHPlayerEquiptment" ) as DHPlayerEquiptment;
	
		// Clears the LateUpdate latches, so the first authenticating or authenticated frame in
		// this scene can close the name-entry popup.
		m_PassOncetimeA = false;
		m_PassOncetime = false;
	
		// The pet model is rebuilt before the login flow, so the current pet shows whether or not
		// a character exists yet.
		OnCheckPet();
		OnLoginPopUp();

		// Event Text

		m_sprOpenEvent1000.enabled = false;
		m_sprOpenEvent500.enabled  = false;
		m_sprOpenEvent100.enabled  = false;

        m_objNationCodeList.SetActive(false);
        SetNation();
        
        // Each grid page holds four country rows, and integer division drops any leftover. For
        // example, 37 rows gives 9 pages, and the last row would sit beyond page 9.
        SingltonBase<DHGlobal>.Instance.g_iUIGridCount = DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row / 4;
        
        // Page indicator, for example "(1/9)" on first load.
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";                

        // Builds the page offsets: page 1 is at Y 220, page 2 at 660, page 3 at 1100, so each page
        // is one 440-unit step further.
        ChapterPosition = new int[40];
				
		// 해당구간 ChapterSelectLeft 클릭후 Grid 이동 UILable Y 좌표 Plus
		for (int i = 0; i < 40; i++)
		{
			ChapterPosition[i] = 220 + (i * 440);
		}
		
		// 현재 Grid 위치 이동
		Vector3 currentCenterPos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
		// Springs the grid panel to the offset of the current page (page 1 at first), moving over
		// time at strength 5 instead of jumping.
		Vector3 vecGridPosition = new Vector3(0, ChapterPosition[(Chapter_Index - 1)], 0);
		SpringPanel.Begin(m_UIGridPannel, vecGridPosition, 5.0f); 

		// 이벤트 배너 업데이트 현황
		UpdateEvent();
		
		string strPlayerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
		// The gem balance is read from ObscuredPrefs, not TPlayerPrefs. OnCheckInApp writes to the
		// same mygem key.
		int nMyGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		m_uiCurrentGem.text = nMyGem.ToString();
		
		// A positive s3_ievent turns on the sale event. Billing is initialized and the product
		// inventory queried here, so the banner's purchase buttons can work.
		if (TPlayerPrefs.GetInt("s3_ievent", 0) > 0)
		{
			InAppInitialize();
			m_uiValiDate_Event2.enabled = true;
			
			int ievent = 1;
			if(TPlayerPrefs.GetInt("s3_ievent", 0) > 0)
			{
				m_uiEventContent.enabled = true;
				ievent = TPlayerPrefs.GetInt("s3_ievent", 0);
				
			}
			
			// Values 1 to 8 pick a specific event text. Any other positive value falls through to
			// the holiday text.
			switch (ievent)
			{
			case 1:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.OPEN_EVENT);     //  오픈 이벤트
				break;
			case 2:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.HOLLY_DAY_EVENT);
				break;
			case 3:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_50);
				break;
			case 4:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_100);
				break;
			case 5:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_150);
				break;
			case 6:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_200);
				break;
			case 7:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_300);
				break;
			case 8:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.ANNIVERSARY_365);
				break;
			default:
				m_uiEventContent.text = m_LobbyLoadText.GetList(eLobby.HOLLY_DAY_EVENT);
				break;
			}
			
			// Validity line built from the stored start and end month/day strings s2m1, s2d1, s2m2
			// and s2d2, followed by the ONLY_ONCE text.
			m_uiValiDate_Event2.text = "2016." + TPlayerPrefs.GetString("s2m1", string.Empty) + "."+
										 TPlayerPrefs.GetString("s2d1", string.Empty) + "~" +
										"2016." + TPlayerPrefs.GetString("s2m2", string.Empty) + "."+
										 TPlayerPrefs.GetString("s2d2", string.Empty) + 
										m_LobbyLoadText.GetList(eLobby.ONLY_ONCE);
		}
		
		// With no active event, all three one-time purchase flags are cleared, so each offer can
		// be bought again when a new event turns on.
		if (TPlayerPrefs.GetInt("s3_ievent", 0) <= 0)
		{
			m_uiEventContent.enabled = false;
			TPlayerPrefs.SetBool("event2000", false);
			TPlayerPrefs.SetBool("event1000", false);
			TPlayerPrefs.SetBool("event200", false);
		}
			
		// A positive s3_ipath turns on the second banner. Value 1 or 2 picks its text. Other
		// positive values leave the label enabled with its existing text.
		if (TPlayerPrefs.GetInt("s3_ipath", 0) > 0)
		{
			m_uiFaceBookContetn.enabled = true;
			
			switch (TPlayerPrefs.GetInt("s3_ipath", 0))
			{
			case 1:
				m_uiFaceBookContetn.text = m_LobbyLoadText.GetList(eLobby.SCREEN_SHOT_EQUIPMENT);
				break;
			case 2:
				m_uiFaceBookContetn.text = m_LobbyLoadText.GetList(eLobby.DAYILY_COUPON);
				break;
			}
		
		}else {
			m_uiFaceBookContetn.enabled = false;
		}
			
		// Started by name, so it could be stopped with StopCoroutine("IEWorkingEvent").
		StartCoroutine("IEWorkingEvent");
	}

    /// <summary>
    /// Initializes the Google billing plugin and then asks for the inventory of the listed product
    /// IDs. The IDs passed to purchaseProduct in the OnBuyItem handlers also appear in this list.
    /// </summary>
    void InAppInitialize()
    {
	    string publicKey = "your public key from the Android developer portal here";
	    publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";


		GoogleIAB.init(publicKey); 
		
		
		// IAB
		string[] skuArray = new string[]{
			// 세일 아이템 .
			"gem_30_sell","gem_60_sell","gem_110_sell","gem_240_sell","gem_720_sell","gem_1300_sell","gem_2600_sell",
			// 특별이벤트.
			"gem_2000_sale","gem_1000_sale", "gem_200_sale",
			// 광고제거.
			"no_ads_99",
			// 장비확률업
			"equip_s_55000", "equip_s_5500", "equip_s_2900",
			// 펫 구매(날개)
			"wing_101",
			// 1+ 1
			"one_plus_one_60", "one_plus_one_220", "one_plus_one_1440"
		};
		
		
		// queryInventory is started only after init has been called with the key above, and the
		// purchase calls depend on that state.
		GoogleIAB.queryInventory( skuArray );
	}
	
	/// <summary>
	/// Shows the event popups one at a time without covering the login popups or the share photo.
	/// It polls every 0.25 s. The sale popup comes first; the social-page popup comes only once the
	/// sale popup is closed. The loop ends after both have been shown. The whole loop runs only
	/// when s3_ievent is positive, so a path banner with no sale event is never popped up here.
	/// </summary>
	IEnumerator IEWorkingEvent()
	{
		bool m_bEventStartPopUP = true;
		bool m_bEvent = false;
		bool m_bPath = false;
		
		int ievent = TPlayerPrefs.GetInt("s3_ievent", 0);
		int ipath = TPlayerPrefs.GetInt("s3_ipath", 0);
		
		if(ievent>0)
		{
			m_bEvent = true;
		}
			
		if(ipath>0)
		{
			m_bPath = true;
		}
		
		if(m_bEvent)
		{
			while (m_bEventStartPopUP)
			{
				// Waits while either login popup is open. The two fields differ only in the case
				// of their last letter: m_objLogInPopUp is the Google/guest choice and
				// m_objLogInPopuP is the name entry.
				if (!m_objLogInPopUp.activeInHierarchy && !m_objLogInPopuP.activeInHierarchy)
				{
					if (!GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
					{
						// m_bEvent is cleared as soon as the sale popup opens, so it is shown only
						// once per lobby visit.
						if (m_bEvent &&!m_objSellGemEventPopup.activeInHierarchy)
						{
							OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
							m_bEvent = false;
							m_objSellGemEventPopup.SetActive(true);
						}
						else if (ipath > 0 && !m_objSellGemEventPopup.activeInHierarchy && 
							!m_objSellGemEventPopup.activeInHierarchy && m_bPath)
						{
							// Reached only on a later poll once the sale popup has been closed, so
							// the two popups never stack.
							OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
							m_bPath = false;
							m_objGotoFaceBook.SetActive(true);
						} 
					}

					// The loop stops only when both popups have been shown. An active login popup
					// keeps it polling without limit.
					if (!m_bEvent && !m_bPath)
					{   // 하나씩 나오게
						m_bEventStartPopUP = false;
					}
				}
				
				
				// WaitForSeconds uses scaled time, so this poll pauses if Time.timeScale is 0.
				yield return new WaitForSeconds(0.25f);
			}
		}
	}
 
 //  ================= 이벤트 구매 쪽.==========================================================================
	
	/// <summary>
	/// 2000젬
	/// </summary>
	void OnBuyItem_Ads1()
	{
		// Buys the largest sale offer. The event2000 flag makes it one-time, and the flag is set
		// only after OnCheckInApp confirms success.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (TPlayerPrefs.GetBool("event2000", false)) return; 
		// g_ValuePrice is the only link between this request and the purchase result. OnCheckInApp
		// switches on 25000 to grant 2000 gems and set event2000. A second purchase started before
		// the first completes would overwrite it.
		SingltonBase<DHGlobal>.Instance.g_ValuePrice = 25000;	
		GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_2000_sale");
	}

	/// <summary>
	/// 1000젬
	/// </summary>
	void OnBuyItem_Ads2()
	{
		// Same flow as OnBuyItem_Ads1 for the middle offer. The value 19000 leads OnCheckInApp to
		// grant 1000 gems and set event1000.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (TPlayerPrefs.GetBool("event1000", false)) return; 
		SingltonBase<DHGlobal>.Instance.g_ValuePrice = 19000;	
		GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_1000_sale");
	}

	/// <summary>
	/// 200젬
	/// </summary>
	void OnBuyItem_Ads3()
	{
		// Same flow for the smallest offer. The value 6000 leads OnCheckInApp to grant 200 gems
		// and set event200.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (TPlayerPrefs.GetBool("event200", false)) return; 
		SingltonBase<DHGlobal>.Instance.g_ValuePrice = 6000;	
		GoogleIAB.purchaseProduct(SingltonBase<DHGlobal>.Instance.strProductId = "gem_200_sale");
	}

	/// <summary>
	/// Closes the sale popup. IEWorkingEvent watches for this before it can show the social-page
	/// popup.
	/// </summary>
	void OnExitGame_ads()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objSellGemEventPopup.SetActive(false);
	}

	/// <summary>
	/// Opens the studio's social page in the external browser from the path popup.
	/// </summary>
	void Onmove_facebook()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		Application.OpenURL("https://www.facebook.com/ExampleStudio.kr/?fref=ts");
	}


	/// <summary>
	/// Closes the social-page popup. After both popups are closed or shown, IEWorkingEvent
	/// finishes.
	/// </summary>
	void OnExitGame_path()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);		
		m_objGotoFaceBook.SetActive(false);
	}

	/// <summary>
	/// Marks the purchased offers on the banner. The flags map event2000 to the 1000 sprite,
	/// event1000 to the 500 sprite and event200 to the 100 sprite. This method only switches
	/// sprites on; OnStart switches them all off first.
	/// </summary>
	void UpdateEvent()
	{	
		if(TPlayerPrefs.GetBool("event2000", false))
		{	
			m_sprOpenEvent1000.enabled = true;
		}
		
		if(TPlayerPrefs.GetBool("event1000", false))
		{	
			m_sprOpenEvent500.enabled = true;
		}
		
		if(TPlayerPrefs.GetBool("event200", false))
		{	
			m_sprOpenEvent100.enabled = true;
		}
	}
	
	/// <summary>
	/// Receives the purchase result as a boxed bool. On success it picks the reward from
	/// g_ValuePrice, which the buy handler set. For example, 19000 adds 1000 to mygem and sets
	/// event1000. It then refreshes the gem label and reports the purchase to the server. A price
	/// with no matching case adds no gems, but the label refresh and both coroutines still run.
	/// </summary>
	void OnCheckInApp(object InSucess)
	{
		bool bSucess = (bool)InSucess;
		if (bSucess)
		{
			int nMyGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
			
			// Only the 6000, 19000 and 25000 cases match prices set in this lobby. Their flags
			// feed UpdateEvent and the early-return checks in the buy handlers.
			switch (SingltonBase<DHGlobal>.Instance.g_ValuePrice)
			{
			case 6000:
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", nMyGem + 200);
				TPlayerPrefs.SetBool("event200", true);
				UpdateEvent();
				break;
			case 19000:
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", nMyGem + 1000);
				TPlayerPrefs.SetBool("event1000", true);
				UpdateEvent();
				break;
			case 25000:
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", nMyGem + 2000);
				TPlayerPrefs.SetBool("event2000", true);
				UpdateEvent();
				break;
			case 9000:
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", nMyGem + 100);
				TPlayerPrefs.SetBool("event100_dis20", true);
				UpdateEvent();
				break;
			case 40000:
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", nMyGem + 500);
				TPlayerPrefs.SetBool("event500_dis30", true);
				UpdateEvent();
				break;
			case 59000:
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", nMyGem + 1000);
				TPlayerPrefs.SetBool("event1000_dis50", true);
				UpdateEvent();
				break;
			}
	
			// Reads mygem back after the write, so the label shows the stored value and not a
			// local sum.
			nMyGem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
			m_uiCurrentGem.text = nMyGem.ToString();
			// Two follow-ups run in parallel: the item-shop report below, and DHGlobal's
			// IEAddGemToTotalGem, which receives the same g_ValuePrice.
			StartCoroutine("OnNetWorkd_ItemGem");
			StartCoroutine(SingltonBase<DHGlobal>.Instance.IEAddGemToTotalGem(SingltonBase<DHGlobal>.Instance.g_ValuePrice,0));
		}
	}
	
	/// <summary>
	/// Posts the purchase to the item-shop URL with the uuid, player name, g_ValuePrice as
	/// gem_number and the store type, after a 0.25 s delay. The result is only logged.
	/// </summary>
	IEnumerator OnNetWorkd_ItemGem()
	{
		yield return new WaitForSeconds(0.25f);
		
		WWWForm form = new WWWForm();

		// Name 적용.
		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
        Debug.Log("uuid:" + uuid);
        Debug.Log("PlayerName:" + name);
        form.AddField("uuid", uuid);
        form.AddField("name", name);
		// Sends the price key and not the gem count, so the server gets 6000, 19000 or 25000 for
		// the three offers.
		form.AddField("gem_number", SingltonBase<DHGlobal>.Instance.g_ValuePrice);  // int 값.
		form.AddField("storetype", "ANDROID");

		// Blocks until the request completes. It polls frame by frame and gives up waiting after
		// about 10 s of accumulated deltaTime.
		WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ITEM_SHOP_MODE), form);

		int nCount = 0;
		float elapsedTime = 0;
	
		// nCount here is a local that cycles 0 to 5 and shadows the field of the same name.
		while (!webRequest.isDone)
		{
			elapsedTime += Time.deltaTime;			
			yield return new WaitForEndOfFrame();
			
			nCount++;
			if(nCount>5)
			{
				nCount = 0;
			}
			
			// Leaving the loop does not cancel the request. Yielding the WWW below still waits
			// until it is done.
			if (elapsedTime >= 10.0f) 
			{
				break;
			}

			yield return null;
		}

		// A WWW yielded from a coroutine resumes it only after the download finishes, so error and
		// text are final when checked.
		yield return webRequest;
		if(webRequest.error != null)
		{
			Debug.Log(" Error: " + webRequest.error);
		}
		else
		{
			Debug.Log("Success:" + webRequest.text);
		}

		webRequest.Dispose();	
	}

	//////////////////////////////////
	
	void OnShareExit()
	{
		// Restores normal time only outside the menu scene, matching the pause that IEShareEvent
		// applies under the same condition.
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			Time.timeScale = 1;
		}
		
		GetComponent<Share>().OnExit();		
	}

	void OnShareEvent()
	{
		// Started by name so the screenshot and popup can be spread across frames.
		StartCoroutine("IEShareEvent");
	}

	/// <summary>
	/// Takes the screenshot before showing the share popup, so the popup does not appear in the
	/// image. Each step is given 0.2 s.
	/// </summary>
	IEnumerator IEShareEvent()
	{
		GetComponent<Share>().ScreenShot();
		yield return new WaitForSeconds(0.2f);
		GetComponent<Share>().OnShowSharePopUp();
		yield return new WaitForSeconds(0.2f);
		// Time is frozen only after both waits. WaitForSeconds uses scaled time, so freezing
		// earlier would stop this coroutine from resuming.
		if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			Time.timeScale = 0;
		}
	}

	void OnShare()
	{
		// Sends the captured screenshot through Share.GotoScreenShot.
		GetComponent<Share>().GotoScreenShot();
	}

	/// <summary>
	/// Raises the google login event.
	/// Google Login
	/// </summary>	
	void OnGoogleLogin()
	{
		//  이니시 하는데 두번이상 불러주지 말아라.
		if(sAutoAuthenticate)
		{
			// Hides the choice popup and starts DHGlobal authentication once. LateUpdate then
			// closes the name popup when authenticating or authenticated turns true.
			m_objLogInPopUp.SetActive(false);
			SingltonBase<DHGlobal>.Instance.Authenticate();
			sAutoAuthenticate=false;	
		}
	}
	
	/// <summary>
	/// Guest Login.
	/// </summary>
	void OnGuestLogin()
	{
		// Guest login stores UseLogin as 0, so OnSelectedCharacter1 will not start authentication
		// on later visits, and then goes to the name-entry step.
		TPlayerPrefs.SetInt("UseLogin", 0);
		m_objLogInPopUp.SetActive(false);
		OnEnterCharacterName();
	}
	
	/// <summary>
	/// Fills the country icon and name. With no saved code, Getcounty guesses one from the system
	/// language. Otherwise the name is looked up again from the saved code, and countryName is
	/// refreshed each time.
	/// </summary>
	void SetNation()
    {
        if (string.IsNullOrEmpty(TPlayerPrefs.GetString("countrycode", string.Empty)))
        {
            Getcounty();          
        }
        else
        {
            // The sprite name is the three-letter country code itself, so the atlas must have a
            // sprite with each code used here.
            m_sprCountryICon.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
            string strCountry = DHCountry.GetCountryName(TPlayerPrefs.GetString("countrycode", string.Empty));
            TPlayerPrefs.SetString("countryName", strCountry);
            m_uiCountryNameTxt.text = TPlayerPrefs.GetString("countryName", string.Empty);
        }
    }

    /// <summary>
    /// Picks a default countrycode from Application.systemLanguage. Estonian, Faroese and Finnish
    /// share one branch, and unknown languages fall back to USA. It then shows that code's icon and
    /// looked-up name, the same way SetNation does.
    /// </summary>
    void Getcounty()
    {
        // Only the language is read here, not the device region. Devices with the same language
        // always get the same code.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Afrikaans:
                TPlayerPrefs.SetString("countrycode", "ZAF");
                break;
            case SystemLanguage.Arabic:
                TPlayerPrefs.SetString("countrycode", "BHR");
                break;
            case SystemLanguage.Basque:
                TPlayerPrefs.SetString("countrycode", "ESP");
                break;
            case SystemLanguage.Belarusian:
                TPlayerPrefs.SetString("countrycode", "BLR");
                break;
            case SystemLanguage.Bulgarian:
                TPlayerPrefs.SetString("countrycode", "BLR");
                break;
            case SystemLanguage.Catalan:
                TPlayerPrefs.SetString("countrycode", "AGO");
                break;
            case SystemLanguage.Chinese:
                TPlayerPrefs.SetString("countrycode", "HKG");
                break;
            case SystemLanguage.Czech:
                TPlayerPrefs.SetString("countrycode", "CZE");
                break;
            case SystemLanguage.Danish:
                TPlayerPrefs.SetString("countrycode",  "DNK");
                break;
            case SystemLanguage.Dutch:
                TPlayerPrefs.SetString("countrycode", "NLD");
                break;
            case SystemLanguage.English :
                TPlayerPrefs.SetString("countrycode", "USA");
                break;
            case SystemLanguage.Estonian :
            case SystemLanguage.Faroese:
            case SystemLanguage.Finnish:
                TPlayerPrefs.SetString("countrycode", "FIN");
                break;

            case SystemLanguage.French:
                TPlayerPrefs.SetString("countrycode", "FRA");
                break;
            case SystemLanguage.German:
                TPlayerPrefs.SetString("countrycode",  "DEU");
                break;
            case SystemLanguage.Greek:
                TPlayerPrefs.SetString("countrycode", "GRC");
                break;
            case SystemLanguage.Hebrew:
                TPlayerPrefs.SetString("countrycode", "IND");
                break;
            case SystemLanguage.Hungarian:
                TPlayerPrefs.SetString("countrycode", "HUN");
                break;
            case SystemLanguage.Icelandic:
                TPlayerPrefs.SetString("countrycode", "ISL");
                break;

            case SystemLanguage.Indonesian:
                TPlayerPrefs.SetString("countrycode", "IDN");
                break;
            case SystemLanguage.Italian:
                TPlayerPrefs.SetString("countrycode", "ITA");
                break;
            case SystemLanguage.Japanese:
                TPlayerPrefs.SetString("countrycode", "JPN");
                break;
            case SystemLanguage.Korean:
                TPlayerPrefs.SetString("countrycode", "KOR");
                break;
            case SystemLanguage.Latvian:
                TPlayerPrefs.SetString("countrycode", "LVA");
                break;
            case SystemLanguage.Lithuanian:
                TPlayerPrefs.SetString("countrycode", "LTU");
                break;

            case SystemLanguage.Norwegian:
                TPlayerPrefs.SetString("countrycode", "NOR");
                break;
            case SystemLanguage.Polish:
                TPlayerPrefs.SetString("countrycode", "POL");
                break;
            case SystemLanguage.Portuguese:
                TPlayerPrefs.SetString("countrycode", "PRT");
                break;
            case SystemLanguage.Romanian:
                TPlayerPrefs.SetString("countrycode", "ROU");
                break;
            case SystemLanguage.Russian:
                TPlayerPrefs.SetString("countrycode", "RUS");
                break;
            case SystemLanguage.SerboCroatian:
                TPlayerPrefs.SetString("countrycode","SRB");
                break;

            case SystemLanguage.Slovak:
                TPlayerPrefs.SetString("countrycode", "SVK");
                break;
            case SystemLanguage.Slovenian:
                TPlayerPrefs.SetString("countrycode", "SVN");
                break;
            case SystemLanguage.Spanish:
                TPlayerPrefs.SetString("countrycode", "ESP");
                break;
            case SystemLanguage.Swedish:
                TPlayerPrefs.SetString("countrycode","SWE");
                break;
            case SystemLanguage.Thai:
                TPlayerPrefs.SetString("countrycode", "THA");
                break;
            case SystemLanguage.Turkish:
                TPlayerPrefs.SetString("countrycode", "TUR");
                break;

            case SystemLanguage.Ukrainian:
                TPlayerPrefs.SetString("countrycode","UKR");
                break;
            case SystemLanguage.Vietnamese:
                TPlayerPrefs.SetString("countrycode", "VNM");
                break;
            default:
                TPlayerPrefs.SetString("countrycode", "USA");
                break;
        }

        Debug.Log("TPlayerPrefs.GetString(countrycode);:" + TPlayerPrefs.GetString("countrycode", string.Empty));
        // Same display steps as the else branch of SetNation, repeated after the code is stored.
        m_sprCountryICon.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
        string strCountry = DHCountry.GetCountryName(TPlayerPrefs.GetString("countrycode", string.Empty));
        TPlayerPrefs.SetString("countryName", strCountry);
		m_uiCountryNameTxt.text     = TPlayerPrefs.GetString("countryName", string.Empty);
    }
    
    /// <summary>
    /// Opens the country list. The list's own buttons raise SelectCountry, OnNation_Left,
    /// OnNation_Right and OnExit_NationPP.
    /// </summary>
    void SelectCountryBtn()
    {
        m_objNationCodeList.SetActive(true);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
    }

    /// <summary>
    /// Closing the list calls SetNation again, so the icon and name shown match whatever
    /// countrycode is stored at that moment.
    /// </summary>
    void OnExit_NationPP()
    {
        SetNation();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objNationCodeList.SetActive(false);
    }
    
    /// <summary>
    /// Receives the code of the tapped country and passes it to the grid component on
    /// m_objUICountry.
    /// </summary>
    void SelectCountry(string strCode)
    {
        m_objUICountry.GetComponent<DHUIGrid_CountryCode>().SetSelectCountry(strCode);
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
    }

    /// <summary>
    /// Moves one page down the country grid, capped at g_iUIGridCount. With 9 pages, a tap on page
    /// 9 stays on 9 and springs to Y 3740.
    /// </summary>
    void OnNation_Right()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        // Chapter_Index is raised before the clamp, so the value is checked after the step.
        Chapter_Index++;
		// 단계 제한.
		if (Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
		{
			Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
		}

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";

		// 현재 Grid 위치 이동
		Vector3 currentCenterPos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
		// Page n uses index n-1. With the 40 entries built in OnStart, page 3 springs to Y 1100.
		Vector3 vecGridPosition = new Vector3(0, ChapterPosition[(Chapter_Index - 1)], 0);
		SpringPanel.Begin(m_UIGridPannel, vecGridPosition, 5.0f); 
    }

    /// <summary>
    /// Moves one page up, never below page 1. A tap on page 1 stays there and springs back to Y
    /// 220.
    /// </summary>
    void OnNation_Left()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);


        Chapter_Index--;      
		// 단계 제한.
		if (Chapter_Index <= 1)
		{
			Chapter_Index = 1;
		}

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);

        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
        

		// 현재 Grid 위치 이동
		Vector3 currentCenterPos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
		Vector3 vecGridPosition = new Vector3(0, ChapterPosition[(Chapter_Index - 1)], 0);
		SpringPanel.Begin(m_UIGridPannel, vecGridPosition, 5.0f); 
      
    }

	/// <summary>
	/// Raises the next time event.
	/// 버전 체크 팝업 종료.
	/// </summary>
	void OnNextTime()
	{
		m_objVersionChkPopup.SetActive(false);
	}

	/// <summary>
	/// Raises the update event.
	/// 버전 업데이트.
	/// </summary>
	void OnUpdate()
	{
        // Opens the Android update link from dicBundleList, then closes the version popup. It
        // needs IELoadVersion to have filled the dictionary with the update_ios_url and
        // update_aos_url keys, which are read with the indexer.
        Debug.Log("===1===" + SingltonBase<DHGlobal>.Instance.dicBundleList["update_ios_url"]);
        Debug.Log("===3===" + SingltonBase<DHGlobal>.Instance.dicBundleList["update_aos_url"]);
        Application.OpenURL((string)SingltonBase<DHGlobal>.Instance.dicBundleList["update_aos_url"]);
		m_objVersionChkPopup.SetActive(false);
	}

	/// <summary>
	/// 캐릭터 생성 최초 무조건 나와야 하는 공통 팝업.
	/// </summary>
	void OnLoginPopUp()
	{
		// First step of the entry flow. With no saved PlayerName, the slot shows Empty and the
		// Google/guest choice popup opens with localized texts. Otherwise the existing character
		// is selected at once. In both cases OnSnd fires 0.2 s later.
		string strPlayerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
		// 생성된 캐릭터가 없을경우.
		if (string.IsNullOrEmpty(strPlayerName))
		{
			m_uilbSelectedCharacter1.text = "Empty";
			m_sprSelectedCharacter1.enabled = false;
			m_objDeleteSlotPopup.SetActive(false);
			m_objDeleteButton.SetActive(false);
			
			m_objLogInPopUp.SetActive(true);
			// DHExitgamePopUp.OnLoginPopUp receives title, content and the two button labels in
			// that order.
			m_objLogInPopUp.GetComponent<DHExitgamePopUp>().OnLoginPopUp(
				m_LobbyLoadText.GetList(eLobby.LOGIN_TITLE), 
				m_LobbyLoadText.GetList(eLobby.LOGIN_CONENT),              // 로그인해 주세요 
				m_LobbyLoadText.GetList(eLobby.GOOGLE), 
				m_LobbyLoadText.GetList(eLobby.GUEST_LOGIN) );

        }
		else {
			// An existing character skips the choice popup entirely.
			OnSelectedCharacter1();
		}
		
		// wait delayTime
		Invoke("OnSnd",0.2f);
	}

	/// <summary>
	/// 캐릭터 생성 두번째 이름 입력창 로그인 팝업.
	/// </summary>
	void OnEnterCharacterName()
	{
		// Second step after guest or data load. It hides the loading sprite, then opens the
		// name-entry popup if there is still no PlayerName, or selects the saved character. It
		// also schedules OnSnd 0.2 s later.
		m_LoadingData.SetActive(false);
		
		// 선택된 캐릭터
		string strPlayerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
		
		// 생성된 캐릭터가 없을경우.
		if(string.IsNullOrEmpty(strPlayerName))
		{     
            //슬롯1에 선택된 캐릭터가 없을경우.
            m_uilbSelectedCharacter1.text = "Empty";
            m_sprSelectedCharacter1.enabled = false;
            m_objLogInPopuP.SetActive(true);

            m_objDeleteSlotPopup.SetActive(false);
            m_objDeleteButton.SetActive(false);			
		}else {
			OnSelectedCharacter1();
		}
		
		// wait delayTime
		Invoke("OnSnd",0.2f);
	}

	/// <summary>
	/// Raises the message event.
	/// </summary>
	/// <param name="obj">Object.</param>
	void OnMessage(object obj)
	{
		// Handles status strings from the notification center. LOAD_DATA ends the loading wait,
		// continues the name step and refreshes global data. DATA_LOAD_FAIL ends the wait and
		// shows the failure popup. LOADING starts the loading indicator. Other strings are
		// ignored. A non-string payload would fail the cast.
		string strReceived = (string)obj;

		nCount++;
		
        // The order in the LOAD_DATA branch matters: clearing m_bloadingworking lets IELoading
        // exit on its next frame, and OnUpdateCondition runs after the name step so pet and
        // equipment use the loaded data.
        if (strReceived == "LOAD_DATA")
        {
 			m_bloadingworking = false;
			OnEnterCharacterName();
			OnUpdateCondition();
        }
        else if (strReceived == "DATA_LOAD_FAIL")
        {
			m_bloadingworking = false;
			StartCoroutine("OnLoadDataFail");
        }
        else if (strReceived == "LOADING")
        {
			StartCoroutine("IELoading");
        }
	}

	/// <summary>
	/// Shows the loading sprite until OnMessage clears m_bloadingworking or 2 seconds pass,
	/// whichever comes first, then hides it.
	/// </summary>
	IEnumerator IELoading()
	{
		m_bloadingworking = true;
		m_LoadingData.SetActive(true);
		
	 	// Uses an absolute deadline. For example, starting at Time.time 10.0 gives 12.0, and the
	 	// loop stops once the remaining time reaches zero.
	 	float ftime = Time.time + 2;
		while (m_bloadingworking && ftime - Time.time > 0f)
		{ yield return new WaitForEndOfFrame();	}
		
		m_LoadingData.SetActive(false);		
		m_bloadingworking = false;		
		// Sent whether the load finished or the 2-second limit ran out.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
	}

	/// <summary>
	/// 데이터 받아오기 실패.
	/// </summary>
	/// <returns>The load data fail.</returns>
	IEnumerator OnLoadDataFail()
	{
		// Shows the load-failure popup with localized notice, message and OK text, and blocks
		// lobby input through m_bNoTouchScreen and OnAsPopUpShow(false) until OnExitPopUp clears
		// both.
		m_LoadingData.SetActive(false);
		m_bNoTouchScreen = true;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objLoadingFailPopup.SetActive(true);
		OnAsPopUpShow(false);
		
		m_objLoadingFailPopup.GetComponent<DHExitgamePopUp>().OnSetText(
			m_LobbyLoadText.GetList(eLobby.Notic),
			m_LobbyLoadText.GetList(eLobby.LOAD_DATA_FAIL),
			m_LobbyLoadText.GetList(eLobby.OK));
		
		// Waits while the popup's open animation plays, for at most 0.6 s.
		float fTime = Time.time + 0.6f;
		while (m_objLoadingFailPopup.GetComponent<DHExitgamePopUp>().m_animation.isPlaying &&
			   fTime - Time.time > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Manual Update Condition
	/// </summary>
	void OnUpdateCondition()
	{
		// Refreshes DHGlobal data and pet slots first, then the equipment display and pet model
		// that depend on them.
		SingltonBase<DHGlobal>.Instance.RestUpdate();
		SingltonBase<DHGlobal>.Instance.UpdatePetSlot();
		m_PlayerEquiptment.SetEquipment();
		OnCheckPet();
	}

	/// <summary>
 	/// Called when [check pet].
	/// </summary>
	void OnCheckPet()
	{
		// Destroys the current pet model(s), then instantiates the first pet slot with
		// bSelectedParty set. Its prefab is loaded from "Pets/" plus Ui_Prefabe_Name. Destroy
		// takes effect at the end of the frame, so the old pet and the new one exist together
		// until then.
		foreach (Transform child in m_CurrentPet)
		{
			if(child != null)
			{
				Destroy(child.gameObject);
			}
		}

		// g_bPetJoin and g_PetCurentIndex are global state. They are reset here and set again only
		// when a selected pet is found, so with no selected pet g_bPetJoin stays false.
		SingltonBase<DHGlobal>.Instance.g_bPetJoin = false;

		if (SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
		{
			for (int i = 0; i < SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count; i++)
			{
				// Only the first selected slot is used. The break below ignores any later slot
				// that is also marked selected.
				if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].bSelectedParty)
				{		
					SingltonBase<DHGlobal>.Instance.g_bPetJoin = true;
					SingltonBase<DHGlobal>.Instance.g_PetCurentIndex = i;
					
					// The prefab is parented under m_CurrentPet and then placed by name match on
					// the path.
					var strPath = SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].Ui_Prefabe_Name;
                    var prefab = PNGResourceLoader.GetPrefab("Pets/" + strPath);
					var inst = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
					
					inst.transform.parent = m_CurrentPet;
					inst.transform.localPosition = Vector3.zero;
					
					Debug.Log("strPath>>>>>" + strPath);

					// Paths containing eagle or owl are turned 45 degrees around Y at the local
					// origin.
					if(strPath.Contains("eagle") || strPath.Contains("owl"))
					{
						inst.transform.localPosition = new Vector3(0, 0, 0);
						Debug.Log("==1==");
						inst.transform.localRotation = Quaternion.Euler (0, 45, 0);
					}
					else if(strPath.Contains("crow"))
					{
						// Paths containing crow end up one unit lower and turned 35 degrees. The
						// earlier zero position is overwritten by the line that follows it.
						inst.transform.localPosition = new Vector3(0, 0, 0);
						Debug.Log("==1==");
						inst.transform.localPosition = new Vector3(0, -1, 0);
						inst.transform.localRotation = Quaternion.Euler (0, 35, 0);
					}
					else
					{
						Debug.Log("==2==");
						inst.transform.localPosition = new Vector3(0, 0, 0);
						inst.transform.localRotation = Quaternion.identity;
					}
					// Stops after placing the first selected pet.
					break;
				}
			}
		}
	}

	void OnShowMyGoogleImage()
	{
		// Shows a sign-out label and the user's avatar texture when the social user is
		// authenticated, and otherwise a prompt to authenticate. The texture is set only when an
		// image is available.
		if (Social.localUser.authenticated) 
		{
			m_uiGooglePlus.text = "Sign Out";
			if (Social.localUser.image != null)
			{
				m_texture2d.mainTexture = Social.localUser.image;
			} 
		}
		else
		{
			m_uiGooglePlus.text = "Authenticate need";
		}
	}
		
	void GooglePlus()
	{
		// Toggles the Google session. When signed in, it stores UseLogin as 0 and signs out;
		// otherwise it starts authentication. Unlike OnGoogleLogin, this path has no one-time
		// guard.
		Debug.Log("DHGlobal.Instance.Authenticated:" + SingltonBase<DHGlobal>.Instance.Authenticated);

		if (SingltonBase<DHGlobal>.Instance.Authenticated)
		{
			TPlayerPrefs.SetInt("UseLogin", 0);
			SingltonBase<DHGlobal>.Instance.SignOut();
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.Authenticate();
		}

	}

	// 자동 로그인.
	void LateUpdate()
	{
		// Updates the Google status text every frame from DHGlobal's authenticating and
		// authenticated flags, checked in that order. The latches make each state close the
		// name-entry popup only on its first frame.
		bool authenticating = SingltonBase<DHGlobal>.Instance.Authenticating;
		bool authenticated  = SingltonBase<DHGlobal>.Instance.Authenticated;
		//variables to avoid calling each of these functions more than once
		if (authenticating)
		{
			m_uiGooglePlus.text = "Signing in and loading your progress...";
			// Without this latch the name popup would be forced shut every frame while signing in,
			// so the player could never reopen it.
			if (!m_PassOncetimeA)
			{
				m_objLogInPopuP.SetActive(false);
				m_PassOncetimeA = true;
			}

		}
		else if (authenticated)
		{
			m_uiGooglePlus.text = "Welcome " + Social.localUser.userName;
			if (!m_PassOncetime)
			{
				m_objLogInPopuP.SetActive(false);
				m_PassOncetime = true;
			}
		}
		else
		{
			m_uiGooglePlus.text = "Sign in to unlock achievements, post scores\n";
		
		}
	}

	void 		OnSnd( )
	{
		// Called through Invoke 0.2 s after the login and name steps, and posts the WORLDMAP_ARROW
		// player event.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.WORLDMAP_ARROW);
	}

	///슬롯1에 선택된 캐릭터가 있을경우.
	void OnSelectedCharacter1()
	{
		// 로그인	
		if (TPlayerPrefs.GetInt("UseLogin", 0) == 1)
		{		
			// A stored UseLogin of 1 starts Google authentication automatically each time the
			// saved character is selected.
			SingltonBase<DHGlobal>.Instance.Authenticate();				
		}
		
		// Shows the saved character in slot 1: name label, name text, check mark and delete
		// button. It closes the name popup. It also creates a UserId when the character has a name
		// but no id yet.
		m_uilbSelectedCharacter1.text = TPlayerPrefs.GetString("PlayerName", string.Empty);
		m_guiCharacterName.enabled = true;
		m_guiCharacterName.text = TPlayerPrefs.GetString("PlayerName", string.Empty); 
		m_sprSelectedCharacter1.enabled = true;
		m_objDeleteButton.SetActive(true);
		m_uiInputYourName.text = m_LobbyLoadText.GetList(eLobby.InputYouChrNameHere).Replace("\\n","\n");
			
		m_objLogInPopuP.SetActive(false);

       
        // Runs once per install. After UserId is stored, later calls skip both the id creation and
        // the cheat check below.
        if (string.IsNullOrEmpty(TPlayerPrefs.GetString("UserId", string.Empty))
            && !string.IsNullOrEmpty(TPlayerPrefs.GetString("PlayerName", string.Empty)))
        {
            // Substring(0, 5) takes the first five characters of the device identifier, so an
            // identifier shorter than five characters would throw here.
            string strSystemInfo = SystemInfo.deviceUniqueIdentifier.Substring(0, 5);


            // Range with int arguments excludes the upper bound. The indexes run 0 to 17 of the 19
            // nameFirst entries and 0 to 15 of the 17 nameMidEnd entries, and the number runs from
            // 1 to 99998.
            int nKeyFirst = UnityEngine.Random.Range(0, 18);
            int nKeyMidEnd = UnityEngine.Random.Range(0, 16);
            int nRandomKey = UnityEngine.Random.Range(1, 99999);
            string validKeyFirst = nameFirst[nKeyFirst];
            string validKeyMidEnd = nameMidEnd[nKeyMidEnd];
            // For example, a random number of 4821, index 2 and index 2 give "u4821Cre" followed
            // by the first five device-id characters.
            string strUserID = "u" + nRandomKey + validKeyFirst + validKeyMidEnd + strSystemInfo;

            TPlayerPrefs.SetString("UserId", strUserID);

            int myGem = ObscuredPrefs.GetInt("mygem");
            int nGold = ObscuredPrefs.GetInt("mygold");
            int playerLv = ObscuredPrefs.GetInt("p_lv_" + 0);

            // Checked only when the id is first created. Any of more than 5000 gems, more than
            // 100000 gold or a level above 30 on character 0 posts SendCheatuser with true.
            if (myGem > 5000 || nGold > 100000 || playerLv > 30)
            {
                DHNotificationCenter.instance.PostNotification("SendCheatuser", true);
            }
        }
    }

	/// <summary>
	/// Raises the send message to event process event.
	/// </summary>
	/// <param name="EventType">Event type.</param>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		// Wraps an event type with this GameObject into a Noti_Player and posts it as
		// PLAYER_NOTIFICATION. Button presses, arrow prompts and grid drags all go through here.
		Noti_Player p = new Noti_Player();
		p.player = gameObject;
		p.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION" , p);
	}

	/// <summary>
	/// Raises the goto villeage event.
	/// 게임 시작 버튼 이벤트.
	/// </summary>
	void GotoVilleage()
	{
		// Play button. The press notification is posted even when touch is blocked. After that it
		// checks, in order: the touch block, the stored name, and the black_list flag, before
		// loading the next scene.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		// A popup or the exit flow has set m_bNoTouchScreen, so the press is ignored.
		if (m_bNoTouchScreen)	{ return; }
		
		//----- 게스트 혹은 아이디 확정불가능 한 상태일경우 -----//
		UIInput LoginName = m_objlLoginName.GetComponent("UIInput") as UIInput;
		// The check uses the saved PlayerName, not the input field. The LoginName lookup above is
		// not used further.
		string newLogInName = TPlayerPrefs.GetString("PlayerName", string.Empty);
		
		// The same 3 to 12 length rule as GetLogInNameOK. A missing or out-of-range name sends the
		// player back to name entry, with the lobby buttons disabled.
		if( string.IsNullOrEmpty(newLogInName) 
		   || newLogInName.Length < 3 || newLogInName.Length > 12)
		{
			m_guiCharacterName.enabled = false;
			m_uilbSelectedCharacter1.text = "Empty";
			m_sprSelectedCharacter1.enabled = false;
			m_objLogInPopuP.SetActive(true);
			
			OnAsPopUpShow(false);
            Debug.Log("==========0=====");
			return;
		}

		// 핵쟁이있을 경우==============
		if (TPlayerPrefs.GetBool("black_list", false))	{ 	
			// A flagged account goes to FraudScene instead of the game.
			Application.LoadLevel("FraudScene");
			return;
		}
		//=========================== 
		
		SendDataAndGotoTown();
	}

	/// <summary>
	/// Records the current scene as the previous one, stores the target in the static
	/// DHGlobal.m_LoadingSceneName, and then loads only the loader scene. The target is chosen by
	/// the tutor_Intro flag: DHTown_ when it is set, otherwise DHIntroScene.
	/// </summary>
	void SendDataAndGotoTown()
	{
		// Load To Level.
		DHGlobal.m_PrevLoadingSceneName = Application.loadedLevelName;

		// 튜터리얼들 Town_으로 이동 Tutorial Intro Off
		// 튜토리얼 off 셋팅시 Tutor_Intro 직행.
		if(TPlayerPrefs.GetBool ("tutor_Intro", false))
		{
			// Players who have seen the intro go straight to town. Otherwise prefs are saved
			// before the intro scene is chosen.
			DHGlobal.m_LoadingSceneName = "DHTown_";
		}else{
			DHGlobal.m_LoadingSceneName = "DHIntroScene";
			TPlayerPrefs.Save();
		}
		// 전달은 꼭 로더로. Async loading으로만 불러올것.
		Application.LoadLevel("DHLoaderScene");
	}


	//-----------------
	// Option, GameHelp
	//-----------------

	void BTN_GameOption()
	{
		// Opens the not-ready popup and blocks further taps. OnExitPopUp is what clears the block
		// again.
		if (m_bNoTouchScreen)
		{
			return ;
		}

		m_bNoTouchScreen = true;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_NotReadyPopUp.SetActive(true);
	}

	/// <summary>
	/// Same behavior as BTN_GameOption for the info button.
	/// </summary>
	void BTN_GameInfo()
	{
		if (m_bNoTouchScreen)
		{
			return ;
		}

		m_bNoTouchScreen = true;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_NotReadyPopUp.SetActive(true);
	}




	/// <summary>
	/// Escape (the Android back key) closes the top-most open popup. The checks run in a fixed
	/// priority order, and each one returns after handling one popup. With no popup open, the first
	/// press starts the exit popup and a second press closes it again, based on
	/// DHGlobal.m_bGameExit.
	/// </summary>
	void Update()
	{
		// 1. 안드로이드에서의 백버튼.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The country list is checked before the share photo and the login popups, so it
			// closes first when several are active.
			if (m_objNationCodeList.activeInHierarchy)
			{
				OnExit_NationPP();
				return;
			}
			
			if (GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy)
			{
				OnShareExit();
				return;
			}

			// Back on the Google/guest choice acts as choosing guest, so the player still reaches
			// name entry.
			if (m_objLogInPopUp.activeInHierarchy)
			{
				OnGuestLogin();
				return;
			}
			
			if (m_objLogInPopuP.activeInHierarchy  )
			{
				OnExitInputLogIn();
				return;
			}
			
			if (m_objLoginCheckPopup.activeInHierarchy )
			{
				OnExitInputLogIn();
				return;
			}
			
			if (m_objVersionChkPopup.activeInHierarchy)
			{
				OnNextTime();
				return;
			}

			if (m_objWrongCharacterPopup.activeInHierarchy)
			{
				WrongCharecterOK();
				return;
			}
			
			if (m_objDeleteSlotPopup.activeInHierarchy)
			{
				NoDelete_Cancel();
				return;
			}

			if (m_objLoadingFailPopup.activeInHierarchy)
			{
				OnExitPopUp();
				return;
			}

			// m_bGameExit is set by OnExitGame and cleared by OnExitPopUp, so back-key presses
			// alternate between opening and closing the exit popup.
			if (!SingltonBase<DHGlobal>.Instance.m_bGameExit)
			{
				OnExitGame();
			}
			else
			{
				OnExitPopUp();
			}
		}
	}

	/// <summary>
	/// Closes the name-entry and name-check popups together and re-enables the lobby buttons.
	/// </summary>
	void OnExitInputLogIn()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_objLogInPopuP.SetActive(false);
		m_objLoginCheckPopup.SetActive(false);
		OnAsPopUpShow(true);	
	}


	/// <summary>
	/// Shows the exit text in the not-ready popup, blocks touch and disables the lobby buttons,
	/// then waits at most 0.6 s for the popup animation.
	/// </summary>
	IEnumerator OnQuitGame()
	{
		m_bNoTouchScreen = true;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_NotReadyPopUp.SetActive(true);
		OnAsPopUpShow(false);	

		m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnSetText(m_LobbyLoadText.GetList(eLobby.Notic),
		                                                          m_LobbyLoadText.GetList(eLobby.EXIT_CONTENT),
		                                                          m_LobbyLoadText.GetList(eLobby.OK));
		
		// The 0.6 s deadline stops the wait even if the animation is still playing.
		float fTime = Time.time + 0.6f;
		while (m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().m_animation.isPlaying &&
			   fTime - Time.time > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Raises the exit game event.
	/// A,B. OnExitGame
	/// </summary>
	void OnExitGame()
	{
		// 버튼이 만약 눌러진 상태일 경우 pass
		if (m_bNoTouchScreen)  { return;  }
		
		// Ignored while touch is blocked. Otherwise it marks exit in progress so the next back
		// press closes the popup, and starts the quit popup by name.
		SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
		StartCoroutine("OnQuitGame");
	}

	
	/// <summary>
	/// Shared close for the load-failure, not-ready and exit popups. It clears the touch block and
	/// m_bGameExit, re-enables lobby buttons, and sets timeScale back to 1 and unpauses audio in
	/// case a popup had paused them.
	/// </summary>
	void OnExitPopUp()
	{
		// 로드에러 팝업
		m_objLoadingFailPopup.SetActive(false);
		m_bNoTouchScreen = false;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_NotReadyPopUp.SetActive(false);
		OnAsPopUpShow(true);
		Time.timeScale = 1;
		AudioListener.pause = false;
		
		SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
	}
	
	/// <summary>
	/// Blocks touch and shows the not-ready popup with the lobby buttons disabled. OnExitPopUp
	/// undoes both.
	/// </summary>
	void ShowNotReadyPopUp()
	{
		m_bNoTouchScreen = true;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		m_NotReadyPopUp.SetActive(true);
		OnAsPopUpShow(false);
	}

    /// <summary>
    /// Letter and letter-pair pools for the generated UserId. The random ranges in
    /// OnSelectedCharacter1 reach only the first 18 and first 16 entries.
    /// </summary>
    public string[] nameFirst = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S" };
    public string[] nameMidEnd = new string[] { "qw", "eu", "re", "io", "pe", "wr", "fj", "ds", "ak", "ad", "df", "gh", "jk", "lz", "xc", "vb", "nm" };


    /// <summary>
    /// Return if Check ok is in this name contains unicode.
    /// </summary>
    /// <param name="argStr"></param>
    /// <returns></returns>
    public bool checkUnicode(string argStr)
    {
        // Returns true only when every character is in the 7-bit ASCII range and none is a
        // newline. "Hero" passes and "가나다" fails. An empty string passes, because the loop has
        // nothing to reject.
        char[] charTemp = argStr.ToCharArray();
        string tmp = string.Empty;
        for (int i = 0; i < charTemp.Length; i++)
        {
            // 0x007F is the last ASCII code, so any accented or non-Latin character fails.
            if (charTemp[i] > 0x007F || charTemp[i] == '\n') //not ascii
            {
                return false;
            }
        }
        return true;        
    }
    /// <summary>
    /// Confirms the typed name and closes the entry popup. In English mode the name must be ASCII
    /// and 3 to 12 characters long; in other languages only the length is checked. For example "Al"
    /// is rejected, and "홍길동" fails in English mode but passes elsewhere. A rejection shows the
    /// wrong-character popup, clears and refocuses the input, and disables lobby buttons. An
    /// accepted name is kept in TypingName and sent to the server check.
    /// </summary>
    public void GetLogInNameOK()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        // LogIn Name 사용.
        UIInput LoginName = m_objlLoginName.GetComponent("UIInput") as UIInput;
        // The label text is read, which is what the input currently displays.
        string newLogInName = LoginName.label.text;

        Debug.Log("newLogInName>>>>>>>>" + newLogInName.Length + "DHGlobal.Instance.g_eLangugage:" + SingltonBase<DHGlobal>.Instance.g_eLangugage);

        // The entry popup is closed before validation. WrongCharecterOK or SuccessLogin reopens it
        // when needed.
        m_objLogInPopuP.SetActive(false);

        // Only ENGLISH mode adds the ASCII test. The length rule is the same in both branches.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH)
        {
            if (!checkUnicode(newLogInName))
            {
                m_objWrongCharacterPopup.SetActive(true);
                LoginName.value = string.Empty;
                LoginName.isSelected = true;                
                OnAsPopUpShow(false);
                return;
            }
            else {
                if (newLogInName.Length < 3 || newLogInName.Length > 12)
                {
                    m_objWrongCharacterPopup.SetActive(true);
                    LoginName.value = string.Empty;
                    LoginName.isSelected = true;
                    OnAsPopUpShow(false);
                    return;
                }
            }                                    
        }
        else {

            Debug.Log("newLogInName.Length:" + newLogInName.Length);
            // Length counts UTF-16 characters, so a three-letter Hangul name has length 3.
            if (newLogInName.Length < 3 || newLogInName.Length > 12)
            {
                m_objWrongCharacterPopup.SetActive(true);
                LoginName.value = string.Empty;
                LoginName.isSelected = true;
                OnAsPopUpShow(false);
                return;
            }
        }

        // Stores TypingName and passes the same string to the coroutine started by name, so
        // SuccessLogin can save it later.
        StartCoroutine("OnNetwork_Id_Check", TypingName = newLogInName);
    }

    /// <summary>
    /// Downloads the update-link JSON into DHGlobal.dicBundleList, waiting at most 5 s, and logs
    /// its keys. OnUpdate reads the update_aos_url entry from it.
    /// </summary>
    IEnumerator IELoadVersion()
    {
        string strUpdateUrl = null;
        // A fresh dictionary is assigned first, then replaced by the parsed JSON below.
        SingltonBase<DHGlobal>.Instance.dicBundleList = new Dictionary<string, object>();
        strUpdateUrl = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.UPDATE_URL_LINK);

        Debug.Log("strUpdateUrl:" + strUpdateUrl);
        WWW www = new WWW(strUpdateUrl);
        float fTime = Time.time + 5.0f;
        while (!www.isDone && fTime - Time.time > 0f)
        {
            yield return null;
        }

        string jsonText = www.text;

        Debug.Log("jsonText>>>" + jsonText);

        // MiniJSON returns a generic object, cast to a dictionary here. Any JSON that is not an
        // object gives null.
        SingltonBase<DHGlobal>.Instance.dicBundleList = UnityEngine.Advertisements.MiniJSON.Json.Deserialize(jsonText) as Dictionary<string, object>;

        foreach (string a in SingltonBase<DHGlobal>.Instance.dicBundleList.Keys)
        {
            Debug.Log(a);
        }
        
        Debug.Log("===1===" + SingltonBase<DHGlobal>.Instance.dicBundleList["update_ios_url"]);
        Debug.Log("===3===" + SingltonBase<DHGlobal>.Instance.dicBundleList["update_aos_url"]);

        if (www.error != null)
        {
            Debug.Log(www.error);
        }

        // The error is only logged after parsing. The parse and key lookups above run first in
        // either case.
        www.Dispose();
    }
    ////////////////////////////////////////////////////////////////////////////////

    //===============
	/// <summary>
	/// 유저 로그인 체크하는 리퀘스트 ID_CHECK
	/// </summary>
	/// <returns>The network_ identifier_ check.</returns>
    //===============
	IEnumerator OnNetwork_Id_Check(string Name)
	{
		// Asks the server whether a name is free and shows the result popup. An error switches to
		// guest mode. A reply of 0 means the name is free, and any other number means it is taken.
		// The loading popup stays up for at most 10 s of waiting.
		yield return new WaitForEndOfFrame();

		// START ============================================================>
		WWWForm form = new WWWForm();
		
		// 여기서 중복체크하면 
		form.AddField("name", Name);
        strUrl = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOBBY_ID_CHECK);
        WWW webRequest = new WWW(strUrl ,form);
			
		// Deadline of 10 s from now, checked on every frame while the loading popup is shown.
		float fTime = Time.time + 10.0f;
		m_objLoginCheckPopup_loading.SetActive(true);

        while (!webRequest.isDone && fTime - Time.time > 0f)
        {
            yield return null;
        }
        
        m_objLoginCheckPopup_loading.SetActive(false);
		// Yielding the WWW waits for completion even if the 10 s wait above ran out, so the error
		// and text below belong to the finished request.
		yield return webRequest;

		// 통신이나 중복 체크에 오류가 생겼을때 는 게스트모드로 접속처리.
		if(webRequest.error != null)
		{
			// Any network error results in GUEST_MODE, and SuccessLogin still saves the typed name
			// in that case.
			Debug.Log("Add Rank Error: " + webRequest.error);
			m_eLoginCheck = eLoginCheck.GUEST_MODE;
		}
		else
		{
			Debug.Log("Success:" + webRequest.text);
			// The reply body is parsed as a plain integer. For example, "0" allows the name and
			// "3" marks it as used.
			int NUM = int.Parse(webRequest.text);
			if(NUM == 0)	{		m_eLoginCheck = eLoginCheck.YOU_CAN_USE_THIS_ID;	}
			else			{		m_eLoginCheck = eLoginCheck.THIS_ID_ALLEADY_USED;	}
		}

		// The result popup replaces the entry popup. Its last argument is true only for the
		// taken-name case.
		m_objLogInPopuP.SetActive(false);
		m_objLoginCheckPopup.SetActive(true);

		switch (m_eLoginCheck)
		{
		case eLoginCheck.YOU_CAN_USE_THIS_ID:
			m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().OnShowMessage(m_LobbyLoadText.GetList(eLobby.Notic),
			                                                          m_LobbyLoadText.GetList(eLobby.YOU_CANE_USE_ID).Replace("\\n","\n"), 
			                                                          m_LobbyLoadText.GetList(eLobby.OK),false);
			break;
		case eLoginCheck.THIS_ID_ALLEADY_USED:
			m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().OnShowMessage(m_LobbyLoadText.GetList(eLobby.Notic), 
			                                                          m_LobbyLoadText.GetList(eLobby.YOU_CAN_NOT_USE).Replace("\\n","\n"), 
			                                                          m_LobbyLoadText.GetList(eLobby.OK),true);
			break;
		case eLoginCheck.GUEST_MODE:
			m_objLoginCheckPopup.GetComponent<DHLoginCheckPopup>().OnShowMessage(	m_LobbyLoadText.GetList(eLobby.Notic), 
			                                                          m_LobbyLoadText.GetList(eLobby.JOIN_TO_GEUST_MODE).Replace("\\n","\n"),  
			                                                          m_LobbyLoadText.GetList(eLobby.OK),false);
			break;
		}

		webRequest.Dispose();
	}

	/// <summary>
	/// Raises the success login event.
	/// 로그인 체크 결과.
	/// </summary>
	void SuccessLogin()
	{
		// Acts on the stored check result when the result popup is confirmed. Free or guest saves
		// TypingName as PlayerName and selects the character. A taken name reopens name entry.
		switch (m_eLoginCheck)
		{
		case eLoginCheck.GUEST_MODE:
		case eLoginCheck.YOU_CAN_USE_THIS_ID:
			// Guest mode saves the name as well, so a failed check still lets the player continue.
			TPlayerPrefs.SetString("PlayerName", TypingName); 
			OnSelectedCharacter1();
			m_objLoginCheckPopup.SetActive(false);
			OnAsPopUpShow(true);
			break;
		case eLoginCheck.THIS_ID_ALLEADY_USED:
			// Reopens name entry without clearing the lobby-button block, so the player must enter
			// another name.
			m_objLogInPopuP.SetActive(true);
			m_objLoginCheckPopup.SetActive(false);
			break;
		}

	}

	/// <summary>
	/// Raises the touch slot1 event.
	/// </summary>
	void OnTouchSlot1()
	{
		// Slot tap. An empty slot opens name entry with the prompt text. A saved character goes
		// through OnSelectedCharacter1, which can also start authentication and create the UserId.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		
		string strPlayerName = TPlayerPrefs.GetString("PlayerName", string.Empty);
		
		// 슬롯의 캐릭터 없음.
		if(string.IsNullOrEmpty(strPlayerName))
		{
			m_guiCharacterName.enabled = false;
			m_uilbSelectedCharacter1.text = "Empty";
			m_sprSelectedCharacter1.enabled = false;
			m_objLogInPopuP.SetActive(true);
			
			m_uiInputYourName.text = m_LobbyLoadText.GetList(eLobby.InputYouChrNameHere).Replace("\\n","\n");
		}
		// 슬롯1에 캐릭터있음..
		else
		{
			OnSelectedCharacter1();
		}
	}

	/// <summary>
	/// 네트웍 데이터 삭제.
	/// </summary>
	void BTN_DeleteSlot()
	{
		// Only opens the delete confirmation and disables lobby buttons. The data is removed
		// later, in DeleteCheckedSlot.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		Debug.Log("Delete Slot");
		
		m_objDeleteSlotPopup.SetActive(true);
		
		OnAsPopUpShow(false);
	}

	/// <summary>
	/// Wrongs the charecter O.
	/// </summary>
	void WrongCharecterOK()
	{
		// Closes the wrong-character popup and reopens name entry. The lobby buttons stay disabled
		// while it is open.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_objLogInPopuP.SetActive(true);
		m_objWrongCharacterPopup.SetActive(false);
		
		OnAsPopUpShow(false);
	}	

	void NoDelete_Cancel()
	{
		// Cancels deletion and re-enables the lobby buttons.
		m_objDeleteSlotPopup.SetActive(false);
		OnAsPopUpShow(true);
	}

	/// <summary>
	/// 데이터 저장해두지 않은 데이터만..
	/// </summary>
	void DeleteCheckedSlot()
	{
		// Confirmed delete. Global data is cleared first, then the slot UI is reset to Empty with
		// the name input cleared and focused. All TPlayerPrefs are wiped, then DHGlobal saves,
		// refreshes, and the equipment and pet displays are rebuilt from the emptied state.
		OnDeleteAllData();
		
		m_objDeleteSlotPopup.SetActive(false);
		m_objlLoginName.GetComponent<UIInput>().label.text = string.Empty;
		m_objlLoginName.GetComponent<UIInput>().isSelected = true;

		m_guiCharacterName.enabled = false;
		m_uilbSelectedCharacter1.text = "Empty";
		m_sprSelectedCharacter1.enabled = false;
		m_objDeleteButton.SetActive(false);
		
		OnAsPopUpShow(true);
		
		// DeleteAll also removes keys such as countrycode, UseLogin and UserId, so the next lobby
		// start detects the country again and generates a new id.
		TPlayerPrefs.DeleteAll();
		SingltonBase<DHGlobal>.Instance.SaveAllDataToCloude();
		SingltonBase<DHGlobal>.Instance.RestUpdate();
		m_PlayerEquiptment.SetEquipment();
		OnCheckPet();
	}

	void OnDeleteAllData()
	{
		// Delegates to DHGlobal.AllDataClear.
		SingltonBase<DHGlobal>.Instance.AllDataClear();
	}
	
	/// <summary>
	/// 버튼 이름 ...
	/// </summary>
	void OnExitLogIn()
	{
		// Started by name as the exit button of the login screen.
		StartCoroutine("GameExit");
	}

	/// <summary>
	/// 로그인 화면에서 게임종료.
	/// </summary>
	/// <returns>The exit.</returns>
	IEnumerator GameExit()
	{
		// Staged quit. It calls OnApplicationPause(true), then shows start, saving and done
		// messages 1.5 s and 1.0 s apart. The app quits about 3.5 s after the call.
		m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnExitWorkingStart(m_LobbyLoadText.GetList(eLobby.EXIT_READY));
		OnApplicationPause(true);
		
		yield return new WaitForSeconds(1.5f);
		
		m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnExitWorkingMid(m_LobbyLoadText.GetList(eLobby.EXIT_SAVE_DATA_START));
		
		yield return new WaitForSeconds(1.0f);
		
		m_NotReadyPopUp.GetComponent<DHExitgamePopUp>().OnExitWorkingEnd(m_LobbyLoadText.GetList(eLobby.EXIT_SAVE_DATA_END));
		yield return new WaitForSeconds(1.0f) ;
		
		Debug.Log("==Application.Quit()============");
		// Application.Quit has no effect in the editor. The log line marks when it is reached.
		Application.Quit();
	}
	
	/// <summary>
	/// C.
	/// </summary>
	/// <param name="isTrue">If set to <c>true</c> is true.</param>
	void OnAsPopUpShow(bool isTrue)
	{
		// Enables or disables the colliders of the delete, play and empty-slot buttons together,
		// so taps cannot reach them while a popup is open. Each of the three objects needs a
		// BoxCollider.
		m_objDeleteButton.GetComponent<BoxCollider>().enabled = isTrue;
		
		m_objPlayButton.GetComponent<BoxCollider>().enabled = isTrue;
		
		m_objEmptyButton.GetComponent<BoxCollider>().enabled = isTrue;
	}
}
