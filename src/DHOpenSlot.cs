using UnityEngine;

/// <summary>
/// Inventory popup offering one more bag extension (BuySlotByGold in DHInventory_Manager does the
/// purchase); this only fills its three labels.
/// </summary>
public class DHOpenSlot : MonoBehaviour
{
	public UILabel m_uiTitle;
	public UILabel m_uiContent;
	public UILabel m_uiOK;

	public void OnShowUI(string strTitle, string strContent, string strOK)
	{
		m_uiTitle.text = strTitle;
		m_uiContent.text = strContent.Replace("\\n", "\n");
		m_uiOK.text = strOK;
	}
}
