/*
 * Lists the current player's wings in the inventory grid. Sub_Initialize ensures a display cap of
 * at least 30, resets the counter and loads the worn wing's attack and defence. OnSetUIGridList
 * marks wing as the selected part, reads the player level and sends each part not reserved for
 * reinforcement, up to the cap, to OnSendDataPoint. Unlike the other part grids, each wing entry
 * shows whichever of its attack or defence is larger, with the matching caption.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using MileDor.Delegate;
using UnityEngine;

public class DHUIGrid_Wing : DHUIGridBase
{
    protected override void Sub_Initialize()
    {
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }
        nDisplayCount = 0;
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.ARTHUR:
                // Only ARTHUR has a case; each stat adds two stored keys, and other players keep
                // the previous fAtk and fDef.
                fAtk = TPlayerPrefs.GetFloat("W_WG_Atk", 0) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0);
                fDef = TPlayerPrefs.GetFloat("W_WG_Def", 0) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0);
                break;
        }
    }


    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.WING;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.WING);
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);
        int Ncur = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (PartsItem CurPart in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[Ncur].SlotPartItem_Wing)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[Ncur].SlotPartItem_Wing.IndexOf(CurPart);

            if (CurPart.bSelectedForReInforce == false)
            {
                // Checked before the count rises, so a cap of 30 lets exactly the first 30
                // eligible wings through.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(CurPart, i);
                }
            }
        }
    }


    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        int nItemIndex = InPartitem.Item_Index;

        GameObject obj = (GameObject) Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        // Both stat icons are set here, because a wing entry may show either attack or defence.
        obj.GetComponent<DHItem>().m_Atk.spriteName = "damage";
        obj.GetComponent<DHItem>().m_Def.spriteName = "armor";
        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        // Defence is shown only when it is strictly larger: attack 5 with defence 7.24 shows
        // "7.2", while a tie of 8 and 8 shows attack as "8.0".
        if (InPartitem.Item_Atk < InPartitem.Item_Def)
        {
            obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        }
        else
        {
            obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Atk);
        }

        // This only logs; m_loadInventoryText is read after the lazy setup below.
        if (m_loadInventoryText == null)
        {
            Debug.Log("NULL 이나와서 다시 해주었다" + m_InventoryManager);
        }

        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        
        // Uses the same comparison as the value above, so the caption matches the number shown.
        if(InPartitem.Item_Atk < InPartitem.Item_Def)
        {
            obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        }
        else
        {
            obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
        }

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck; //  체크 유무
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        // A second lazy-setup check right before the atlas is read; it only runs if the first one
        // left m_InventoryManager null.
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }

        obj.GetComponent<DHItem>().m_Img.atlas = (m_InventoryManager.GetAtals(8));
        obj.GetComponent<DHItem>().m_Img.spriteName = (InPartitem.Item_Name);
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_LvSprite.spriteName = (DHReInforce.GetStrClass(InPartitem.item_Grade)); //  넘버 스프라이트 변경

        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = (DHReInforce.GetSprClassName(InPartitem.item_Grade, false)); //  백그라운드 컬러 변경
        obj.GetComponent<DHItem>().m_ContentName.text = (ContentNameByLanguage(InPartitem));

        obj.GetComponent<DHItem>().m_new.enabled = (InPartitem.bNewOne);

        obj.GetComponent<DHItem>().m_uiZone.text = (InPartitem.iZone.ToString());
        // Green at or above the required level, red below it; e.g. level 9 against a limit of 10
        // shows a red "LV:10".
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0, 1, 0, 1);
        }
        else
        {
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1, 0, 0, 1);
        }

        obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        obj.transform.parent = m_grid.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;

        // Flags the grid to lay out again and resets the drag panel after each added item.
        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
