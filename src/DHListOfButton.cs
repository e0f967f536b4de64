/*
 * Fills six labels at start with consecutive shop-text entries beginning at MYTHRIL, turning
 * literal backslash-n pairs into line breaks; the text source is taken from m_objManger when it is
 * not assigned.
 */
using UnityEngine;

public class DHListOfButton : MonoBehaviour {

	public DHItemShopLoadText m_DHItemShopLoadText;
	public GameObject m_objManger;
	
	public UILabel[] m_uilabel;

	// Use this for initialization
	void Start () {
		if(m_DHItemShopLoadText == null)
		{
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}

		for(int i = 0; i < 6; ++i)
		{
			m_uilabel[i].text = m_DHItemShopLoadText.GetList( (eItemShoptxt)((int)eItemShoptxt.MYTHRIL + i )).Replace( "\\n", "\n" );
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
