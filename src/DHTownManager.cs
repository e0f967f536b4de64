/*
 * Runs the town scene. On load it marks the global game mode as town, registers for named UI
 * events, sends login or progress data to the server, and may fetch pending gift rewards over
 * HTTP. Each navigation event either opens the matching facility when the player is already inside
 * it, or sets an auto-walk goal and posts that facility's anchor transform. Fetched gifts become
 * mailbox entries for the current player and are announced through the notification center. Most
 * state lives in the DHGlobal singleton and TPlayerPrefs rather than in this component, and the
 * listeners added in Start are removed in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

using DungeonDLL;

/// <summary>
/// Needs m_objMissionlanguage to carry a BWMissionLoadText component. Start looks it up, and both
/// UpdateLanguageText and the equipment branch of the push gift check use the cached result.
/// </summary>
public class DHTownManager : MonoBehaviour
{
    public GameObject m_objMissionlanguage;

    /// <summary>
    /// Cached in Start from m_objMissionlanguage. It supplies the localized message attached to
    /// equipment gifts placed in the mailbox.
    /// </summary>
    protected BWMissionLoadText m_BWMissionLoadText;

    /// <summary>
    /// Anchor transforms that the Goto handlers post with OnUseNavTown when the player is not yet
    /// inside the matching facility. Each handler reads exactly one of them.
    /// </summary>
    public Transform m_ItemShopPoint;
    public Transform m_GacharShopPoint;
    
    public Transform m_InventoryPoint;

    public Transform m_PortalPoint;

    public Transform m_StartPoint;
	
    public Transform m_PetStorePoint;

    public Transform m_GateToWorld;

    public Transform m_PostOfficePoint;

    public Transform m_MissionPoint;

    public Transform m_GacharPoint;
	
	private int currentPlayerOrder;
	
	void Awake()
	{
        // The current mode is copied into the previous-mode slot before it is overwritten with
        // TOWN. Swapping these two lines would lose the mode the player came from.
        SingltonBase<DHGlobal>.Instance.g_ePrevGameMode = SingltonBase<DHGlobal>.Instance.g_eGameMode;
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.TOWN;
	}

	void Start()
    {
        currentPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;

        // Each name matches a method on this component. OnDestroy removes the same eleven names,
        // so a name added here also has to be removed there.
        LVEventListener.AddListener("OpenChat", this);
        LVEventListener.AddListener("OnGotoRenrevia", this);
		
        LVEventListener.AddListener("OnExitMailBoxList", this);
        LVEventListener.AddListener("OnExitMissionList", this);
		
		LVEventListener.AddListener("GotoItemShopNav", this);
        LVEventListener.AddListener("GotoPetStoreNav", this);
        LVEventListener.AddListener("GotoPortalNav", this);
        LVEventListener.AddListener("GotoPostOfficeNav", this);
        LVEventListener.AddListener("GotoInvetoryNav", this);
        LVEventListener.AddListener("GotoMissionNav", this);
        LVEventListener.AddListener("GotoWorldMapNav", this);

        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;

        // Gift checks run only after the town tutorial flag is set. NetReceiveDone becomes true
        // only once a reward fetch with a positive mem_id finishes, so until then the reward query
        // repeats on every town load.
        if(TPlayerPrefs.GetBool("tutor_town", false))
        {
            if(!TPlayerPrefs.GetBool("NetReceiveDone", false))
            {
                StartCoroutine("IEHaveRewardItem");
            }

            if (TPlayerPrefs.GetBool("PushEventchk", false))
            {
                // Both coroutines are started by name. IEPushGiftCheck waits 1.5 s before reading
                // anything, so by then the GetComponent call further down in Start has already
                // filled m_BWMissionLoadText.
                StartCoroutine("IEPushGiftCheck");
            }
        }

        // Cleared on every town load, whatever the tutorial state.
        TPlayerPrefs.SetBool("ExplodeWorking", false);

        // Arriving from the lobby, intro or tutorial scene sends login store data and checks
        // mission counters. Any other previous scene saves progress instead, but only if GetCheck
        // allows it.
        if(DHGlobal.m_PrevLoadingSceneName == "DHLobby" || DHGlobal.m_PrevLoadingSceneName == "DHIntroScene" || DHGlobal.m_PrevLoadingSceneName == "TUTORIAL")
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.OnLoginStoreDataToServer(2));
            OnCheckMission();
        }
        else
        {
            OnSaveDataToServer();
        }

        m_BWMissionLoadText = m_objMissionlanguage.GetComponent<BWMissionLoadText>();

        SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
        SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
    }

    /// <summary>
    /// Forwards to the cached loader, so it only works after Start has run.
    /// </summary>
    public void UpdateLanguageText()
    {
        m_BWMissionLoadText.OnUpdateLoad();
    }

    /// <summary>
    /// Reads three per-player counters stored under keys of the form
    /// ms_all_&lt;n&gt;_&lt;player&gt;. For player 0 the first key is ms_all_4_0. Each counter at
    /// or above its own threshold (3, 4 and 4) sends its own done notice with id 1, 2 or 3. Several
    /// notices can go out in one call. bFail only gates the second block, which repeats the same
    /// three tests.
    /// </summary>
    void OnCheckMission()
    {
        int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        bool bFail = false;

        if (TPlayerPrefs.GetInt("ms_all_" + 4 + "_" + iPlayerIndex, 0) >= 3)
        {
            bFail = true;
        }

        if (TPlayerPrefs.GetInt("ms_all_" + 8 + "_" + iPlayerIndex, 0) >= 4)
        {
            bFail = true;
        }

        if (TPlayerPrefs.GetInt("ms_all_" + 13 + "_" + iPlayerIndex, 0) >= 4)
        {
            bFail = true;
        }

        if (bFail)
        {
            if (TPlayerPrefs.GetInt("ms_all_" + 4 + "_" + iPlayerIndex, 0) >= 3)
            {
                StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(1));
            }

            if (TPlayerPrefs.GetInt("ms_all_" + 8 + "_" + iPlayerIndex, 0) >= 4)
            {
                StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(2));
            }

            if (TPlayerPrefs.GetInt("ms_all_" + 13 + "_" + iPlayerIndex, 0) >= 4)
            {
                StartCoroutine(SingltonBase<DHGlobal>.Instance.IENotiToServerMissoinDone(3));
            }
        }        
    }

    IEnumerator OnHideAds()
    {
        float fTime = Time.time + 4.0f;
        while( fTime - Time.time > 0.0f)
        {
            yield return new WaitForSeconds(0.25f);
        }

        if (DHGlobal.m_PrevLoadingSceneName == "DHLobby" || DHGlobal.m_PrevLoadingSceneName == "DHIntroScene" || DHGlobal.m_PrevLoadingSceneName == "TUTORIAL")
        {
            SingltonBase<DHGlobal>.Instance.DestoryAdMobBanner();
        }
    }

    /// <summary>
    /// Compares the saved "last" stage and level values against the current ones. It returns true
    /// when the stage is unchanged and the previous level is at least the current one, or when the
    /// stage went up. Example: stage 3→3 with level 10→12 gives false, stage 3→3 with level 12→10
    /// gives true, and stage 3→4 gives true whatever the levels. A lower current stage gives false.
    /// </summary>
    bool GetCheck()
    {
        int iPrevMaxStage = TPlayerPrefs.GetInt("Reachchpter_last", 0);
        int iPrevMaxLevel = TPlayerPrefs.GetInt("best_second_last", 0);

        int iCurrentMaxStage = TPlayerPrefs.GetInt("Reachchpter", 0);
        int iCurrentMaxLevel = TPlayerPrefs.GetInt("best_second", 0);

        if (iPrevMaxStage == iCurrentMaxStage && iPrevMaxLevel >= iCurrentMaxLevel) { return true; }
        if (iCurrentMaxStage > iPrevMaxStage) {return true;}

        return false;
    }

    /// <summary>
    /// Starts the global save coroutine only when GetCheck passes. Otherwise nothing is sent for
    /// this load.
    /// </summary>
    void OnSaveDataToServer()
    {
        if (GetCheck())
        {
            StartCoroutine(SingltonBase<DHGlobal>.Instance.IESaveDataToServer());
        }
    }

    /// <summary>
    /// Posts the player's name and member id to the gift-item endpoint and expects a body of the
    /// form gem=&lt;amount&gt;. A non-positive mem_id skips everything, including setting
    /// NetReceiveDone.
    /// </summary>
    IEnumerator IEHaveRewardItem()
    {
        int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

        if (imem_id > 0)
        {
            // Seconds since a fixed local-time epoch, truncated to int. It serves as the base for
            // the mail entry's start time.
            System.DateTime now = System.DateTime.Now.ToLocalTime();
            System.TimeSpan span = now - new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
            int timestamp = (int)span.TotalSeconds;

            WWWForm form = new WWWForm();

            // Everything above this yield runs synchronously inside Start. This yield defers
            // building and sending the request to the end of the frame.
            yield return new WaitForEndOfFrame();

            string name = TPlayerPrefs.GetString("PlayerName", string.Empty);

            form.AddField("name", name);
            form.AddField("member_id", imem_id);

            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.GIFT_ITEM_CHECK), form);

            yield return webRequest;

            // After the WWW yield, this polls frame by frame for at most 3 more seconds while the
            // request is not done.
            float ftime = Time.time + 3.0f;
            while (!webRequest.isDone && ftime - Time.time > 0.0f)
            {                
                yield return null;
            }

            if (webRequest.error != null)
            {
                Debug.Log("Add Rank Error: " + webRequest.error);
            }
            else
            {
                Debug.Log("Success:" + webRequest.text);

                //gem=0

                string[] keyAndValue = webRequest.text.Split(new char[] { '&', '=' });

                // The body is split on both '&' and '='. A body of gem=5 gives [gem, 5], so only
                // the first pair is read and its value becomes the gem amount.
                if (keyAndValue[0] == "gem")
                {
                    int Value = int.Parse(keyAndValue[1]);

                    MailBox_Element PostGift = new MailBox_Element();

                    PostGift.MissionName = eMISSION_NAME.PUSH_GIFT_GEM;
                    PostGift.RewardType = ePostRewardType.GEM;
                    PostGift.iVlaue = Value;
                    // Start time is the send-time stamp plus 86400 seconds, one day later, on the
                    // same epoch as timestamp.
                    PostGift.iStartTime = timestamp + 86400;
                    PostGift.Msg = string.Empty;

                    yield return new WaitForSeconds(1.05f);

                    // The entry goes to the mailbox of whichever player index is current when the
                    // 1.05 s wait ends.
                    SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift);
                    DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR);
                }
            }

            // Set after an error response too, so this fetch is not repeated on later town loads
            // once it has run with a valid member id.
            TPlayerPrefs.SetBool("NetReceiveDone", true);

            webRequest.Dispose();
        }
    }

    /// <summary>
    /// Same request pattern as IEHaveRewardItem, sent to the push-gift endpoint. The first key
    /// decides the reward: g carries a gem amount and e carries an equipment code.
    /// </summary>
    IEnumerator IEPushGiftCheck()
    {
        yield return new WaitForSeconds(1.5f);

        int imem_id = TPlayerPrefs.GetInt("mem_id", 0);

        if (imem_id > 0)
        {
            System.DateTime now = System.DateTime.Now.ToLocalTime();
            System.TimeSpan span = now - new System.DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
            int timestamp = (int)span.TotalSeconds;

            WWWForm form = new WWWForm();

            yield return new WaitForEndOfFrame();

            string name = TPlayerPrefs.GetString("PlayerName", string.Empty);

            form.AddField("name", name);
            form.AddField("member_id", imem_id);

            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.CHECK_PUSH_GIFT), form);

            yield return webRequest;

            float ftime = Time.time + 3.0f;
            while (!webRequest.isDone && ftime - Time.time > 0.0f)
            {
                yield return null;
            }

            if (webRequest.error != null)
            {
                Debug.Log("Add Rank Error: " + webRequest.error);
            }
            else
            {
                Debug.Log("Success:" + webRequest.text);

                string[] keyAndValue = webRequest.text.Split(new char[] { '&', '=' });

                // A gem gift here leaves PushEventchk set, so this check runs again on the next
                // town load.
                if (keyAndValue[0] == "g")
                {
                    int Value = int.Parse(keyAndValue[1]);

                    MailBox_Element PostGift = new MailBox_Element();

                    PostGift.MissionName = eMISSION_NAME.PUSH_GIFT_GEM;
                    PostGift.RewardType = ePostRewardType.GEM;
                    PostGift.iVlaue = Value;
                    PostGift.iStartTime = timestamp + 86400;
                    PostGift.Msg = string.Empty;

                    yield return new WaitForSeconds(1.05f);

                    SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift);
                    DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR);
                }
                else if (keyAndValue[0] == "e")
                {
                    // Codes 1 to 4 choose armor A_C, armor S, weapon A_C or weapon S, each with a
                    // count of 1. Their start time is two days ahead (timestamp + 172800). Any
                    // other code leaves PostGift null.
                    int Value = int.Parse(keyAndValue[1]);

                    MailBox_Element PostGift = null;

                    if (Value == 1)
                    {
                        PostGift = new MailBox_Element();

                        PostGift.MissionName = eMISSION_NAME.PUSH_ARMOR_A_C;
                        PostGift.RewardType = ePostRewardType.ARMOR_A_C;
                        PostGift.iVlaue = 1;
                        PostGift.iStartTime = timestamp + (86400 * 2);
                        PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
                    }
                    else if (Value == 2)
                    {
                        PostGift = new MailBox_Element();

                        PostGift.MissionName = eMISSION_NAME.PUSH_ARMOR_S;
                        PostGift.RewardType = ePostRewardType.ARMOR_S;
                        PostGift.iVlaue = 1;
                        PostGift.iStartTime = timestamp + (86400 * 2);
                        PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
                    }
                    else if (Value == 3)
                    {
                        PostGift = new MailBox_Element();

                        PostGift.MissionName = eMISSION_NAME.PUSH_WP_A_C;
                        PostGift.RewardType = ePostRewardType.WP_A_C;
                        PostGift.iVlaue = 1;
                        PostGift.iStartTime = timestamp + (86400 * 2);
                        PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
                    }
                    else if (Value == 4)
                    {
                        PostGift = new MailBox_Element();

                        PostGift.MissionName = eMISSION_NAME.PUSH_WP_S;
                        PostGift.RewardType = ePostRewardType.WP_S;
                        PostGift.iVlaue = 1;
                        PostGift.iStartTime = timestamp + (86400 * 2);
                        PostGift.Msg = m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
                    }

                    yield return new WaitForSeconds(0.5f);
                    
                    // PushEventchk is cleared only when a code matched. An unknown code adds
                    // nothing and keeps the check active for later loads.
                    if (PostGift != null)
                    {
                        TPlayerPrefs.SetBool("PushEventchk", false);

                        SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Add(PostGift);
                        DHNotificationCenter.instance.PostNotification("MissionComplete", eMISSION_NAME.COUPONE_REWARD_SPECIAL_NOR);
                    }
                }
            }

            webRequest.Dispose();
        }
    }

	/// <summary>
	/// Removes exactly the names registered in Start. The listener registry then no longer holds
	/// this component after it is destroyed.
	/// </summary>
	void OnDestroy()
    {
        LVEventListener.RemoveListener("OpenChat", this);
        LVEventListener.RemoveListener("OnGotoRenrevia", this);
		
        LVEventListener.RemoveListener("OnExitMailBoxList", this);
        LVEventListener.RemoveListener("OnExitMissionList", this);
		
		LVEventListener.RemoveListener("GotoItemShopNav", this);
        LVEventListener.RemoveListener("GotoPetStoreNav", this);
        LVEventListener.RemoveListener("GotoPortalNav", this);
        LVEventListener.RemoveListener("GotoPostOfficeNav", this);
        LVEventListener.RemoveListener("GotoInvetoryNav", this);
        LVEventListener.RemoveListener("GotoMissionNav", this);
        LVEventListener.RemoveListener("GotoWorldMapNav", this);
    }

    void OnExitMissionList()
    {
        // The static back-out flag is set before the player is told that the mission list closed.
        DHGlobal.m_bJustBackOut = true;
		DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSIONT_CLOSE);		 
	}

    void OnExitMailBoxList()
    {
        DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MAIL_BOX_CLOSE);		 
    }

    void OnGotoRenrevia()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/?fref=ts");
    }

	/// <summary>
	/// If the player is already inside the item shop, the other six inside flags are cleared so
	/// only this one stays set, and both the player and the NPC get the shop message. Otherwise
	/// auto-navigation starts: g_bAutoGotoTarget and m_eTownPos record the goal and the shop anchor
	/// is posted. The later Goto handlers follow this same shape.
	/// </summary>
	void GotoItemShopNav()
	{
        if (SingltonBase<DHGlobal>.Instance.g_bInsideItemShop)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_SHOP);
            DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_SHOP); 
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.ITEM_SHOP;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_ItemShopPoint.transform); 
        }

        // While tutor_town is unset, the tutorial prompt is posted after either branch, so
        // touching the icon advances the tutorial even before arrival.
        if(!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_ITEMSHOP_ICON);
        }
    }


	/// <summary>
	/// Differs from the item shop handler in that opening goes to the UI manager as a pet store
	/// popup rather than to the NPC.
	/// </summary>
	void GotoPetStoreNav()
	{
        if (SingltonBase<DHGlobal>.Instance.g_bInsidePetStore)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;

            // RELEASE_KEY is sent only when an auto-walk toward the pet shop is active, ahead of
            // opening the popup.
            if (SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget)
            {
                if (SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.PET_SHOP)
                {
                    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RELEASE_KEY);
                }
            }

            DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.PETSTORE_POPUP_OPEN);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.PET_SHOP;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_PetStorePoint.transform);
        }

        if (!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_PET_SHOP);
        }
    }


	/// <summary>
	/// Being inside the portal is tracked by g_bInsideMode. When it is set, the player is told to
	/// open the portal game.
	/// </summary>
	void GotoPortalNav()
	{
        if (SingltonBase<DHGlobal>.Instance.g_bInsideMode)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PORTAL_GAME_OPEN);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.PORTAL;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_PortalPoint.transform); 
        }

        if (!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_PORTAL_ICON);
        }
    }


	/// <summary>
	/// Opens the mailbox when already inside the post office. Otherwise the player walks to
	/// m_PostOfficePoint.
	/// </summary>
	void GotoPostOfficeNav()
	{
        if (SingltonBase<DHGlobal>.Instance.g_bInsideMailBox)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MAIL_BOX_OPEN);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.MAIL_BOX;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_PostOfficePoint.transform); 
        }

        if (!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_MAIL_BOX);
        }
    }

	/// <summary>
	/// Like the item shop handler, this sends the inventory message to both the player and the NPC
	/// when already inside.
	/// </summary>
	void GotoInvetoryNav()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bInsideInventory)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_INVENTORY);
            DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_INVENTORY);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.INVENTORY_SHOP;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_InventoryPoint.transform); 
        }

        if (!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_INVETORY);
        }
    }
	
	/// <summary>
	/// Opens the mission list when already inside. Otherwise auto-navigation heads for
	/// m_MissionPoint with TOWN_POS.MISSOIN as the goal.
	/// </summary>
	void GotoMissionNav()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bInsideMission)
        {
            SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSSION_OPEN);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.MISSOIN;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_MissionPoint.transform);
        }

        if (!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_INVETORY);
        }
    }

	/// <summary>
	/// Clears the other six inside flags when already at the world map gate and asks the player to
	/// open the world map popup. Otherwise it walks to m_GateToWorld.
	/// </summary>
	void GotoWorldMapNav()
    {
        if (SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap)
        {
            SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
            SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;

            DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WORLDMAP_POPUP_OPEN);
        }
        else
        {
            SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget = true;
            SingltonBase<DHGlobal>.Instance.m_eTownPos = TOWN_POS.WORLD_MAP;
            DHNotificationCenter.instance.PostNotification("OnUseNavTown", m_GateToWorld.transform); 
        }

        if (!TPlayerPrefs.GetBool("tutor_town", false))
        {
            DHNotificationCenter.instance.PostNotification("OnTownTutorialTalk", InTownTalk.SARA_TOUCH_WORLMAP);
        }
    }

    IEnumerator OnStarGet(Vector3 InVec)
    {
        yield return new WaitForEndOfFrame();

        bool Working = true;

        do
        {
           
        }
        while (Working);
    }

	/// <summary>
	/// Registered under the OpenChat event name and forwards it to the player as CHAT_OPEN.
	/// </summary>
	void OpenChat()
	{
	    DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.CHAT_OPEN);
    }

	void LateUpdate()
	{
    } 
}
