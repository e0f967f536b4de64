/*
 * Runs the popups of an equipment inventory screen: single, bulk and checked-item sales, gold
 * reinforcement, the stone-paid special power-up, class-up, sharing a screenshot, shop and
 * level-limit notices, the exit prompt, and Escape-key dismissal. Start registers the handlers
 * with LVEventListener under names that match their methods, and OnDestroy removes the same names.
 * Item data lives in the shared DHGlobal singleton: the per-player part lists in
 * g_Aquired_SlotList, plus g_InventoryState, g_bKeyLock and fMountOfExpArr. Currency lives in
 * ObscuredPrefs "mygold" and TPlayerPrefs "mystone". Two-step flows keep their target between
 * calls in eCurrentParts, iCurrentSlot_Index and sprName, and most handlers end by asking the
 * DHInventory_Manager on m_objInventoryManager to clear check marks and refresh lists, stats or
 * the asset display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

/// <summary>
/// MonoBehaviour that must share its GameObject with a Share component, because the share handlers
/// and LateUpdate fetch it with GetComponent&lt;Share&gt;() and use the result without a null
/// check.
/// </summary>
public class DHInventoryPopup_Manager : MonoBehaviour, ISoundMessage
{

    /// <summary>
    /// Confirmation popup used by both bulk-sell paths. OnSellAllSlotItem fills its
    /// DHAllSlotItemSell component, and OkSellAllSlotItem or OnCancelToSellAll hide it again.
    /// </summary>
    public GameObject m_PopUp_SellAllSlotItem;
    public GameObject objFXTouchAllButton;

    /// <summary>
    /// Part targeted by the pending two-step action. SetSellingEquipMent, OnSpeciaPowerUpWarn and
    /// ReInforceStartFX write it, and OnSellingDone and OnSpeciaPowerUpWarnOK read it later.
    /// </summary>
    public eParts eCurrentParts;
    /// <summary>
    /// Index into the current player's list for eCurrentParts. After a reinforcement of an
    /// unattached item, GetResetSlotIndex rewrites it, and it holds -1 when no item in that list is
    /// still flagged bSelectedForReInforce.
    /// </summary>
    protected int iCurrentSlot_Index;
    /// <summary>
    /// Sprite name carried from OnSpeciaPowerUpWarn to OnSpeciaPowerUpWarnOK, where it is passed to
    /// the equip animation.
    /// </summary>
    protected string sprName;

    /// <summary>
    /// Level-limit notice. It reuses the DHPopUp_GotoShop component for its text, OnLevelLimit
    /// opens it, and OnExitLevelLimit or Escape closes it.
    /// </summary>
    public GameObject m_objLevelLimit;

    /// <summary>
    /// Labels of the two sell buttons. Their text and tint show the selection mode: white
    /// SELECTED_SELL and SELECTED_All in NONE, and red CANCEL with blue OK while g_InventoryState
    /// is SELECTED_SELL_LIST.
    /// </summary>
    public UILabel m_uiSellSelectedState;
    public UILabel m_uiSellAllEuqipments;

    /// <summary>
    /// Object carrying DHInventory_Manager and DHLoadInventroyText. Initialize calls GetComponent
    /// on it without a null check, so it has to be assigned before Start runs.
    /// </summary>
    public GameObject m_objInventoryManager;

    /// <summary>
    /// Slot detail popup (DHPopUp_Slot), opened by OnPupUpFromSlot and by OnPupUpFromUIGridList
    /// when the part's slot is open.
    /// </summary>
    public GameObject m_PopUp_Left;
    /// <summary>
    /// Grid item detail popup (DHPopUp_UIGrid), opened by OnPupUpFromUIGridList.
    /// </summary>
    public GameObject m_PopUp_Right;
    /// <summary>
    /// Reinforce popup (DHPopUp_ReInfoce). OnReInfocePopUpShow opens it, and cancelling the
    /// power-up warning brings it back.
    /// </summary>
    public GameObject m_Popup_Strong;

    /// <summary>
    /// Result popup for both reinforcement kinds, filled through DHPopup_STGradeDone and closed by
    /// OnReInfoceDone.
    /// </summary>
    public GameObject m_PopUp_ReInforce_Done;
    public GameObject m_PopUp_GotoShop;   
    /// <summary>
    /// Special power-up warning (DHSpecialPowerUpNotics), which shows the gem price before the
    /// stone-paid power-up runs.
    /// </summary>
    public GameObject m_PopUpSpecialPowerUp;
    public GameObject m_PopUp_NoAttached;
    /// <summary>
    /// Single-item sell popup (DHPopUp_SellEquipment), opened by SetSellingEquipMent.
    /// </summary>
    public GameObject m_PopUp_SellingEquipment;

    public GameObject m_PopUp_ClassUpDone;
    public GameObject m_PopUp_ClassUpStart;


    /// <summary>
    /// Animated item sprite (DHFXSprite), started with the item's sprite and part atlas during
    /// reinforcement and power-up.
    /// </summary>
    public GameObject m_Anim_Equip;

    public GameObject m_FX_ReInforceStart;
    public GameObject m_FX_ReInforceDone;
    public GameObject m_FX_ClassUpStart;

    public GameObject m_PopUp_SlotOpen;
    /// <summary>
    /// Exit prompt whose DHworldMap_NotiPopUp component receives the message text in
    /// OnPausePopupShow.
    /// </summary>
    public GameObject m_objExitGamePopUp;

    /// <summary>
    /// Text lookup keyed by eTXT. Initialize overwrites it with the component on
    /// m_objInventoryManager, so any value set in the Inspector is replaced at Start.
    /// </summary>
    public DHLoadInventroyText DHText;

    /// <summary>
    /// Removes exactly the names Start adds. When a handler is added to Start, its name belongs
    /// here as well.
    /// </summary>
    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnCancelToSellAll", this);
        LVEventListener.RemoveListener("OkSellAllSlotItem", this);
        LVEventListener.RemoveListener("OnSellSellected", this);
        LVEventListener.RemoveListener("OnSellAllSlotItem", this);

        LVEventListener.RemoveListener("OnShareEvent", this);
        LVEventListener.RemoveListener("OnShare", this);
        LVEventListener.RemoveListener("OnShareExit", this);

        LVEventListener.RemoveListener("OnSpeciaPowerUpWarnOK", this);
        LVEventListener.RemoveListener("OnSpeciaPowerUpWarnCancel", this);

        LVEventListener.RemoveListener("OnCancelToGoShop", this);
        LVEventListener.RemoveListener("OnExitLevelLimit", this);

        LVEventListener.RemoveListener("OnMakeClassUpDone", this);
        LVEventListener.RemoveListener("OnReInfoceDone", this);

        LVEventListener.RemoveListener("OnExit_UIGrid", this);
        LVEventListener.RemoveListener("OnExitWarningPopUp", this);

        LVEventListener.RemoveListener("OnSellingDone", this);
        LVEventListener.RemoveListener("OnSellingCancel", this);

        LVEventListener.RemoveListener("OnExitGame", this);
        LVEventListener.RemoveListener("OnCancelExit", this);
    }

    /// <summary>
    /// Registration comes first, then Initialize hides every popup and loads DHText.
    /// </summary>
    void Start()
    {

        LVEventListener.AddListener("OnCancelToSellAll", this);
        LVEventListener.AddListener("OkSellAllSlotItem", this);
        LVEventListener.AddListener("OnSellSellected", this);
        LVEventListener.AddListener("OnSellAllSlotItem", this);

        LVEventListener.AddListener("OnShareEvent", this);
        LVEventListener.AddListener("OnShare", this);
        LVEventListener.AddListener("OnShareExit", this);

        LVEventListener.AddListener("OnSpeciaPowerUpWarnOK", this);
        LVEventListener.AddListener("OnSpeciaPowerUpWarnCancel", this);

        LVEventListener.AddListener("OnCancelToGoShop", this);
        LVEventListener.AddListener("OnExitLevelLimit", this);

        LVEventListener.AddListener("OnMakeClassUpDone", this);

        LVEventListener.AddListener("OnReInfoceDone", this);

        LVEventListener.AddListener("OnExit_UIGrid", this);
        LVEventListener.AddListener("OnExitWarningPopUp", this);

        LVEventListener.AddListener("OnSellingDone", this);
        LVEventListener.AddListener("OnSellingCancel", this);

        LVEventListener.AddListener("OnExitGame", this);
        LVEventListener.AddListener("OnCancelExit", this);


        // Must run before any handler that reads DHText, since the labels and popup texts all come
        // from it.
        Initialize();

    }

    /// <summary>
    /// Removes every item whose bCheck flag is set from all nine part lists of the current player.
    /// Each loop walks a copy of the list so that Remove on the real list does not disturb the
    /// enumeration. Example: a helmet list [A checked, B, C checked] becomes [B]. OkSellAllSlotItem
    /// uses it when "sell_type" is true.
    /// </summary>
    void RemoveSelectedSlot()
    {
        // Same value as the cast repeated in each foreach header; the removals go through this
        // local.
        int PlayIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Necklare.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Ring.Remove(i);
            }
        }
        
        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing.Remove(i);
            }
        }
    }

    /// <summary>
    /// Opposite filter to RemoveSelectedSlot: it keeps only items flagged bSelectedForReInforce and
    /// removes every other item from all nine lists. Example: a ring list [A, B selected, C]
    /// becomes [B]. OkSellAllSlotItem uses it when "sell_type" is false.
    /// </summary>
    void RemoveSlot()
    {
        Debug.Log("RemoveSlotRemoveSlotRemoveSlotRemoveSlotRemoveSlotRemoveSlotRemoveSlot");
        int PlayIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Necklare.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Ring.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot.Remove(i);
            }
        }
        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing))
        {
            if (i.bSelectedForReInforce == false)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing.Remove(i);
            }
        }
    }

    /// <summary>
    /// Closes the bulk-sell confirmation without selling. It releases the key lock, returns to
    /// NONE, restores both labels to their white defaults, clears check marks and refreshes the
    /// warrior lists.
    /// </summary>
    void OnCancelToSellAll()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_PopUp_SellAllSlotItem.SetActive(false);
        SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;

        m_uiSellSelectedState.color = new Color(1, 1, 1, 1);
        m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL); ;
        m_uiSellAllEuqipments.color = new Color(1, 1, 1, 1);
        m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

        ResetCheckedIn();
        OnRefress_All_Warrior();
    }

    /// <summary>
    /// Confirms a bulk sale. The payout is not computed here: the amount stored under TPlayerPrefs
    /// "tempsell" (default 0) is added to "mygold". Example: 500 gold plus a tempsell of 120 saves
    /// 620. Items are then removed by the path chosen through "sell_type".
    /// </summary>
    void OkSellAllSlotItem()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        m_PopUp_SellAllSlotItem.SetActive(false);
        int mygold = ObscuredPrefs.GetInt("mygold"); ;
        // "tempsell" is read here but not reset.
        mygold = mygold + TPlayerPrefs.GetInt("tempsell",0);
        ObscuredPrefs.SetInt("mygold",mygold);

        // "sell_type" was written by OnSellAllSlotItem: false selects the sell-all path through
        // RemoveSlot, and true selects the checked-item path through RemoveSelectedSlot.
        if (TPlayerPrefs.GetBool("sell_type", false) == false)
        {
            RemoveSlot();
        }
        else
        {
            RemoveSelectedSlot();
        }
        m_uiSellSelectedState.color = new Color(1, 1, 1, 1);
        m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL); ;
        m_uiSellAllEuqipments.color = new Color(1, 1, 1, 1);
        m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

        // Check marks are cleared before the lists refresh, then the grid and the gold display are
        // rebuilt from the shortened lists.
        ResetCheckedIn();
        OnRefress_All_Warrior();

        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRereshAll();
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();
    }

    /// <summary>
    /// Handler for the second sell button, whose meaning depends on g_InventoryState. In NONE it
    /// asks to sell everything. In SELECTED_SELL_LIST, where the label reads OK, it leaves
    /// selection mode and asks to sell the checked items. Any other state only posts the button
    /// event.
    /// </summary>
    void OnSellAllSlotItem()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

        if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.NONE)
        {
            m_PopUp_SellAllSlotItem.SetActive(true);
            // Tells OkSellAllSlotItem to take the RemoveSlot path.
            TPlayerPrefs.SetBool("sell_type", false);
            m_PopUp_SellAllSlotItem.GetComponent<DHAllSlotItemSell>().OnShowUI(DHText.GetList(eTXT.NOTICS), DHText.GetList(eTXT.DO_YOU_SELL_ALL), DHText.GetList(eTXT.OK), DHText.GetList(eTXT.TOTAL), 1);
        }
        else if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.SELECTED_SELL_LIST)        
        {
            // The state returns to NONE before the user answers. The bCheck flags stay set until
            // OkSellAllSlotItem or OnCancelToSellAll clears them, and m_uiSellAllEuqipments keeps
            // reading OK until one of those restores it.
            SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;

            m_uiSellSelectedState.color = new Color(1, 1, 1, 1);
            m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);

            // Tells OkSellAllSlotItem to take the RemoveSelectedSlot path.
            TPlayerPrefs.SetBool("sell_type", true);
            m_PopUp_SellAllSlotItem.SetActive(true);
            m_PopUp_SellAllSlotItem.GetComponent<DHAllSlotItemSell>().OnShowUI(DHText.GetList(eTXT.NOTICS), DHText.GetList(eTXT.DO_YOU_SELL_SELECTED), DHText.GetList(eTXT.OK), DHText.GetList(eTXT.TOTAL),1);
        }
    }

    /// <summary>
    /// Toggles checked-item selection mode. Going from NONE to SELECTED_SELL_LIST recolors the
    /// labels to red CANCEL and blue OK. Going back restores the defaults and clears every check
    /// mark, so leaving the mode this way discards the selection.
    /// </summary>
    void OnSellSellected()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.NONE)
        {
            SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.SELECTED_SELL_LIST;

            m_uiSellSelectedState.color = new Color(1, 0.32f, 0.32f, 1);
            m_uiSellSelectedState.text = DHText.GetList(eTXT.CANCEL);
            
            m_uiSellAllEuqipments.color = new Color(0.32f, 0.75f, 1, 1);
            m_uiSellAllEuqipments.text = DHText.GetList(eTXT.OK);
        }
        else if (SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.SELECTED_SELL_LIST)
        {
            SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;

            m_uiSellSelectedState.color = new Color(1, 1, 1, 1);
            m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);

            m_uiSellAllEuqipments.color = new Color(1, 1, 1, 1);
            m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);

            // Clearing checks before the refresh lets the warrior lists and the grid redraw
            // without selection marks.
            ResetCheckedIn();
            OnRefress_All_Warrior();

            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRereshAll();
        }
    }

    /// <summary>
    /// Restores time only outside the menu scene, matching IEShareEvent, which pauses only there.
    /// </summary>
    void OnShareExit()
    {
        if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
            Time.timeScale = 1f;

        GetComponent<Share>().OnExit();
    }

    void OnShareEvent()
    {
        // The coroutine is started by name, so this string has to match the method name; it is
        // resolved only at run time.
        StartCoroutine("IEShareEvent");
    }

    /// <summary>
    /// Takes the screenshot, waits 0.2 s, shows the share popup, waits another 0.2 s and then
    /// pauses the game outside the menu scene. WaitForSeconds counts scaled time, so the pause has
    /// to come after both waits or they would never finish.
    /// </summary>
    IEnumerator IEShareEvent()
    {
        GetComponent<Share>().ScreenShot();
        yield return new WaitForSeconds(0.2f);
        GetComponent<Share>().OnShowSharePopUp();
        yield return new WaitForSeconds(0.2f);
        if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
            Time.timeScale = 0;
    }

    void OnShare()
    {
        GetComponent<Share>().GotoScreenShot();
    }

    /// <summary>
    /// Wraps an event type in a Noti_Player that names this GameObject as sender and posts it under
    /// "PLAYER_NOTIFICATION". Most handlers call it first, with BUTTON_PRESS for closing and
    /// cancelling and EQUIPMENT_CHANGE_PRESS for actions that change items.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player action = new Noti_Player();
        action.player = this.gameObject;
        action.playerEvent = DHPlayerEvent.Create(EventType);
        DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", action);
    }

    /// <summary>
    /// Hides every popup and effect so the screen opens with none showing, fetches DHText, then
    /// writes the default labels.
    /// </summary>
    void Initialize()
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);

        m_PopUp_ReInforce_Done.SetActive(false);
        m_PopUp_GotoShop.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false); 

        m_Anim_Equip.SetActive(false);
        m_FX_ReInforceStart.SetActive(false);
        m_FX_ReInforceDone.SetActive(false);
        m_FX_ClassUpStart.SetActive(false);

        m_PopUp_NoAttached.SetActive(false);
        m_PopUp_SellingEquipment.SetActive(false);

        m_PopUp_ClassUpDone.SetActive(false);
        m_PopUp_SlotOpen.SetActive(false);
        m_objExitGamePopUp.SetActive(false);
        m_objLevelLimit.SetActive(false);

        // Has to come before the label lines below, which call GetList on it.
        DHText = m_objInventoryManager.GetComponent<DHLoadInventroyText>();
  
        m_PopUp_SellAllSlotItem.SetActive(false);
        m_uiSellSelectedState.color = new Color(1, 1, 1, 1);
        m_uiSellSelectedState.text = DHText.GetList(eTXT.SELECTED_SELL);
        // Only the first label's color is set here; the second keeps the color it already has.
        m_uiSellAllEuqipments.text = DHText.GetList(eTXT.SELECTED_All);
    }

    /// <summary>
    /// First step of a single-item sale. It stores the part and index for OnSellingDone, closes
    /// both detail popups and opens the sell popup for that item.
    /// </summary>
    public void SetSellingEquipMent(eParts InPart, int InArrID)
    {
        eCurrentParts = InPart;
        iCurrentSlot_Index = InArrID;

        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_PopUp_SellingEquipment.SetActive(true);
        m_PopUp_SellingEquipment.GetComponent<DHPopUp_SellEquipment>().OnSellEquipmentReceiceInfo(InPart, InArrID);
    }

    /// <summary>
    /// Completes the sale stored by SetSellingEquipMent. Each case reads the item's Price at
    /// iCurrentSlot_Index and then removes that item from the matching list; ARMOR maps to
    /// SlotPartItem_Pants and WEAPON to SlotPartItem_WP. The price is read first because after
    /// Remove the index points at another item or past the end. Example: ring list [A 30, B 50] at
    /// index 1 earns 50 and leaves [A].
    /// </summary>
    void OnSellingDone()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        int PlayIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        int SellingGold = 0;

        // A part without a case, such as TOTAL, leaves SellingGold at 0 and removes nothing.
        switch (eCurrentParts)
        {
            case eParts.HELMET:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet[iCurrentSlot_Index].Price;

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet[iCurrentSlot_Index]);
                break;

            case eParts.SHOULDER:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder[iCurrentSlot_Index]);
                break;

            case eParts.WEAPON:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP[iCurrentSlot_Index]);
                break;

            case eParts.ARMOR:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants[iCurrentSlot_Index]);
                break;

            case eParts.NECKLARE:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Necklare[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Necklare.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Necklare[iCurrentSlot_Index]);
                break;

            case eParts.RING:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Ring[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Ring.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Ring[iCurrentSlot_Index]);
                break;

            case eParts.SHIELD:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield[iCurrentSlot_Index]);
                break;
            case eParts.FOOT:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot[iCurrentSlot_Index]);
                break;
            case eParts.WING:
                SellingGold = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing[iCurrentSlot_Index].Price; 

                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing.Remove(
                    SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing[iCurrentSlot_Index]);
                break;
        }

        // Gold is saved and the asset display refreshed only for a positive price; a zero-price
        // item is still removed above.
        if (SellingGold > 0)
        {
            int mygold = ObscuredPrefs.GetInt("mygold"); ;
            ObscuredPrefs.SetInt("mygold", mygold + SellingGold);
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset(); 
        }

        // The grid refresh below follows the part in g_m_eParts, not eCurrentParts.
        m_PopUp_SellingEquipment.SetActive(false);
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
    }

    /// <summary>
    /// Closes the sell popup. The stored part and index stay as they are until the next
    /// SetSellingEquipMent overwrites them.
    /// </summary>
    void OnSellingCancel()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_PopUp_SellingEquipment.SetActive(false);
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
    }

    public void OnWarningPopUp()
    {
        m_PopUp_NoAttached.SetActive(true);
    }


    /// <summary>
    /// Dismisses the warning together with both detail popups, after clearing checks and refreshing
    /// the grid of the part in g_m_eParts.
    /// </summary>
    void OnExitWarningPopUp()
    {
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_PopUp_NoAttached.SetActive(false);
    }

    void Update()
    {
    }

    /// <summary>
    /// First step of the special power-up. It stores part, index and sprite so
    /// OnSpeciaPowerUpWarnOK can act on them, then opens the warning with the gem price. Literal
    /// backslash-n pairs in the loaded text are turned into real line breaks.
    /// </summary>
    public void OnSpeciaPowerUpWarn(eParts IneParts, int id ,string InsprName )
    {
        eCurrentParts = IneParts;
        iCurrentSlot_Index = id;
        sprName = InsprName;
        m_PopUpSpecialPowerUp.SetActive(true);
        m_PopUpSpecialPowerUp.GetComponent<DHSpecialPowerUpNotics>().OnShowGemPrice(IneParts, id, DHText.GetList(eTXT.SPECIAL_TITLE),
            DHText.GetList(eTXT.SPECIAL_CONTENT).Replace("\\n", "\n"), DHText.GetList(eTXT.OK));

    }

    /// <summary>
    /// Runs the mission check, then starts the power-up on the stored target. The coroutine posts
    /// its button event at once but shows its effects only at the end of the frame, so the warning
    /// is already hidden by then.
    /// </summary>
    public void OnSpeciaPowerUpWarnOK()
    {
        DHMissionManager.OnCheckEquipStrong();
        OnSpecialPowerUpStart(eCurrentParts, iCurrentSlot_Index, sprName);
        m_PopUpSpecialPowerUp.SetActive(false);

    }

    /// <summary>
    /// Cancelling returns to the reinforce popup instead of closing everything.
    /// </summary>
    public void OnSpeciaPowerUpWarnCancel()
    {
        m_Popup_Strong.SetActive(true);
        m_PopUpSpecialPowerUp.SetActive(false);
    }


    /// <summary>
    /// Closes the inventory detail panel when the manager is assigned, then shows the slot popup
    /// for the given part and index.
    /// </summary>
    public void OnPupUpFromSlot(bool bSwitch, eParts IneParts, int id)
    {
        if (m_objInventoryManager != null)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().EXitShowDetailInfo();
        }

        // Turning it off and on again makes the popup run OnDisable and OnEnable even when it was
        // already open.
        m_PopUp_Left.SetActive(false);
        m_PopUp_Left.SetActive(true);
        m_PopUp_Left.GetComponent<DHPopUp_Slot>().OnSHowInfomation(IneParts, id);
    }

    /// <summary>
    /// Entry point for a gold reinforcement. It stores the target in the fields and starts
    /// OnStartReInforce, which ends in ReInfroceDone about one second later.
    /// </summary>
    public void ReInforceStartFX(eParts IneParts, int InCurrentSlot_Index, string InsprName)
    {
        eCurrentParts = IneParts;
        iCurrentSlot_Index = InCurrentSlot_Index;
        sprName = InsprName;

        StartCoroutine(OnStartReInforce(IneParts, InCurrentSlot_Index, InsprName));
    }


    /// <summary>
    /// Waits for the end of the frame, turns on the start effect and the equip animation with the
    /// item's sprite and its part atlas, waits 1 s, then applies the result. Inside this method the
    /// parameter iCurrentSlot_Index hides the field of the same name.
    /// </summary>
    IEnumerator OnStartReInforce(eParts IneParts, int iCurrentSlot_Index, string InsprName)
    {
        yield return new WaitForEndOfFrame();

        m_FX_ReInforceStart.SetActive(true);
        m_Anim_Equip.SetActive(true);
        m_Anim_Equip.GetComponent<DHFXSprite>().OnFXStart(InsprName, m_objInventoryManager.GetComponent<DHInventory_Manager>().GetAtals((int)IneParts));
        // Scaled time: this wait does not end while Time.timeScale is 0.
        yield return new WaitForSeconds(1.0f);
        ReInfroceDone(IneParts, iCurrentSlot_Index);
    }

    /// <summary>
    /// Applies a gold reinforcement. It shows the result popup, writes the new level and experience
    /// from DHGlobal into the item, fills the popup, charges gold, updates the needed experience,
    /// removes the checked items and finds the target's new index.
    /// </summary>
    public void ReInfroceDone(eParts IneParts, int InCurrentSlot_Index)
    {

        m_FX_ReInforceDone.SetActive(true);
        m_PopUp_ReInforce_Done.SetActive(true);

        // With CurrentSelectedLv at 4 or more and g_bKeyLock set, the level becomes exactly 5 and
        // the lock is released. Examples: 7 with the lock on becomes 5; 4 with the lock off stays
        // 4; any level below 4 is used unchanged.
        if (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv >= 4)
        {
            if (SingltonBase<DHGlobal>.Instance.g_bKeyLock == true)
            {
                SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = 5;
                SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
            }
        }

        // Level and experience are written before the result popup receives this part and index.
        DHReInforce.SetEquipmentLevel(
           IneParts,
           InCurrentSlot_Index,
           DHReInforce.g_bAttachEquip,
           SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, SingltonBase<DHGlobal>.Instance.nCurrentExp
           );


        m_PopUp_ReInforce_Done.GetComponent<DHPopup_STGradeDone>().OnReInfoceDone(IneParts, InCurrentSlot_Index, false, DHText.GetList(eTXT.OK));
        // 강화할려는 대상의 스테이터스 정보.
        eItemClass Inclass = DHReInforce.GetEquipmentClass(IneParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);
        int InLevel = DHReInforce.GetEquipmentLevel(IneParts, iCurrentSlot_Index, DHReInforce.g_bAttachEquip);

        // The cost is subtracted from the stored balance as it is: 1000 gold with a cost of 300
        // saves 700.
        int iNeedGold = DHReInforce.GetReinForceNeedGold();

        int itimeOfExp = 1;

        int MoneyForAsset = ObscuredPrefs.GetInt("mygold"); ;


        int GoldResult = MoneyForAsset - iNeedGold;

        ObscuredPrefs.SetInt("mygold", GoldResult);
        DHReInforce.SetNeedExpUpdate(IneParts, iCurrentSlot_Index, Inclass, InLevel, DHReInforce.g_bAttachEquip);

        Debug.LogError("전 iCurrentSlot_Index:" + InCurrentSlot_Index);
        // Removes every checked item from all nine lists and clears fMountOfExpArr. Those removals
        // shift indices, which is why the target's index is looked up again below.
        RemoveEquipmentFromUIGridList(IneParts);
        // Only an unattached item has its index recomputed, by finding the first item in that
        // part's list still flagged bSelectedForReInforce. Example: a target at index 3 with two
        // checked items before it moves to index 1. A result of -1 is only logged.
        if (DHReInforce.g_bAttachEquip == false)
        {
            iCurrentSlot_Index = GetResetSlotIndex(IneParts);
            if (iCurrentSlot_Index == -1)
            {
                Debug.LogError("버그 발생 :" + iCurrentSlot_Index);
            }
            Debug.LogError("후 iCurrentSlot_Index:" + iCurrentSlot_Index);
            Debug.Log(" UIGIRD 슬롯 디운다..");
        }
        else
        {
            Debug.Log("붙어있는거라서 UIGIRD 슬롯 지우는것은 넘어가준다.");
        }

        m_FX_ClassUpStart.SetActive(false);
        ResetCheckedIn();
        // Refreshes the displayed gold after the charge above.
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();

    }

    /// <summary>
    /// Same flow as ReInfroceDone for the special power-up. It passes true to the result popup,
    /// charges green stones from TPlayerPrefs "mystone" instead of gold, and does not call
    /// SetNeedExpUpdate.
    /// </summary>
    public void SpecialReInfroceDone(eParts IneParts, int InCurrentSlotindex)
    {
        m_FX_ReInforceDone.SetActive(true);
        m_PopUp_ReInforce_Done.SetActive(true);

        // Same level rule as ReInfroceDone: from 4 up, with the lock set, the level becomes 5 and
        // the lock is released.
        if (SingltonBase<DHGlobal>.Instance.CurrentSelectedLv >= 4)
        {
            if (SingltonBase<DHGlobal>.Instance.g_bKeyLock == true)
            {
                SingltonBase<DHGlobal>.Instance.CurrentSelectedLv = 5;
                SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
            }
        }

        DHReInforce.SetEquipmentLevel(
           IneParts,
           InCurrentSlotindex,
           DHReInforce.g_bAttachEquip,
           SingltonBase<DHGlobal>.Instance.CurrentSelectedLv, SingltonBase<DHGlobal>.Instance.nCurrentExp
           );


        m_PopUp_ReInforce_Done.GetComponent<DHPopup_STGradeDone>().OnReInfoceDone(IneParts, InCurrentSlotindex, true, DHText.GetList(eTXT.OK));
        // 강화할려는 대상의 스테이터스 정보.
        eItemClass Inclass = DHReInforce.GetEquipmentClass(IneParts, InCurrentSlotindex, DHReInforce.g_bAttachEquip);

        int iNeedStone = DHReInforce.GetReInforceNeedGreenStone();
        int iMystone = TPlayerPrefs.GetInt("mystone", 0);
        // Stones are subtracted as they are: 20 held with 5 needed saves 15.
        int iStoneResult = iMystone - iNeedStone;
        TPlayerPrefs.SetInt("mystone", iStoneResult);


        RemoveEquipmentFromUIGridList(IneParts);

        // The index is recomputed for unattached items only, exactly as in ReInfroceDone.
        if (DHReInforce.g_bAttachEquip == false)
        {
            iCurrentSlot_Index = GetResetSlotIndex(IneParts);
            if (iCurrentSlot_Index == -1)
            {
                Debug.LogError("버그 발생 :" + iCurrentSlot_Index);
            }
            Debug.LogError("후 iCurrentSlot_Index:" + iCurrentSlot_Index);
        }
        else
        {
            Debug.Log("붙어있는거라서 UIGIRD 슬롯 지우는것은 넘어가준다.");
        }
        m_FX_ClassUpStart.SetActive(false);

        ResetCheckedIn();
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();
    }

    /// <summary>
    /// Dismisses the reinforcement result. It returns to NONE, hides the animation, the start and
    /// done effects, the reinforce popup and the result popup, then refreshes the current part's
    /// grid and the character stats.
    /// </summary>
    void OnReInfoceDone()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;

        m_Anim_Equip.SetActive(false);
        m_FX_ReInforceStart.SetActive(false);
        m_FX_ReInforceDone.SetActive(false);

        m_Popup_Strong.SetActive(false);
        m_PopUp_ReInforce_Done.SetActive(false);
        OnSelectedRefreshUIGrid();
        RePreshCharacterInfo();
    }

    /// <summary>
    /// Applies a class-up to the item at InSlotIndex. The result popup shows
    /// g_eItemClassAsReinforce as the old class and GetNextGrade of it as the new one, then
    /// SetEquipmentClassUp writes that next grade into the item and the part's slot sprites are
    /// refreshed. Both branches make the same calls; g_bAttachEquip only travels on into
    /// SetEquipmentClassUp.
    /// </summary>
    public void OnClassUpStart(eParts InCurrentPart, string InspriName, int InSlotIndex)
    {
       // The start popup is hidden first so the result popup opened below takes its place.
       m_PopUp_ClassUpStart.SetActive(false);

        if (DHReInforce.g_bAttachEquip == false)
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

            m_FX_ClassUpStart.SetActive(true);

            m_PopUp_ClassUpDone.SetActive(true);
            m_PopUp_ClassUpDone.GetComponent<DHPopUp_ClassUpDone>().ShowInformation(DHText.GetList(eTXT.CLASS_UP_SUCCESS),
                DHReInforce.GetSprClassName(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), false),
                InspriName, DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce),
                DHReInforce.GetStrClass(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce)), InCurrentPart
                );

            // The grade is computed again from g_eItemClassAsReinforce, the same source the popup
            // text used.
            DHReInforce.SetEquipmentClassUp(
                InCurrentPart, InSlotIndex, DHReInforce.g_bAttachEquip, DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce));

            m_objInventoryManager.GetComponent<DHInventory_Manager>().UpdateSlotSpriteClass(InCurrentPart);
        }
        else
        {
            OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

            m_FX_ClassUpStart.SetActive(true);

            m_PopUp_ClassUpDone.SetActive(true);
            m_PopUp_ClassUpDone.GetComponent<DHPopUp_ClassUpDone>().ShowInformation(DHText.GetList(eTXT.CLASS_UP_SUCCESS),
                DHReInforce.GetSprClassName(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce), false),
                InspriName, DHReInforce.GetStrClass(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce),
                DHReInforce.GetStrClass(DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce)), InCurrentPart
                );

            DHReInforce.SetEquipmentClassUp(
                InCurrentPart, InSlotIndex, DHReInforce.g_bAttachEquip, DHReInforce.GetNextGrade(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce));

            m_objInventoryManager.GetComponent<DHInventory_Manager>().UpdateSlotSpriteClass(InCurrentPart);
        }

        // Runs for both branches after the class-up is written.
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnUpdateMyAsset();

    }


    /// <summary>
    /// Entry point used by OnSpeciaPowerUpWarnOK; the work happens in OnStartClassUpWorking.
    /// </summary>
    public void OnSpecialPowerUpStart(eParts IneParts, int InCurrentSlotindex, string InsprName)
    {
        Debug.Log("IneParts>>>" + IneParts);
        StartCoroutine(OnStartClassUpWorking(IneParts, InCurrentSlotindex, InsprName));
    }

    /// <summary>
    /// Runs the special power-up sequence. It posts the button event at once, waits for the end of
    /// the frame, shows the class-up effect and the equip animation for 1 s of scaled time, then
    /// calls SpecialReInfroceDone.
    /// </summary>
    IEnumerator OnStartClassUpWorking(eParts IneParts, int InCurrentSlotindex, string InsprName)
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
        yield return new WaitForEndOfFrame();

        m_FX_ClassUpStart.SetActive(true);
        m_Anim_Equip.SetActive(true);
        m_Anim_Equip.GetComponent<DHFXSprite>().OnFXStart(InsprName, m_objInventoryManager.GetComponent<DHInventory_Manager>().GetAtals((int)IneParts));
        yield return new WaitForSeconds(1.0f);
        SpecialReInfroceDone(IneParts, InCurrentSlotindex);

    }

    /// <summary>
    /// Broad close used after a class-up and by the shop and slot paths. It returns to NONE and
    /// hides the detail, reinforce, shop, class-up, power-up and slot popups and every effect, then
    /// refreshes. The sell popup, the no-attached warning, the level-limit notice and the exit
    /// prompt are left as they are.
    /// </summary>
    void OnMakeClassUpDone()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);

        m_PopUp_ReInforce_Done.SetActive(false);
        m_PopUp_GotoShop.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);
        
        m_Anim_Equip.SetActive(false);
        m_FX_ReInforceStart.SetActive(false);
        m_FX_ReInforceDone.SetActive(false);
        m_FX_ClassUpStart.SetActive(false);
        m_PopUp_ClassUpDone.SetActive(false);
        m_PopUp_SlotOpen.SetActive(false);
        OnSelectedRefreshUIGrid();
        RePreshCharacterInfo();
    }

    public void RePreshCharacterInfo()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().UpdateCharaterInfo();
    }

    void GotoShop()
    {
    }

    /// <summary>
    /// Closing the slot popup takes the same path as cancelling the shop popup.
    /// </summary>
    public void OnCloseSlotPopup()
    {
        OnCancelToGoShop();
    }

    /// <summary>
    /// Hides everything through OnMakeClassUpDone, which already refreshes once; the grid is then
    /// refreshed again after the check marks are cleared. Any accumulated fMountOfExpArr entries
    /// are dropped as well.
    /// </summary>
    void OnCancelToGoShop()
    {
        OnMakeClassUpDone();
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
            SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
    }

    /// <summary>
    /// Opened when gold is short. The other popups close first, then the shop popup shows NEED_GOLD
    /// in white (each component 255/255 = 1).
    /// </summary>
    public void OnGotoShopPopUp_GoldMoney()
    {
        Debug.Log("OnGotoShopPopUp_GoldMoney:");
        OnMakeClassUpDone();
        m_PopUp_GotoShop.SetActive(true);
        m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_GOLD, new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f));
    }

    /// <summary>
    /// The three texts are all localized through DHText, including the confirm label.
    /// </summary>
    public void OpenSlot()
    {
        Debug.Log("m_PopUp_SlotOpen:" + m_PopUp_SlotOpen);
        m_PopUp_SlotOpen.SetActive(true);
        m_PopUp_SlotOpen.GetComponent<DHOpenSlot>().OnShowUI(DHText.GetList(eTXT.SLOT_OPEN_TITLE), DHText.GetList(eTXT.SLOT_OPEN_CONTENT), DHText.GetList(eTXT.SLOT_OPEN_OK));
    }

    void OnExitLevelLimit()
    {
        m_objLevelLimit.SetActive(false);
    }
    
    /// <summary>
    /// Text tint 211/255, about 0.83 red with no green or blue, at full alpha.
    /// </summary>
    public void OnLevelLimit()
    {
        m_objLevelLimit.SetActive(true);
        m_objLevelLimit.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.LEVEL_LIMIT, new Color(211.0f / 255.0f, 0, 0, 255.0f / 255.0f));
    }

    /// <summary>
    /// Same as the gold case, but with NEED_STRONG_STONE text.
    /// </summary>
    public void OnGotoShopPopUpForGem()
    {
        OnMakeClassUpDone();
        m_PopUp_GotoShop.SetActive(true);
        m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_STRONG_STONE, new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f));
    }

    public void OnGotoPopUp_Diamone()
    {

    }

    /// <summary>
    /// Shows the grid item in the right popup, plus the left slot popup for the same part and index
    /// when that slot is open. A slot counts as open when its TPlayerPrefs key (W_PT_Index,
    /// W_HM_Index and so on) holds a value above 0. Example: W_RG_Index at 0 shows only the right
    /// popup for a ring. Only player index 0 is checked, so for other players bSlotOpened stays
    /// false.
    /// </summary>
    public void OnPupUpFromUIGridList(bool bSwitch, eParts IneParts, int iArrPoint)
    {
        bool bSlotOpened = false;
        int PlayIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        if (PlayIndex == 0)
        {
            switch (IneParts)
            {
                case eParts.ARMOR:
                    if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.HELMET:
                    if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.NECKLARE:
                    if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.RING:
                    if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.SHOULDER:
                    if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.WEAPON:
                    if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.FOOT:
                    if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.SHIELD:
                    if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
                case eParts.WING:
                    if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
                    {
                        bSlotOpened = true;
                    }
                    else
                    {
                        bSlotOpened = false;
                    }
                    break;
            }
        }
        // The right popup always opens; the left one gets the same iArrPoint even though it
        // describes the slot.
        m_PopUp_Right.SetActive(true);
        m_PopUp_Right.GetComponent<DHPopUp_UIGrid>().OnSHowInfomation(IneParts, iArrPoint);
        if (bSlotOpened == true)
        {
            m_PopUp_Left.SetActive(true);
            m_PopUp_Left.GetComponent<DHPopUp_Slot>().OnSHowInfomation(IneParts, iArrPoint);
        }

    }

    public void OnCheckItemForReinforce(eParts IneParts, int iArrPoint)
    {

    }

    /// <summary>
    /// Closing the grid popup also clears every check mark before refreshing the current part's
    /// grid.
    /// </summary>
    void OnExit_UIGrid()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        ResetCheckedIn();
        OnSelectedRefreshUIGrid();
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
    }

    /// <summary>
    /// Hides the two detail popups only, without clearing checks or refreshing.
    /// </summary>
    public void OnExit_PopUp()
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
    }

    /// <summary>
    /// Leaves the reinforce popup. It releases the key lock, returns to NONE, clears checks and
    /// refreshes all warrior lists, and drops accumulated experience entries before hiding the
    /// reinforce and class-up start popups.
    /// </summary>
    public void OnExit_StrongPopup()
    {
        SingltonBase<DHGlobal>.Instance.g_bKeyLock = false;
        SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
        ResetCheckedIn();

        OnRefress_All_Warrior();

        if (SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Count > 0)
            SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
        
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS); 
        m_Popup_Strong.SetActive(false);
        m_PopUp_ClassUpStart.SetActive(false);
        
    }

    /// <summary>
    /// Swaps the detail, reinforce and power-up popups for the class-up start popup on the same
    /// item.
    /// </summary>
    public void OnWantToClassUp(eParts IneParts, int id)
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);        
        m_PopUp_ClassUpStart.SetActive(true);
        m_PopUp_ClassUpStart.GetComponent<DHPopUp_ClassUpStart>().OnSHowInfomation(IneParts,id);
        
    }

    /// <summary>
    /// Hides the detail, reinforce and power-up popups and opens nothing itself.
    /// </summary>
    public void OnClassUp_Start_PPShow(eParts IneParts, int id)
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(false);
        m_PopUpSpecialPowerUp.SetActive(false);
    }

    /// <summary>
    /// Replaces both detail popups with the reinforce popup for the item.
    /// </summary>
    public void OnReInfocePopUpShow(eParts IneParts, int id)
    {
        m_PopUp_Left.SetActive(false);
        m_PopUp_Right.SetActive(false);
        m_Popup_Strong.SetActive(true);
        m_Popup_Strong.GetComponent<DHPopUp_ReInfoce>().OnSHowInfomation(IneParts,id);
    }

    public void ResetCheckedIn()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().ResetCheckedIn();
    }

    public void OnRefress_All_Warrior()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_All_Warrior();
    }

    /// <summary>
    /// The armor refresh runs for every player; the part refreshes below act only for player 0 and
    /// do nothing otherwise.
    /// </summary>
    public void OnReFresh_ArmorCheck()
    {
        m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_PT_Warrior(true);
    }

    public void OnReFresh_NeclareCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_NK_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_RingCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_RG_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_ShieldCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_SD_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_ShoulderCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_SH_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_HelmetCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_HM_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_WeaponCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_WP_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_FootCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_FT_Warrior(true);
        }
        else
        {

        }
    }

    public void OnReFresh_WingCheck()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            m_objInventoryManager.GetComponent<DHInventory_Manager>().OnRefresh_WG_Warrior(true);
        }
        else
        {

        }
    }

    /// <summary>
    /// Refreshes every list, but only for player 0.
    /// </summary>
    public void OnSelectCharacterRefreshAll()
    {
        PLAYER _player = DHGlobal.g_CurrentPlayerIndex;
        if (_player == 0)
        {
            OnRefress_All_Warrior();
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Refreshes only the list for the part in g_m_eParts, so handlers redraw just the visible
    /// grid. TOTAL refreshes all lists for player 0, and any other value does nothing.
    /// </summary>
    public void OnSelectedRefreshUIGrid()
    {
        switch (SingltonBase<DHGlobal>.Instance.g_m_eParts)
        {
            case eParts.ARMOR:
                OnReFresh_ArmorCheck();
                break;
            case eParts.FOOT:
                OnReFresh_FootCheck();
                break;
            case eParts.HELMET:
                OnReFresh_HelmetCheck();
                break;
            case eParts.NECKLARE:
                OnReFresh_NeclareCheck();
                break;
            case eParts.RING:
                OnReFresh_RingCheck();
                break;
            case eParts.SHIELD:
                OnReFresh_ShieldCheck();
                break;
            case eParts.WEAPON:
                OnReFresh_WeaponCheck();
                break;
            case eParts.SHOULDER:
                OnReFresh_ShoulderCheck();
                break;
            case eParts.WING:
                OnReFresh_WingCheck();
                break;
            case eParts.TOTAL:
                OnSelectCharacterRefreshAll();
                break;
        }
    }

    /// <summary>
    /// Time and audio are unpaused before BackToScene so the next scene does not start paused;
    /// Time.timeScale persists across scene loads.
    /// </summary>
    void OnExitGame()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        m_objInventoryManager.GetComponent<DHInventory_Manager>().BackToScene();
        Debug.Log("game exit");
    }

    /// <summary>
    /// Clears m_bGameExit so the next Escape opens the prompt again, and undoes any pause.
    /// </summary>
    void OnCancelExit()
    {
        SingltonBase<DHGlobal>.Instance.m_bGameExit = false;
        Time.timeScale = 1f;
        AudioListener.pause = false;
        m_objExitGamePopUp.SetActive(false);
        Debug.Log("OnCancelExit");
    }

    void OnExitGamePopup()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        StartCoroutine("OnPausePopupShow");
    }

    /// <summary>
    /// Picks the prompt text: BACK_TO_TOWN by default, or BACK_TO_WORLDMAP when the return target
    /// is "DHWorldMap". The target is m_BackToSceneName, or m_PrevLoadingSceneName when the first
    /// is null or empty. The loop then waits until the popup animation stops or 0.6 s pass,
    /// whichever comes first.
    /// </summary>
    IEnumerator OnPausePopupShow()
    {
        m_objExitGamePopUp.SetActive(true);
        string content = DHText.GetList(eTXT.BACK_TO_TOWN).Replace("\\n", "\n");
        if (string.IsNullOrEmpty(DHGlobal.m_BackToSceneName))
        {
            if (DHGlobal.m_PrevLoadingSceneName == "DHWorldMap")
            {
                content = DHText.GetList(eTXT.BACK_TO_WORLDMAP).Replace("\\n", "\n");
            }
            else
            {

            }
        }
        else
        {
            if (DHGlobal.m_BackToSceneName == "DHWorldMap")
            {
                content = DHText.GetList(eTXT.BACK_TO_WORLDMAP).Replace("\\n", "\n");
            }
            else
            {

            }
        }
        m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().SetText(content, DHText.GetList(eTXT.SLOT_OPEN_OK), DHText.GetList(eTXT.NOTICS));
        // Time.time is scaled, so while timeScale is 0 the deadline does not approach and only the
        // animation ending stops the loop.
        float timer = Time.time + 0.6f;
        while (m_objExitGamePopUp.GetComponent<DHworldMap_NotiPopUp>().m_Animation.isPlaying && (timer - Time.time)>0)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Handles Escape once per press, in priority order. An open share photo closes first.
    /// Otherwise, while "Inventory_tutor" is false, the exit prompt toggles. Otherwise the first
    /// open popup in this order closes: shop, level limit, detail panel, power-up warning,
    /// reinforce, sell, grid, slot detail, slot open. With none open, the exit prompt toggles.
    /// Reordering the branches changes which popup closes when several are open.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GetComponent<Share>().m_ShowSharePhoto.activeInHierarchy == true)
            {
                OnShareExit();
            }
            else if (TPlayerPrefs.GetBool("Inventory_tutor", false) == false)
            {
                // m_bGameExit records that the prompt is open: the first press opens it and the
                // next closes it through OnCancelExit, so two presses leave the game running.
                if (SingltonBase<DHGlobal>.Instance.m_bGameExit == false)
                {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                    OnExitGamePopup();
                }
                else
                {
                    OnCancelExit();
                }
            }
            else if (m_PopUp_GotoShop.activeInHierarchy == true)
            {
                OnCancelToGoShop();
            }
            else if (m_objLevelLimit.activeInHierarchy == true)
            {
                OnExitLevelLimit();
            }
            else if (m_objInventoryManager.GetComponent<DHInventory_Manager>().m_panelDetail_Infomation.gameObject.activeInHierarchy == true)
            {
                m_objInventoryManager.GetComponent<DHInventory_Manager>().EXitShowDetailInfo();
            }
            else if (m_PopUpSpecialPowerUp.activeInHierarchy == true)
            {
                OnSpeciaPowerUpWarnCancel();

            }
            else if (m_Popup_Strong.activeInHierarchy == true)
            {
                OnExit_StrongPopup();
            }
            else if (m_PopUp_SellingEquipment.activeInHierarchy == true)
            {
                OnSellingCancel();
            }
            else if (m_PopUp_Right.activeInHierarchy == true)
            {
                OnExit_UIGrid();
            }
            else if (m_PopUp_Left.activeInHierarchy == true)
            {
                // The left popup closes alone, without clearing checks or refreshing.
                OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
                m_PopUp_Left.SetActive(false);
            }
            else if (m_PopUp_SlotOpen.activeInHierarchy == true)
            {
                // The slot-open popup closes through OnCancelToGoShop, which hides every popup
                // OnMakeClassUpDone covers.
                OnCancelToGoShop();
            }
            else
            {
                if (SingltonBase<DHGlobal>.Instance.m_bGameExit == false)
                {
                    SingltonBase<DHGlobal>.Instance.m_bGameExit = true;
                    OnExitGamePopup();
                }
                else
                {
                    OnCancelExit();
                }
            }
        }
    }

    /// <summary>
    /// Returns the current index of the first item flagged bSelectedForReInforce in the part's
    /// list, or -1 when none is flagged or the part has no case. Example: foot list [A, B, C
    /// selected] returns 2.
    /// </summary>
    int GetResetSlotIndex(eParts InParts)
    {
        int iCount = 0;
        int PlayIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        switch (InParts)
        {
            case eParts.HELMET:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet.IndexOf(i);
                    }
                }
                return -1;
            case eParts.SHOULDER:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder.IndexOf(i);
                    }
                }
                return -1;
           
            case eParts.ARMOR:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants.IndexOf(i);
                    }
                }
                return -1;
            case eParts.WEAPON:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP.IndexOf(i);
                    }
                }
                return -1;
            case eParts.SHIELD:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield.IndexOf(i);
                    }
                }
                return -1;
            case eParts.FOOT:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot.IndexOf(i);
                    }
                }
                return -1;
            case eParts.WING:
                foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing))
                {
                    if (i.bSelectedForReInforce == true)
                    {
                        return iCount = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing.IndexOf(i);
                    }
                }
                return -1;
        }
        return -1;
    }

    /// <summary>
    /// Removes checked items from all nine part lists of the current player, filtering exactly as
    /// RemoveSelectedSlot does; both reinforcement completions call it.
    /// </summary>
    void RemoveEquipmentFromUIGridList(eParts IneParts)
    {
        int PlayIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Helmet.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Soulder.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Pants.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Necklare.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Ring.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Shield.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_WP.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Foot.Remove(i);
            }
        }

        foreach (PartsItem i in new List<PartsItem>(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing))
        {
            if (i.bCheck == true)
            {
                SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[PlayIndex].SlotPartItem_Wing.Remove(i);
            }
        }
        // The experience entries are cleared even when no item was removed.
        SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Clear();
    }
}
