/*
 * Fills the equipment shop labels with localized text once at Start, fetching each string from a
 * DHItemShopLoadText found on m_objManger. m_objManger must carry that component by the time Start
 * runs, and the first GetList call is what loads the shop table.
 */
using UnityEngine;

public class DHItemUIGridEquipMent : MonoBehaviour {
	public GameObject m_objManger;
	public DHItemShopLoadText		m_DHItemShopLoadText		;

	public UILabel m_uiPremium_wp_3ea;
	public UILabel m_uiPremium_aromor_3ea;
	public UILabel m_uiPremium_wp;
	public UILabel m_uiPremium_aromor;
	public UILabel m_uiPremium_accessory;
	public UILabel m_uiPremium_equipment;

	public UILabel m_uiSClass1;
	public UILabel m_uiSClass2;
	public UILabel m_uiSClass3;
	public UILabel m_uiSClass4;
	public UILabel m_uiSClass5;

	public UILabel m_uiSCassA_B;
	public UILabel m_uiSCClassA_B_Wing;

	public UILabel m_uiWingC_A_1ea;

	// Use this for initialization
	void Start () {
		// Whatever was set on m_DHItemShopLoadText beforehand is replaced here by the component
		// found on m_objManger.
		m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		// Because the table is split on real newlines, an entry can hold a line break only as the
		// two characters backslash and n; Replace turns each such pair into a real newline, so an
		// entry written as "Weapon\nx3" with a literal backslash-n shows on two lines.
		m_uiPremium_wp_3ea.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP_3EA ).Replace("\\n", "\n");
		m_uiPremium_aromor_3ea.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR_3EA ).Replace("\\n", "\n");
		m_uiPremium_wp.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_WP ).Replace("\\n", "\n");
		m_uiPremium_aromor.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ARMOR ).Replace("\\n", "\n");
		m_uiPremium_accessory.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PREMIUM_ACCESSORY ).Replace("\\n", "\n");
		m_uiPremium_equipment.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GENERAL_EQUIPMENT ).Replace("\\n", "\n");

		// All five S-class labels show the same YOUCANGET_S_CLASS entry.
		m_uiSClass1.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS ).Replace("\\n", "\n");
		m_uiSClass2.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS ).Replace("\\n", "\n");
		m_uiSClass3.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS ).Replace("\\n", "\n");
		m_uiSClass4.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS ).Replace("\\n", "\n");
		m_uiSClass5.text = m_DHItemShopLoadText.GetList(eItemShoptxt.YOUCANGET_S_CLASS ).Replace("\\n", "\n");

		// After the S-class labels, labels show the table text as stored, so any backslash-n pairs stay as
		// written.
		m_uiSCassA_B.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GET_A_B_GRADE );
		m_uiSCClassA_B_Wing.text = m_DHItemShopLoadText.GetList(eItemShoptxt.RND_WING_SELECT );

		m_uiWingC_A_1ea.text = m_DHItemShopLoadText.GetList(eItemShoptxt.GET_C_A_WING );
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
