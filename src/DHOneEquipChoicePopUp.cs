/*
 * Fills a purchase popup for one equipment part. Each public Show method stores the part and sets
 * the title and explanation. It then picks, by part, the sprite names for the mark and the three
 * item slots, the price icon and the price label. Sprite, icon and price changes happen only
 * inside the matching switch cases.
 */
using UnityEngine;
using DungeonDLL;

public class DHOneEquipChoicePopUp : MonoBehaviour {
	public GameObject AnimOffset;
	public UISprite m_sprItemMark;

	public UILabel m_TitleItemName;
	public UISprite m_sprItem1;
	public UISprite m_sprItem2;
	public UISprite m_sprItem3;

	public UISprite m_sprPrice;
	public UILabel m_uiPrice;

	public UILabel m_UIExplain;

	/// <summary>
	/// Part from the most recent Show call.
	/// </summary>
	protected eParts m_eParts;
	// Use this for initialization
	void Start () {
	}
	void OnDestroy()
	{
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnShowNormalRndList(eParts IneParts, int Price)
	{
	}

	public void OnShowRndRing_NeckkaerList(eParts IneParts, int Price, string strTitle, string strExplain)
	{
		m_eParts = IneParts;
		m_TitleItemName.text = strTitle;
		m_UIExplain.text = strExplain;

		// Only NECKLARE and RING change the sprites and price here; any other part still updates
		// title and explanation but leaves the previous sprites and price on screen. This method
		// never sets the price icon.
		switch(IneParts)
		{
		case eParts.NECKLARE:
			m_sprItemMark.spriteName = "button_neck";
			m_sprItem1.spriteName = "button_neck";
			m_sprItem2.spriteName = "button_neck";
			m_sprItem3.spriteName = "button_neck";
			m_uiPrice.text = Price.ToString();
			break;
		case eParts.RING:
			m_sprItemMark.spriteName = "button_ring";
			m_sprItem1.spriteName = "button_ring";
			m_sprItem2.spriteName = "button_ring";
			m_sprItem3.spriteName = "button_ring";
			m_uiPrice.text = Price.ToString();
			break;
		}
	}

	public void OnShowRndOneSelectList(eParts IneParts, int Price, string strTitle, string strExplain)
	{
		m_eParts = IneParts;
		m_TitleItemName.text = strTitle;
		m_UIExplain.text = strExplain;
		switch(IneParts)
		{
		case eParts.HELMET:
			m_sprItemMark.spriteName = "button_helmet";
			m_sprItem1.spriteName = "button_helmet";
			m_sprItem2.spriteName = "button_helmet";
			m_sprItem3.spriteName = "button_helmet";
			m_sprPrice.spriteName = "zem";
			m_uiPrice.text = Price.ToString();
			break;
		// WEAPON sets no price icon, so it keeps whichever icon the last call left, for example
		// "coin" after a TOTAL.
		case eParts.WEAPON:
			m_sprItemMark.spriteName = "button_weapon";
			m_sprItem1.spriteName = "button_weapon";
			m_sprItem2.spriteName = "button_weapon";
			m_sprItem3.spriteName = "button_weapon";
			m_uiPrice.text = Price.ToString();
			break;
		case eParts.RING:
			m_sprItemMark.spriteName = "button_ring";
			m_sprItem1.spriteName = "button_ring";
			m_sprItem2.spriteName = "button_ring";
			m_sprItem3.spriteName = "button_ring";
			m_sprPrice.spriteName = "zem";
			m_uiPrice.text = Price.ToString();
			break;
		case eParts.WING:
			m_sprItemMark.spriteName = "button_wing";
			m_sprItem1.spriteName = "button_wing";
			m_sprItem2.spriteName = "button_wing";
			m_sprItem3.spriteName = "button_wing";
			m_sprPrice.spriteName = "zem";
			m_uiPrice.text = Price.ToString();
			break;
		// TOTAL is the only case that shows "q_mark" sprites and the "coin" price icon instead of
		// "zem".
		case eParts.TOTAL:
			m_sprItemMark.spriteName = "q_mark";
			m_sprItem1.spriteName = "q_mark";
			m_sprItem2.spriteName = "q_mark";
			m_sprItem3.spriteName = "q_mark";
			m_uiPrice.text = Price.ToString();
			m_sprPrice.spriteName = "coin";
			break;
		}
	}
}
