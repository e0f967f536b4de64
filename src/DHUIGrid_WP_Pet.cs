/*
 * Lists the current player's weapons for a pet and compares each with the selected pet's weapon
 * attack. Awake subscribes to "OnRefreshWPInfo" and OnDestoryExit unsubscribes, so each refresh
 * message calls PetOnRefresh. Sub_Initialize fills fAtk from the pet store. OnSetUIGridList then
 * sends every weapon, with no reinforcement filter or display cap, to OnSendDataPoint, which
 * builds a PetItem entry and repositions the grid.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;
using MileDor.Delegate;
using UnityEngine;

public class DHUIGrid_WP_Pet : DHUIGridPetBase
{
    void Awake()
    {
        DHNotificationCenter.instance.AddObserver(this, OnRefreshWPInfo, "OnRefreshWPInfo");
    }


    protected override void OnDestoryExit()
    {
        DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshWPInfo");
    }

    protected override void OnStart()
    {
    }

    private void OnRefreshWPInfo(object n)
    {
        PetOnRefresh();
    }


    protected override void Sub_Initialize()
    {
        // Scans every slot: if several share the selected pet ID the last one wins, and if none
        // does, fAtk keeps its earlier value.
        foreach (var VARIABLE in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            if (VARIABLE.Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
            {
                fAtk = VARIABLE.ItemWP_Atk;
            }
        }
    }

    public override void OnSetUIGridList()
    {
        var curCID = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (var curPart in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[curCID].SlotPartItem_WP)
        {
            // The list position is passed on, and OnSendDataPoint reads the check flag back
            // through it.
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[curCID].SlotPartItem_WP.IndexOf(curPart);
            OnSendDataPoint(curPart, i);
        }
    }


    public override void OnSendDataPoint(PartsItem item, int index)
    {
        int nItemIndex = item.Item_Index;

        GameObject obj = (GameObject) Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetItem"), Vector3.zero, Quaternion.identity);


        obj.GetComponent<DHItem_Pet>().m_Def.enabled = false;

        obj.GetComponent<DHItem_Pet>().m_Atk.text = item.Item_Atk.ToString();

        // The arrow compares against the pet's weapon attack: with fAtk 10, an item at 12 gets
        // green, one at 8 gets red, and one at 10 gets no sprite.
        if (fAtk < item.Item_Atk)
        {
            obj.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "green_point";
        }
        else if (fAtk > item.Item_Atk)
        {
            obj.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "red_point";
        }
        else
        {
            obj.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = string.Empty;
        }


        // Read through index into the global list; this is the same part as item, since index came
        // from IndexOf.
        obj.GetComponent<DHItem_Pet>().m_sprCheckIn.enabled = (SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP[index].bCheck);
        obj.GetComponent<DHItem_Pet>().m_Parts = item.InPart;
        obj.GetComponent<DHItem_Pet>().m_ListSlotIndex = index;

        var arrowanchorDef = obj.GetComponent<DHItem_Pet>().m_Def;

        // Defence comes from the CSV table at the item's index and is written into the m_Def label
        // disabled above.
        var arrowDef = DHGlobal.s_ScriptCSVPool.ItemWP[nItemIndex];

        arrowanchorDef.text = arrowDef.fDef.ToString();


        // Lazy setup, so that m_PetManager exists before its atlas is read.
        if (m_PetManager == null)
        {
            OnCheckedFirst();
        }
        obj.GetComponent<DHItem_Pet>().m_Img.atlas = (m_PetManager.GetAtals(0));
        obj.GetComponent<DHItem_Pet>().m_Img.spriteName = (item.Item_Name);
        obj.GetComponent<DHItem_Pet>().m_Lv.text = ("Lv");
        obj.GetComponent<DHItem_Pet>().m_LvSprite.spriteName = (DHReInforce.GetStrClass(item.item_Grade)); //  넘버 스프라이트 변경

        obj.GetComponent<DHItem_Pet>().m_sprBGLV.spriteName = (DHReInforce.GetSprClassName(item.item_Grade, false)); //  백그라운드 컬러 변경
        // The name comes straight from the CSV name table by item index, not from a language-based
        // lookup.
        obj.GetComponent<DHItem_Pet>().m_ContentName.text = (DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[nItemIndex].strContentName);
        obj.GetComponent<DHItem_Pet>().m_new.enabled = (item.bNewOne);
        obj.GetComponent<DHItem_Pet>().m_PartsItem = item;

        obj.GetComponent<DHItem_Pet>().m_smallExplain.text = "Dmg";
        // m_StateVale is a sprite here, set to the damage icon at 22 by 62.
        obj.GetComponent<DHItem_Pet>().m_StateVale.spriteName = "damage";
        obj.GetComponent<DHItem_Pet>().m_StateVale.width = 22;
        obj.GetComponent<DHItem_Pet>().m_StateVale.height = 62;
        obj.transform.parent = m_grid.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.layer = m_grid.transform.parent.gameObject.layer;

        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
