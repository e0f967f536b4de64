/*
 * Fills an NGUI grid with one row per mailbox entry of the current player, showing the reward
 * icon, amount, title and the days and hours left. Each enable takes one time snapshot and walks
 * the player's list in the DHGlobal singleton, sending daily rewards to OnSendDataPoint2 and all
 * others to OnSendDataPoint. Both builders remove entries whose time has run out from that shared
 * list instead of showing them, so opening the mailbox also prunes it. Disabling clears the rows,
 * and OnReFreshUIGirdBase clears and rebuilds them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DHMailBoxUIGrid : MonoBehaviour
{
	/// <summary>
	/// Its BWMissionLoadText supplies the titles OnSendDataPoint shows, and it is read again on
	/// every enable.
	/// </summary>
	public GameObject m_objUIManager;
	private BWMissionLoadText m_BWMissionLoadText;
	public string[] m_PushGiftMsg;
	public UIGrid m_grid;
	protected UIScrollView m_PanelDragger;
	/// <summary>
	/// Snapshot in seconds taken before any row is built, so every row is measured against the same
	/// moment.
	/// </summary>
	private int iCurrentTotalTime;
	private bool m_bFirstTime;

	/// <summary>
	/// The grid is on this object and the scroll view on its parent; both builders fetch either one
	/// again if it is still null.
	/// </summary>
	private void Start()
	{
		this.m_grid = base.transform.GetComponent<UIGrid>();
		this.m_PanelDragger = base.transform.parent.GetComponent<UIScrollView>();
	}
	private void OnEnable()
	{
		this.m_BWMissionLoadText = this.m_objUIManager.GetComponent<BWMissionLoadText>();
		this.OnSetUIGridList();
	}
	/// <summary>
	/// Clearing on disable keeps the next enable from adding a second set of rows.
	/// </summary>
	private void OnDisable()
	{
		this.ClearGrid();
		this.m_bFirstTime = false;
	}
	private void OnDestroy()
	{
	}
	public void Initialze()
	{
		if (this.m_bFirstTime)
		{
			return;
		}
		this.m_bFirstTime = true;
	}
	public void OnSetUIGridList()
	{
		// DateTime.Now is already local and ToLocalTime leaves it as is, while the constructed
		// date has Unspecified kind, so ToLocalTime treats it as UTC and shifts it by the local
		// offset before the difference is taken. The whole seconds are then compared with each
		// entry's iStartTime.
		DateTime now = DateTime.Now;
		DateTime dateTime = new DateTime(2015, 1, 1, 0, 0, 0, 0);
		TimeSpan timeSpan = now.ToLocalTime() - dateTime.ToLocalTime();
		int totalSeconds = (int)timeSpan.TotalSeconds;
		this.iCurrentTotalTime = totalSeconds;
		int i = (int)DHGlobal.g_CurrentPlayerIndex;
		// A copy is walked because the builders remove expired entries from the original list, and
		// changing a List during its own foreach throws.
		foreach (MailBox_Element current in new List<MailBox_Element>(SingltonBase<DHGlobal>.Instance.g_MailBoxList[i].g_MailBoxElementList))
		{
			if (current.m_bRewardFromEveryDay)
			{
				this.OnSendDataPoint2(current);
			}
			else
			{
				this.OnSendDataPoint(current);
			}
		}
	}
	/// <summary>
	/// Destroys every row under the grid, resets the scroll view and lays out grid and panel again.
	/// With no grid it does nothing and returns false, which OnReFreshUIGirdBase uses to skip the
	/// rebuild.
	/// </summary>
	public bool ClearGrid()
	{
		if (this.m_grid == null)
		{
			return false;
		}
		foreach (Transform transform in this.m_grid.transform)
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
		this.m_PanelDragger.ResetPosition();
		this.m_grid.transform.GetComponent<UIGrid>().Reposition();
		this.m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
		return true;
	}
    /// <summary>
    /// Builds a row for a daily reward. An entry whose iStartTime is at or before the snapshot is
    /// removed from the player's list and gets no row. The entry's own message is then replaced by
    /// a fixed title in either language.
    /// </summary>
    private void OnSendDataPoint2(MailBox_Element InPostItem)
    {
        int iLeftSeconds = InPostItem.iStartTime - this.iCurrentTotalTime;
        if (iLeftSeconds <= 0)
        {
            SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Remove(InPostItem);
            return;
        }
        UnityEngine.GameObject postItem = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PostItem"), Vector3.zero, Quaternion.identity) as UnityEngine.GameObject;
        postItem.GetComponent<DHPostItem>().m_uimsgContext.text = InPostItem.Msg;
        // Whole days and whole hours left; the hour figure is then cut to what is left after the
        // days.
        int iLeftDays = iLeftSeconds / 3600 / 24;
        int iLeftHours = iLeftSeconds / 3600;
        // With two or more days left the hours beyond the whole days are shown, e.g. 200000 s
        // gives 2 days 7 hours.
        if (iLeftDays >= 2)
        {
            iLeftHours -= iLeftDays * 24;
        }
        else if (iLeftDays == 1)
        {
            // With exactly one day left, 24 is taken off: 90000 s is 25 hours, shown as 1 day 1
            // hour. Under a day nothing is taken off, so 7200 s shows 0 days 2 hours.
            iLeftHours -= 24;
        }
        // The language set in DHGlobal picks Korean or English for the time left and the title.
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            postItem.GetComponent<DHPostItem>().m_uiRestTimeShow.text = string.Concat(new object[]
			{
				iLeftDays,
				"일",
				iLeftHours,
				"시간 이 남아 있습니다."
			});
            postItem.GetComponent<DHPostItem>().m_uimsgContext.text = "출석 체크 보상";


        }
        else
        {
            postItem.GetComponent<DHPostItem>().m_uiRestTimeShow.text = "Leave" + iLeftDays + "Day" + iLeftHours + "Hours.";
            postItem.GetComponent<DHPostItem>().m_uimsgContext.text = "Reward for Join Game";
        }
        postItem.GetComponent<DHPostItem>().m_GiftImg.spriteName = DHPostOfficeUtil.GetSprName(InPostItem.RewardType);
        postItem.GetComponent<DHPostItem>().m_uiValue.text = InPostItem.iVlaue.ToString();
        postItem.GetComponent<DHPostItem>().m_Button.GetComponent<LVUIEventListener>().m_OnClickParam = InPostItem.MissionName.ToString();
        postItem.transform.parent = this.m_grid.transform;
        postItem.transform.localScale = Vector3.one;
        postItem.transform.localPosition = Vector3.zero;
        postItem.transform.localRotation = Quaternion.identity;
        postItem.layer = this.m_grid.transform.parent.gameObject.layer;
        if (this.m_grid == null)
        {
            this.m_grid = base.transform.GetComponent<UIGrid>();
        }
        if (this.m_PanelDragger == null)
        {
            this.m_PanelDragger = base.transform.parent.GetComponent<UIScrollView>();
        }
        // repositionNow makes the NGUI grid lay out its children on its next update, which places
        // the new row; the scroll view then goes back to its start.
        this.m_grid.repositionNow = true;
        this.m_PanelDragger.ResetPosition();
    }
    /// <summary>
    /// Builds a row for an entry that is not a daily reward, with the same expiry removal and day
    /// and hour split as OnSendDataPoint2, but its title comes from BWMissionLoadText.
    /// </summary>
    protected void OnSendDataPoint(MailBox_Element InPostItem)
    {
        int iLeftSeconds = InPostItem.iStartTime - this.iCurrentTotalTime;
        if (iLeftSeconds <= 0)
        {
            SingltonBase<DHGlobal>.Instance.g_MailBoxList[(int)DHGlobal.g_CurrentPlayerIndex].g_MailBoxElementList.Remove(InPostItem);
            return;
        }
        UnityEngine.GameObject postItem = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PostItem"), Vector3.zero, Quaternion.identity) as UnityEngine.GameObject;
        postItem.GetComponent<DHPostItem>().m_uimsgContext.text = InPostItem.Msg;
        int iLeftDays = iLeftSeconds / 3600 / 24;
        int iLeftHours = iLeftSeconds / 3600;
        if (iLeftDays >= 2)
        {
            iLeftHours -= iLeftDays * 24;
        }
        else if (iLeftDays == 1)
        {
            iLeftHours -= 24;
        }
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            postItem.GetComponent<DHPostItem>().m_uiRestTimeShow.text = string.Concat(new object[]
			{
				iLeftDays,
				"일",
				iLeftHours,
				"시간 이 남아 있습니다."
			});
            // Mission names above 149 are not looked up by themselves: EVENT_WP_CHAPTER_1_CLEAR
            // keeps its own text and any other value uses the EQUIPMENT_ARRIVE text.
            if ((int)InPostItem.MissionName > 149)
            {
                if (InPostItem.MissionName == eMISSION_NAME.EVENT_WP_CHAPTER_1_CLEAR)
                {
                    postItem.GetComponent<DHPostItem>().m_uimsgContext.text = this.m_BWMissionLoadText.GetList(eMISSION_NAME.EVENT_WP_CHAPTER_1_CLEAR);
                }
                else
                {
                    postItem.GetComponent<DHPostItem>().m_uimsgContext.text = this.m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
                }
            }
            else
            {
                postItem.GetComponent<DHPostItem>().m_uimsgContext.text = this.m_BWMissionLoadText.GetList(InPostItem.MissionName);
            }
        }
        else
        {
            postItem.GetComponent<DHPostItem>().m_uiRestTimeShow.text = "Leave" + iLeftDays + "Day" + iLeftHours + "Hours.";
            if ((int)InPostItem.MissionName > 149)
            {
                if (InPostItem.MissionName == eMISSION_NAME.EVENT_WP_CHAPTER_1_CLEAR)
                {
                    postItem.GetComponent<DHPostItem>().m_uimsgContext.text = this.m_BWMissionLoadText.GetList(eMISSION_NAME.EVENT_WP_CHAPTER_1_CLEAR);
                }
                else
                {
                    postItem.GetComponent<DHPostItem>().m_uimsgContext.text = this.m_BWMissionLoadText.GetList(eMISSION_NAME.EQUIPMENT_ARRIVE);
                }
            }
            else
            {
                postItem.GetComponent<DHPostItem>().m_uimsgContext.text = this.m_BWMissionLoadText.GetList(InPostItem.MissionName);
            }
        }
        postItem.GetComponent<DHPostItem>().m_GiftImg.spriteName = DHPostOfficeUtil.GetSprName(InPostItem.RewardType);
        postItem.GetComponent<DHPostItem>().m_uiValue.text = InPostItem.iVlaue.ToString();
        postItem.GetComponent<DHPostItem>().m_Button.GetComponent<LVUIEventListener>().m_OnClickParam = InPostItem.MissionName.ToString();
        postItem.transform.parent = this.m_grid.transform;
        postItem.transform.localScale = Vector3.one;
        postItem.transform.localPosition = Vector3.zero;
        postItem.transform.localRotation = Quaternion.identity;
        postItem.layer = this.m_grid.transform.parent.gameObject.layer;
        if (this.m_grid == null)
        {
            this.m_grid = base.transform.GetComponent<UIGrid>();
        }
        if (this.m_PanelDragger == null)
        {
            this.m_PanelDragger = base.transform.parent.GetComponent<UIScrollView>();
        }
        this.m_grid.repositionNow = true;
        this.m_PanelDragger.ResetPosition();
    }
	/// <summary>
	/// Rebuilding takes a new time snapshot, so the time left and expiry removal are brought up to
	/// date.
	/// </summary>
	public void OnReFreshUIGirdBase()
	{
		if (this.ClearGrid())
		{
			this.OnSetUIGridList();
		}
	}
}
