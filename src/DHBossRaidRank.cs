using UnityEngine;

/// <summary>
/// One ally row of the boss-raid party list (prefab UIGrid/BossRaidElement). The shared rank-row
/// widgets come from DHRankListBase; index is the row's entry in DHGlobal.PlayerLists.
/// </summary>
public class DHBossRaidRank : DHRankListBase
{
	public int index;
	public UISprite m_sprCheckBox;
	public UILabel uiJoinParty;

	/// <summary>
	/// A tap asks the party slot to take or drop this ally; the check box shows the result.
	/// </summary>
	void OnClick()
	{
		DHBossRaidSlot slot = (DHBossRaidSlot)FindObjectOfType(typeof(DHBossRaidSlot));
		if (slot == null)
			return;
		if (index < 0 || index >= SingltonBase<DHGlobal>.Instance.PlayerLists.Count)
			return;
		m_sprCheckBox.enabled = slot.OnSelectPlayerAI(SingltonBase<DHGlobal>.Instance.PlayerLists[index]);
	}
}
