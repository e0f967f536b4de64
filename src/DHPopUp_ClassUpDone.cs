/*
 * Fills the class-up result popup. The inventory manager is fetched from the assigned object on
 * enable; ShowInformation reports the class-up to the mission manager, then sets the title and the
 * four sprites.
 */
using UnityEngine;

public class DHPopUp_ClassUpDone : MonoBehaviour
{
	public UILabel m_uiTitle;
	
	public UISprite m_sprBgBox;
	public UISprite m_sprEquipment;
	public UISprite m_sprBeforeClass;
	public UISprite m_sprAfterClass;
	
	public GameObject m_objInventoryManager;
	protected DHInventory_Manager m_InventoryMananer;
	
	public DHPopUp_ClassUpDone()
	{
	}
	
	private void Start()
	{
	}
	
	private void OnEnable()
	{
		this.m_InventoryMananer = this.m_objInventoryManager.GetComponent<DHInventory_Manager>();
	}

	public void ShowInformation(string InTitle, string InsprBgColor, string InsprName, string InsprBeforClass, string InsprAfterClass, eParts InParts)
	{
		DHMissionManager.OnCheckClassUp();

		// The title label is optional here, while the sprites are used without a null check.
		if (null != this.m_uiTitle)
		{
			this.m_uiTitle.text = InTitle;
		}
		
		this.m_sprBgBox.spriteName = InsprBgColor;
		
		// The atlas is picked by the part's enum value before the sprite name is set, so the name
		// is looked up in that part's atlas.
		this.m_sprEquipment.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
		this.m_sprEquipment.spriteName = InsprName;
		
		this.m_sprBeforeClass.spriteName = InsprBeforClass;
		this.m_sprAfterClass.spriteName = InsprAfterClass;
	}
}
