/*
 * Shows the player's acquired rings as inventory cells, each compared against the ring attack and
 * defence stored for the NORMAL player. Sub_Initialize resets the display counter, keeps the
 * display cap at 30 or more, and loads the comparison values. OnSetUIGridList marks rings as the
 * selected part, posts "OnSelectedPart", and sends each eligible ring to OnSendDataPoint, which
 * builds and parents one cell. OnGetCSVDataById maps a ring ID to its row in the ring table.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHUIGrid_Ring : DHUIGridBase
{
    protected override void Sub_Initialize()
    {
        // Must be zeroed here, because OnSetUIGridList only ever increments it.
        nDisplayCount = 0;
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }

        PLAYER pIndex;
        pIndex = DHGlobal.g_CurrentPlayerIndex;
        // For any other player, fAtk and fDef keep their previous values. For NORMAL, each is the
        // sum of two stored floats, with 0 for a missing key.
        if (pIndex == PLAYER.NORMAL)
        {
            fAtk = TPlayerPrefs.GetFloat("W_RG_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0.0f);
            fDef = TPlayerPrefs.GetFloat("W_RG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0.0f);
        }
    }

    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.RING;

        // The level read here decides whether OnSendDataPoint colours each ring's level limit
        // green or red.
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.RING);
        int pIndex = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[pIndex].SlotPartItem_Ring)
        {
            int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[pIndex].SlotPartItem_Ring.IndexOf(item);
            // Rings picked for reinforcement are skipped and do not count toward the cap. The
            // post-increment compares before adding, so with MaxDisplay 30 the counts 0 to 29 pass
            // and at most 30 rings are shown.
            if (!item.bSelectedForReInforce)
            if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
            {
                OnSendDataPoint(item, index);
            }
        }
    }

    /// <summary>
    /// Linear search of the ring table for the row whose ID matches. It starts at row 1, so row 0
    /// is never returned, and yields -1 when no row below MAX_ITEM matches.
    /// </summary>
    public override int OnGetCSVDataById(int id)
    {
        int nIndex = -1;
        for (int i = 1; i < MAX_ITEM; i++)
        {
            if (DHGlobal.s_ScriptCSVPool.ItemRing[i].iID == id)
            {
                nIndex = i;
                break;
            }
        }
        return nIndex;
    }

    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        int listIndex = OnGetCSVDataById(InPartitem.Item_Index);
        GameObject item = Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity) as GameObject;

        OnAtkDefSignal(item, InPartitem, fAtk, fDef);

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // The cell shows the larger stat with its label, and a tie shows attack. The value has one
        // decimal place, so 7 becomes "7.0".
        if (InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            item.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
            item.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        }
        else
        {
            item.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
            item.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Atk);
        }

        item.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        item.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        item.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        // Rings take their sprites from atlas 6 of the inventory manager.
        item.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(6);
        item.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        item.GetComponent<DHItem>().m_Img.MakePixelPerfect();
        item.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        item.GetComponent<DHItem>().m_Lv.text = "Lv";
        item.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        item.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);
        item.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        item.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        item.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;

        // Green when the player's level meets the equip limit (level 20 against a limit of 20 is
        // green); red when the level is below it.
        if (PlayerLv >= InPartitem.iEquipLimitLV) item.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0, 1, 0, 1);
        else item.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1, 0, 0, 1);

        item.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;


        // Attaches the cell to the grid with a reset local transform and the grid parent's layer,
        // then asks the grid to reposition on its next update.
        item.transform.parent = m_grid.transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;
        item.layer = m_grid.transform.parent.gameObject.layer;
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
