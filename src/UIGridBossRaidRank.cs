/*
 * Fills the boss raid party list with ten randomly generated players, not server data, behind a
 * spinning loading indicator. OnSetUIGridList shows the loading visuals, clears the shared
 * PlayerLists on the DHGlobal singleton and starts a coroutine chain. That chain waits for frame
 * ends before MakeClientData builds the entries, and OnShowList then builds one grid row per
 * entry. OnStop hides the loading visuals 1.5 seconds later, while LateUpdate rotates the sprites
 * and pulses the text. OnReceiveDataFromServer builds a row of a different prefab from string
 * fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIGridBossRaidRank : DHUIGridBossRankBase
{
    private DHBossRaidLoadText m_DHBossRaidLoadText;
    public UILabel m_uilableListCount;
    public Transform m_LeftList;
    private bool isDownload = false;
    private bool isClient = false;
    public GameObject        m_sprBGLoading;
    public GameObject        m_sprLoagding;
    public UISprite          m_LoadingText;
    /// <summary>
    /// Spinner angle in degrees. LateUpdate lowers it by 450 per second and sets it back to 360
    /// once it drops below zero.
    /// </summary>
    private float fLoadingCircle = 0;
    /// <summary>
    /// Progress of the current fade from 0 to 1. It returns to 0 each time the direction flips.
    /// </summary>
    private float ft = 0;
    private float fAlpha = 0.0f;
    /// <summary>
    /// True while the text is fading out, false while it is fading in.
    /// </summary>
    private bool bOrder = false;
    private float elapsedTime = 0.0f;
    private float waitTime = 1f;
    string addBossRankUrl = "http://rank.example/db/AddBossRaidRank.php";
    string ReceiveDataUrl = "http://rank.example/db/DisplayBossRaidRank.php";

    public override void OnSetUIGridList()
    {
        m_sprBGLoading.SetActive(true);
        m_sprLoagding.SetActive(true);
        m_LoadingText.enabled = true;
        SingltonBase<DHGlobal>.Instance.PlayerLists.Clear();

        if (m_DHBossRaidLoadText == null)
        {
            m_DHBossRaidLoadText = m_objBossRaid.GetComponent<DHBossRaidLoadText>();     
        }
        
        // MakeClientData adds to the list cleared above, so entries from an earlier opening do not
        // stay in it.
        StartCoroutine("OnSendDataToServerBossRaid");

        if (m_BossRaidLobby == null)
        {
            m_BossRaidLobby = m_objBossRaid.GetComponent<DHBossRaidLobbyManager>();    
        }
        // Hides the loading visuals after 1.5 seconds, whether or not the rows have been built.
        Invoke("OnStop", 1.5f);
    }

    private void MakeClientData()
    {
        ObscuredInt i_MyLevel = (ObscuredInt)ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        int iMaxCapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
        int iLevelTable = DHUtilityItem.GetChapterLevel(iMaxCapter);
        // Random.Range with ints excludes the upper bound. With a table level of 40 the average
        // falls in 21..139.
        int iEverage = Random.Range(1 + (iLevelTable / 2), 100 + iLevelTable);

        Debug.Log("addLevel:" + iLevelTable);
        Debug.Log("Everage:" + iEverage);

        // Equipment levels lie within 50 of the average. For example, an average of 30 gives nmin
        // -20, which is replaced by a random 1..9, and nmax 80.
        int nmin = iEverage - 50;
        if (nmin < 0)
            nmin = Random.Range(1, 10);
        
        int nmax = iEverage + 50;
        // When the upper bound is above 900 it is replaced by a random value from 800 to 899.
        if (nmax > 900)
            nmax = Random.Range(800, 900);

        // Player levels run from six below the own level to one above it, with the upper bound
        // excluded. With level 10 the range is 4..11, so results are 4..10, and the cap of 40
        // keeps results at 39 or less.
        int nMyMinLevel = (int)i_MyLevel - 6;
        if (nMyMinLevel < 0)
            nMyMinLevel = 1;

        int nMyMaxlevel = (int)i_MyLevel + 1;
        if (nMyMaxlevel > 40)
            nMyMaxlevel = 40;


        Debug.Log("min>>>>>>>" + nmin);
        Debug.Log("max>>>>>>>" + nmax);

        PLAYER_LIST[] player_list = new PLAYER_LIST[10];
        for (int p = 0; p < 10; p++)
        {
            player_list[p] = new PLAYER_LIST();
            player_list[p].PlayerLv = Random.Range(nMyMinLevel, nMyMaxlevel);
            player_list[p].HelmetLV = Random.Range(nmin, nmax);
            player_list[p].ShoulderLV = Random.Range(nmin, nmax);
            player_list[p].FootLV = Random.Range(nmin, nmax);
            player_list[p].WPLV = Random.Range(nmin, nmax);
            player_list[p].ShieldLV = Random.Range(nmin, nmax);
            player_list[p].ArmorLV = Random.Range(nmin, nmax);
            // Index into ClientNameTable, 1..99, read below for entries that are not from server
            // data.
            player_list[p].playrname = Random.Range(1, 100);
            SingltonBase<DHGlobal>.Instance.PlayerLists.Add(player_list[p]);
            // The position IndexOf reports for the entry just added becomes its index, which is
            // later handed to the row.
            int inde = SingltonBase<DHGlobal>.Instance.PlayerLists.IndexOf(player_list[p]);
            player_list[p].index = inde;
        }

        // Counts every entry in the shared list, not only the ten added here.
        int iCount = SingltonBase<DHGlobal>.Instance.PlayerLists.Count;

        m_uilableListCount.text = "(" + iCount.ToString() + ")";

        for (int i = 0; i < iCount; ++i)
        {
            int iHelmetLv = SingltonBase<DHGlobal>.Instance.PlayerLists[i].HelmetLV;
            int grade = 1;
            string uiName = null;
            string name = null;

            // A helmet level of 0 takes its grade from helmet row 1 and shows "NONE" as the face
            // sprite.
            if (iHelmetLv == 0)
            {
                grade = (int)System.Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemHelmet[1].strGrade);
            }
            else
            {
                // Enum.Parse throws if the grade string is not an eItemClass name.
                grade = (int)System.Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[i].HelmetLV].strGrade);
            }
            if (iHelmetLv == 0)
            {
                uiName = "NONE";
            }
            else
            {
                uiName = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[i].HelmetLV].strUIName;
            }
            // Entries flagged as server data keep their stored name, and the others look up their
            // generated name index.
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[i].bFromServerData)
            {
                name = SingltonBase<DHGlobal>.Instance.PlayerLists[i].strPlayerName;
            }
            else
            {
                name = DHGlobal.s_ScriptCSVPool.ClientNameTable[SingltonBase<DHGlobal>.Instance.PlayerLists[i].playrname].name;
            }
            // Levels of 0 or below are raised to 1 in the shared entry before display. An own
            // level of 6 gives a minimum of 0, so a 0 can be drawn.
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[i].PlayerLv <= 0)
            {
                SingltonBase<DHGlobal>.Instance.PlayerLists[i].PlayerLv = 1;
            }
            
            // Play time is a random 10..999 seconds, shown as minutes:seconds by OnShowList.
            OnShowList(uiName, SingltonBase<DHGlobal>.Instance.PlayerLists[i].PlayerLv, name, Random.Range(10, 1000), DHReInforce.GetSprClassName((eItemClass)grade, false), SingltonBase<DHGlobal>.Instance.PlayerLists[i].bSelected, SingltonBase<DHGlobal>.Instance.PlayerLists[i].index);
        }
    }

    /// <summary>
    /// Reads the temporary AI player count from the DHBossRaidSlot on the left list.
    /// </summary>
    public int OnSlotCount()
    {
        int PlayerCount = m_LeftList.GetComponent<DHBossRaidSlot>().GetTemp_PlayerAICount();
        return PlayerCount;
    }
    IEnumerator OnSendDataToServerBossRaid()
    {
        // Wait until the end of Unity frame
        yield return new WaitForEndOfFrame();
        // ReceiveData waits for another end of frame of its own before calling MakeClientData.
        StartCoroutine("ReceiveData");
    }

    IEnumerator ReceiveData()
    {
        yield return new WaitForEndOfFrame();
        MakeClientData();
    }

    void Fade(UISprite m_InSprite)
    {
        // The alpha applied is the one computed on the previous call. Because ft grows by twice
        // the frame time, each fade takes about half a second.
        m_InSprite.alpha = fAlpha;
        
        if (bOrder == true)
        {
            fAlpha = Mathf.Lerp(1.0f, 0, ft += Time.deltaTime * 2.0f);

            // At 0.1 seconds per frame, ft goes 0.2, 0.4 and so on up to 1.0, after which the
            // direction flips and ft restarts.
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

    void LateUpdate()
    {
        elapsedTime += Time.deltaTime;
        // The spinner animates during the first waitTime seconds, and after that for as long as
        // isDownload is false.
        if (elapsedTime <= waitTime || !isDownload)
        {
            fLoadingCircle -= 450 * Time.deltaTime;

            m_sprLoagding.transform.rotation = Quaternion.Euler(0, 0, fLoadingCircle);

            // The background turns the other way at 0.8 of the spinner's speed.
            m_sprBGLoading.transform.rotation = Quaternion.Euler(0, 0, -fLoadingCircle * 0.8f);
            if (fLoadingCircle < 0)
            {
                fLoadingCircle = 360;
            }
            Fade(m_LoadingText);
        }
    }

    void OnStop()
    {
        m_sprBGLoading.SetActive(false);
        m_sprLoagding.SetActive(false);
        m_LoadingText.enabled = false;
    }

    void OnShowList(string strPhoto, int playerLv, string name, int playtime, string w,bool InSelected, int index)
    {
        GameObject newGrid = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/BossRaidElement"), Vector3.zero, Quaternion.identity);
        // Minutes and seconds have no zero padding, so 125 seconds shows as "2:5".
        int iMinute = playtime / 60;
        int isecond = playtime % 60;
        newGrid.GetComponent<DHBossRaidRank>().m_sprFace.spriteName = strPhoto;
        newGrid.GetComponent<DHBossRaidRank>().uilabelNo.text = playerLv.ToString();
        newGrid.GetComponent<DHBossRaidRank>().uiLabelName.text = name.ToString();
        newGrid.GetComponent<DHBossRaidRank>().m_ColorOfLvBG.spriteName = w;
        newGrid.GetComponent<DHBossRaidRank>().uiUpdateDate.text = iMinute + ":" + isecond;
        newGrid.GetComponent<DHBossRaidRank>().m_sprCheckBox.enabled = InSelected;
        newGrid.GetComponent<DHBossRaidRank>().index = index;
        newGrid.GetComponent<DHBossRaidRank>().uiJoinParty.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.JOIN_PARTY);
        // Reparenting keeps the world transform, so scale, position and rotation are reset to the
        // grid's local space afterwards.
        newGrid.transform.parent = m_grid.transform;
        newGrid.transform.localScale = Vector3.one;
        newGrid.transform.localPosition = Vector3.zero;
        newGrid.transform.localRotation = Quaternion.identity;
        newGrid.layer = m_grid.transform.parent.gameObject.layer;
        // repositionNow makes the grid lay out its children again, and ResetPosition moves the
        // scroll view back to its start.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }

    public override void OnReceiveDataFromServer(string w, string face,string strNo,string strName,string strKillCount,string strPlayTime, string strCurrentTime)
    {
        GameObject newGrid = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/InfiteRankElement"), Vector3.zero, Quaternion.identity);
        // int.Parse throws if the play time is not a whole number. The value is in seconds and is
        // shown as minutes:seconds.
        int playtime = int.Parse(strPlayTime);
        int iMinute = playtime/ 60; 
        int iSeconde = playtime % 60;
        // Row fields are set through the DHRankListBase component, while the join label comes from
        // a DHBossRaidRank component on the same object.
        newGrid.GetComponent<DHRankListBase>().m_sprFace.spriteName = face;
        newGrid.GetComponent<DHRankListBase>().m_ColorOfLvBG.spriteName = w;
        newGrid.GetComponent<DHRankListBase>().uilabelNo.text = strNo;
        newGrid.GetComponent<DHRankListBase>().uiLabelName.text = strName;
        newGrid.GetComponent<DHRankListBase>().uiKillCount.text = strKillCount;
        newGrid.GetComponent<DHRankListBase>().uiPlayTime.text = iMinute +":" + iSeconde;
        newGrid.GetComponent<DHRankListBase>().uiUpdateDate.text = strCurrentTime;
        newGrid.GetComponent<DHBossRaidRank>().uiJoinParty.text = m_DHBossRaidLoadText.GetList(eBossRaidtxt.JOIN_PARTY); // 참여할래
        newGrid.transform.parent = m_grid.transform;
        newGrid.transform.localScale = Vector3.one;
        newGrid.transform.localPosition = Vector3.zero;
        newGrid.transform.localRotation = Quaternion.identity;
        newGrid.layer = m_grid.transform.parent.gameObject.layer;
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
