/*
 * Builds mission rows 5 to 8 from a prefab and adds them to the grid. Each row's stamp and
 * progress label compare the saved count under "ms_all_<index>_<player>" with the mission table's
 * totalCount. The reward icon comes from the first positive reward field. Sub_Initialize has to
 * resolve m_BWMissionLoadText before rows are built, because each row reads its mission name from
 * it.
 */
using UnityEngine;

public class DHWeekendMissionUIGrid: DHUIGridBase {

	/// <summary>
	/// This initializer reads the global only once, at construction; OnSetUIGridList reads it again
	/// so the keys use the current player.
	/// </summary>
	private int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
	protected override void Sub_Initialize()
	{
		if (m_BWMissionLoadText == null)
		{
			m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText>();
		}
	}
	public override void OnSetUIGridList()
	{
		PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		// Inclusive bounds give exactly four rows, for indices 5, 6, 7 and 8.
		for (int i = 5; i <= 8; i++)
		{
			OnShowLIstOfMission(i);
		}
		
	}

	public override void OnShowLIstOfMission(int index)
	{
		GameObject _item = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity);
		BWMissionItem Item = _item.GetComponent<BWMissionItem>();


		// A saved count at or above totalCount counts as done. With saved 12 and total 10, the row
		// gets "stamp_01".
		if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
		{
			Item.m_sprStamp.spriteName = "stamp_01";
		}
		else
		{
			Item.m_sprStamp.spriteName = "StampOff";
		}


		int Count = 0;
		// This clamps the shown progress to totalCount, so saved 12 of total 10 shows "(10/10)",
		// while saved 3 shows "(3/10)".
		if (TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount)
		{
			Count = DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount;

		}
		else
		{
			Count = TPlayerPrefs.GetInt("ms_all_" + index + "_" + PlayerIndex, 0);
		}
		if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
		{
			Item.m_uilabelReward.text = "보상(" + Count + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
		}
		else
		{
			Item.m_uilabelReward.text = "Reward(" + Count + "/" + DHGlobal.s_ScriptCSVPool.MissionTables[index].totalCount + ")";
		}

		Item.m_uilabelMission.text = m_BWMissionLoadText.GetList((eMISSION_NAME)index);
		// The reward fields are checked in a fixed order and the first positive one wins. If none
		// is positive, the icon and value keep the prefab's defaults.
		if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold > 0)
		{
			Item.m_sprRewardType.spriteName = "gold";
			Item.m_sprRewardType.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			Item.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gold.ToString();
		}
		else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem > 0)
		{
			Item.m_sprRewardType.spriteName = "zem";
			Item.m_sprRewardType.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			Item.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_gem.ToString();
		}
		else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s > 0)
		{
			Item.m_sprRewardType.spriteName = "button_weapon";
			Item.m_sprRewardType.color = new Color(1.0f, 0.0f, 1.0f, 1.0f);
			Item.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_wp_s.ToString();
		}
		else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s > 0)
		{
			Item.m_sprRewardType.spriteName = "iven";
			Item.m_sprRewardType.color = new Color(1.0f, 0.0f, 1.0f, 1.0f);
			Item.m_uilabelRewardValue.text = "[FF00FF]S [ffffff]Class " + DHGlobal.s_ScriptCSVPool.MissionTables[index].rd_amror_s.ToString();
		}
		else if (DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster > 0)
		{
			Item.m_sprRewardType.spriteName = "piece_stone";
			Item.m_sprRewardType.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			Item.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables[index].re_crackOfMonster.ToString();
		}

		_item.transform.parent = m_grid.transform;
		// Local transform values are reset after parenting, so the row takes on the grid's space.
		_item.transform.localScale = Vector3.one;
		_item.transform.localPosition = Vector3.zero;
		_item.transform.localRotation = Quaternion.identity;

		_item.layer = m_grid.transform.parent.gameObject.layer;

		// After each row is added, the grid is flagged for re-layout and the drag panel's position
		// is reset.
		m_grid.repositionNow = true;

		m_PanelDragger.ResetPosition();
	}

}
