/*
 * Pet sale confirmation popup that fills the pet's sprite, stat summary, confirmation text, sale
 * price and button labels from a Pet, using a text loader found on the parent object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class DHPopUp_SellPet          : MonoBehaviour																	//펫 판매 창
{
    public UISprite m_SellingImg;
    public UILabel  m_SellPetInfo;
    public UILabel  m_UIAreYouSellMsg;
    public UILabel  m_SellPrice;
    public UILabel  m_Title;
    protected DHPetStoreLoadText InvenText;
    public UILabel m_Ok;

    void Start()
    {
        Debug.Log("InvenText:" + InvenText);
        if (InvenText == null)
        {
            InvenText = transform.parent.transform.GetComponent<DHPetStoreLoadText>();
        }
        Debug.Log("InvenText:" + InvenText);
    }

    public void OnSellPetInfo(Pet InPet)
    {

        Debug.Log("InvenText:" + InvenText);
        // Repeats the lookup because OnSellPetInfo can be called before Start; the parent must
        // carry DHPetStoreLoadText.
        if (InvenText == null)
        {
            InvenText = transform.parent.GetComponent<DHPetStoreLoadText>();
        }
        
        m_SellingImg.spriteName = InPet.Ui_Prefabe_Name.ToString();
        // Each stat is the base value plus item bonuses: attack adds the weapon bonus, defense
        // adds necklace, ring and shield, and health adds ring, shield and necklace HP.
        m_SellPetInfo.text = InvenText.GetList(ePetStore.LV) + "    " + InPet.LV + "\n" +
                             InvenText.GetList(ePetStore.ATK) + " "  + (InPet.BasicAtk + InPet.ItemWP_Atk) + "\n" +
                             InvenText.GetList(ePetStore.DEF) + "   "  + (InPet.BasicDef + InPet.ItemNecklare_Def + InPet.ItemRing_Def + InPet.ItemShield_Def) + "\n" +
                             InvenText.GetList(ePetStore.HEALTH) + "    "  + (InPet.Pet_Health + InPet.Item_Ring_HP + InPet.Item_SD_HP + InPet.Item_Neck_HP);

        m_UIAreYouSellMsg.text = InvenText.GetList(ePetStore.DO_YOU_WANT_SELL);
        // Shows Selling_NeedCoin as the sale price with no prefix.
        m_SellPrice.text       = InPet.Selling_NeedCoin.ToString();
        m_Title.text           = InvenText.GetList(ePetStore.SELL_TITLE);
        m_Ok.text = InvenText.GetList(ePetStore.OK);
    }
}
