/*
 * Equipment sale confirmation popup: given a body part and an index, it fills the item sprite,
 * grade background, name message and sale price from the current player's acquired slot lists.
 * Start caches the inventory manager and text loader from a linked GameObject.
 * OnSellEquipmentReceiceInfo repeats that lookup if either is still null, so it works even when
 * called before Start. The atlas comes from the inventory manager by part number and the OK and
 * title labels from the text loader, while a switch picks which per-part list to read.
 */
using UnityEngine;
using UnityEngine.UI;
using DungeonDLL;

public class DHPopUp_SellEquipment                      : MonoBehaviour												//장비 판매 창
{
    /// <summary>
    /// Labels and sprites filled by OnSellEquipmentReceiceInfo; m_SellingImg shows the item and
    /// m_BgColorOfLevel its grade background.
    /// </summary>
    public UILabel               m_Title;
    public UISprite              m_SellingImg;
    public UISprite              m_BgColorOfLevel;
    public UILabel               m_SellingtxtPrice;
	public UILabel               m_SellingEquipment;
    public UILabel               m_OK;

    /// <summary>
    /// Text lookup used for the OK, title and sale message strings, resolved from
    /// m_objInventoryManager.
    /// </summary>
    protected DHLoadInventroyText InvenText;
    /// <summary>
    /// Scene object that must carry both DHInventory_Manager and DHLoadInventroyText; both lookups
    /// read from it.
    /// </summary>
    public GameObject m_objInventoryManager;
    protected DHInventory_Manager m_InventoryMananer;
   
    /// <summary>
    /// Caches both components once; Unity calls Start before the first frame the object is active,
    /// which may be after a caller already invoked OnSellEquipmentReceiceInfo.
    /// </summary>
    void Start()
    {
        m_InventoryMananer = m_objInventoryManager.GetComponent<DHInventory_Manager>();
        InvenText          = m_objInventoryManager.GetComponent<DHLoadInventroyText>();
    }

    /// <summary>
    /// InParts selects the per-part slot list and iCurrentID is an index into that list, so an
    /// index outside it throws after the atlas, OK and title are set but before the part-specific
    /// labels change.
    /// </summary>
    public void OnSellEquipmentReceiceInfo(eParts InParts, int iCurrentID)
    {
        // The current player's index picks which entry of g_Aquired_SlotList is read in every
        // case.
        int playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;


        // Lazy lookup covers a call that arrives before Start has cached the components.
        if(m_InventoryMananer == null)
        {
            m_InventoryMananer = m_objInventoryManager.GetComponent<DHInventory_Manager>();
        }

        if (InvenText == null)
        {
            InvenText = m_objInventoryManager.GetComponent<DHLoadInventroyText>();
        }


        // The part's enum value is passed as the atlas number, so the atlas is set before the
        // sprite name is chosen within it.
        m_SellingImg.atlas = m_InventoryMananer.GetAtals((int)InParts);
        m_OK.text = InvenText.GetList(eTXT.OK);
        m_Title.text = InvenText.GetList(eTXT.SELL);

        // Parts without a case keep the atlas, OK and title just set but leave the sprite,
        // background, message and price from the previous call.
        switch (InParts)
        {
            case eParts.HELMET:
                // The item's name value doubles as its sprite name in the part atlas.
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[iCurrentID].Item_Name.ToString();
                // Grade is mapped to a background sprite name; the second argument is false for
                // every part here.
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[iCurrentID].item_Grade, false);
                // Message reads as the bracketed item name followed directly by the localized sale
                // text, with no separator for this part.
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[iCurrentID].Item_Name_Content.ToString() + "]" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                // Price is shown with a leading plus sign, so a price of 150 displays as +150.
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Helmet[iCurrentID].Price.ToString();
                break;

            case eParts.SHOULDER:
                // Shoulder items come from SlotPartItem_Soulder.
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[iCurrentID].Item_Name.ToString();
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[iCurrentID].item_Grade, false);
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[iCurrentID].Item_Name_Content.ToString() + "]" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Soulder[iCurrentID].Price.ToString();
                break;

            case eParts.WEAPON:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[iCurrentID].Item_Name_Content.ToString() + "]" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_WP[iCurrentID].Price.ToString();
                break;

            case eParts.ARMOR:
                // Armor reads SlotPartItem_Pants rather than a list named after armor.
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[iCurrentID].Item_Name_Content.ToString() + "]" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Pants[iCurrentID].Price.ToString();
                break;

            case eParts.NECKLARE:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[iCurrentID].Item_Name_Content.ToString() + "]" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Necklare[iCurrentID].Price.ToString();
                break;

            case eParts.RING:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[iCurrentID].Item_Name.ToString();
                // Ring inserts one line break between the name and the sale text.
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[iCurrentID].Item_Name_Content.ToString() + "]\n" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Ring[iCurrentID].Price.ToString();
                break;

            case eParts.SHIELD:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[iCurrentID].Item_Name_Content.ToString() + "]" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Shield[iCurrentID].Price.ToString();
                break;

            case eParts.FOOT:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[iCurrentID].Item_Name.ToString();
                // Foot and wing insert two line breaks before the sale text, unlike the other
                // parts.
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[iCurrentID].Item_Name_Content.ToString() + "]" + "\n\n" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Foot[iCurrentID].Price.ToString();
                break;

            case eParts.WING:
                m_BgColorOfLevel.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[iCurrentID].item_Grade, false);
                m_SellingImg.spriteName     = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[iCurrentID].Item_Name.ToString();
                m_SellingEquipment.text     = "[" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[iCurrentID].Item_Name_Content.ToString() + "]" + "\n\n" + InvenText.GetList(eTXT.SELLING_EQUP_MSG);
                m_SellingtxtPrice.text      ="+" + SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[playerIndex].SlotPartItem_Wing[iCurrentID].Price.ToString();
                break;
        }
    }
}
