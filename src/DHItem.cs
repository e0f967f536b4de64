using UnityEngine;
using DungeonDLL;

/// <summary>
/// One equipment row of the inventory grid (prefab UIGrid/Item). The widgets and the slot data
/// come from DHItemBase; the grid fills them when it builds the row.
/// </summary>
public class DHItem : DHItemBase
{
	/// <summary>
	/// A tap hands this row to the inventory, which equips, checks or opens it by m_Parts and
	/// m_ListSlotIndex.
	/// </summary>
	public override void OnClick()
	{
		DHNotificationCenter.instance.PostNotification("OnChangeEquipment", gameObject);
	}
}
