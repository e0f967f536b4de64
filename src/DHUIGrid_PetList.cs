/*
 * Fills a grid with one pet entry per slot in the global pet store, scrolls the enclosing panel
 * toward the pet in the party, and auto-presses one entry's info button. A rebuild runs through
 * PetOnRefresh, which is also called when the "OnRefreshPetInfo" notification registered in
 * OnStart arrives. PetOnRefresh clears the grid, runs the initialisers, rebuilds through
 * OnSetUIGridList (which calls OnSendPetList for each pet), and finally asks the pet store manager
 * to update. Item_uiPetList holds the entries of the current build and is shared by the builder,
 * the scroll step and the OnAutoClick coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHUIGrid_PetList : DHUIGridPetBase
{
    /// <summary>
    /// Entries of the current build, in pet store order; it is cleared at the start of
    /// OnSetUIGridList and filled by OnSendPetList.
    /// </summary>
    List<GameObject> Item_uiPetList;

    /// <summary>
    /// Set when any built entry shows its party marker; within this class it is cleared only in
    /// OnStart and OnRefreshPetInfo.
    /// </summary>
    bool m_bCheckPartExist;
    /// <summary>
    /// 1-based position of the party entry the panel scrolls to, counted from the last entry
    /// backwards.
    /// </summary>
    int IndexcheckParty;
    /// <summary>
    /// Parent object of this grid, which SpringPanel moves; it is fetched in OnStart and again
    /// before scrolling if it is still null.
    /// </summary>
    GameObject m_ObjPannel;
    public Transform PetPosition;

    /// <summary>
    /// Removes the observer added in OnStart so notifications stop reaching this component after it
    /// is destroyed.
    /// </summary>
    protected override void OnDestoryExit()
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshPetInfo");
    }

    protected override void OnStart()
    {
        m_ObjPannel = this.transform.parent.transform.gameObject;

        m_bCheckPartExist = false;
        // From here on, every "OnRefreshPetInfo" post rebuilds the list through OnRefreshPetInfo.
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnRefreshPetInfo, "OnRefreshPetInfo");

        if (Item_uiPetList == null)
        {
            Item_uiPetList = new List<GameObject>();
        }
    }

    /// <summary>
    /// Order matters here. Old entries are cleared and the initialisers run before OnSetUIGridList
    /// builds new ones, and the pet store manager is fetched lazily and updated only once the grid
    /// holds the new entries.
    /// </summary>
    protected override void PetOnRefresh()
    {
        ClearGrid();
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        Initialze();
        Sub_Initialize();

        OnSetUIGridList();

        if (m_PetManager == null)
        {
            m_PetManager = m_objPetyManager.GetComponent<DHPetStoreManager>();
        }

        m_PetManager.UpdatePetUIGrid();
    }

    protected override void Sub_Initialize()
    {

    }

    /// <summary>
    /// Resets the scroll state before rebuilding, so a party flag left from an earlier build cannot
    /// scroll the panel when no pet is in the party now.
    /// </summary>
    void OnRefreshPetInfo(object n)
    {
        m_bCheckPartExist = false;
        IndexcheckParty = 0;
        PetOnRefresh();
    }

    public override void OnSetUIGridList()
    {

        if (Item_uiPetList != null)
        {
            Item_uiPetList.Clear();
        }

        foreach (Pet pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
        {
            // IndexOf returns the pet's first position in PetStoreSlot, so a pet object listed
            // twice gets the same index both times.
            int index = SingltonBase<DHGlobal>.Instance.PetStoreSlot.IndexOf(pet);
            OnSendPetList(pet, index);
        }

        if (Item_uiPetList == null)
        {
            Item_uiPetList = new List<GameObject>();
        }

        int count = 0;
        int nMax = Item_uiPetList.Count;
        // Walks the entries from last to first, so count for entry i is nMax - i. When several
        // entries are in the party, the one with the lowest i is seen last and wins. Example: with
        // 5 entries and the party pet at i = 1, IndexcheckParty = 4.
        for (int i = nMax - 1; i >= 0; --i)
        {
            // Entries are instantiated at the world origin, so each is attached to the grid with
            // its local transform reset and its layer matched to the grid's parent.
            Item_uiPetList[i].transform.parent = m_grid.transform;
            Item_uiPetList[i].transform.localScale = Vector3.one;
            Item_uiPetList[i].transform.localPosition = Vector3.zero;
            Item_uiPetList[i].transform.localRotation = Quaternion.identity;
            Item_uiPetList[i].layer = m_grid.transform.parent.gameObject.layer;
            // Tells the NGUI grid to lay out its children again on its next update.
            m_grid.repositionNow = true;
            m_PanelDragger.ResetPosition();

            count++;

            if (Item_uiPetList[i].GetComponent<DHPetItem>().m_PartyOn.enabled == true)
            {
                m_bCheckPartExist = true;
                IndexcheckParty = count;
            }
        }

        if (m_bCheckPartExist == true)
        {
            if (m_ObjPannel == null)
            {
                m_ObjPannel = this.transform.parent.transform.gameObject;
            }

            Vector3 localPos = m_ObjPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_ObjPannel.transform.position);
            // Each step down the list adds 125 to a base height of 160. For IndexcheckParty = 4
            // the panel springs, with strength 5, to y = 160 + 3 × 125 = 535.
            Vector3 position = new Vector3(0, 160 + (IndexcheckParty - 1) * 125, 0);
            SpringPanel.Begin(m_ObjPannel, position, 5.0f);
        }
    }

    /// <summary>
    /// Creates one entry from the PetElement prefab and copies the pet's sprite, name, level,
    /// stats, party flag and new flag into its DHPetItem; GUIID and Index both hold the slot
    /// position.
    /// </summary>
    public override void OnSendPetList(Pet InPetitem, int index)
    {

        GameObject item = Object.Instantiate(PNGResourceLoader.GetPrefab("UIGrid/PetElement"), Vector3.zero, Quaternion.identity) as GameObject;
        item.GetComponent<DHPetItem>().m_Img.spriteName = InPetitem.Ui_Prefabe_Name;
        item.GetComponent<DHPetItem>().m_uiContent.text = InPetitem.PetName;
        item.GetComponent<DHPetItem>().m_modelPath = InPetitem.Ui_Prefabe_Name;
        item.GetComponent<DHPetItem>().GUIID = index;
        item.GetComponent<DHPetItem>().m_Pet = InPetitem;
        item.GetComponent<DHPetItem>().Index = index;
        item.GetComponent<DHPetItem>().m_PartyOn.enabled = InPetitem.bSelectedParty;
        item.GetComponent<DHPetItem>().m_uiLv.text = "Lv." + InPetitem.LV.ToString();
        item.GetComponent<DHPetItem>().m_uiAtk.text = InPetitem.BasicAtk.ToString();
        item.GetComponent<DHPetItem>().m_uiDef.text = InPetitem.BasicDef.ToString();
        item.GetComponent<DHPetItem>().m_uiHp.text = InPetitem.Pet_Health.ToString();
        item.GetComponent<DHPetItem>().m_sprNew.enabled = InPetitem.bnew;

        if (Item_uiPetList == null)
        {
            Item_uiPetList = new List<GameObject>();
        }
        Item_uiPetList.Add(item);

        // The coroutine starts when the first pet (index 0 or below) is added, and again when the
        // list becomes as long as PetStoreSlot. A store of several pets therefore starts it twice,
        // while a single pet starts it once.
        if (Item_uiPetList.Count == SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count || index <= 0)
        {
            StartCoroutine("OnAutoClick");
        }
    }

    /// <summary>
    /// Waits until the end of the frame, by which time the synchronous build loop has added every
    /// entry. It then presses the info button of each entry whose pet is in the party, or of entry
    /// 0 when none is. Entry i is paired with PetStoreSlot[i], so both lists must be in the same
    /// order.
    /// </summary>
    IEnumerator OnAutoClick()
    {

        yield return new WaitForEndOfFrame();

        bool mWorking = false;
        int nCount = Item_uiPetList.Count;
        for (int i = 0; i < nCount; ++i)
        {
            if (SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].bSelectedParty == true)
            {
                Item_uiPetList[i].GetComponent<DHPetItem>().OnShowInfoCharacterPushBTN();
                mWorking = true;
            }
        }

        if (mWorking == false)
        {
            Item_uiPetList[0].GetComponent<DHPetItem>().OnShowInfoCharacterPushBTN();
        }
    }


}
