/*
 * Runs the world ranking screen. On start it registers UI event handlers and runs two coroutines:
 * one fetches the ranking list, the other fetches the player's own rank. Each valid record goes
 * into the shared DHGlobal.PlayerLists. A successful download is also cached in TPlayerPrefs under
 * per-index keys. When the request fails, OnClientData rebuilds the list from those keys, so both
 * paths fill the same PLAYER_LIST fields. Arrow handlers scroll a spring-animated grid page by
 * page, counting five players per page. OnVisit selects a player by list index, and the OnSlot_
 * handlers show that player's gear in a popup. Escape closes the topmost open layer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

public class DHRankmanager : MonoBehaviour {
    public GameObject m_UIGridPannel;
    public UILabel m_iuCounttext;
    public UISprite m_uiPoint;
    /// <summary>
    /// Indexed by the integer value of eParts in GetAtals, so the inspector order must follow the
    /// enum's numeric order.
    /// </summary>
    public UIAtlas[] m_uiAtlas;
    public UILabel m_uiZone;
    public UILabel m_uiName;
    public UILabel m_uiPopupName;
    public UILabel m_uilevel;
    public UILabel m_uiLevelValue;
    public UILabel m_uiAtk;
    public UILabel m_uiAtkValue;
    public UILabel m_uiDef;
    public UILabel m_uiDefValue;
    public UISprite m_sprGrade;
    public UISprite m_sprEquipPhoto;
    public UILabel m_uiMyRank;
    public GameObject m_objRankList;
    public GameObject m_objVisitFriend;
    public GameObject m_objUIGridList;
    /// <summary>
    /// Not read or written by any method in this class.
    /// </summary>
    private PLAYER_LIST myplayer_info;
    public GameObject m_objPopUp;

    //로드 폰트 클래스	
    DHRankLoadText m_DHRankLoadText;

    public GameObject m_objRankErrorPopup;
    public UILabel m_uiRankTitle;

    /// <summary>
    /// Zero-based, while Chapter_Index is one-based, so every lookup reads
    /// ChapterPosition[Chapter_Index - 1].
    /// </summary>
    private int[] ChapterPosition;

    /// <summary>
    /// Row of DHGlobal.PlayerLists chosen by OnVisit; every OnSlot_ handler reads the player at
    /// this row.
    /// </summary>
    private int index;

    /// <summary>
    /// Starts at 50, the number of cache slots OnClientData scans. After a successful download it
    /// is replaced by the number of '$'-separated records.
    /// </summary>
    int MAX_RANK_LIST = 50;

    /// <summary>
    /// Current page, one-based; the arrow handlers keep it at 1 or above.
    /// </summary>
    private int Chapter_Index = 1;

    /// <summary>
    /// Awake runs before any Start, so the game mode is already VIEW_RANK when other components
    /// start in this scene.
    /// </summary>
    void Awake()
    {
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.VIEW_RANK;
    }

    /// <summary>
    /// Unregisters exactly the names registered in Start; adding a handler there means adding its
    /// removal here.
    /// </summary>
    void OnDestroy()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnEventRank");
        LVEventListener.RemoveListener("OnVisit", this);
        LVEventListener.RemoveListener("OnExitFriendView", this);
        LVEventListener.RemoveListener("onExitRankView", this);
        LVEventListener.RemoveListener("OnSlot_Ring", this);
        LVEventListener.RemoveListener("OnSlot_Shoulder", this);
        LVEventListener.RemoveListener("OnSlot_Pants", this);
        LVEventListener.RemoveListener("OnSlot_WP", this);
        LVEventListener.RemoveListener("OnSlot_Neck", this);
        LVEventListener.RemoveListener("OnSlot_Helmet", this);
        LVEventListener.RemoveListener("OnSlot_Shield", this);
        LVEventListener.RemoveListener("OnSlot_Foot", this);
        LVEventListener.RemoveListener("OnSlot_Wing", this);
        LVEventListener.RemoveListener("OnExitPopup", this);
        LVEventListener.RemoveListener("OnRightArrow", this);
        LVEventListener.RemoveListener("OnLeftArrow", this);
        LVEventListener.RemoveListener("OnChatting", this);
    }

    // Use this for initialization
    void Start() {
        //+ notification 등록
        DHNotificationCenter.instance.AddObserver(this, OnEventRank, "OnEventRank");
        // Each event name is the name of a method in this class, including the lowercase
        // "onExitRankView".
        LVEventListener.AddListener("OnVisit", this);
        LVEventListener.AddListener("OnExitFriendView", this);
        LVEventListener.AddListener("onExitRankView", this);
        LVEventListener.AddListener("OnSlot_Ring", this);
        LVEventListener.AddListener("OnSlot_Shoulder", this);
        LVEventListener.AddListener("OnSlot_Pants", this);
        LVEventListener.AddListener("OnSlot_WP", this);
        LVEventListener.AddListener("OnSlot_Neck", this);
        LVEventListener.AddListener("OnSlot_Helmet", this);
        LVEventListener.AddListener("OnSlot_Shield", this);
        LVEventListener.AddListener("OnSlot_Foot", this);
        LVEventListener.AddListener("OnSlot_Wing", this);
        LVEventListener.AddListener("OnExitPopup", this);
        LVEventListener.AddListener("OnRightArrow", this);
        LVEventListener.AddListener("OnLeftArrow", this);
        LVEventListener.AddListener("OnChatting", this);

        // Clearing first matters because both loaders only append; without it, a second visit to
        // this screen would show earlier entries twice.
        SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();
        m_objRankList.SetActive(true);
        m_objVisitFriend.SetActive(false);
        m_objRankErrorPopup.SetActive(false);

        // DHRankLoadText must sit on the same GameObject; the error popup and OnShowEquipInfo also
        // read localized strings through it.
        m_DHRankLoadText = GetComponent<DHRankLoadText>();
        m_uiRankTitle.text = m_DHRankLoadText.GetList(eRankList.Rank);

        //정보 획득
        OnLoadData();

        // Page scroll targets: page n scrolls the panel to y = 265 + (n - 1) * 600, e.g. page 3
        // goes to 1465. Only 30 pages exist; OnRightArrow stops at page 30.
        ChapterPosition = new int[30];
        for (int i = 0; i < 30; i++) {
            ChapterPosition[i] = 265 + i * 600;
        }

        Vector3 PanlePos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
        Vector3 TargetPos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        // Starts on page 1, so the initial target is y = ChapterPosition[0] = 265 with spring
        // strength 5.
        SpringPanel.Begin(m_UIGridPannel, TargetPos, 5f);

        GameObject UISoundManagerObj = GameObject.Find("UISoundManager");
        // Lookup is by object name, which is why OnCreateSound renames the instance. Without the
        // rename, a later visit would not find the "(Clone)" name and would create a second
        // manager.
        if (UISoundManagerObj == null) OnCreateSound();

        StartCoroutine("IEMyRank");
    }


    /// <summary>
    /// Posts the stored player name and shows the second ':'-separated field of the reply as the
    /// player's rank. A reply such as "x:12" shows "12"; a reply without ':' shows "-". On a
    /// network error or an empty body, the label stays empty from the first line.
    /// </summary>
    IEnumerator IEMyRank()
    {
        m_uiMyRank.text = string.Empty;
        WWWForm webForm = new WWWForm();
        string strURL = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_MYWORLD_RANK);
        string strName = TPlayerPrefs.GetString("PlayerName", string.Empty);
        webForm.AddField("name", strName);

        WWW webRequest = new WWW(strURL, webForm);

        yield return webRequest;

        if (webRequest.error != null || string.IsNullOrEmpty(webRequest.text))
        {
            print("There was an error getting the high score: " + webRequest.error);
        }
		else
		{
			string[] myInfo = webRequest.text.Split(':');

			if (myInfo != null && myInfo.Length > 1)
			{
                m_uiMyRank.text = myInfo[1];
			}
			else
			{
                m_uiMyRank.text = "-";
			}
		}

        webRequest.Dispose();
    }

    //사운드 메니져 생성
    protected void OnCreateSound()
    {
        GameObject soundObj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), Vector3.zero, Quaternion.identity);
        soundObj.name = "UISoundManager";
    }

    void OnChatting()
    {
    }

    /// <summary>
    /// Sets the shared page count from the list size as integer division by 5 plus one, then
    /// refreshes the "(page/total)" label. For example, 23 players give 23 / 5 + 1 = 5 pages, and
    /// an empty list still gives 1 page.
    /// </summary>
    private void ResetListCount()
    {
        SingltonBase<DHGlobal>.Instance.g_iUIGridCount = SingltonBase<DHGlobal>.Instance.PlayerLists.Count / 5 + 1;
        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";
    }

    /// <summary>
    /// Moves back one page, clamping at page 1. For example, from page 2 it goes to page 1 and
    /// springs to y = 265.
    /// </summary>
    private void OnLeftArrow()
    {
        Chapter_Index--;
        if (Chapter_Index <= 1)
        {
            Chapter_Index = 1;
        }

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);

        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";

        Vector3 PanlePos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
        Vector3 TargetPos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, TargetPos, 5f);
    }

    private void OnRightArrow()
    {
        // Clamps the page to the page count from ResetListCount; before loading has finished that
        // count is whatever value the global already holds. The page is also kept between 1 and
        // the length of ChapterPosition.
        Chapter_Index++;
        if (Chapter_Index >= SingltonBase<DHGlobal>.Instance.g_iUIGridCount)
        {
            Chapter_Index = SingltonBase<DHGlobal>.Instance.g_iUIGridCount;
        }
        if (Chapter_Index > ChapterPosition.Length)
        {
            Chapter_Index = ChapterPosition.Length;
        }
        if (Chapter_Index < 1)
        {
            Chapter_Index = 1;
        }

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);

        m_iuCounttext.text = "(" + Chapter_Index + "/" + SingltonBase<DHGlobal>.Instance.g_iUIGridCount + ")";

        Vector3 PanlePos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);
        Vector3 TargetPos = new Vector3(0, ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, TargetPos, 5f);
    }
	
	/// <summary>
	/// Observer callback for "OnEventRank". The payload is cast to string; any other type throws
	/// InvalidCastException at the cast.
	/// </summary>
	void OnEventRank(object obj)
    {
        string fff = (string)obj;
    }

    /// <summary>
    /// Wraps the event in a Noti_Player, with this GameObject as the sender, and posts it on
    /// "PLAYER_NOTIFICATION". Button handlers call it with BUTTON_PRESS before acting, and the
    /// arrow handlers call it with DRAG_GRIRD.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player noti = new Noti_Player();
        noti.player = this.gameObject;
        noti.playerEvent = DHPlayerEvent.Create(EventType);

        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
    }

    //+ NOTIFICATION 콜백 메시지 발송처리[E] --------------------------


    // Update is called once per frame
    void Update()
    {

    }

    void OnLoadData()
    {
        StartCoroutine("IELoadData");
    }

    /// <summary>
    /// Offline path: rebuilds the list from slots 0 to MAX_RANK_LIST - 1 that IELoadData wrote on
    /// an earlier successful run. A slot counts only when its "rank_atk" value is above 0, so
    /// never-written slots, which read as 0, are skipped.
    /// </summary>
    void OnClientData()
    {
        //test log
        m_uiPoint.spriteName = "Slot_ClassA";

        PLAYER_LIST[] playerlist = new PLAYER_LIST[MAX_RANK_LIST + 1];

        for (int j = 0; j < MAX_RANK_LIST; j++)
        {
            if (TPlayerPrefs.GetInt("rank_atk" + j, 0) > 0)
            {
                playerlist[j] = new PLAYER_LIST();

                // The key suffixes read here must stay identical to the ones written in
                // IELoadData, or cached values come back as the defaults.
                if (TPlayerPrefs.GetString("rank_playerName" + j, string.Empty) != null)
                {
                    playerlist[j].strPlayerName = TPlayerPrefs.GetString("rank_playerName" + j, string.Empty);
                    playerlist[j].HelmetLV = TPlayerPrefs.GetInt("rank_hm" + j, 0);
                    playerlist[j].ShoulderLV = TPlayerPrefs.GetInt("rank_sh" + j, 0);
                    playerlist[j].ArmorLV = TPlayerPrefs.GetInt("rank_ar" + j, 0);
                    playerlist[j].ShieldLV = TPlayerPrefs.GetInt("rank_sd" + j, 0);
                    playerlist[j].FootLV = TPlayerPrefs.GetInt("rank_ft" + j, 0);
                    playerlist[j].RingLV = TPlayerPrefs.GetInt("rank_rg" + j, 0);
                    playerlist[j].NectLV = TPlayerPrefs.GetInt("rank_nk" + j, 0);
                    playerlist[j].WPLV = TPlayerPrefs.GetInt("rank_wp" + j, 0);
                    playerlist[j].WingLV = TPlayerPrefs.GetInt("rank_wg" + j, 0);
                    playerlist[j].PlayerLv = TPlayerPrefs.GetInt("rank_lv" + j, 0);
                    playerlist[j].atk_score = TPlayerPrefs.GetInt("rank_atk" + j, 0);
                    playerlist[j].def_score = TPlayerPrefs.GetInt("rank_def" + j, 0);
                    playerlist[j].fHP = TPlayerPrefs.GetFloat("rank_hp" + j, 0);
                    playerlist[j].best_chp = TPlayerPrefs.GetInt("rank_chp" + j, 0);
                    playerlist[j].best_secondtime = TPlayerPrefs.GetInt("rank_sec" + j, 0);
                    playerlist[j].pet = TPlayerPrefs.GetInt("server_pet" + j, 0);
                    playerlist[j].strNationCode = TPlayerPrefs.GetString("nation_code" + j, string.Empty);

                    SingltonBase<DHGlobal>.Instance.PlayerLists.Add(playerlist[j]);
                }
            }
        }

        string _Rank = TPlayerPrefs.GetString("rank_me", string.Empty);

        // Tells the grid that the list is ready; ResetListCount then sizes the page counter from
        // the rows just added.
        m_objUIGridList.GetComponent<DHRankUIGrid_World>().FinishLoading = true;

        ResetListCount();
    }

    /// <summary>
    /// Requests the ranking list and parses the reply. The reply holds records separated by '$',
    /// with fields inside each record separated by ':'. Each parsed record is appended to
    /// PlayerLists and cached for OnClientData. On a network error or an empty body, the method
    /// falls back to that cache. Both outcomes end by setting FinishLoading and the page count.
    /// </summary>
    IEnumerator IELoadData()
    {
        TPlayerPrefs.SetInt("rank_switch", 1);

        yield return new WaitForEndOfFrame();

        string[] strReceveData = null;

        WWWForm webForm = new WWWForm();
        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        string mem_id = TPlayerPrefs.GetInt("mem_id", 0).ToString();

        int version = 115;


        webForm.AddField("name", name);
        webForm.AddField("mem_id", mem_id);
        webForm.AddField("version", version);

        WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_RANK_DATA), webForm);

        // Polls once per frame until the download completes.
        while (!receive_data.isDone)
        {
            yield return null;
        }

        yield return receive_data;

        bool m_bError = false;

        if (!string.IsNullOrEmpty(receive_data.error))
        {
            // 에러 처리
            Debug.Log("---------------------------break---------------------------");
            m_bError = true;
        }

        // Any error text, or a reply of zero bytes, switches to the cached data instead of showing
        // a popup.
        if (m_bError || receive_data.size <= 0)
        {
            OnClientData(); //오프라인 데이터 긇어오기
        }
        else if (receive_data.error != null)
        {
            print("There was an error getting the high score: " + receive_data.error);
            m_objRankErrorPopup.SetActive(true);
            // The [ff0000] and [ffffff] tags are NGUI label color codes, so the error text shows
            // in red and the retry line in white.
            string strContent = m_DHRankLoadText.GetList(eRankList.Error_CODE) + "[ff0000]" + receive_data.error + "\n [ffffff]"
                + m_DHRankLoadText.GetList(eRankList.ATTEMP_AGAIN);
            m_objRankErrorPopup.GetComponent<DHPausePopUp>().OnSetText(m_DHRankLoadText.GetList(eRankList.Error_Title), strContent, m_DHRankLoadText.GetList(eRankList.OK));
        }
        else
        {
            strReceveData = receive_data.text.Split('$');
            // The array is sized to the record count, so a reply with 80 records yields up to 80
            // entries; the initial 50 only applies to the offline scan.
            MAX_RANK_LIST = strReceveData.Length;
            PLAYER_LIST[] playerlist = new PLAYER_LIST[MAX_RANK_LIST];

            //+ test log
            m_uiPoint.spriteName = "Slot_ClassS";

            for (int i = 0; i < MAX_RANK_LIST; i++)
            {
                if (strReceveData[i] != null)
                {
                    string[] Rank = strReceveData[i].Split(':');

                    // A record needs at least 18 fields in this order: name, helmet, shoulder,
                    // armor, shield, foot, ring, neck, weapon, level, atk, def, hp, chp, sec, pet,
                    // nation code, wing. Shorter records, and records with an empty name, are
                    // skipped.
                    if (Rank.Length > 17)
                    {
                        if (!string.IsNullOrEmpty(Rank[0]))
                        {
                            playerlist[i] = new PLAYER_LIST();
                            playerlist[i].strPlayerName = Rank[0];
                            // int.Parse throws FormatException on a non-numeric field. That ends
                            // the coroutine before FinishLoading and ResetListCount are reached.
                            playerlist[i].HelmetLV = int.Parse(Rank[1]);
                            playerlist[i].ShoulderLV = int.Parse(Rank[2]);
                            playerlist[i].ArmorLV = int.Parse(Rank[3]);
                            playerlist[i].ShieldLV = int.Parse(Rank[4]);
                            playerlist[i].FootLV = int.Parse(Rank[5]);
                            playerlist[i].RingLV = int.Parse(Rank[6]);
                            playerlist[i].NectLV = int.Parse(Rank[7]);
                            playerlist[i].WPLV = int.Parse(Rank[8]);
                            playerlist[i].PlayerLv = int.Parse(Rank[9]);
                            playerlist[i].atk_score = int.Parse(Rank[10]);
                            playerlist[i].def_score = int.Parse(Rank[11]);
                            // Parsed with the invariant culture, so a value such as "12.5" reads
                            // the same on devices whose locale uses a comma decimal separator.
                            playerlist[i].fHP = float.Parse(Rank[12], System.Globalization.CultureInfo.InvariantCulture);
                            playerlist[i].best_chp = int.Parse(Rank[13]);
                            playerlist[i].best_secondtime = int.Parse(Rank[14]);
                            playerlist[i].pet = int.Parse(Rank[15]);
                            playerlist[i].strNationCode = Rank[16];
                            playerlist[i].WingLV = int.Parse(Rank[17]);

                            // 저장
                            TPlayerPrefs.SetString("rank_playerName" + i, playerlist[i].strPlayerName);
                            TPlayerPrefs.SetInt("rank_hm" + i, playerlist[i].HelmetLV);
                            TPlayerPrefs.SetInt("rank_sh" + i, playerlist[i].ShoulderLV);
                            TPlayerPrefs.SetInt("rank_ar" + i, playerlist[i].ArmorLV);
                            TPlayerPrefs.SetInt("rank_sd" + i, playerlist[i].ShieldLV);
                            TPlayerPrefs.SetInt("rank_ft" + i, playerlist[i].FootLV);
                            TPlayerPrefs.SetInt("rank_rg" + i, playerlist[i].RingLV);
                            TPlayerPrefs.SetInt("rank_nk" + i, playerlist[i].NectLV);
                            TPlayerPrefs.SetInt("rank_wp" + i, playerlist[i].WPLV);
                            TPlayerPrefs.SetInt("rank_wg" + i, playerlist[i].WingLV);
                            TPlayerPrefs.SetInt("rank_lv" + i, playerlist[i].PlayerLv);
                            TPlayerPrefs.SetInt("rank_atk" + i, playerlist[i].atk_score);
                            TPlayerPrefs.SetInt("rank_def" + i, playerlist[i].def_score);
                            TPlayerPrefs.SetFloat("rank_hp" + i, playerlist[i].fHP);
                            TPlayerPrefs.SetInt("rank_chp" + i, playerlist[i].best_chp);
                            TPlayerPrefs.SetInt("rank_sec" + i, playerlist[i].best_secondtime);
                            TPlayerPrefs.SetInt("server_pet" + i, playerlist[i].pet);
                            TPlayerPrefs.SetString("nation_code" + i, playerlist[i].strNationCode);

                            SingltonBase<DHGlobal>.Instance.PlayerLists.Add(playerlist[i]);
                        }
                    }
                }
            }

            // The last '$' piece is stored as "rank_me". The loop above treats that piece as a
            // player too, but only adds it if it has 18 fields and a name.
            string _Rank = strReceveData[strReceveData.Length - 1];
            TPlayerPrefs.SetString("rank_me", _Rank);
            Debug.Log("_Rank:" + _Rank);
        }

        m_objUIGridList.GetComponent<DHRankUIGrid_World>().FinishLoading = true;
        ResetListCount();
        receive_data.Dispose();
    }

    /// <summary>
    /// strNum is the list row of the chosen player; int.Parse throws FormatException if it isn't
    /// numeric. The selected row stays in use by the slot handlers until the next visit.
    /// </summary>
    void OnVisit(string strNum)
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        int Num = int.Parse(strNum);

        SelectedIndex = Num;

        m_objRankList.SetActive(false);
        m_objVisitFriend.SetActive(true);
    }

    public int SelectedIndex
    {
        get { return index; }
        set { index = value; }
    }

    /// <summary>
    /// Also closes the equipment popup, so returning to the list never leaves it open.
    /// </summary>
    void OnExitFriendView()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objRankList.SetActive(true);
        m_objVisitFriend.SetActive(false);
        OnExitPopup();
    }

    /// <summary>
    /// Flags DHGlobal.m_bJustBackOut and returns to the world map when that was the previous scene;
    /// every other origin goes to "DHTown_".
    /// </summary>
    void onExitRankView()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        DHGlobal.m_bJustBackOut = true;

        if (DHGlobal.m_PrevLoadingSceneName == "DHWorldMap")
        {
            MoveScene("DHWorldMap");
        }
        else
        {
            MoveScene("DHTown_");
        }
    }


    /// <summary>
    /// Does nothing while a scene load is already running, so repeated presses cannot start a
    /// second load. The globals are written before LoadLevelAdditive, so they hold the new values
    /// when the loader scene starts.
    /// </summary>
    void MoveScene(string SceneName)
    {
        if (DHGlobal.g_bSceneLoading)
            return;

        if (string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
            DHGlobal.m_LoadingSceneName = "DHRankScene";

        DHGlobal.m_PrevLoadingSceneName = "DHRankScene";
        DHGlobal.m_LoadingSceneName = SceneName;
        Application.LoadLevelAdditive("DHShortLoaderScene");
    }

    /// <summary>
    /// One Escape press closes one layer, in priority order: error popup, equipment popup, friend
    /// view, then the rank list itself. Closing the error popup also leaves the scene.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (m_objRankErrorPopup.activeInHierarchy)
            {
                m_objRankErrorPopup.SetActive(false);
                onExitRankView();
                return;
            }

            if (m_objPopUp.activeInHierarchy)
            {
                OnExitPopup();
                return;
            }

            if (m_objVisitFriend.activeInHierarchy)
            {
                OnExitFriendView();
                return;
            }

            if (m_objRankList.activeInHierarchy)
            {
                onExitRankView();
                return;
            }
        }
    }

    void OnExitPopup()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_objPopUp.SetActive(false);
    }

    /// <summary>
    /// Each slot handler reads the chosen player's level for one slot and passes it to
    /// OnShowEquipInfo. All of them index PlayerLists with the row set by OnVisit.
    /// </summary>
    void OnSlot_Ring()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].RingLV, eParts.RING);
    }

    void OnSlot_Shoulder()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].ShoulderLV, eParts.SHOULDER);
    }

    /// <summary>
    /// The "Pants" slot reads ArmorLV and passes eParts.ARMOR, which OnShowEquipInfo looks up in
    /// the ItemPants tables.
    /// </summary>
    void OnSlot_Pants()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].ArmorLV, eParts.ARMOR);
    }

    void OnSlot_WP()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].WPLV, eParts.WEAPON);
    }

    void OnSlot_Neck()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].NectLV, eParts.NECKLARE);
    }

    void OnSlot_Helmet()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].HelmetLV, eParts.HELMET);
    }

    void OnSlot_Shield()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].ShieldLV, eParts.SHIELD);
    }

    void OnSlot_Foot()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].FootLV, eParts.FOOT);
    }

    void OnSlot_Wing()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        OnShowEquipInfo(SingltonBase<DHGlobal>.Instance.PlayerLists[index].WingLV, eParts.WING);
    }

    /// <summary>
    /// Index is the item level stored for the slot, and it is used as the key into that part's item
    /// and name tables. A level of 0 or below means an empty slot, so the popup is hidden instead
    /// of looked up.
    /// </summary>
    void OnShowEquipInfo(int Index, eParts InPart)
    {
        if (Index <= 0)
        {
            m_objPopUp.SetActive(false);
            return;
        }

        m_objPopUp.SetActive(true);

        m_uiPopupName.text = m_DHRankLoadText.GetList(eRankList.MY_EQUIP);
        m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK) + ":";
        m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF) + ":";
        m_uilevel.text = m_DHRankLoadText.GetList(eRankList.LEVEL) + ":";

        eItemClass eClass = eItemClass.C;

        // The atlas is picked by the part's enum value. A value outside m_uiAtlas gives a null
        // atlas while the sprite name is still set below.
        m_sprEquipPhoto.atlas = GetAtals((int)InPart);

        // Only the nine listed parts fill the detail labels. For any other value the headings are
        // set, but the zone, name, stat and grade labels keep what the previous popup showed.
        switch (InPart)
        {
            case eParts.HELMET:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemHelmetNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemHelmet[Index].strGrade;
                break;
            case eParts.SHOULDER:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemShoulderNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShoulder[Index].strGrade;
                break;
            case eParts.ARMOR:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemPantsNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemPants[Index].strGrade;
                break;
            case eParts.NECKLARE:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemNecklare[Index].strGrade;
                break;
            case eParts.RING:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemRing[Index].strGrade;
                break;
            case eParts.SHIELD:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemShieldNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemShield[Index].strGrade;
                break;
            case eParts.WEAPON:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWP[Index].strGrade;
                break;
            // FOOT and WING read the ItemFootInfo and ItemWingInfo tables; the other parts use
            // tables without the Info suffix.
            case eParts.FOOT:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemFootNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Index].strGrade;
                break;
            case eParts.WING:
                m_uiZone.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].iZone.ToString();
                m_uiName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[Index].strContentName;
                m_uiAtkValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fAtk.ToString();
                m_uiDefValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].fDef.ToString();
                eClass = DHReInforce.GetEnumClass(DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade);
                m_sprGrade.spriteName = DHReInforce.GetSprClassName(eClass, false);
                m_sprEquipPhoto.spriteName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strUIName;
                m_uiLevelValue.text = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Index].strGrade;
                break;
        }
    }

    /// <summary>
    /// Returns null instead of throwing for an order below 0 or at or beyond the array length. With
    /// 9 atlases, orders 0 to 8 are valid.
    /// </summary>
    public UIAtlas GetAtals(int Order)
    {
        if (Order < 0 || Order >= m_uiAtlas.Length) return null;

        return m_uiAtlas[Order];
    }
}
