/*
 * Fills a scrollable mission grid with one row for each mission table index from 126 through 139,
 * for the current player. Each row is built from a prefab and gets a stamp showing whether the
 * saved progress count has reached the table's total, a progress label capped at that total, the
 * mission name, and an icon and value for one reward. The row is then put under the grid, and the
 * grid and drag panel are refreshed. Rows read their names through m_BWMissionLoadText, which
 * Sub_Initialize looks up, so that must run before any row is shown.
 */
using UnityEngine;
using DungeonDLL;
public class DHAchieveMissionUIGrid7 : DHUIGridBase
{
	/// <summary>
	/// Set when the object is constructed, so it can be stale by the time the list is built.
	/// </summary>
	private int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
	protected override void Sub_Initialize ()
	{
		if(m_BWMissionLoadText == null)
		{
			m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText>();
		}
	}

	public override void OnSetUIGridList ()
	{
		// Read again here so the progress keys below use the player who is current when the list
		// is built.
		PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		// The bound is inclusive, so this makes 14 rows, one for each index from 126 to 139.
		for(int tmpIndex = 126; tmpIndex <= 139; tmpIndex++)
		{
			OnShowLIstOfMission(tmpIndex);
		}
	}

	public override void OnShowLIstOfMission (int index)
	{
		Transform preSubMenu = ((GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity)).transform;
		
		BWMissionItem ct = preSubMenu.GetComponent<BWMissionItem>();
		// The key joins the mission index and player index, for example "ms_all_126_0". A missing
		// key counts as 0, so the stamp stays off.
		if(TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
			ct.m_sprStamp.spriteName = "stamp_01";
		else
			ct.m_sprStamp.spriteName = "StampOff";
		
		// Caps the shown count at the total. A saved 12 against a total of 10 shows 10/10, and a
		// saved 3 shows 3/10.
		int nTap = 0;
		if(TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
			nTap = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;
		else
			nTap = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
		
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
		{ ct.m_uilabelReward.text = "보상" + "(" + nTap + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";}
		else
		{ ct.m_uilabelReward.text = "Reward" + "(" + nTap + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";}
		
		// The index is cast straight to eMISSION_NAME, so the enum values must line up with the
		// table indices.
		ct.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index); 
		
		// Only the first positive reward is shown, checked in this order: gold, gem, S weapon, S
		// armor, crack. If none is positive, the icon and value label keep their prefab values.
		if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold > 0)
		{
			ct.m_sprRewardType.spriteName = DHPostOfficeUtil.GetSprName(ePostRewardType.GOLD);
			ct.m_sprRewardType.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			ct.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem > 0)
		{
			ct.m_sprRewardType.spriteName = "zem";
			ct.m_sprRewardType.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			ct.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s > 0)
		{
			ct.m_sprRewardType.spriteName = "button_weapon";
			// The bracketed hex codes are NGUI colour tags that colour "S" magenta and the rest
			// white, and they match the magenta icon tint.
			ct.m_sprRewardType.color = new Color(1.0f, 0.0f, 1.0f, 1.0f);
			ct.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s > 0)
		{
			ct.m_sprRewardType.spriteName = "iven";
			ct.m_sprRewardType.color = new Color(1.0f, 0.0f, 1.0f, 1.0f);
			ct.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
		}
		else if(DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster > 0)
		{
			ct.m_sprRewardType.spriteName = "piece_stone";
			ct.m_sprRewardType.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			ct.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();
		}
		
		// The row was created at the world origin, so it is reparented and its local transform
		// reset to sit correctly in the grid. It also takes the layer of the grid's parent so the
		// same UI camera draws it.
		preSubMenu.parent = m_grid.transform;
		preSubMenu.localScale = Vector3.one;
		preSubMenu.localPosition = Vector3.zero;
		preSubMenu.localRotation = Quaternion.identity;
		preSubMenu.gameObject.layer = m_grid.transform.parent.gameObject.layer;
		
		// repositionNow asks the grid to lay out its children again. ResetPosition moves the
		// scroll view back to its start.
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}
}
