/*
 * Fills eleven labels at start from shop text, converting literal backslash-n pairs into line
 * breaks.
 */
using UnityEngine;

public class DHUIGridAbilityList : MonoBehaviour {

	public GameObject m_objManger;
	public DHItemShopLoadText m_DHItemShopLoadText;

	public UILabel[] uiGoldList;
	
	// Use this for initialization
	void Start () {
		if(m_DHItemShopLoadText == null)
		{
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}
		// Labels 0 to 9 take consecutive entries from LEVEL5_SKILL on, and label 10 takes
		// HEALL_POSTION_10EA, so uiGoldList needs at least eleven elements.
		for(int i = 0; i < 10; ++i)
		{
			uiGoldList[i].text = m_DHItemShopLoadText.GetList( (eItemShoptxt)((int)eItemShoptxt.LEVEL5_SKILL + i) ).Replace( "\\n", "\n" );
		}
		uiGoldList[10].text = m_DHItemShopLoadText.GetList(eItemShoptxt.HEALL_POSTION_10EA).Replace( "\\n", "\n" );
	}
	
	// Update is called once per frame
	void Update () {
	}
}
