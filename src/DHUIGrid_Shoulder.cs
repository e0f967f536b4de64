/*
 * Fills the inventory grid with the current player's shoulder parts. Sub_Initialize resets the
 * display counter, enforces a minimum display cap and loads the worn shoulder's attack and
 * defence. OnSetUIGridList then marks shoulder as the selected part, reads the player level and
 * sends each listable part to OnSendDataPoint, which builds one grid item and repositions the
 * grid. fAtk, fDef, PlayerLv and nDisplayCount are shared state that must be set before the items
 * are built.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using MileDor.Delegate;
using UnityEngine;
using DungeonDLL;


public class DHUIGrid_Shoulder : DHUIGridBase
{
    protected override void Sub_Initialize()
    {
        nDisplayCount = 0;
        // Raises the cap to at least 30: a cap of 12 becomes 30, while 45 stays.
        if (SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
        {
            SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
        }
        switch (DHGlobal.g_CurrentPlayerIndex)
        {
            case PLAYER.ARTHUR:
                // Each stat is the sum of two stored values. Only ARTHUR has a case, so other
                // players keep whatever fAtk and fDef already held.
                fDef = TPlayerPrefs.GetFloat("W_SH_Def", 0) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0);
                fAtk = TPlayerPrefs.GetFloat("W_SH_Atk", 0) + TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0);

                break;
        }

    }


    public override void OnSetUIGridList()
    {
        SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.SHOULDER;
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.SHOULDER);

        PlayerLv = ObscuredPrefs.GetInt("p_lv_" + (int)DHGlobal.g_CurrentPlayerIndex);

        int Ncur = (int)DHGlobal.g_CurrentPlayerIndex;
		
		foreach (PartsItem CurPart in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[Ncur].SlotPartItem_Soulder) {
			// IndexOf gives the part's position in the slot list, which the item stores as
			// m_ListSlotIndex.
			int i=SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[Ncur].SlotPartItem_Soulder.IndexOf(CurPart);
            if (CurPart.bSelectedForReInforce == false)
            {
                // The post-increment compares before counting, so with a cap of 30 the counts
                // 0..29 pass and 30 parts show. Parts marked for reinforcement are skipped and not
                // counted.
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


        OnAtkDefSignal(obj, InPartitem, fAtk, fDef);


        // Runs the base setup lazily, before m_InventoryManager is used for the atlas below.
        if (m_InventoryManager == null)
        {
            OnCheckedFirst();
        }


        // Shoulders show defence with one decimal: 12.34 gives "12.3".
        obj.GetComponent<DHItem>().m_StateVale.text = string.Format("{0:F1}", InPartitem.Item_Def);
        obj.GetComponent<DHItem>().m_smallExplain.text = m_loadInventoryText.GetList(eTXT.DEF);
        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = InPartitem.bCheck; //  체크 유무
        obj.GetComponent<DHItem>().m_Parts = InPartitem.InPart;
        obj.GetComponent<DHItem>().m_ListSlotIndex = index;

        obj.GetComponent<DHItem>().m_Img.atlas = m_InventoryManager.GetAtals(2);
        obj.GetComponent<DHItem>().m_Img.spriteName = InPartitem.Item_Name;
        obj.GetComponent<DHItem>().m_Img.MakePixelPerfect();


        obj.GetComponent<DHItem>().m_uiZone.text = InPartitem.iZone.ToString();
        obj.GetComponent<DHItem>().m_Lv.text = "Lv";
        obj.GetComponent<DHItem>().m_LvSprite.spriteName = DHReInforce.GetStrClass(InPartitem.item_Grade); //  넘버 스프라이트 변경

        obj.GetComponent<DHItem>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(InPartitem.item_Grade, false); //  백그라운드 컬러 변경
        obj.GetComponent<DHItem>().m_ContentName.text = ContentNameByLanguage(InPartitem);
        obj.GetComponent<DHItem>().m_ContentName.color = DHReInforce.GetLevelColor(InPartitem.item_Grade); //  글씨 컬러 변경
        obj.GetComponent<DHItem>().m_new.enabled = InPartitem.bNewOne;
        // Green when the player level meets the limit, red otherwise: level 10 against a limit of
        // 12 shows a red "LV:12".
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
        obj.layer = m_grid.transform.parent.gameObject.layer;

        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
