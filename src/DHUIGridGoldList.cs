/*
 * Fills four labels at start with each gold amount followed by the GOLD text, for example "5000 "
 * plus that text; the text source is taken from m_objManger when it is not assigned.
 */
using UnityEngine;

public class DHUIGridGoldList : MonoBehaviour {

	public GameObject m_objManger;
	public DHItemShopLoadText m_DHItemShopLoadText;
	public UILabel[] uiGoldList;

	private int[] price  = new int[]{5000, 11000, 30000, 60000};
	
	// Use this for initialization
	void Start () {
		if(m_DHItemShopLoadText == null)
		{
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}
		for(int i = 0; i < 4; ++i)
		{
			uiGoldList[i].text = price[i] +" "+ m_DHItemShopLoadText.GetList(eItemShoptxt.GOLD);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
