using UnityEngine;

/// <summary>
/// One mission row (prefab UIGrid/Item_Mission); the mission grids fill its widgets.
/// </summary>
public class BWMissionItem : MonoBehaviour
{
	public UILabel m_uilabelMission;
	public UILabel m_uilabelReward;
	public UILabel m_uilabelRewardValue;
	public UISprite m_sprRewardType;
	public UISprite m_sprStamp;
}
