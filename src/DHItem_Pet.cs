using UnityEngine;
using DungeonDLL;

/// <summary>
/// One pet-gear row of the pet store grids (prefab UIGrid/PetItem); the grids fill the widgets and
/// keep the bag item in m_PartsItem.
/// </summary>
public class DHItem_Pet : MonoBehaviour
{
	public UISprite m_sprCheckIn;
	public int m_ListSlotIndex;

	public UILabel m_ContentName;
	public UILabel m_Atk;
	public UILabel m_Def;
	public UILabel m_Lv;
	public UILabel m_smallExplain;

	public UISprite m_Img;
	public UISprite m_ArrowAtkImg;

	public UISprite m_StateVale;
	public UISprite m_LvSprite;
	public UISprite m_new;
	public UISprite m_sprBGLV;

	/// <summary>
	/// NONE until the grid sets the part this row shows.
	/// </summary>
	public eParts m_Parts = eParts.NONE;
	public PartsItem m_PartsItem;

	/// <summary>
	/// A tap hands this row to the pet popup, which offers to attach the item by m_Parts.
	/// </summary>
	void OnClick()
	{
		DHNotificationCenter.instance.PostNotification("OnChangePetItem", gameObject);
	}
}
