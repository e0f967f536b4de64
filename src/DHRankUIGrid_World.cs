/*
 * Builds the world ranking list from the global player list. Start caches the text loader from
 * m_objMainManager, the grid on this object and the scroll view on its parent, then starts
 * IeShowList. IeShowList shows the loading object until FinishLoading is set or 1.5 seconds pass.
 * If no players have arrived it waits again, and after the fourth empty wait it shows the list
 * anyway. OnShowList creates one row per player, fills in its labels and adds it to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DHRankUIGrid_World : MonoBehaviour {

    public GameObject m_objMainManager;

	#region CSV
	/// <summary>
	/// Supplies the localized column captions through GetList and must sit on m_objMainManager.
	/// </summary>
	private DHRankLoadText m_DHRankLoadText;
	#endregion	
	
	public GameObject m_Loading;
	/// <summary>
	/// Other code sets this through FinishLoading to end the loading wait before the 1.5 second
	/// limit.
	/// </summary>
	private bool m_bLoadDataFinish = false;
	/// <summary>
	/// Counts the waits that ended with an empty player list; Start resets it.
	/// </summary>
	private int iTryNetWorkTime = 0;

	public bool FinishLoading{
		get{
			return m_bLoadDataFinish;
		}
		set{
			m_bLoadDataFinish = value;
		}
	}

    public UIGrid m_grid;    

    protected UIScrollView m_PanelDragger;

	// Use this for initialization
	void Start () {

        m_DHRankLoadText = m_objMainManager.GetComponent<DHRankLoadText>();
        m_grid = transform.GetComponent<UIGrid>();
        m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
		FinishLoading = false;
		iTryNetWorkTime = 0;

		StartCoroutine( "IeShowList" );
	}

	IEnumerator IeShowList()
	{
		m_Loading.SetActive(true);
		// The deadline is 1.5 seconds from now, and the loop yields each frame until it passes or
		// FinishLoading becomes true.
		float fTime = Time.time + 1.5f;
		while(fTime - Time.time > 0f && !FinishLoading)
		{
			yield return new WaitForEndOfFrame();
		}
		
		m_Loading.SetActive(false);
		// With an empty list the counter goes 1, 2, 3 and each time restarts the wait; on the
		// fourth empty pass it passes 3 and OnShowList runs with zero rows.
		if(SingltonBase<DHGlobal>.Instance.PlayerLists.Count <= 0)
		{
			Debug.LogError("==================again ===============================");
			iTryNetWorkTime++;
			if(iTryNetWorkTime > 3)
			{
				OnShowList();
			}
			else
			{
				StartCoroutine( "IeShowList" );
			}
		}
		else
		{
			OnShowList();
		}
	}

    private void OnShowList() {

        int nCount = SingltonBase<DHGlobal>.Instance.PlayerLists.Count;
		string strWorld_Rank = "NONE";

        for (int i = 0; i < nCount; i++)
        {
            // Each row is created from the "UIGrid/RankElement" prefab and placed only after it is
            // parented below.
            UnityEngine.GameObject Item = (UnityEngine.GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/RankElement"), Vector3.zero, Quaternion.identity);
 
        		Item.GetComponent<DHWorldRankElement>().m_uiName.text = SingltonBase<DHGlobal>.Instance.PlayerLists[i].strPlayerName;
        		// The rank shown is the list position plus one, so PlayerLists must already be in
        		// rank order.
        		Item.GetComponent<DHWorldRankElement>().m_uiNum.text = (i+1).ToString();
        		Item.GetComponent<DHWorldRankElement>().m_uiLv.text = "Lv." + SingltonBase<DHGlobal>.Instance.PlayerLists[i].PlayerLv.ToString();
        		Item.GetComponent<DHWorldRankElement>().m_uiAtk.text = m_DHRankLoadText.GetList(eRankList.ATK);
        		Item.GetComponent<DHWorldRankElement>().m_uiDef.text = m_DHRankLoadText.GetList(eRankList.DEF);
                Item.GetComponent<DHWorldRankElement>().m_uiAtk_Value.text = SingltonBase<DHGlobal>.Instance.PlayerLists[i].atk_score.ToString();
                Item.GetComponent<DHWorldRankElement>().m_uiDef_Value.text = SingltonBase<DHGlobal>.Instance.PlayerLists[i].def_score.ToString();
        		Item.GetComponent<DHWorldRankElement>().m_uiVisit.text = m_DHRankLoadText.GetList(eRankList.VISIT);
				Item.GetComponent<DHWorldRankElement>().m_sprNationCode.spriteName = SingltonBase<DHGlobal>.Instance.PlayerLists[i].strNationCode;
        
		        // best_chp holds the chapter in tens and the stage in units: 23 shows as "2-3",
		        // and 7 shows as "1-7" because a chapter below 1 is raised to 1 while the stage is
		        // kept.
		        int nCapter = SingltonBase<DHGlobal>.Instance.PlayerLists[i].best_chp / 10;
				int nCapter_Stage = SingltonBase<DHGlobal>.Instance.PlayerLists[i].best_chp % 10;
		        if (nCapter <= 0)
		        {
		            nCapter = 1;
		        }
        
        		// The best time is split into minutes and seconds: 125 becomes "02 : 05".
        		int nMin = SingltonBase<DHGlobal>.Instance.PlayerLists[i].best_secondtime / 60;
        		int nSecond = SingltonBase<DHGlobal>.Instance.PlayerLists[i].best_secondtime % 60;
          
        		Item.GetComponent<DHWorldRankElement>().m_uiMaxCapter.text = m_DHRankLoadText.GetList(eRankList.CHAPTER) + "    " + nCapter + "-" + nCapter_Stage;
		        Item.GetComponent<DHWorldRankElement>().m_uiSpendTime.text = nMin.ToString("00") + " : " + nSecond.ToString("00");
        		// The visit button carries the row index as text so its click handler can find the
        		// same PlayerLists entry.
        		Item.GetComponent<DHWorldRankElement>().m_objVisit.GetComponent<LVUIEventListener>().m_OnClickParam = i.ToString();
        
        		// The row is parented first, then its local transform is reset so it takes the
        		// grid's space and scale, and it takes the layer of the grid's parent.
        		Item.transform.parent = m_grid.transform;
        		Item.transform.localScale = Vector3.one;
        		Item.transform.localPosition = Vector3.zero;
        		Item.transform.localRotation = Quaternion.identity;
        		Item.layer = m_grid.transform.parent.gameObject.layer;
        
                if (m_grid == null)
                {
                	m_grid = transform.GetComponent<UIGrid>();
                }
                if(m_PanelDragger == null)
                {
                	m_PanelDragger = transform.parent.GetComponent<UIScrollView>();
                }
        
                // Each row asks the grid to lay out its children again and moves the scroll view
                // back to its start.
                m_grid.repositionNow = true;
                m_PanelDragger.ResetPosition();
        
    }

}
	// Update is called once per frame
	public void Update () { 
    }

	void OnEnable()
	{

	}
}
