/*
 * Builds the all-parts equipment list in an NGUI grid for the current player, creating one item
 * cell for each acquired part that is not marked for reinforcement, up to a cap. OnSetUIGridList
 * walks nine part lists in a fixed order. Before each list it reloads the shared fAtk and fDef
 * from TPlayerPrefs, so the Set methods can pass them to OnAtkDefSignal for every cell they build.
 * OnSendDataPoint picks the Set method from the item's own InPart value. Each Set method
 * instantiates the "UIGrid/Item" prefab, fills its DHItem fields, picks an atlas by number and
 * parents the cell under m_grid. A running count, capped at the grid's maxPerLine, limits how many
 * cells one pass creates, and the grid is then flagged to reposition.
 */
using System;
using UnityEngine;

using DungeonDB;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;



/// <summary>
/// Grid variant that lists every equipment part at once and marks the selection as eParts.TOTAL.
/// Its nine per-part cell builders differ mainly in which stat they show and which atlas number
/// they pass to GetAtals.
/// </summary>
public class DHUIGrid_AllEquipment : DHUIGridBase
{
    bool m_b = false;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DHUIGrid_AllEquipment()
    {



    }

    /// <summary>
    /// Resets the cell counter. The switch on DHGlobal.g_CurrentPlayerIndex has an empty PLAYER.TH
    /// case, so nothing player-specific happens here.
    /// </summary>
    protected override void Sub_Initialize()
    {
        nDisplayCount = 0;
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH: { } break;

        }
    }

    /// <summary>
    /// Refills the grid, and the order of steps matters. MaxDisplay, PlayerLv and
    /// m_InventoryManager are prepared first because every Set method reads PlayerLv and the atlas
    /// source. Each fAtk/fDef block must run right before its matching list loop, because the Set
    /// methods read whatever values are current when a cell is built.
    /// </summary>
    public override void OnSetUIGridList()
    {
        // The counter restarts at zero so the cap applies to this pass only. It counts eligible
        // items tested, not cells made (see the loops below).
        nDisplayCount = 0;

        // The cap is the UIGrid's maxPerLine, read from the component on this same GameObject. If
        // no UIGrid is attached, GetComponent returns null and this read throws.
        SingltonBase<DHGlobal>.Instance.MaxDisplay = this.GetComponent<UIGrid>().maxPerLine;
        // Records in the global singleton that the all-parts view is active; the same value is
        // broadcast two lines down.
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.TOTAL;

        // Player level is read from anti-cheat ObscuredPrefs under a key built from the player
        // enum's integer value, e.g. index 2 reads "p_lv_2". Every Set method compares it with
        // each item's iEquipLimitLV.
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        // Notifies "OnSelectedPart" listeners with eParts.TOTAL before any cell is built.
        DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.TOTAL);

        // Cast once here; used by all nine loops to pick this player's entry in
        // g_Aquired_SlotList.
        int i_playerIndex = (int)DHGlobal.g_CurrentPlayerIndex;


        // Calls OnCheckedFirst up front when m_InventoryManager is null. Each Set method repeats
        // the same check before calling GetAtals on it.
        if (null == m_InventoryManager)
            OnCheckedFirst();

        // Only PLAYER.TH has a case. For any other player, this switch and every later one leave
        // fAtk and fDef at whatever they held before, and those values reach OnAtkDefSignal.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    // A stored index above zero selects the saved stats. The 0 passed as default
                    // means an absent key takes the else branch.
                    if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
                    {
                        // Each stat is the base key plus its "_GY" key, e.g. 10.5 + 2.0 gives fAtk
                        // 12.5. The values hold until the next block overwrites them before the
                        // next list.
                        fAtk = TPlayerPrefs.GetFloat("W_HM_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0.0f);
                        fDef = TPlayerPrefs.GetFloat("W_HM_Def", 0.0f) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0.0f);
                    }
                    else
                    {
                        // Both stats are zeroed here so this list's cells do not inherit the
                        // previous list's attack and defense.
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }



        // Helmet list loop. The same pattern repeats for each part list below; only the list and
        // the prefs keys change.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Helmet)
        {
            // IndexOf searches from the start for each item and returns the first element equal to
            // partItem. The stored slot index is therefore a position in this list, not a count of
            // shown cells, and skipped items still occupy positions.
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Helmet.IndexOf(partItem);
            // Items flagged for reinforcement are left out entirely and do not advance
            // nDisplayCount.
            if (partItem.bSelectedForReInforce == false)
            {
                // The post-increment compares before adding. With MaxDisplay 4, counts 0 to 3 pass
                // and the fifth eligible item fails, while the counter keeps rising on each failed
                // test. The cap is shared by all nine loops, so later lists lose cells first: with
                // MaxDisplay 5, three helmets and four shoulders, all three helmets and the first
                // two shoulders are shown.
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    // Dispatch goes by partItem.InPart, not by the list being walked, so the atlas
                    // and shown stat follow the item's own part.
                    OnSendDataPoint(partItem, i);
                }
            }
        }

        // Reloads fAtk and fDef for the shoulder list from its own key set. fDef is assigned first
        // here, but the two assignments are independent.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
                    {
                        fDef = TPlayerPrefs.GetFloat("W_SH_Def", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0.0f);
                        fAtk = TPlayerPrefs.GetFloat("W_SH_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }
        // Shoulder list, with the same filter, shared cap and index rule as the helmet loop.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Soulder)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Soulder.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the pants list, read just before it.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
                    {
                        fAtk = TPlayerPrefs.GetFloat("W_PT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0.0f);
                        fDef = TPlayerPrefs.GetFloat("W_PT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }
        // Pants list. Its items reach SetPants through the eParts.ARMOR case when InPart holds
        // that value.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Pants)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Pants.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the weapon list.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
                    {
                        fDef = TPlayerPrefs.GetFloat("W_WP_Def", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0.0f);
                        fAtk = TPlayerPrefs.GetFloat("W_WP_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;


        }
        // Weapon list (SlotPartItem_WP).
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_WP)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_WP.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the foot list.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
                    {
                        fAtk = TPlayerPrefs.GetFloat("W_FT_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0.0f);
                        fDef = TPlayerPrefs.GetFloat("W_FT_Def", 0.0f) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }
        // Foot list.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Foot)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Foot.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the wing list.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
                    {
                        fAtk = TPlayerPrefs.GetFloat("W_WG_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0.0f);
                        fDef = TPlayerPrefs.GetFloat("W_WG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }

        // Wing list.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Wing)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Wing.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the shield list.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
                    {
                        fAtk = TPlayerPrefs.GetFloat("W_SD_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0.0f);
                        fDef = TPlayerPrefs.GetFloat("W_SD_Def", 0.0f) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }

        // Shield list.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Shield)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Shield.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the ring list.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
                    {
                        fAtk = TPlayerPrefs.GetFloat("W_RG_Atk", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0.0f);
                        fDef = TPlayerPrefs.GetFloat("W_RG_Def", 0.0f) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0.0f);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }

        // Ring list.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Ring)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Ring.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }
        // Stats for the necklace list. The int default 0 passed here converts to 0.0f, the same as
        // in the other blocks.
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.TH:
                {
                    if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
                    {
                        fAtk = TPlayerPrefs.GetFloat("W_NK_Atk", 0) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0);
                        fDef = TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0);
                    }
                    else
                    {
                        fAtk = 0;
                        fDef = 0;
                    }
                }
                break;

        }
        // Necklace list. It comes last, so it is the first to lose cells once the cap is reached.
        foreach (PartsItem partItem in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Necklare)
        {
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[i_playerIndex].SlotPartItem_Necklare.IndexOf(partItem);
            if (partItem.bSelectedForReInforce == false)
            {
                if (SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
                {
                    OnSendDataPoint(partItem, i);
                }
            }
        }


        // Setting repositionNow makes NGUI's UIGrid lay out its children again. Until then, the
        // new cells all sit at the grid's local origin.
        m_grid.repositionNow = true;
        // Once the grid's content has been rebuilt, the dragger's position is reset through
        // ResetPosition.
        m_PanelDragger.ResetPosition();
    }

    /// <summary>
    /// 以Script CSV ID为校准所需要的数据
    /// </summary>
    public override int OnGetCSVDataById(int id)
    {
        // Linear search of the helmet CSV table for the row whose iID equals id. Returns that row
        // index, or -1 when no row matches.
        int iIdx = -1;
        // Starts at 1, so row 0 is never checked, and stops before MAX_ITEM. If rows 3 and 7 both
        // carry the id, 3 is returned because the loop breaks on the first hit.
        for (int lListIndex = 1; lListIndex < MAX_ITEM; lListIndex++)
        {
            // Only the ItemHelmet table is searched, whatever the id.
            if (DHGlobal.s_ScriptCSVPool.ItemHelmet[lListIndex].iID == id)
            {
                iIdx = lListIndex;
                break;
            }
        }
        return iIdx;
    }

    /// <summary>
    /// Routes one item to the builder for its part. An InPart value with no case here, such as
    /// eParts.TOTAL, creates no cell, although the caller has already counted it against the cap.
    /// </summary>
    public override void OnSendDataPoint(PartsItem InPartitem, int index)
    {
        switch (InPartitem.InPart)
        {
            case eParts.HELMET:
                SetHelmet(InPartitem, index);
                break;
            case eParts.SHOULDER:
                SetShoulder(InPartitem, index);
                break;
            case eParts.ARMOR:
                // eParts.ARMOR items are built by SetPants, which uses atlas 3.
                SetPants(InPartitem, index);
                break;
            case eParts.WEAPON:
                SetWeapon(InPartitem, index);
                break;
            case eParts.SHIELD:
                SetShield(InPartitem, index);
                break;
            case eParts.FOOT:
                SetFoot(InPartitem, index);
                break;
            case eParts.WING:
                SetWing(InPartitem, index);
                break;
            case eParts.NECKLARE:
                SetNeck(InPartitem, index);
                break;
            case eParts.RING:
                SetRing(InPartitem, index);
                break;
        }
    }

    /// <summary>
    /// Builds one helmet cell: shows defense with the DEF label and uses atlas 1. All nine builders
    /// follow the same steps: instantiate, pass fAtk/fDef to OnAtkDefSignal, fill DHItem text and
    /// sprites, colour the level limit, then parent the cell under m_grid.
    /// </summary>
    void SetHelmet(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;


        // A fresh instance of the "UIGrid/Item" prefab is made for each item, cast to GameObject.
        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        // Passes the stats OnSetUIGridList loaded for the list being walked. If this builder runs
        // outside that method, it uses whatever fAtk/fDef last held.
        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        // "F1" keeps one decimal, e.g. 12.34 shows as "12.3".
        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);

        // Each builder calls GetComponent<DHItem> repeatedly. The prefab must carry a DHItem, or
        // the first access throws. The check sprite mirrors bCheck, and m_new below mirrors
        // bNewOne.
        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        // The cell stores its part and its position in the source list, as found by IndexOf in the
        // caller.
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        // Runs OnCheckedFirst when m_InventoryManager is still null, before GetAtals is called on
        // it.
        if (null == m_InventoryManager)
            OnCheckedFirst();

        // Atlas number 1 belongs to this builder. Each builder passes its own number: weapon 0,
        // helmet 1, shoulder 2, pants 3, shield 4, foot 5, ring 6, neck 7, wing 8.
        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(1);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        // The item grade drives, through DHReInforce helpers, the grade sprite, its background
        // sprite and, below, the name colour.
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        // Name text comes from ContentNameByLanguage for this item.
        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;


        
            // Green when PlayerLv meets or exceeds the item's limit, red otherwise. PlayerLv 10
            // with iEquipLimitLV 12 shows red "LV:12"; equal levels show green.
            if(PlayerLv>=InPartitem.iEquipLimitLV)
                obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f,1.0f,0.0f,1.0f);
            else
                obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f,0.0f,0.0f,1.0f);

            obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:"+InPartitem.iEquipLimitLV;
       
        // The cell is parented under the grid before its local transform is reset, so scale 1,
        // zero position and no rotation are relative to the grid.
        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        // Copies the layer of the grid's parent so the cell sits on the same layer as its panel.
        // Unity cameras choose what to draw by layer.
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }
    /// <summary>
    /// Shoulder cell: defense with the DEF label, atlas 2.
    /// </summary>
    void SetShoulder(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(2);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;

        
             if(PlayerLv>=InPartitem.iEquipLimitLV)
                obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f,1.0f,0.0f,1.0f);
            else
                obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f,0.0f,0.0f,1.0f);

            obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:"+InPartitem.iEquipLimitLV;
       


        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Pants cell, reached through eParts.ARMOR: defense with the DEF label, atlas 3.
    /// </summary>
    void SetPants(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(3);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;

       
                if(PlayerLv>=InPartitem.iEquipLimitLV)
                    obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f,1.0f,0.0f,1.0f);
                else
                    obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f,0.0f,0.0f,1.0f);

                obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:"+InPartitem.iEquipLimitLV;
          


        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Shield cell: defense with the DEF label, atlas 4.
    /// </summary>
    void SetShield(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(4);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        
        if (PlayerLv >= InPartitem.iEquipLimitLV)
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        else
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);

        obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:"+InPartitem.iEquipLimitLV;




        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }
    /// <summary>
    /// Wing cell, atlas 8. Unlike most builders, it shows whichever of defense and attack is
    /// larger.
    /// </summary>
    void SetWing(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        // Strictly greater wins. Def 6 and Atk 4 shows "6.0" with the DEF label; a tie such as 5
        // and 5 falls to the else branch and shows attack.
        if (InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
            obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        }
        else
        {
            obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
            obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Atk);
        }

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(8);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;

        if (PlayerLv >= InPartitem.iEquipLimitLV)
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        else
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);

        obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;



        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Weapon cell, atlas 0. It is the only builder that always shows attack, with the ATK label.
    /// </summary>
    void SetWeapon(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        // Attack gets the same one-decimal format as defense in the other builders.
        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Atk);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(0);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;



                if(PlayerLv>=InPartitem.iEquipLimitLV)
                    obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f,1.0f,0.0f,1.0f);
                else
                    obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f,0.0f,0.0f,1.0f);

                obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:"+InPartitem.iEquipLimitLV;
           


        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Necklace cell: defense with the DEF label, atlas 7.
    /// </summary>
    void SetNeck(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(7);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;

        if (PlayerLv >= InPartitem.iEquipLimitLV)
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        else
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);

        obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;



        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Ring cell, atlas 6. Like SetWing, it shows the larger of defense and attack, and a tie goes
    /// to attack.
    /// </summary>
    void SetRing(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        // Def 3 and Atk 8 shows "8.0" with the ATK label.
        if (InPartitem.Item_Def > InPartitem.Item_Atk)
        {
            obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
            obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        }
        else
        {
            obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);
            obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Atk);
        }

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(6);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;



                if(PlayerLv>=InPartitem.iEquipLimitLV)
                    obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f,1.0f,0.0f,1.0f);
                else
                    obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f,0.0f,0.0f,1.0f);

                obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:"+InPartitem.iEquipLimitLV;
          

        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }

    /// <summary>
    /// Foot cell: defense with the DEF label, atlas 5.
    /// </summary>
    void SetFoot(PartsItem InPartitem, int index)
    {
        int num = InPartitem.Item_Index;

        GameObject obj = (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/Item"), Vector3.zero, Quaternion.identity);

        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);

        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);

        // The m_InventoryManager check comes earlier here than in the other builders, but it still
        // runs before the GetAtals call.
        if (null == m_InventoryManager)
            OnCheckedFirst();

        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);

        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(5);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false);

        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade);
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        if (PlayerLv >= InPartitem.iEquipLimitLV)
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        else
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);

        obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV;

        obj.transform.parent = m_grid.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;
    }
}
