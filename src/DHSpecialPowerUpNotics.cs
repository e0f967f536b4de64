/*
 * Fills a notice popup with the given title, content and button text, and shows the green stone
 * cost of reinforcing.
 */
using UnityEngine;

public class DHSpecialPowerUpNotics : MonoBehaviour {
	public UILabel			m_GemPrice;
	public UILabel			m_uiTitle;
	public UILabel			m_uiContent;
	public UILabel			m_uiOK;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnShowGemPrice( eParts InPart, int InSlot_Index, string InTitle, string InContent, string InOK )
	{
		eItemClass eItemklass = DHReInforce.GetEquipmentClass( InPart, InSlot_Index, DHReInforce.g_bAttachEquip );
		
		m_uiTitle.text = InTitle;
		m_uiContent.text = InContent;
		m_uiOK.text = InOK;
		
		// The price comes from a call that takes no arguments, so it does not depend on InPart or
		// InSlot_Index.
		m_GemPrice.text = DHReInforce.GetReInforceNeedGreenStone().ToString();
	}
}
