/*
 * Builds daily mission rows for table indices 1 through 4 in the same way as the other mission
 * grids. The stamp and the capped "n/total" label come from the saved count for each player. Every
 * row shows a coin icon and the gold reward, and no other reward field is checked.
 * m_BWMissionLoadText from Sub_Initialize supplies the mission names.
 */
using UnityEngine;

// Day 
public class DHDayMissionUIGrid : DHUIGridBase 
{
		private int PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		protected override void Sub_Initialize ()
		{
				if (m_BWMissionLoadText == null) {
						m_BWMissionLoadText = m_objInventoryManager.GetComponent<BWMissionLoadText> ();
				}
		}
		
		public override void OnSetUIGridList ()
		{
				// Read again so the progress keys match the player who is current when the list is
				// built, not when the object was constructed.
				PlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		
				// Inclusive bounds, so this makes four rows.
				for (int tmpIndex = 1; tmpIndex <= 4; tmpIndex++) {
						OnShowLIstOfMission (tmpIndex);
				}
		}
		
		public override void OnShowLIstOfMission (int index)
		{
				Transform preSubMenu = ((GameObject)Instantiate (PNGResourceLoader.GetPrefab ("UIGrid/Item_Mission"), Vector3.zero, Quaternion.identity)).transform;
		
				BWMissionItem ct = preSubMenu.GetComponent<BWMissionItem> ();
				// The key has the form "ms_all_<index>_<player>", and a missing value counts as 0.
				if (TPlayerPrefs.GetInt ("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables [index].totalCount)
						ct.m_sprStamp.spriteName = "stamp_01";
				else
						ct.m_sprStamp.spriteName = "StampOff";
		
				// Caps the shown count at the total. With a total of 5, a saved 7 shows 5/5 and a
				// saved 2 shows 2/5.
				int nTap = 0;
				if (TPlayerPrefs.GetInt ("ms_all_" + index + "_" + PlayerIndex, 0) >= DHGlobal.s_ScriptCSVPool.MissionTables [index].totalCount)
						nTap = DHGlobal.s_ScriptCSVPool.MissionTables [index].totalCount;
				else
						nTap = TPlayerPrefs.GetInt ("ms_all_" + index + "_" + PlayerIndex, 0);
		
				if (SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE) {
						ct.m_uilabelReward.text = "보상" + "(" + nTap + "/" + DHGlobal.s_ScriptCSVPool.MissionTables [index].totalCount + ")";
				} else {
						ct.m_uilabelReward.text = "Reward" + "(" + nTap + "/" + DHGlobal.s_ScriptCSVPool.MissionTables [index].totalCount + ")";
				}
		
				ct.m_uilabelMission.text = m_BWMissionLoadText.GetList ((eMISSION_NAME)index); 
		
				// The coin icon and gold value are set even when rd_gold is 0.
				ct.m_sprRewardType.spriteName = "coin";
				ct.m_uilabelRewardValue.text = DHGlobal.s_ScriptCSVPool.MissionTables [index].rd_gold.ToString ();
		
				preSubMenu.parent = m_grid.transform;
				preSubMenu.localScale = Vector3.one;
				preSubMenu.localPosition = Vector3.zero;
				preSubMenu.localRotation = Quaternion.identity;
				preSubMenu.gameObject.layer = m_grid.transform.parent.gameObject.layer;
		
				m_grid.repositionNow = true;
				m_PanelDragger.ResetPosition ();
		}
}
