/*
 * Fills a scrolling NGUI grid with up to 100 world-rank rows read from TPlayerPrefs keys indexed
 * by row number. Start registers four LVEventListener events and opens the all-time board. Each
 * board event clears the grid, asks DHGlobal to load that score period and then runs
 * OnLoadingRank. That coroutine spins a loading sprite until DHGlobal reports g_LoadingRankDone or
 * three seconds pass. It then clears the grid again, makes sure m_grid and m_PanelDragger are set,
 * builds the rows and finally refreshes the player's own rank through GMyRank.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

/// <summary>
/// DH: 랭크에 대한 UI 그룹을 만든다......
/// </summary>
public class DHGPGUIGrid : MonoBehaviour
{
    /// <summary>
    /// Parent of the row objects. When it is null, ClearGrid removes this object's own children
    /// instead, and Initialze looks it up on this transform.
    /// </summary>
    public UIGrid m_grid;
    public UIScrollView m_PanelDragger;
    public UISprite m_LoadingBar;
   

    public GameObject m_objMyRank;

    public delegate void eIDDelegate(GameObject go,eID IneID);
    public eIDDelegate OnEventSound;

    /// <summary>
    /// Overwritten by each OnSendDataPoint call, so after a full build it shows only the last row's
    /// values.
    /// </summary>
    public UILabel DebugUI;
    
    //그리드 리셉시
    public bool ClearGrid()
    {
        // Without a grid, this destroys this object's direct children and returns false. Otherwise
        // it empties the grid, snaps the scroll view back, re-lays out the grid and the parent
        // UIPanel, and returns true. That path needs m_PanelDragger set and a UIPanel on the
        // parent.
        if (m_grid == null)
        {
            foreach (Transform item in transform)
            {
                Destroy(item.gameObject);
            }
            return false;
        }

        foreach (Transform item in this.m_grid.transform)
        {
            Destroy(item.gameObject);
        }

        m_PanelDragger.ResetPosition();
        m_grid.Reposition();
        transform.parent.GetComponent<UIPanel>().Refresh();
        return true;
    }

	/// <summary>
	/// Looks up m_grid and m_PanelDragger only when they were not assigned in the inspector.
	/// OnLoadingRank calls this before building rows because OnSendDataPoint uses both references.
	/// </summary>
	public void Initialze()
	{
		if (m_grid == null)
		{
			m_grid = transform.GetComponent<UIGrid>();
		}

		if(m_PanelDragger == null)
		{
			m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
		}
	}

    /// <summary>
    /// 그리드에 랭크 엘리먼트를 채운다.
    /// </summary>
    public void OnSetUIGridList()
    {
        // The row count comes from the stored RankMax, clamped to 1..100. A missing or zero value
        // still yields one row, and 250 becomes 100.
        int iCount = TPlayerPrefs.GetInt("RankMax", 0);
        if (iCount <= 0)
            iCount = 1;

        if (iCount > 100 )
            iCount = 100;

        for (int i = 0; i < iCount; i++)
        {
            OnSendDataPoint( i);
        }

        
    }

    /// <summary>
    /// Builds one WorldRankElement row from the Rank_, RankName_ and RankScore_ keys for this
    /// index, chooses its face image, then parents it under m_grid.
    /// </summary>
    public void OnSendDataPoint( int index)
    {
        GameObject gameoj = null;

        string strScore = TPlayerPrefs.GetLong("RankScore_" + index, 0).ToString();

        gameoj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/WorldRankElement"), Vector3.zero, Quaternion.identity);

        gameoj.GetComponent<DHElelementGPG>().m_uiRank.text = TPlayerPrefs.GetInt("Rank_"+ index).ToString();
        gameoj.GetComponent<DHElelementGPG>().m_uiName.text = TPlayerPrefs.GetString("RankName_"+ index);
        gameoj.GetComponent<DHElelementGPG>().m_uiScore.text = strScore;

        DebugUI.text = "num:" + index + "RankScore:" + strScore
                                      + "rank:" + TPlayerPrefs.GetInt("Rank_"+ index)
                                      + "RankName_:" + TPlayerPrefs.GetString("RankName_"+ index)
                                      + "score:" + strScore +"\n";

        // When DHGlobal holds a photo list, it must have an entry for every index up to RankMax-1.
        // A non-null photo replaces the face sprite. Otherwise the sprite name is chosen by the
        // same three-way rule used when no list exists.
        if (SingltonBase<DHGlobal>.Instance.g_UIPhoto != null)
        {

          
            if (SingltonBase<DHGlobal>.Instance.g_UIPhoto[index] != null)
            {
                gameoj.GetComponent<DHElelementGPG>().m_sprFace.enabled = false;
                gameoj.GetComponent<DHElelementGPG>().m_imgPhoto.mainTexture = SingltonBase<DHGlobal>.Instance.g_UIPhoto[index];
            }
            else
            {
                gameoj.GetComponent<DHElelementGPG>().m_imgPhoto.enabled = false;

                // A row flagged as the player's own uses W_HM_ItemName directly. If that name is
                // empty or "0", the row shows NONE. Otherwise the sprite is helmet_ plus the
                // score's last two digits.
                if (TPlayerPrefs.GetBool("ThisIndexIsMe_" + index))
                    gameoj.GetComponent<DHElelementGPG>().m_sprFace.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", "");

                else if (TPlayerPrefs.GetString("W_HM_ItemName", "") == "0" ||  
			     string.IsNullOrEmpty( TPlayerPrefs.GetString("W_HM_ItemName", "")))

		   gameoj.GetComponent<DHElelementGPG>().m_sprFace.spriteName  = "NONE";
			

                else
                {
                    //끝줄짜루기
                    string strRankscore = strScore.Substring(Mathf.Max(0, strScore.Length - 2));
                    // Mathf.Max keeps Substring in range for one-digit scores. A score of 1234
                    // gives helmet_34, and a score of 7 gives helmet_7.
                    gameoj.GetComponent<DHElelementGPG>().m_sprFace.spriteName = "helmet_" + strRankscore;
                }
            }
        }
        else
        {
            if (TPlayerPrefs.GetBool("ThisIndexIsMe_"+ index))
                gameoj.GetComponent<DHElelementGPG>().m_sprFace.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", "");

            else if(TPlayerPrefs.GetString("W_HM_ItemName", "") == "0" ||  //없을경우: ( 0.아바타가 없을경우 / 1. 샵뷰에서 빈곳을 누른 경우 )에는 " NONE " 처리한다.
			string.IsNullOrEmpty(TPlayerPrefs.GetString("W_HM_ItemName", "")))
		    gameoj.GetComponent<DHElelementGPG>().m_sprFace.spriteName  = "NONE";
			
            else
            {
                //끝줄짜루기
                string strRankscore = strScore.Substring(Mathf.Max(0, strScore.Length - 2)); 
                gameoj.GetComponent<DHElelementGPG>().m_sprFace.spriteName = "helmet_" + strRankscore;
                
            }
        }
        
        // The local transform is reset after parenting so the row takes the grid's scale and
        // origin. It also takes the layer of the grid's parent.
        gameoj.transform.parent = m_grid.transform;
        gameoj.transform.localScale = Vector3.one;
        gameoj.transform.localPosition = Vector3.zero;
        gameoj.transform.localRotation = Quaternion.identity;
        gameoj.layer = m_grid.transform.parent.gameObject.layer;
        // repositionNow defers layout to the grid's next update, so rows added in one loop are
        // laid out together.
        m_grid.repositionNow = true;

        m_PanelDragger.ResetPosition();

        return ;
    }

    /// <summary>
    /// Mirrors the four registrations made in Start.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnToday",this);
        LVEventListener.RemoveListener("OnWeekend",this);
        LVEventListener.RemoveListener("OnAllTime",this);
        LVEventListener.RemoveListener("onExitRankView", this);
    }
    
    void Start()
    {
        LVEventListener.AddListener("OnToday", this);
        LVEventListener.AddListener("OnWeekend", this);
        LVEventListener.AddListener("OnAllTime", this);
        LVEventListener.AddListener("onExitRankView", this);

        // The all-time board is shown before any button is pressed.
        OnAllTime();

        SingltonBase<DHGlobal>.Instance.OnTopLeftBannerHide();
        SingltonBase<DHGlobal>.Instance.OnBottmeLeftBannerHide();
    }
   
    /// <summary>
    /// Names DHWorldMap as the destination for the loader scene, then loads DHLoaderScene.
    /// </summary>
    void onExitRankView()
    {
        DHGlobal.m_LoadingSceneName = "DHWorldMap";
        Application.LoadLevel("DHLoaderScene");
    }

    /// <summary>
    /// OnToday, OnWeekend and OnAllTime differ only in which DHGlobal load they request.
    /// </summary>
    void OnToday()
    {
        ClearGrid();
        SingltonBase<DHGlobal>.Instance.OnShowLoadScoreDTOAY();

        StartCoroutine("OnLoadingRank");
    }
    void OnWeekend()
    {
        ClearGrid();
        SingltonBase<DHGlobal>.Instance.OnShowLoadScoreWEEK();
        StartCoroutine("OnLoadingRank");
    }
    void OnAllTime()
    {
        ClearGrid();
        SingltonBase<DHGlobal>.Instance.OnShowLoadScore();
        StartCoroutine("OnLoadingRank");
    }

    private IEnumerator OnLoadingRank()
    {
        float fLoadingCircle = 0.0f;
        m_LoadingBar.enabled = true;
        float fTime = Time.time + 3.0f;
        
        // The loop ends on whichever comes first: g_LoadingRankDone or the three-second limit.
        // Rows are built either way, from whatever values are stored at that moment.
        while (fTime - Time.time > 0.0f)
        {
            if (SingltonBase<DHGlobal>.Instance.g_LoadingRankDone)
                break;

            // Spins the sprite at 450 degrees per second. When the angle drops below zero it jumps
            // to 360, which is the same orientation.
            fLoadingCircle -= 450.0f*Time.deltaTime;
            m_LoadingBar.transform.rotation = Quaternion.Euler(0.0f, 0.0f, fLoadingCircle);

            if (fLoadingCircle < 0.0f)
                fLoadingCircle = 360.0f;

            yield return new WaitForEndOfFrame();
        }

        m_LoadingBar.enabled = false;
        
        // Destroy takes effect at the end of the frame, so the yield after this clear lets the old
        // rows go before new ones are added.
        ClearGrid();
        Initialze();
        yield return new WaitForEndOfFrame();
       

        OnSetUIGridList();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        // Two frames after the rows are built, the player's own rank panel is refreshed through
        // the GMyRank on m_objMyRank.
        m_objMyRank.GetComponent<GMyRank>().MyRank();
    }
    

}
