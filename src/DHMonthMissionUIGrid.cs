/*
 * Shows five mission rows, for mission table indices 9 to 13, each with its saved progress,
 * completion stamp, title and reward. OnSetUIGridList refreshes the current player index before
 * building, so the saved keys read belong to the active player. Grid, scroll view and text source
 * come from DHUIGridBase, and Sub_Initialize fills the text source from m_objInventoryManager when
 * it is missing.
 */
using System;
using UnityEngine;

public class DHMonthMissionUIGrid : DHUIGridBase
{
	/// <summary>
	/// Read once at construction and read again on each list build, since the current player can
	/// change between builds.
	/// </summary>
	private int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
	protected override void Sub_Initialize()
	{
		if (this.m_BWMissionLoadText == null)
		{
			this.m_BWMissionLoadText = this.m_objInventoryManager.GetComponent<BWMissionLoadText>();
		}
	}
	public override void OnSetUIGridList()
	{
		this.PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		// Inclusive range: indices 9, 10, 11, 12 and 13, each used both as the mission table index
		// and, cast, as the eMISSION_NAME for the title.
		for (int i = 9; i <= 13; i++)
		{
			this.OnShowLIstOfMission(i);
		}
	}
    public override void OnShowLIstOfMission(int index)
    {
        UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity) as UnityEngine.GameObject;
        BWMissionItem component = gameObject.GetComponent<BWMissionItem>();
        // Progress is saved per mission and player under a key such as ms_all_9_0 for index 9 and
        // player 0, reading 0 when absent; reaching totalCount shows the on stamp.
        if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + this.PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            component.m_sprStamp.spriteName = "stamp_01";
        }
        else
        {
            component.m_sprStamp.spriteName = "StampOff";
        }
        // The count shown is capped at totalCount: with a total of 10, a saved 12 shows
        // Reward(10/10) and a saved 4 shows Reward(4/10).
        int Count = 0;
        if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + this.PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
        {
            Count = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
        }
        else
        {
            Count = TPlayerPrefs.GetInt("ms_all_" + index + "_" + this.PlayerIndex, 0);
        }
        if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
        {
            component.m_uilabelReward.text = string.Concat(new object[]
			{
				"보상(",
				Count,
				"/",
				DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount,
				")"
			});
        }
        else
        {
            component.m_uilabelReward.text = string.Concat(new object[]
			{
				"Reward(",
				Count,
				"/",
				DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount,
				")"
			});
        }
        component.m_uilabelMission.text = this.m_BWMissionLoadText.GetList((eMISSION_NAME)index);
        // The first positive reward field in the order gold, gem, S weapon, S armor, crack picks
        // the icon and value; if none is positive, the prefab's icon and value stay as they are.
        if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold > 0)
        {
            component.m_sprRewardType.spriteName = "gold";
            component.m_sprRewardType.color = new Color(1f, 1f, 1f, 1f);
            component.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem > 0)
        {
            component.m_sprRewardType.spriteName = "zem";
            component.m_sprRewardType.color = new Color(1f, 1f, 1f, 1f);
            component.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s > 0)
        {
            component.m_sprRewardType.spriteName = "button_weapon";
            component.m_sprRewardType.color = new Color(1f, 0f, 1f, 1f);
            // The icon gets a magenta tint, and NGUI colour codes make the S grade magenta and the
            // rest of the label white.
            component.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s > 0)
        {
            component.m_sprRewardType.spriteName = "iven";
            component.m_sprRewardType.color = new Color(1f, 0f, 1f, 1f);
            component.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
        }
        else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster > 0)
        {
            component.m_sprRewardType.spriteName = "piece_stone";
            component.m_sprRewardType.color = new Color(1f, 1f, 1f, 1f);
            component.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();
        }
        gameObject.transform.parent = m_grid.transform;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localRotation = Quaternion.identity;
        gameObject.layer = this.m_grid.transform.parent.gameObject.layer;
        // The grid lays out its children again on its next update, which places the new row.
        this.m_grid.repositionNow = true;
        this.m_PanelDragger.ResetPosition();
    }
}
