/*
 * Lists the player's acquired rings as pet item cells, marking each as better or worse than the
 * ring defence of the currently selected pet. The "OnRefreshRingInfo" notification registered in
 * OnStart triggers PetOnRefresh. Sub_Initialize loads the selected pet's ring defence into fDef,
 * and OnSetUIGridList sends every ring to OnSendDataPoint with no filter or cap.
 */
using UnityEngine;

public class DHUIGrid_Ring_Pet : DHUIGridPetBase
{
    WEAPONE_PROPERTY m_currentWeaponProperty;

    protected override void OnDestoryExit()
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshRingInfo");
    }

    protected override void OnStart()
    {
        // Each "OnRefreshRingInfo" post rebuilds the grid through PetOnRefresh until OnDestoryExit
        // removes the observer.
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnRefreshRingInfo, "OnRefreshRingInfo");
    }


    void OnRefreshRingInfo(object n)
    {
        PetOnRefresh();
    }

    protected override void Sub_Initialize()
    {
        // If several pets match the selected ID, the last one wins; with no match, fDef keeps its
        // previous value.
        foreach (Pet pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            if (pet.Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
            {
                fDef = pet.ItemRing_Def;
            }
        }

    }

    public override void OnSetUIGridList()
    {
        int index = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[index].SlotPartItem_Ring)
        {
            // IndexOf returns the first position of the item, which OnSendDataPoint uses to read
            // the same slot back from the global list.
            int i = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[index].SlotPartItem_Ring.IndexOf(item);
            OnSendDataPoint(item, i);
        }
    }

    public override void OnSendDataPoint(PartsItem item, int index)
    {
        // Item_Index is used directly as the row position in ItemRing and ItemRingNameInfo, with
        // no ID search like the one in DHUIGrid_Ring.
        int listIndex = item.Item_Index;
        GameObject prefeb = Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetItem"), Vector3.zero, Quaternion.identity) as GameObject;
        prefeb.GetComponent<DHItem_Pet>().m_Def.text = item.Item_Def.ToString();
        prefeb.GetComponent<DHItem_Pet>().m_Atk.enabled = false;
        // Green when this ring's defence beats the pet's current one, red when it is lower, and no
        // arrow on an exact tie; for fDef 10, a ring with 12 gets green.
        if (fDef < item.Item_Def)
            prefeb.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "green_point";
        else if (fDef > item.Item_Def)
            prefeb.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = "red_point";
        else
            prefeb.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName = string.Empty;

        prefeb.GetComponent<DHItem_Pet>().m_sprCheckIn.enabled = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring[index].bCheck;

        prefeb.GetComponent<DHItem_Pet>().m_Parts = item.InPart;
        prefeb.GetComponent<DHItem_Pet>().m_ListSlotIndex = index;

        UILabel conuterLabel = prefeb.GetComponent<DHItem_Pet>().m_Def;
        // The defence text set from the item itself is overwritten here with the defence from the
        // ring table row.
        tagPartItemRow uiRow = DHGlobal.s_ScriptCSVPool.ItemRing[listIndex];
        conuterLabel.text = uiRow.fDef.ToString();

        if (m_PetManager == null)
        {
            OnCheckedFirst();
        }

        // Rings use atlas 6 of the pet manager; OnCheckedFirst is called first if the manager is
        // still null.
        prefeb.GetComponent<DHItem_Pet>().m_Img.atlas = m_PetManager.GetAtals(6);
        prefeb.GetComponent<DHItem_Pet>().m_Img.spriteName = item.Item_Name;



        prefeb.GetComponent<DHItem_Pet>().m_Lv.text = "Lv";
        prefeb.GetComponent<DHItem_Pet>().m_LvSprite.spriteName = DHReInforce.GetStrClass(item.item_Grade);
        prefeb.GetComponent<DHItem_Pet>().m_sprBGLV.spriteName = DHReInforce.GetSprClassName(item.item_Grade, false);
        prefeb.GetComponent<DHItem_Pet>().m_ContentName.text = DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[listIndex].strContentName;
        prefeb.GetComponent<DHItem_Pet>().m_new.enabled = item.bNewOne;
        prefeb.GetComponent<DHItem_Pet>().m_new.enabled = item.bNewOne;
        prefeb.GetComponent<DHItem_Pet>().m_PartsItem = item;

        // Ring cells use the armor label and icon at a fixed 36 × 54 size.
        prefeb.GetComponent<DHItem_Pet>().m_smallExplain.text = "Armor";
        prefeb.GetComponent<DHItem_Pet>().m_StateVale.spriteName = "armor";
        prefeb.GetComponent<DHItem_Pet>().m_StateVale.width = 36;
        prefeb.GetComponent<DHItem_Pet>().m_StateVale.height = 54;

        // Attaches the cell to the grid with a reset local transform and the grid parent's layer,
        // then asks the grid to reposition on its next update.
        prefeb.transform.parent = m_grid.transform;
        prefeb.transform.localScale = Vector3.one;
        prefeb.transform.localPosition = Vector3.zero;
        prefeb.transform.localRotation = Quaternion.identity;
        prefeb.layer = m_grid.transform.parent.gameObject.layer;


        m_grid.repositionNow = true;
        m_PanelDragger.ResetPosition();
    }
}
