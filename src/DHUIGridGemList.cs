/*
 * Builds the gem shop list each time the object is enabled. Old entries are destroyed, the grid
 * and its parent scroll view are looked up, and seven entries are made from the prefab, one per
 * index of the parallel price and gem arrays. Each entry's labels and click parameter come from
 * those arrays and the shop text component.
 */
using UnityEngine;

public class DHUIGridGemList : MonoBehaviour {

	public UIGrid m_grid;
	protected UIScrollView m_PanelDragger;

	public GameObject m_objManger;
	public DHItemShopLoadText m_DHItemShopLoadText;
	
	/// <summary>
	/// Parallel arrays read by index 0 to 6; OnSetUIGridList makes seven entries, so each array
	/// used in OnSendDataPoint needs seven values.
	/// </summary>
	private int[] price  		 = new int[]{1000, 3300, 5500, 11000, 33000, 55000, 110000};
	private string[] price_Ios_han = new string[]{"0.99", "3.29", "5.49", "10.99", "36.29", "54.99", "109.99"};

	private string[] priceIos      = new string[]{"0.99", "2.99", "4.49", "9.99", "32.99", "49.99", "99.99"};
	private string[] priceAos      = new string[]{"0.99", "2.84", "4.74", "9.47", "28.42", "47.41", "94.82"};
	
	private int[] NeedGem        = new int[]{30, 60, 110, 240, 720, 1300, 2600};
	private int[] BonusGem        = new int[]{20, 40, 100, 200, 260, 400, 2000};
	public string[] uiGemImge  ={"3jem","3jem","5jem","10jem","30jem","30jem","30jem"};
	
	void OnEnable ( )
	{

		// Runs before the lookups below, so it clears the grid found on an earlier enable; while
		// m_grid is still null it returns false and clears nothing.
		ClearGrid();
		m_grid = base.transform.GetComponent<UIGrid>();
		m_PanelDragger = this.transform.parent.GetComponent<UIScrollView>();
		
		OnSetUIGridList();

		transform.parent.transform.position = Vector3.zero;

	}
	// Use this for initialization
	void Start () {
	
	} 
	public bool ClearGrid()
	{
		if(m_grid == null)
			return false;
		
		foreach(Transform Child in m_grid.transform )
		{
			// Destroy takes effect at the end of the frame, so the children still exist when
			// Reposition runs just below.
			Destroy( Child.gameObject );
		}
		m_PanelDragger.ResetPosition();
		m_grid.GetComponent<UIGrid>().Reposition();
		m_grid.transform.parent.GetComponent<UIPanel>().Refresh();
		return true;
	}
	
	public void OnSetUIGridList() {
		if(m_DHItemShopLoadText == null)
		{
			m_DHItemShopLoadText = m_objManger.GetComponent<DHItemShopLoadText>();
		}

		for(int i = 0; i < 7; ++i)
		{
			OnSendDataPoint(i);
		}
	}		
	
	public void OnSendDataPoint ( int index )
	{
		GameObject newObj = null;
		newObj = (GameObject)GameObject.Instantiate( PNGResourceLoader.GetPrefab("UIGrid/Item_Gem"), Vector3.zero, Quaternion.identity );
		newObj.GetComponent<DHItemGoldShop>().uilabel_Title.text = NeedGem[index].ToString() + m_DHItemShopLoadText.GetList(eItemShoptxt.GEM);
		
		// Korean shows the integer price and other languages the priceAos string, while the click
		// parameter below always uses the integer price. For index 2: title "110" plus the GEM
		// text, price "5500" or "4.74", bonus 100, sprite "5jem".
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.KOREAN)
		{
			newObj.GetComponent<DHItemGoldShop>().uilabel_Price.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PRICE_UNIT) + "  " +price[index];
		}
		else
		{
			newObj.GetComponent<DHItemGoldShop>().uilabel_Price.text = m_DHItemShopLoadText.GetList(eItemShoptxt.PRICE_UNIT) + "  " + priceAos[index];
		}
		newObj.GetComponent<DHItemGoldShop>().uiExplain.text = m_DHItemShopLoadText.GetList(eItemShoptxt.FIRST_TIME_BUY) + "\n" + BonusGem[index] + " " + m_DHItemShopLoadText.GetList(eItemShoptxt.MORE_GEM);		
		newObj.GetComponent<DHItemGoldShop>().uiExplain.fontSize = 25;
		newObj.GetComponent<DHItemGoldShop>().sprMain.spriteName = uiGemImge[index];
		newObj.GetComponent<DHItemGoldShop>().m_Listener.GetComponent<LVUIEventListener>().m_OnClickParam = price[index].ToString();
		
		// Assigning the parent keeps the world transform, so local scale, position and rotation
		// are reset to place the entry at the grid's origin.
		newObj.transform.parent = m_grid.transform;
		newObj.transform.localScale = Vector3.one;
		newObj.transform.localPosition = Vector3.zero;
		newObj.transform.localRotation = Quaternion.identity;
		
		newObj.layer = m_grid.transform.parent.gameObject.layer;
		
		m_grid.repositionNow = true;
		m_PanelDragger.ResetPosition();
	}

}
