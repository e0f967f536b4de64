/*
 * Lists the current player's weapons in the inventory grid. Sub_Initialize clears the counter,
 * lifts the display cap to 30 if it is lower, and reads the worn weapon's attack and defence.
 * OnSetUIGridList records weapon as the selected part, loads the player level, and passes each
 * part not reserved for reinforcement, up to the cap, to OnSendDataPoint. That method builds and
 * fills one item, parents it to m_grid and asks the grid to reposition.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using MileDor.Delegate;
using UnityEngine;

public class DHUIGrid_WP : DHUIGridBase
{
    protected override void Sub_Initialize()
    {
        nDisplayCount = 0;
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.ARTHUR:
                // ARTHUR is the only case: each stat adds a base key and its _GY key. For other
                // players, fAtk and fDef are left as they were.
                fAtk = TPlayerPrefs.GetFloat("W_WP_Atk", 0) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0);
                fDef = TPlayerPrefs.GetFloat("W_WP_Def", 0) + TPlayerPrefs.GetFloat("W_WP_Def_GY", 0);
                break;
        }
    }


    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.WEAPON;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.WEAPON);

        // The level key is "p_lv_" plus the numeric player index, e.g. "p_lv_0" for index 0.
        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        int curCID = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (PartsItem CurPart in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[curCID].SlotPartItem_WP)
        {
            if (CurPart.bSelectedForReInforce == false)
            {
                int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[curCID].SlotPartItem_WP.IndexOf(CurPart);

                // nDisplayCount++ counts after comparing: a cap of 30 admits the 1st to 30th
                // listed weapons, and the 31st fails because 30 > 30 is false.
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

        // Receives the worn fAtk and fDef loaded in Sub_Initialize, so those must be set before
        // items are built.
        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }


        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck;
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;


        // Weapons show attack with one decimal, e.g. 7.06 becomes "7.1".
        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Atk);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.ATK);

        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(0);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();

        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade); //  넘버 스프라이트 변경
        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false); //  백그라운드 컬러 변경
        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade); //  글씨 컬러 변경

        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        // The level-limit label is green at or above the required level and red below it; level 12
        // against a limit of 12 is green.
        if (PlayerLv >= InPartitem.iEquipLimitLV)
        {
            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(0, 1, 0, 1);
        }
        else
        {

            obj.GetComponent<DHItem>().m_uiLevelLimit.color = new Color(1, 0, 0, 1);
        }

        obj.GetComponent<DHItem>().m_uiLevelLimit.text = "LV:" + InPartitem.iEquipLimitLV.ToString();



        obj.transform.parent = m_grid.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        // The item takes the layer of the grid's parent, so it is drawn by whichever camera
        // renders that layer.
        obj.layer = m_grid.transform.parent.gameObject.layer;

        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
