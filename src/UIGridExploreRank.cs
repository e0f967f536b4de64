/*
 * Downloads the explore-mode ranking and shows it as grid rows, plus a panel with the player's own
 * rank. OnSetUIGridList is reached from the base class on enable; it resets flags, starts
 * ReceiveData and fills localized titles from the lobby manager's text loader. ReceiveData fetches
 * '$'-separated records, turns each into a row through OnReceiveDataFromServerT and posts
 * "OnFinisiList" with the count. It then posts the stored player name to a second address and
 * fills the own-rank panel from the reply and from local preferences. When the first request
 * fails, the no-wifi sprite and a count of zero are shown instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class UIGridExploreRank : UIGridExplreRankBase, ISoundMessage
{
    const bool allowCarrierDataNetwork = true;
    const string pingAddress = "8.8.8.8";               // Google Public DNS server
    const float waitingTime = 2.0f;
    public UISprite           sprLoading;
    public UISprite m_uiConnet;
    private bool isWorkingNetwork = false;
    private Ping ping;
    private float pingStartTime;
    public UISprite m_sprNoWifi;
    private bool m_bNetWorkingNotReachable = false;
    /// <summary>
    /// Keeps InternetAvailable from starting ReceiveData more than once. OnSetUIGridList clears it
    /// again.
    /// </summary>
    private bool m_bAleayDone = false;
    public UILabel m_uilableListCount;
    public UILabel m_uilabeLv;
    public UISprite m_sprMyNation;
    public UILabel uiTitleCenterRank;
    public UILabel uiTitleRank;
    public UILabel uiTitleName;
    public UILabel uiTitleKillCount;
    public UILabel uiDetailShow;
    public UILabel uiTitleMyRankInfo;
    public UILabel uiButtonGameStart;
    public UILabel uiMyRank;
    public UILabel uiMyName;
    public UILabel uiMyKillCouint;
    public UILabel uiMyLeve;
    public UILabel uiMyLastUpdate;
    private bool isDownload = false;
    public GameObject m_sprBGLoading;
    public GameObject m_sprLoagding;
    public UISprite m_LoadingText;
    private float fLoadingCircle = 0;
    private float ft = 0;
    private float fAlpha = 0.0f;
    private bool bOrder = false;
    private float elapsedTime = 0.0f;
    private float waitTime = 1f;


    /// <summary>
    /// Wraps the event type and this object in a Noti_Player and posts it under
    /// "PLAYER_NOTIFICATION".
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player data = new Noti_Player();
        data.player = this.gameObject;
        data.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", data);
    }

    void OnDestroy()
    {
        isWorkingNetwork = false;
    }

    protected override void SetStart()
    {
    }

    public override void OnSetUIGridList()
    {
        m_bAleayDone = false;
        // The coroutine runs here only up to its first yield. It reads m_ExploreLobbyManager only
        // after the downloads, by which time this method has set it.
        StartCoroutine("ReceiveData");
        isDownload = false;
        fLoadingCircle = 0;
        elapsedTime = 0;
        if (m_ExploreLobbyManager == null)
        {
            m_ExploreLobbyManager = m_obExploreLobby.GetComponent<DHExploreLobbyManager>();
        }
        if (m_ExploreLobbyManager.m_ExploreLobbyLoadText == null)
        {
            // CrateText is asked to create the text loader when the manager has none yet.
            m_ExploreLobbyManager.CrateText();
        }
        uiTitleCenterRank.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_RANK);
        // Both rank titles use the MY_RANK text.
        uiTitleRank.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_RANK);
        uiTitleName.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_NAME);
        uiTitleKillCount.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_CLEAR_TIME);
        uiDetailShow.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.INFO);
        uiButtonGameStart.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.GAME_START);
        m_uilabeLv.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.STEP);
         
    }

    //1)Server Load 2)set the server data 3)set data after finised all.
    private void OnReceiveDataFromServerT(int iRank, string uesr_name, string hm_lv, string player_lv, string ClearTime, string chpter,string nationcode)
    {
        GameObject newGrid = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/ExploreRankElement"), Vector3.zero, Quaternion.identity);
        string uiName = "NONE";
        string grade = "C";
        // int.Parse throws on a non-numeric helmet level. A level of zero or below keeps the
        // "NONE" face and grade "C".
        int iHelmetLv = int.Parse(hm_lv);
        if (iHelmetLv <= 0)
        {
            uiName = "NONE";
            grade = "C";
        }
        else
        {
            uiName = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetLv].strUIName;
            grade = DHGlobal.s_ScriptCSVPool.ItemHelmet[iHelmetLv].strGrade;
        }
        // The grade letter is turned into an item class, and that class chooses the background
        // sprite.
        eItemClass item_Class = DHReInforce.GetEnumClass(grade);
        newGrid.GetComponent<DHRankListBase>().uirank.text = iRank.ToString();
        newGrid.GetComponent<DHRankListBase>().uilabechp.text = chpter;
        newGrid.GetComponent<DHRankListBase>().m_sprFace.spriteName = uiName;
        newGrid.GetComponent<DHRankListBase>().m_ColorOfLvBG.spriteName = DHReInforce.GetSprClassName(item_Class);
        newGrid.GetComponent<DHRankListBase>().uilabelNo.text = "Lv." + player_lv;
        newGrid.GetComponent<DHRankListBase>().uiLabelName.text = uesr_name;
        // The clear time in seconds is split into hours, minutes and seconds. For example, 3725
        // gives 1, 2 and 5, shown as "01:02:05".
        int itime = int.Parse(ClearTime);
        int hours = itime / 3600;
        int minute = (itime % (60 * 60)) / 60;
        int second = (itime % (60 * 60)) % 60;

        string str_hours = null;
        // Parts under 10 get a leading zero and parts of 10 or more are shown as they are, so
        // 36000 seconds shows as "10:00:00". A negative part shows as "00".
        if (hours < 0)
        {
            str_hours = "00";
        }
        else if (hours < 10)
        {
            str_hours = "0" + hours;
        }
        else
        {
            str_hours = hours.ToString();
        }

        string str_minute = null;
        if (minute < 0)
        {
            str_minute = "00";
        }
        else if (minute < 10)
        {
            str_minute = "0" + minute;
        }
        else
        {
            str_minute = minute.ToString();
        }

        string str_second = null;
        if (second < 0)
        {
            str_second = "00";
        }
        else if (second < 10)
        {
            str_second = "0" + second;
        }
        else
        {
            str_second = second.ToString();
        }

        newGrid.GetComponent<DHRankListBase>().uiKillCount.text = str_hours + ":" + str_minute + ":" + str_second;
        newGrid.GetComponent<DHRankListBase>().m_sprNation.spriteName = nationcode;
        // The info button's click parameter carries this row's user name.
        newGrid.GetComponent<DHRankListBase>().m_sprShowInfo.GetComponent<LVUIEventListener>().m_OnClickParam = uesr_name;
        // Reparenting keeps the world transform, so the local transform is reset to sit inside the
        // grid.
        newGrid.transform.parent = m_grid.transform;
        newGrid.transform.localScale = Vector3.one;
        newGrid.transform.localPosition = Vector3.zero;
        newGrid.transform.localRotation = Quaternion.identity;
        newGrid.layer = m_grid.transform.parent.gameObject.layer;
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }

    IEnumerator ReceiveData()
    {
        // The loading sprite is shown during the first request only.
        sprLoading.enabled = true;
        bool m_bError = false;
        bool m_NetWorkeConnectFail = false;
        

        string strUrl = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_EXPLORE_LOBBY);
        WWW receive_data = new WWW(strUrl);
        // Polls once a frame for about one second. The yield on the request below still waits for
        // the download to finish.
        float fTime = Time.time + 1.0f;
        while (!receive_data.isDone)
        {
            if (fTime - Time.time <= 0)
            {
                break;
            }
            yield return null;
        }
        yield return receive_data;
        sprLoading.enabled = false;

        // An error or an empty body leads to the failure branch. That branch logs the error, shows
        // the no-wifi sprite and later sets the count to zero.
        if (!string.IsNullOrEmpty(receive_data.error))
        {
            m_bError = true;
        }

        if (m_bError == false && string.IsNullOrEmpty(receive_data.error) == true &&
            string.IsNullOrEmpty(receive_data.text) == false)
        {

            // Records are separated by '$' and kept in the base class's strReceveData.
            strReceveData = receive_data.text.Split('$');
            m_NetWorkeConnectFail = false;
        }
        else
        {
            print("There was an error getting the high score: " + receive_data.error);
            InternetIsNotAvailable();
            m_NetWorkeConnectFail = true;
        }
        yield return new WaitForEndOfFrame();
        

        if (!m_NetWorkeConnectFail)
        {
            string[] rankList = null;
            // The piece after the last '$' is not treated as a record. For example, "a:…$b:…$"
            // gives three pieces and two rows.
            int icount = strReceveData.Length - 1;
            for (int i = 0; i < icount; ++i)
            {
                rankList = null;
                rankList = strReceveData[i].Split(':');
                // Records with fewer than six ':' fields are skipped, but they still take a rank
                // number and count in the total, so ranks can have gaps.
                if (rankList.Length >= 6)
                {
                    // Field order is name, helmet level, player level, clear time, chapter and
                    // nation code. Any extra fields are ignored.
                    OnReceiveDataFromServerT(i + 1, rankList[0], rankList[1], rankList[2], rankList[3], rankList[4],rankList[5]);
                }
            }

            int ListCount = strReceveData.Length - 1;
            // The count shown is the number of '$' pieces, excluding the skipped last one.
            m_uilableListCount.text = "(" + ListCount.ToString() + ")";
            // Listeners receive the row total through the "OnFinisiList" notification.
            DHNotificationCenter.instance.PostNotification("OnFinisiList", ListCount);

            WWWForm form = new WWWForm();
            string url = SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_EXPLORE_SELECTED_PLAYER);
            // The name stored in preferences, or an empty string when none is stored, is sent as
            // the "name" field to ask for this player's rank.
            string name = TPlayerPrefs.GetString("PlayerName", string.Empty);

            form.AddField("name", name);

            WWW webRequest = new WWW(url, form);
            yield return webRequest;
            if (webRequest.error != null)
            {
                print("There was an error getting the high score: " + webRequest.error);
            }
            else
            {
                // Only the second ':' field of the reply is used as the rank. With a single field,
                // the rank label keeps its old text.
                string[] myInfo = webRequest.text.Split(':');
                if (myInfo != null)
                {
                    if (myInfo.Length > 1)
                    {
                        uiMyRank.text = myInfo[1];
                    }
                }
                else
                {
                    uiMyRank.text = "-";
                }
                uiMyName.text = name;
                // The own clear time comes from local preferences, not from the server, and is
                // formatted the same way as the rows.
                int iClearTime = TPlayerPrefs.GetInt("ExClearTime", 0);
                int hours = iClearTime / 3600;
                int minute = (iClearTime % (60 * 60)) / 60;
                int second = (iClearTime % (60 * 60)) % 60;

                string str_hours = null;
                if (hours < 0)
                {
                    str_hours = "00";
                }
                else if (hours < 10)
                {
                    str_hours = "0" + hours;
                }
                else
                {
                    str_hours = hours.ToString();
                }

                string str_minute = null;
                if (minute < 0)
                {
                    str_minute = "00";
                }
                else if (minute < 10)
                {
                    str_minute = "0" + minute;
                }
                else
                {
                    str_minute = minute.ToString();
                }

                string str_second = null;
                if (second < 0)
                {
                    str_second = "00";
                }
                else if (second < 10)
                {
                    str_second = "0" + second;
                }
                else
                {
                    str_second = second.ToString();
                }
                // NGUI colour tags paint the title in one colour and the time in red.
                uiMyKillCouint.text = "[DACD16]"+m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.MY_CLEAR_TIME) + ": [ff0000]" + str_hours + ":" + str_minute + ":" + str_second ;
                // The last explore step is also read from preferences.
                uiMyLastUpdate.text = m_ExploreLobbyManager.m_ExploreLobbyLoadText.GetList(eExploreLobby.STEP) + ":" + TPlayerPrefs.GetInt("ExploreLv_Last", 0);
                uiMyLeve.text = "Lv." + ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
                m_sprMyNation.spriteName = TPlayerPrefs.GetString("countrycode", string.Empty);
                // The loading text is hidden and isDownload is set only after the second request
                // succeeds. On its error they stay as they were.
                m_LoadingText.gameObject.SetActive(false);
                isDownload = true;
            }
            // The request is released after reading, whether or not it failed.
            webRequest.Dispose();
        }
        else
        {
            OnMakeClientData();
        }
    }

    private void OnMakeClientData()
    {
        // Only the count label is set here, and no rows are built for the failure case.
        m_uilableListCount.text = "( 0 )";
    }

    void LateUpdate()
    {
    }

    /// <summary>
    /// Alternates the sprite's alpha between fading in and fading out. Each fade lasts about half a
    /// second because ft grows by twice the frame time, and the alpha set is the one computed on
    /// the previous call.
    /// </summary>
    void Fade(UISprite m_InSprite)
    {
        m_InSprite.alpha = fAlpha;

        if (bOrder == true)
        {
            fAlpha = Mathf.Lerp(1.0f, 0, ft += Time.deltaTime * 2.0f);

            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = false;
            }
        }
        else
        {
            fAlpha = Mathf.Lerp(0, 1.0f, ft += Time.deltaTime * 2.0f);
            if (ft >= 1.0f)
            {
                ft = 0;
                bOrder = true;
            }
        }
    }

    private void InternetIsNotAvailable()
    {
        Debug.Log("No Internet :(");
        // Flags the network as unreachable and shows the no-wifi sprite.
        m_bNetWorkingNotReachable = true;
        m_sprNoWifi.enabled = true;
    }

    private void InternetAvailable()
    {
        // Restarts the download only once until OnSetUIGridList clears m_bAleayDone again. The
        // no-wifi sprite is then hidden.
        if (!m_bAleayDone)
        {
            StartCoroutine("ReceiveData");
            m_bAleayDone = true;
        }
        m_bNetWorkingNotReachable = false;
        m_sprNoWifi.enabled = false;
    }

    public void Update()
    {
    }
}
