/*
 * Drives the equipment inventory screen for the current player, keeping the equipped-slot sprites,
 * the character model and the per-part item grids in step with equipment data held in TPlayerPrefs
 * and in DHGlobal's acquired-slot lists. OnStart registers listeners, refreshes all nine parts and
 * clears selection flags, then sets labels, paging and tutorial state. OnExitGameObject undoes the
 * registrations and clears DHGlobal's reinforcement selection. Grid taps arrive as an
 * "OnChangeEquipment" notification and are routed by part and by
 * DHGlobal.Instance.g_InventoryState to a popup, a reinforce toggle or a sell toggle. Scene
 * changes go through MoveScene, which loads a loader scene additively.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;


/// <summary>
/// Overrides OnAwake, OnStart and OnExitGameObject from DHUIManagerBase. Each name passed to
/// LVEventListener.AddListener below matches a private method of this class, so a handler and its
/// event name must be renamed together.
/// </summary>
public class DHInventory_Manager : DHUIManagerBase, ISoundMessage
{
    #region Member Variable

    int nCount = 0;
    #region SpriteElement
 
    /// <summary>
    /// While "Inventory_tutor" is false, OnCheckTutorial hides this button, m_objButtonAll and
    /// m_objCameraShare and shows m_objSkip; once the flag is true the visibility is reversed.
    /// </summary>
    public GameObject m_objButtonSelect;
    public GameObject m_objButtonAll; 
    public GameObject m_objCameraShare;
    public GameObject m_objSkip;

    /// <summary>
    /// Input blockers shown only during the tutorial. TutorCollider_Down and TutoeColldier_Up move
    /// only the bottom one, between two fixed local heights.
    /// </summary>
    public GameObject m_objColideTop;
    public GameObject m_objColideBottom;

    /// <summary>
    /// Read through GetAtals, which returns null for any order outside 0..Length-1 instead of
    /// throwing.
    /// </summary>
    public UIAtlas[] m_uiAtlas;

    /// <summary>
    /// Shows "items held/capacity". UpdateSlotInfo, OnUpdateMyAsset and ResetCheckedIn all write
    /// it, and only UpdateSlotInfo caps the held count at 70.
    /// </summary>
    public UILabel m_SlotCount;
    /// <summary>
    /// Hidden while the inventory tutorial runs and shown again once "Inventory_tutor" is true.
    /// </summary>
    public GameObject m_objItemSlot;

    // 튜토리얼 전용 객체
    public GameObject m_ObjTutorial;    
    /// <summary>
    /// Colliders on the attach and detail buttons are disabled when the tutorial starts;
    /// OnTouchAttackButton re-enables the attach button and OnTouchDetailButton the detail button,
    /// one tutorial step at a time.
    /// </summary>
    public GameObject m_TutorialAttachButton;     // 무기 장착 버튼
    public GameObject m_TutorialDetailButton;     // 무기 디테일 버튼
    /// <summary>
    /// Activated by OnShowHeroInventory each time the hero inventory is shown.
    /// </summary>
    public GameObject m_PlayerInventory;  // 플레이어 가방 전체 객체     
    /// <summary>
    /// Parents for the tutorial ring effect: OnTouchStrongBtn moves the ring under the slot
    /// reinforce button and OnTouchStrongFinalButton under the final one.
    /// </summary>
    public Transform m_TutorialSlotStrongBtn;   // 강화 버튼 
    public Transform m_TutorialFinal_Strong;   // 최종 강화 버튼 

    /// <summary>
    /// Reassigned by OnLoadInventoryText from this GameObject's DHLoadInventroyText, and
    /// OnCheckTutorial reads it, so OnStart must run OnLoadInventoryText before OnCheckTutorial.
    /// </summary>
    public DHLoadInventroyText m_DHText;


    //임시로쓴
    public Transform m_PlayerWarrior;
    public Transform m_CurrentPet;


    /// <summary>
    /// Every popup in this class is opened or closed through the DHInventoryPopup_Manager component
    /// on this transform.
    /// </summary>
    public Transform m_PopUpManager;

    // Player
    #region ATTACHED

    public UISprite m_SlotHelmet;
    /// <summary>
    /// Equipped-slot sprites: each OnRefresh_XX_Warrior sets its spriteName to the stored item name
    /// when the part is equipped, or to "Exit" when it is not.
    /// </summary>
    public UISprite m_SlotShouler;
    public UISprite m_SlotArmor;
    public UISprite m_SlotWP;
    public UISprite m_SlotShield;
    public UISprite m_SlotRing;
    public UISprite m_SlotNecklare;
    public UISprite m_SlotFoot;
    public UISprite m_SlotWing;


    #region CURRENT LEVEL
    /// <summary>
    /// Grade badges beside each slot; the sprite name comes from DHReInforce.GetSprClassName
    /// applied to the part's stored grade.
    /// </summary>
    public UISprite m_SlotLevelOfHelmet;
    public UISprite m_SlotLevelOfShouler;
    public UISprite m_SlotLevelOfArmor;
    public UISprite m_SlotLevelOfWP;
    public UISprite m_SlotLevelOfShield;
    public UISprite m_SlotLevelOfRing;
    public UISprite m_SlotLevelOfNeck;
    public UISprite m_SlotLevelOfFoot;
    public UISprite m_SlotLevelOfWing;
    #endregion

    #endregion

    /// <summary>
    /// OnNewFreeItem turns this on when any free reward delay is at or below zero; OnCheckTutorial
    /// forces it off during the tutorial.
    /// </summary>
    public UISprite m_sprNFreeItem;           // 무료 아이템
    /// <summary>
    /// Mirrors DHSkill.GetOpenSkillCheck in OnNewFreeItem and is forced off during the tutorial.
    /// </summary>
    public UISprite m_sprNewSkillOpen;        // 새로운 기술 오픈.

    #endregion
   


    #region Check
    /// <summary>
    /// Part filter toggles. Each OnSlot_* handler switches its toggle on before opening the slot
    /// popup, and OnSelectAll switches on m_Check_All.
    /// </summary>
    public GameObject m_Check_WP;
    public GameObject m_Check_Shoulder;
    public GameObject m_Check_Helmet;
    public GameObject m_Check_Armor;
    public GameObject m_Check_Shield;
    public GameObject m_Check_Necklare;
    public GameObject m_Check_Ring;
    public GameObject m_Check_Foot;
    public GameObject m_Check_Wing;
    /// <summary>
    /// The collider on this toggle is stepped by the tutorial: disabled at the start, enabled by
    /// OnTouchAllButton and disabled again by OnTouchGUIList.
    /// </summary>
    public GameObject m_Check_All;
    #endregion

    #region UIGRID__LIST
    /// <summary>
    /// Per-part grids. When the filter is not TOTAL, each OnRefresh_XX_Warrior redraws its own grid
    /// through that grid's DHUIGrid_* component's OnReFreshUIGirdBase.
    /// </summary>
    public GameObject m_UIGrid_Helmet;
    public GameObject m_UIGrid_Shoulder;
    public GameObject m_UIGrid_WP;
    public GameObject m_UIGrid_Armor;
    public GameObject m_UIGrid_Shield;
    public GameObject m_UIGridNecklare;
    public GameObject m_UIGirdRing;
    public GameObject m_UIGirdFoot;
    public GameObject m_UIGrideWing;
    /// <summary>
    /// Grid of all parts together. OnSlotCount sets its UIGrid.maxPerLine from the bought slot
    /// extensions and copies that value to DHGlobal.Instance.MaxDisplay.
    /// </summary>
    public GameObject m_UIGirdAll;
    #endregion

    #region MONEY
    /// <summary>
    /// Filled by OnUpdateMyAsset: gold and gems come from ObscuredPrefs, enhancement stones from
    /// TPlayerPrefs with a default of 0.
    /// </summary>
    public UILabel m_Diamond;
    public UILabel m_Gold;
    public UILabel m_StrongStone;
    #endregion

    #region Warrior
    /// <summary>
    /// Detailed stat lines written by UpdateCharaterInfo; each text mixes localized names from
    /// DHLoadInventroyText with NGUI colour tags such as [9fd9ff].
    /// </summary>
    public UILabel m_txt_Level;
    public UILabel m_txt_totalAtk;
    public UILabel m_txt_totalDef;
    public UILabel m_txt_totalHealth;
    public UILabel m_txt_totalcritiRatio;
    public UILabel m_txt_totalcritiDamage;
    public UILabel m_txt_totalGetBackHP;
    public UILabel m_txt_totalGetBackMP;
    public UILabel m_txt_totalICE;
    public UILabel m_txt_totalPoison;
    public UILabel m_txt_totalFire;
    public UILabel m_txt_totoalAtkSpeed;
    public UILabel m_txt_totalMoveSpeed;
    public UILabel m_txt_TotalMana;
    public UILabel m_txt_Detailinfo;
    public UILabel m_txt_ShowAll;
    #endregion

    #region SIMPLE CHARACTER INFO
    /// <summary>
    /// Summary labels written by UpdateCharacterSimpleInfo, which UpdateCharaterInfo calls at its
    /// end.
    /// </summary>
    public UILabel m_txtBiglLevel;
    public UILabel m_txtBigDamage;
    public UILabel m_txtBigArmor;
    public UILabel m_txtLife;
    #endregion

    #region Pet
    public UILabel m_Pet_Level;
    public UILabel m_Pet_Atk;
    public UILabel m_Pet_Def;
    public UILabel m_Pet_HP;
    public UILabel m_Pet_Critical;

    #endregion
    #region Panel_Info
    /// <summary>
    /// OnStart, EXitShowDetailInfo and OnShowDetailInfo keep exactly one of these two panels active
    /// at a time.
    /// </summary>
    public Transform m_panelDetail_Infomation;
    public Transform m_panel_Infomation;
    #endregion

    #region Transform
    public Transform m_pannelPetEquipMentList;
    public Transform m_pannelPetList;
    public Transform m_pannelPetRelateButtons;

    #endregion

    #region New One
    ///0 Helmet
    ///1 Shoulder
    ///2 Aumor
    ///3 Shield
    ///4 Wp
    ///5 Neck
    ///6 Ring
    ///7 Foot
    ///8 Wing
    public UISprite[] m_sprNewOne;
    #endregion

    /// <summary>
    /// Shows "(page/pages)" for grid paging. m_iuMaxGearCoun starts as "(1/g_iGearTotalCount)" in
    /// OnStart and becomes "(items in filter/g_iGearTotalCount)" after each OnSelectedPart.
    /// </summary>
    public UILabel m_iuGearCoun;
    public UILabel m_iuMaxGearCoun;

    /// <summary>
    /// 1-based grid page. The arrow handlers keep it within 1..g_iUIGridCount and OnSelectedPart
    /// resets it to 1 on every filter change; ChapterPosition is indexed with Chapter_Index - 1.
    /// </summary>
    private int Chapter_Index = 1;
    /// <summary>
    /// Panel that SpringPanel.Begin scrolls to the current page's offset in OnStart and in the
    /// arrow handlers.
    /// </summary>
    public GameObject m_UIGridPannel;


    #region NEW EDIT
    /// <summary>
    /// Localized captions filled once in OnStart from DHLoadInventroyText.
    /// </summary>
    public UILabel m_uiSkill;
    public UILabel m_uiItemShop;

    #endregion


    #endregion

    /// <summary>
    /// Scroll offset per page, built in OnStart as 265 + index * 560, so page 1 is 265, page 2 is
    /// 825 and page 3 is 1385. The array has 30 entries, so the page index must stay between 1 and
    /// 30.
    /// </summary>
    int[] ChapterPosition;
    /// <summary>
    /// Handler for the "OnChangeEquipment" notification posted when a grid item is tapped. The
    /// argument is the tapped item's GameObject; its DHItem supplies the list index and part, and
    /// the part selects one of the nine OnChange* methods.
    /// </summary>
    private void OnChangeEquipment(object InGameobject)
    {        
        // While the inventory tutorial is unfinished, each tap advances the tutorial talk
        // sequence.
        if (TPlayerPrefs.GetBool("Inventory_tutor") == false)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVEN_TOUCH_GUILIST_END);
        }
        // Returns to the summary panel before any part handling. EXitShowDetailInfo posts its own
        // BUTTON_PRESS event, so one tap posts that event twice.
        EXitShowDetailInfo();
        // The cast throws InvalidCastException if the posted object is not a GameObject, and the
        // object must carry a DHItem component.
        GameObject gameobejct = (GameObject)InGameobject;
        // ListNum indexes the matching part list in g_Aquired_SlotList for the current player, so
        // it must be a valid index into that list.
        int ListNum = gameobejct.GetComponent<DHItem>().m_ListSlotIndex;
        eParts OnPart = gameobejct.GetComponent<DHItem>().m_Parts;

        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        #region ITEM ATTACH

        // eParts.TOTAL and any value outside the nine listed parts match no case, so the tap only
        // closes the detail panel and posts the button events.
        switch (OnPart)
        {
            // 바지 갑옷 
            case eParts.ARMOR:
                    OnChangePants(gameobejct, ListNum);
                break;
            case eParts.HELMET:
                OnChangeHelmet(gameobejct, ListNum);
                break;
            case eParts.SHOULDER:
                OnChangeSH(gameobejct, ListNum);
                break;
            case eParts.WEAPON:
                OnChangeWP(gameobejct, ListNum);
                break;
            case eParts.NECKLARE:
                OnChangeNeck(gameobejct, ListNum);
                break;
            case eParts.RING:
                OnChangeRing(gameobejct, ListNum);
                break;
            case eParts.SHIELD:
                OnChangeShield(gameobejct, ListNum);
                break;
            case eParts.FOOT:
                OnChangeFoot(gameobejct, ListNum);
                break;
            case eParts.WING:
                OnChangeWing(gameobejct, ListNum);
                break;


        }
        #endregion
    }

    ///----------------------Equipment----------//
    #region ChangeEquipment
    private void OnChangeWP(GameObject obj,int num)
    {
        // Chooses by DHGlobal.Instance.g_InventoryState. NONE marks the weapon as the reinforce
        // target, redraws and opens the item popup. Either reinforce state toggles the weapon in
        // or out of the material list. SELECTED_SELL_LIST toggles its sell mark. Any other state
        // only opens the item popup.
        int PlayerNapleIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    // Set before the redraw below so the redraw sees it; ResetCheckedIn clears
                    // this flag on every item.
                    DHGlobal.Instance.g_Aquired_SlotList[PlayerNapleIndex].SlotPartItem_WP[num].bSelectedForReInforce = true;
                    // With the TOTAL filter only the combined grid is redrawn; otherwise
                    // OnRefresh_WP_Warrior redraws the equipped weapon slot and the weapon grid.
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_WP_Warrior();
                    }
                    // The leading true and the list index tell the popup manager which item to
                    // show; the same call is used by the default case.
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.WEAPON, num);
                    break;
                }
            // Both reinforce states share this branch, whether the reinforce popup was opened from
            // the grid or from an equipped slot.
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    // The item's check sprite is the source of truth: the requested state is its
                    // inverse.
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // g_bKeyLock blocks adding more material but never blocks removing. With the
                    // lock on, tapping an unchecked item returns at once with nothing changed;
                    // tapping a checked item unchecks it and clears the lock.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;                        
                    }
                    else
                    {
                        // Any accepted toggle clears the lock, so after one material is removed
                        // the player can add again.
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        // bCheck mirrors the sprite, and OnSelectedEquipmentExp uses it to decide
                        // between adding the item to and removing it from the material list.
                        DHGlobal.Instance.g_Aquired_SlotList[PlayerNapleIndex].SlotPartItem_WP[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;

                        // The list index is passed on so the reinforce popup can update the entry
                        // for this exact item.
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP[num], num);
                    }
                    break;
                }
            case eInventoryState.SELECTED_SELL_LIST:
                {
                    // Sell selection has no lock and does not touch the material list: each tap
                    // only flips the check sprite and bCheck.
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    break;
                }
            // Any state not listed above only opens the item popup, leaving every flag unchanged.
            default:
                {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.WEAPON, num);
                    break;
                }
        }
        
    }

    private void OnChangeHelmet(GameObject obj,int num)
    {
        // Same state handling as OnChangeWP, applied to the helmet list with eParts.HELMET for the
        // popup.
        int PlayerNapleIndex = (int)DHGlobal.g_CurrentPlayerIndex;
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    Debug.Log("num:" + num.ToString());
                    // Marks the tapped helmet as the reinforce target before the redraw reads the
                    // flags.
                    DHGlobal.Instance.g_Aquired_SlotList[PlayerNapleIndex].SlotPartItem_Helmet[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_HM_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.HELMET, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // With the lock on, only unchecking is accepted, exactly as for weapons.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        // bCheck is taken from bIsChecked, which equals the sprite state written
                        // on the line above.
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet[num].bCheck = bIsChecked;
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet[num], num);
                    }
                    break;
                }
            case eInventoryState.SELECTED_SELL_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Helmet[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    break;
                }
            default:
                {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.HELMET, num);
                    break;
                }
        }
        
    }

    private void OnChangePants(GameObject obj,int num)
    {
        // eParts.ARMOR maps to the SlotPartItem_Pants list; popups are opened with eParts.ARMOR
        // and the redraw uses OnRefresh_PT_Warrior.
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    // Reinforce target flag on the tapped armor item, cleared again by
                    // ResetCheckedIn.
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_PT_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.ARMOR, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // Refuses to add armor material while g_bKeyLock is set; removal is still
                    // allowed and clears the lock.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants[num], num);
                    }
                    break;
                }
            // Sell selection for armor flips only the sprite and bCheck.
            case eInventoryState.SELECTED_SELL_LIST:
            {
                bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                bIsChecked = !bIsChecked;
                obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Pants[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                break;
            }
            default:
                {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.ARMOR, num);
                    break;
                }
        }
        
    }

    private void OnChangeSH(GameObject obj,int num)
    {
        // Shoulder items live in the SlotPartItem_Soulder list; redraws go through
        // OnRefresh_SH_Warrior and popups use eParts.SHOULDER.
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_SH_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.SHOULDER, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;

                    // Blocks adding shoulder material while g_bKeyLock is set; the tap returns
                    // before the sprite changes, so the display stays consistent with bCheck.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                        // Adds or removes the shoulder item in DHGlobal's material list and
                        // updates the reinforce popup.
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder[num], num);
                    }
                    break;
                }
            case eInventoryState.SELECTED_SELL_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    break;
                }
            default:
            {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.SHOULDER, num);
                    break;
                }
        }
        
    }

    private void OnChangeNeck(GameObject obj,int num)
    {
        // Necklace taps follow the same state rules; the list is SlotPartItem_Necklare and the
        // popup part eParts.NECKLARE.
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_NK_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.NECKLARE, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // Lock check before the necklace is checked as material.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare[num], num);
                    }
                    break;
                }
            // Sell toggle for a necklace: no lock, no material list change.
            case eInventoryState.SELECTED_SELL_LIST:
            {
                bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                bIsChecked = !bIsChecked;
                obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                break;
            }
            default:
                {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.NECKLARE, num);
                    break;
                }
        }
        
    }
    private void OnChangeRing(GameObject obj,int num)
    {
        // Ring taps use SlotPartItem_Ring, OnRefresh_RG_Warrior and eParts.RING; otherwise
        // identical to OnChangeWP.
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_RG_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.RING, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // A locked tap that would check the ring returns without touching the sprite,
                    // bCheck or the material list.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring[num], num);
                    }
                    break;
                }
            // Flips the ring's sell mark only.
            case eInventoryState.SELECTED_SELL_LIST:
            {
                bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                bIsChecked = !bIsChecked;
                obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                break;
            }
            default:
            {
                m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.RING, num);
                break;
            }
        }
        
    }

    private void OnChangeShield(GameObject obj,int num)
    {
        // Shield taps use SlotPartItem_Shield, OnRefresh_SD_Warrior and eParts.SHIELD.
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_SD_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.SHIELD, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // Same lock rule as the other parts: unchecking always works, checking needs
                    // the lock cleared.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield[num], num);
                    }
                    break;
                }
            // Flips the shield's sell mark only.
            case eInventoryState.SELECTED_SELL_LIST:
            {
                bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                bIsChecked = !bIsChecked;
                obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                break;
            }
            default:
            {
                m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.SHIELD, num);
                break;
            }

        }
    }

    private void OnChangeFoot(GameObject obj,int num)
    {
        // Foot taps use SlotPartItem_Foot, OnRefresh_FT_Warrior and eParts.FOOT.
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_FT_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.FOOT, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // Logs the requested state and the lock before the lock test below decides
                    // whether the toggle is accepted.
                    Debug.Log("InbChecked:"+bIsChecked);
                    Debug.Log("DHGlobal.Instance.g_bKeyLock L" + DHGlobal.Instance.g_bKeyLock);
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;

                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot[num], num);
                    }
                    break;
                }
            // Flips the foot item's sell mark only.
            case eInventoryState.SELECTED_SELL_LIST:
            {
                bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                bIsChecked = !bIsChecked;
                obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Foot[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                break;
            }
            default:
                {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.FOOT, num);
                    break;
                }
        }
        
    }

    private void OnChangeWing(GameObject obj,int num)
    {
        // Logs the state that selects the branch below; wing taps use SlotPartItem_Wing,
        // OnRefresh_WG_Warrior and eParts.WING.
        Debug.Log("DHGlobal.Instance.g_InventoryState:" + DHGlobal.Instance.g_InventoryState);
        switch (DHGlobal.Instance.g_InventoryState)
        {
            case eInventoryState.NONE:
                {
                    DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing[num].bSelectedForReInforce = true;
                    if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
                    {
                        OnRereshAll();
                    }
                    else
                    {
                        OnRefresh_WG_Warrior();
                    }
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.WING, num);
                    break;
                }
            case eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST:
            case eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST:
                {
                    bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                    bIsChecked = !bIsChecked;
                    // Lock rule for wings matches every other part.
                    if (DHGlobal.Instance.g_bKeyLock == true && bIsChecked == true)
                    {
                        Debug.Log("풀 레벨업 이다");
                        return;
                    }
                    else
                    {
                        DHGlobal.Instance.g_bKeyLock = false;
                        obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                        DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                        OnSelectedEquipmentExp(DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing[num], num);
                    }
                    break;
                }
            // Flips the wing's sell mark only.
            case eInventoryState.SELECTED_SELL_LIST:
            {
                bool bIsChecked = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                bIsChecked = !bIsChecked;
                obj.GetComponent<DHItem>().m_sprCheckIn.enabled = bIsChecked;
                DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Wing[num].bCheck = obj.GetComponent<DHItem>().m_sprCheckIn.enabled;
                break;
            }
            default:
                {
                    m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromUIGridList(true, eParts.WING, num);
                    break;
                }
        }
        
    }


    #endregion

    #region SeleceParts
    /// <summary>
    /// Keeps DHGlobal.Instance.fMountOfExpArr in step with the checked materials: a checked item is
    /// added, an unchecked one is removed. Either way the reinforce popup on the popup manager is
    /// then updated with the item and its list index.
    /// </summary>
    private void OnSelectedEquipmentExp(PartsItem InPartsItem,int num)
    {
        if (InPartsItem.bCheck == true)
        {
            DHGlobal.Instance.fMountOfExpArr.Add(InPartsItem);
        }
        else
        {
            // Stored before the removal so that whatever reads RemovePartItemMount sees the
            // experience value of the item just taken out.
            DHGlobal.Instance.RemovePartItemMount = InPartsItem.iNeedExp;
            DHGlobal.Instance.fMountOfExpArr.Remove(InPartsItem);
        }
        // The popup is notified on every toggle, whether the item was added or removed.
        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().m_Popup_Strong.GetComponent<DHPopUp_ReInfoce>().OnReinForce_PopUpInfo_Update(InPartsItem, num);
    }
    #endregion

    #region PopUP
    /// <summary>
    /// Tap on the equipped helmet slot. Only PLAYER.WARRIOR is handled; for any other player only
    /// BUTTON_PRESS is posted. When W_HM_Index is above 0, the helmet filter toggle is switched on
    /// and the slot popup opens with W_HM_StrongLV, which defaults to 0.
    /// </summary>
    private void OnSlot_Helmet()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
                    {
                        m_Check_Helmet.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.HELMET, TPlayerPrefs.GetInt("W_HM_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Shoulder slot tap, driven by W_SH_Index and W_SH_StrongLV; an empty slot (index 0 or absent)
    /// does nothing beyond the button event.
    /// </summary>
    private void OnSlot_Shoulder()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
                    {
                        m_Check_Shoulder.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.SHOULDER, TPlayerPrefs.GetInt("W_SH_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Armor slot tap, driven by the W_PT_* keys and opening the popup with eParts.ARMOR.
    /// </summary>
    private void OnSlot_Pants()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
                    {
                        m_Check_Armor.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.ARMOR, TPlayerPrefs.GetInt("W_PT_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Weapon slot tap. The tutorial talk is posted before the equipped check, so it advances even
    /// if no weapon is stored.
    /// </summary>
    private void OnSlot_WP()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        if (TPlayerPrefs.GetBool("Inventory_tutor") == false)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVE_TOUCH_WP_SLOT_END);            
        }
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {

                    // An index of 0 or an absent key means no weapon is equipped, and no popup
                    // opens.
                    if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
                    {
                        m_Check_WP.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.WEAPON, TPlayerPrefs.GetInt("W_WP_StrongLV", 0));                        
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Shield slot tap, driven by W_SD_Index and W_SD_StrongLV.
    /// </summary>
    private void OnSlot_Shield()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
                    {
                        m_Check_Shield.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.SHIELD, TPlayerPrefs.GetInt("W_SD_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Necklace slot tap, driven by W_NK_Index and W_NK_StrongLV.
    /// </summary>
    private void OnSlot_Neck()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
                    {
                        m_Check_Necklare.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.NECKLARE, TPlayerPrefs.GetInt("W_NK_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Ring slot tap, driven by W_RG_Index and W_RG_StrongLV.
    /// </summary>
    private void OnSlot_Ring()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
                    {
                        m_Check_Ring.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.RING, TPlayerPrefs.GetInt("W_RG_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Wing slot tap, driven by W_WG_Index and W_WG_StrongLV.
    /// </summary>
    private void OnSlot_Wing()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
                    {
                        m_Check_Wing.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.WING, TPlayerPrefs.GetInt("W_WG_StrongLV", 0));
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Foot slot tap, driven by W_FT_Index and W_FT_StrongLV.
    /// </summary>
    private void OnSlot_Foot()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
                    {
                        m_Check_Foot.GetComponent<UIToggle>().value = true;
                        m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnPupUpFromSlot(true, eParts.FOOT, TPlayerPrefs.GetInt("W_FT_StrongLV", 0));
                    }
                    break;
                }
        }
    }
    #endregion

    #region BaseScripts

    /// <summary>
    /// Undoes the notification observers and named listeners set up in OnStart, so this component
    /// receives no further events after leaving the scene.
    /// </summary>
    protected override void OnExitGameObject( )
    {
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnSelectedPart");
        DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnChangeEquipment");
      
        LVEventListener.RemoveListener("OnGotoSkill", this);
        LVEventListener.RemoveListener("OnRightArrow", this); 
        LVEventListener.RemoveListener("OnLeftArrow", this);
        LVEventListener.RemoveListener("OnShowMyPet", this);
        LVEventListener.RemoveListener("OnExit_PetList", this);
        LVEventListener.RemoveListener("OnSlot_Helmet", this);
        LVEventListener.RemoveListener("OnSlot_Shoulder", this);
        LVEventListener.RemoveListener("OnSlot_Pants", this);
        LVEventListener.RemoveListener("OnSlot_WP", this);
        LVEventListener.RemoveListener("OnSlot_Shield", this);
       
        LVEventListener.RemoveListener("OnSlot_Neck", this);
        LVEventListener.RemoveListener("OnSlot_Ring", this);
        LVEventListener.RemoveListener("OnSlot_Foot", this);
        LVEventListener.RemoveListener("OnSlot_Wing", this);
        LVEventListener.RemoveListener("OpenSlot", this);
        LVEventListener.RemoveListener("BuySlotByGold", this);

        LVEventListener.RemoveListener("OnExitInventory", this);
        LVEventListener.RemoveListener("OnSkill",this);        
        LVEventListener.RemoveListener("OnShowHeroInventory", this);
        LVEventListener.RemoveListener("OnGotoItemShop",this);

        LVEventListener.RemoveListener("OnShowDetailInfo",this);
        LVEventListener.RemoveListener("EXitShowDetailInfo",this);
        LVEventListener.RemoveListener("OnSkip",this);

        // Empties the reinforcement material list and zeroes nTotalExp, so selections made here
        // are not carried into a later reinforce session.
        DHGlobal.Instance.fMountOfExpArr.Clear();
        DHGlobal.Instance.nTotalExp = 0;
        
       

        
    }

    /// <summary>
    /// Sound is created only when DHGlobal reports this is not the menu scene; the global game mode
    /// is switched to INVENTORY either way.
    /// </summary>
    protected override void OnAwake( )
    {
        if (DHGlobal.Instance.g_bMenuScene == false)
            OnCreateSound();

        DHGlobal.Instance.g_eGameMode = eGameMode.INVENTORY;
        
    }


  
    protected override void OnStart( )
    {

        // Everything below reads DHGlobal data, so the CSV data is loaded here if DHGlobal reports
        // set-up as unfinished.
        if ( !DHGlobal.Instance.isSetUpFinish )
        {
            Debug.LogWarning( "Global.instance not Create" );
            DHGlobal.Instance.LoadCSVData();
        }

      

        // Notification observers are given delegates, while LVEventListener is given names
        // matching methods on this class; OnExitGameObject removes both kinds.
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnSelectedPart, "OnSelectedPart");
        DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnChangeEquipment, "OnChangeEquipment");

        LVEventListener.AddListener("OnGotoSkill", this);
        LVEventListener.AddListener("OnRightArrow", this);
        LVEventListener.AddListener("OnLeftArrow", this);
        LVEventListener.AddListener("OnShowMyPet", this);
        LVEventListener.AddListener("OnExit_PetList", this);
        LVEventListener.AddListener("OnSlot_Helmet",this);
        LVEventListener.AddListener("OnSlot_Shoulder", this);
        LVEventListener.AddListener("OnSlot_Pants",this);
        LVEventListener.AddListener("OnSlot_WP",this);
        LVEventListener.AddListener("OnSlot_Shield",this);
        LVEventListener.AddListener("OnSlot_Foot",this);
        LVEventListener.AddListener("OnSlot_Wing",this);
        LVEventListener.AddListener("OnSlot_Neck",this);
        LVEventListener.AddListener("OnSlot_Ring",this);
        LVEventListener.AddListener("OnExitInventory", this);
        LVEventListener.AddListener("OnShowHeroInventory", this);

        LVEventListener.AddListener("OpenSlot", this);
        LVEventListener.AddListener("BuySlotByGold", this);

        LVEventListener.AddListener("OnGotoItemShop", this);
        LVEventListener.AddListener("OnShowDetailInfo", this);
        LVEventListener.AddListener("EXitShowDetailInfo", this);
        LVEventListener.AddListener("OnSkip", this);
       
        // Clears the exit flag on entering the inventory.
        DHGlobal.Instance.m_bGameExit = false;

        // Redraws each equipped slot and part grid with the default InRefpresAll of true; with the
        // TOTAL filter each call also redraws the combined grid, so it is redrawn nine times here.
        OnRefresh_HM_Warrior();
        OnRefresh_SH_Warrior();
        OnRefresh_WP_Warrior();
        OnRefresh_PT_Warrior();
        OnRefresh_NK_Warrior();
        OnRefresh_RG_Warrior();
        OnRefresh_FT_Warrior();
        OnRefresh_SD_Warrior();
        OnRefresh_WG_Warrior();
        // Clears leftover check and reinforce-target flags on every item; the state is then set to
        // NONE, so a first grid tap opens the item popup rather than toggling a selection.
        ResetCheckedIn();

        DHGlobal.Instance.g_InventoryState = eInventoryState.NONE;

      

        // Order matters: OnSlotCount sets MaxDisplay before OnUpdateMyAsset writes the slot label
        // that reads it.
        OnSlotCount();
        OnUpdateMyAsset();
        // Recomputes abilities and fills the stat labels, then OnShowHeroInventory activates the
        // player inventory and redraws it.
        UpdateCharaterInfo();
        OnShowHeroInventory();
        
        // Captions come from the DHLoadInventroyText component on this same GameObject.
        m_uiSkill.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.SKILL);
        m_uiItemShop.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.SHOP);
        m_txt_Detailinfo.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.DETAIL_INFO);
        m_txt_ShowAll.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.SHOW_ALL);
        // Must run before OnCheckTutorial, which reads m_DHText for the tutorial prompt.
        OnLoadInventoryText();
        // Starts on the summary panel with the detail panel hidden.
        m_panelDetail_Infomation.gameObject.SetActive(false);
        m_panel_Infomation.gameObject.SetActive(true);

        // Builds the 30 page offsets: index 0 is 265, index 1 is 825, each step adding 560.
        ChapterPosition = new int[30];
        for (int num = 0; num < 30; num++)
        {
            ChapterPosition[num] = 265 + (num * 560);
        }

        // Chapter_Index is 1 here, so the page label reads "(1/n)" with whatever page count
        // DHGlobal already holds.
        m_iuGearCoun.text = "(" + Chapter_Index.ToString() + "/" + DHGlobal.Instance.g_iUIGridCount.ToString() + ")";
        m_iuMaxGearCoun.text = "(" + Chapter_Index.ToString() + "/" + DHGlobal.Instance.g_iGearTotalCount.ToString() + ")";


        //003_START
        Vector3 sortBackPos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);

        // Chapter_Index is 1, so the panel springs to ChapterPosition[0] = 265 with strength 5.
        Vector3 dragFromPos = new Vector3(0, (float)ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, dragFromPos, 5f);
        //003_END
        
       

        Invoke("OnSelectAll", 0.5f);


        // OnSelectAll was scheduled by name half a second ahead just above, so the All toggle
        // switches on after this tutorial check has already run.
        OnCheckTutorial();
        DHMP.ResetMP();

        // Hides the top-left banner as the last start-up step.
        DHGlobal.Instance.OnTopLeftBannerHide();
    }
    /// <summary>
    /// Runs only as a coroutine: the AdMob banner is destroyed on the first step, before the 0.25
    /// second wait.
    /// </summary>
    IEnumerator OnHideAds()
    {
        float fTime = Time.time + 1.5f;
        DHGlobal.Instance.DestoryAdMobBanner();

        yield return new WaitForSeconds(0.25f);
    }

    #endregion

    #region NEW ITEM_SLOT
    /// <summary>
    /// The free-item badge shows when any one of the three delays is at or below zero; for example
    /// key delay 0, gold 300 and gem 120 turn it on, and all three positive turn it off.
    /// </summary>
    private void OnNewFreeItem()
    {
        if (TPlayerPrefs.GetInt("Free_Key_DelayTime") <= 0 || TPlayerPrefs.GetInt("Free_Gold_DelayTime") <= 0 ||
            TPlayerPrefs.GetInt("Free_Gem_DelayTime") <= 0)
        {         
            m_sprNFreeItem.enabled = true;
        }
        else
        {            
            m_sprNFreeItem.enabled = false;
        }

        // The new-skill badge follows DHSkill.GetOpenSkillCheck directly.
        if (DHSkill.GetOpenSkillCheck() == true)
        {
            m_sprNewSkillOpen.enabled = true;
        }
        else
        {
            m_sprNewSkillOpen.enabled = false;
        }
    }
    #endregion

    #region TutorialScripts
    

    /// <summary>
    /// Called by name through Invoke in OnStart, so its name must match that string.
    /// </summary>
    private void OnSelectAll()
    {
        m_Check_All.GetComponent<UIToggle>().value = true;  
    }

    /// <summary>
    /// Marks the tutorial finished before leaving, so the next entry takes the non-tutorial branch
    /// of OnCheckTutorial and the arrows and tutorial talk stop being gated.
    /// </summary>
    private void OnSkip()
    {
        TPlayerPrefs.SetBool("Inventory_tutor",true);
        MoveScene("DHWorldMap");
    }

    /// <summary>
    /// Moves only the bottom tutorial blocker to y = -484, keeping its x and z.
    /// </summary>
    public void TutorCollider_Down()
    {
        m_objColideBottom.transform.localPosition = new Vector3(m_objColideBottom.transform.localPosition.x, -484.0f,
            m_objColideBottom.transform.localPosition.z);
    }

    /// <summary>
    /// Moves the bottom blocker back to y = -158, keeping its x and z.
    /// </summary>
    public void TutoeColldier_Up()
    {
        m_objColideBottom.transform.localPosition = new Vector3(m_objColideBottom.transform.localPosition.x, -158.0f,
            m_objColideBottom.transform.localPosition.z);
    }

    /// <summary>
    /// Marks the world-map tutorial as done on every entry, then sets up the screen for the
    /// tutorial or for normal use.
    /// </summary>
    private void OnCheckTutorial()
    {
        TPlayerPrefs.SetBool("WorldMap_tutor", true);
        // Tutorial branch: hides the normal buttons, shows the blockers and skip button, grants a
        // shoulder and a necklace plus 500 gold, and locks buttons until the tutorial steps unlock
        // them.
        if (TPlayerPrefs.GetBool("Inventory_tutor") == false)
        {
            ///----BUTTON_OFF--///
            m_objButtonSelect.SetActive(false);
            m_objButtonAll.SetActive(false);
            m_objCameraShare.SetActive(false);
            m_objSkip.SetActive(true);

            m_objColideTop.SetActive(true);
            m_objColideBottom.SetActive(true);
            
            

            m_objItemSlot.SetActive(false);
            ///-------------------///

            // 어깨
            var Item = DHUtility.OnCreateBasicPartsItem(1, eParts.SHOULDER, false, false);
            // Added straight to the current player's shoulder list, so the redraw below shows it
            // in the grids.
            DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Soulder.Add(Item);

            // 목걸이
            var ItemNeck = DHUtility.OnCreateBasicPartsItem(1, eParts.NECKLARE, false, false);
            DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare.Add(ItemNeck);

            // Gold is read, raised by 500 and written back in ObscuredPrefs; with 200 gold stored
            // the value becomes 700.
            int OwnedGold = ObscuredPrefs.GetInt("mygold");
            OwnedGold += 500;
            ObscuredPrefs.SetInt("mygold", OwnedGold);

            // Redraws so the granted items appear, and the asset labels show the new gold total.
            OnRefresh_All_Warrior();
            OnUpdateMyAsset();


            //교체 버튼 클릭하기 전까지는 정보확인/장착버튼 막기.
            m_TutorialDetailButton.GetComponent<Collider>().enabled = (false);
            m_TutorialAttachButton.GetComponent<BoxCollider>().enabled = (false);
            m_sprNFreeItem.enabled = (false);
            m_sprNewSkillOpen.enabled = (false);
            m_Check_All.GetComponent<Collider>().enabled = false;
            // Keeps OnTouchShowGUIAllButton silent until a later tutorial step sets it true.
            m_bToucAllReady = false;
            m_ObjTutorial.SetActive(true);
            // Passes the localized touch prompt to the tutorial object, using m_DHText assigned
            // earlier in OnStart.
            m_ObjTutorial.GetComponent<DHTutorial_Inventory>().SetPressAnyKey(m_DHText.GetList(eTXT.TOUCH_TO_SCREEN));
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.STAGE_BOSS_CHAP_BEGIN);
        }
        else
        {
            // Normal branch: shows the regular buttons, hides the blockers and skip button, and
            // updates the free-item and new-skill badges.
            m_objButtonSelect.SetActive(true);
            m_objButtonAll.SetActive(true);
            m_objCameraShare.SetActive(true);
            m_objSkip.SetActive(false);

            m_objColideTop.SetActive(false);
            m_objColideBottom.SetActive(false);
            OnNewFreeItem();
            m_objItemSlot.SetActive(true);
            // The ring template stays hidden outside the tutorial; only clones created by the
            // tutorial steps are shown.
            Tutor_FXRing.SetActive(false);
            m_ObjTutorial.SetActive(false);
        }
    }
    
    //튜토에서 처음 전체 보기 클릭시 주황색 동그라미 이펙트
    public GameObject Tutor_FXRing,Tutor_FXRingClone;
    /// <summary>
    /// Enables the All toggle and creates a ring clone under it at local x = -120, on the toggle's
    /// layer. Later steps move Tutor_FXRingClone and dereference it, so a clone must exist before
    /// OnTouchGUIList, OnTouchDetailButton, OnTouchAttachedMyWPBtn, OnTouchStrongBtn or
    /// OnFXRingCondition run.
    /// </summary>
    public void OnTouchAllButton()
    {
        //교체버튼 포커싱.
        m_Check_All.GetComponent<Collider>().enabled = true;
        Tutor_FXRingClone = (GameObject)Instantiate(Tutor_FXRing, Vector3.zero, Quaternion.identity);
        Tutor_FXRingClone.SetActive(true);
        Tutor_FXRingClone.transform.parent = m_Check_All.transform;
        Tutor_FXRingClone.layer = m_Check_All.layer;
        Tutor_FXRingClone.transform.localPosition = new Vector3(-120, 0, 0);
    }

    /// <summary>
    /// Opens the slot-purchase popup only while fewer than 4 extensions are owned; at 4 the tap
    /// does nothing.
    /// </summary>
    private void OpenSlot()
    {
        int ExtendSlot = TPlayerPrefs.GetInt("OpenSlot", 0);
        Debug.Log("ExtendSlot:" + ExtendSlot);
        if (ExtendSlot < 4)
        {
            m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OpenSlot();
        }
    }

    /// <summary>
    /// Costs 1000 gold and needs strictly more than that: with 1500 gold the balance becomes 500
    /// and the extension count rises one step, while with exactly 1000 the gold shop popup opens
    /// and nothing changes.
    /// </summary>
    private void BuySlotByGold()
    {
        int myGold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold");
        if (myGold > 1000)
        {
            int remainGold = myGold - 1000;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygold", remainGold);
            int extendSlot = TPlayerPrefs.GetInt("OpenSlot", 0);
            // Steps 1 to 2, 2 to 3 and 3 to 4; 0 and every value outside 1..3 become 1.
            switch (extendSlot)
            {
                case 1:
                    TPlayerPrefs.SetInt("OpenSlot", 2);
                    break;
                case 2:
                    TPlayerPrefs.SetInt("OpenSlot", 3);
                    break;
                case 3:
                    TPlayerPrefs.SetInt("OpenSlot", 4);
                    break;
                default:
                    TPlayerPrefs.SetInt("OpenSlot", 1);
                    break;
            }
            // Capacity is recomputed before the asset labels so the slot label shows the new
            // capacity, then the purchase popup closes.
            OnSlotCount();
            OnUpdateMyAsset();
            m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnCloseSlotPopup();
        }
        else
        {
            m_PopUpManager.GetComponent<DHInventoryPopup_Manager>().OnGotoShopPopUp_GoldMoney();
        }
    }

    /// <summary>
    /// Capacity is 30 plus 10 per extension: 0 gives 30, 1 gives 40 and 4 gives 70, and any other
    /// stored value falls back to 30. The result is copied to DHGlobal.Instance.MaxDisplay, which
    /// the slot labels read.
    /// </summary>
    private void OnSlotCount()
    {
        m_UIGirdAll.GetComponent<UIGrid>().maxPerLine = 30;
        int ExtendSlot = 0;

        ExtendSlot = TPlayerPrefs.GetInt("OpenSlot", 0);
        switch (ExtendSlot)
        {
            case 1:
                {
                    m_UIGirdAll.GetComponent<UIGrid>().maxPerLine = 40;
                    break;
                }
            case 2:
                {
                    m_UIGirdAll.GetComponent<UIGrid>().maxPerLine = 50;
                    break;
                }
            case 3:
                {
                    m_UIGirdAll.GetComponent<UIGrid>().maxPerLine = 60;
                    break;
                }
            case 4:
                {
                    m_UIGirdAll.GetComponent<UIGrid>().maxPerLine = 70;
                    break;
                }
            default:
                {
                    m_UIGirdAll.GetComponent<UIGrid>().maxPerLine = 30;
                    break;
                }
            
        }
        DHGlobal.Instance.MaxDisplay = m_UIGirdAll.GetComponent<UIGrid>().maxPerLine;

        UpdateSlotInfo();
    }

    /// <summary>
    /// Writes held/capacity. When capacity is 70 or more, the held count is shown as at most 70: 75
    /// items at capacity 70 show "70/70", while 45 items at capacity 40 show "45/40".
    /// </summary>
    void UpdateSlotInfo()
    {
        m_SlotCount.text = DHGlobal.Instance.GetTotlaSlotCount() + "/" + DHGlobal.Instance.MaxDisplay;
        if (DHGlobal.Instance.MaxDisplay >= 70)
        {
            if (DHGlobal.Instance.GetTotlaSlotCount() > 70)
            {
                m_SlotCount.text = 70 + "/" + DHGlobal.Instance.MaxDisplay;
            }
            else
            {
                m_SlotCount.text = DHGlobal.Instance.GetTotlaSlotCount() + "/" + DHGlobal.Instance.MaxDisplay;
            }
        }
    }

    /// <summary>
    /// Disables the All toggle again and moves the existing ring clone onto the combined grid's
    /// origin; the clone created by OnTouchAllButton must still exist.
    /// </summary>
    public void OnTouchGUIList()
    {
        //OnRereshAll 버튼 포커싱
        m_Check_All.GetComponent<Collider>().enabled = false;        
        Tutor_FXRingClone.transform.parent = m_UIGirdAll.transform;
        Tutor_FXRingClone.layer = m_UIGirdAll.layer;
        Tutor_FXRingClone.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Unlocks the attach button and creates a new ring clone centred on it; Tutor_FXRingClone now
    /// refers to this new clone.
    /// </summary>
    public void OnTouchAttackButton()
    {
        m_TutorialAttachButton.GetComponent<BoxCollider>().enabled = true;
        //장착버튼 포커싱으로 이펙트 
        Tutor_FXRingClone = (GameObject)Instantiate(Tutor_FXRing, Vector3.zero, Quaternion.identity);
        Tutor_FXRingClone.SetActive(true);
        Tutor_FXRingClone.transform.parent = m_TutorialAttachButton.transform;
        Tutor_FXRingClone.layer = m_TutorialAttachButton.layer;
        Tutor_FXRingClone.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Sets the ready flag for OnTouchShowGUIAllButton, unlocks the detail button and moves the
    /// ring onto it.
    /// </summary>
    public void OnTouchDetailButton()
    {
        m_bToucAllReady = true;
        m_TutorialDetailButton.GetComponent<Collider>().enabled = (true);

        Tutor_FXRingClone.transform.parent = m_TutorialDetailButton.transform;
        Tutor_FXRingClone.layer = m_TutorialDetailButton.layer;
        Tutor_FXRingClone.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Sets the ready flag and moves the ring onto the equipped weapon slot, on that slot's layer.
    /// </summary>
    public void OnTouchAttachedMyWPBtn()
    {
        m_bToucAllReady = true;
        Debug.Log("==========================" + m_bToucAllReady);
        Tutor_FXRingClone.transform.parent = m_SlotWP.transform;
        Tutor_FXRingClone.layer = m_SlotWP.gameObject.layer;
        Tutor_FXRingClone.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Shows or hides the current ring clone; a clone must already exist.
    /// </summary>
    public void OnFXRingCondition(bool m_bSwitchOn)
    {
        Tutor_FXRingClone.SetActive(m_bSwitchOn);
    }

    /// <summary>
    /// Sets the ready flag and moves the ring onto the slot reinforce button.
    /// </summary>
    public void OnTouchStrongBtn()
    {
        m_bToucAllReady = true;
        Tutor_FXRingClone.transform.parent = m_TutorialSlotStrongBtn.transform;
        Tutor_FXRingClone.layer = m_TutorialSlotStrongBtn.gameObject.layer;
        Tutor_FXRingClone.transform.localPosition = Vector3.zero;
    }

    //슬롯안1의Slot.cs에서 호출
    bool m_bToucAllReady = false;
    /// <summary>
    /// Posts the all-button tutorial talk only when a step such as OnTouchDetailButton,
    /// OnTouchAttachedMyWPBtn or OnTouchStrongBtn has set m_bToucAllReady, and only while the
    /// tutorial is unfinished.
    /// </summary>
    public void OnTouchShowGUIAllButton()
    {
        if (m_bToucAllReady == true)
        {
            if (TPlayerPrefs.GetBool("Inventory_tutor") == false)
            {
                DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVENT_TOUCH_ALL_BUTTON);              
            }
        }
    }

    /// <summary>
    /// Moves the ring under the final reinforce button, creating a clone first if none exists, so
    /// this step works even when no earlier step created one.
    /// </summary>
    public void OnTouchStrongFinalButton()
    {
        if (Tutor_FXRingClone == null)
        {
            Tutor_FXRingClone = (GameObject)Instantiate(Tutor_FXRing, Vector3.zero, Quaternion.identity);
            Tutor_FXRingClone.SetActive(true);
            Debug.LogError("===========버그 발생 ---일단 수선 ====");
        }
        Tutor_FXRingClone.transform.parent = m_TutorialFinal_Strong;
        Tutor_FXRingClone.layer = m_TutorialFinal_Strong.gameObject.layer;
        Tutor_FXRingClone.transform.localPosition = Vector3.zero;
    }





    #endregion



    /// <summary>
    /// Handler for the "OnSelectedPart" notification. Counts the chosen part's items, or all nine
    /// lists for TOTAL, turns the count into pages of 4 rounded up with a minimum of 1, resets the
    /// page to 1 and rewrites both counters.
    /// </summary>
    private void OnSelectedPart(object objParts)
    {
        // The argument must be a boxed int; a boxed string or long throws InvalidCastException.
        eParts _gearpart = (eParts)((int)objParts);
        int UIGridTotalCount = 0;

        Chapter_Index = 1;

        int playerindex = (int)DHGlobal.g_CurrentPlayerIndex;
        switch (_gearpart)
        {
            case eParts.HELMET:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Helmet.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.ARMOR:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Pants.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.FOOT:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Foot.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.WING:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Wing.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.NECKLARE:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Necklare.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.RING:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Ring.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.SHIELD:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Shield.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.SHOULDER:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Soulder.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            case eParts.WEAPON:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_WP.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
            // TOTAL adds the counts of all nine lists; for example 3 helmets, 5 weapons and
            // nothing else give 8 items.
            case eParts.TOTAL:
                UIGridTotalCount = DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Helmet.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Pants.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Foot.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Necklare.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Ring.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Shield.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Soulder.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Wing.Count +
                                   DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_WP.Count;
                DHGlobal.Instance.g_iUIGridCount = (UIGridTotalCount / 4);
                break;
        }
        // Ceiling division: 9 items give 9 / 4 = 2 plus 1 for the remainder, so 3 pages, while 8
        // items give exactly 2.
        if ((UIGridTotalCount % 4) > 0)
        {
            DHGlobal.Instance.g_iUIGridCount = DHGlobal.Instance.g_iUIGridCount + 1;
        }
        // An empty filter still gets one page, so the label reads "(1/1)" and ChapterPosition[0]
        // remains the scroll target.
        if (DHGlobal.Instance.g_iUIGridCount <= 0)
            DHGlobal.Instance.g_iUIGridCount = 1;

        // The first counter shows the filtered item count against DHGlobal's g_iGearTotalCount;
        // the second shows page 1 of the new page count.
        m_iuMaxGearCoun.text = "(" + UIGridTotalCount.ToString() + "/" + DHGlobal.Instance.g_iGearTotalCount.ToString() + ")";
        m_iuGearCoun.text = "(" + Chapter_Index.ToString() + "/" + DHGlobal.Instance.g_iUIGridCount.ToString() + ")";
    }


    #region CHAPTER
    /// <summary>
    /// Paging is disabled while the inventory tutorial is unfinished.
    /// </summary>
    private void OnRightArrow()
    {
        if (TPlayerPrefs.GetBool("Inventory_tutor") == false)
        {
            return;
        }
        // Clamped to the page count: with 3 pages, moving right from page 3 stays on 3. The page
        // count must stay at or below 30 for the ChapterPosition lookup below.
        Chapter_Index++;
        if (Chapter_Index >= DHGlobal.Instance.g_iUIGridCount)
            Chapter_Index = DHGlobal.Instance.g_iUIGridCount;

        // Posts a DRAG_GRIRD event before updating the label and scroll position.
        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuGearCoun.text = "(" + Chapter_Index.ToString() + "/" + DHGlobal.Instance.g_iUIGridCount.ToString() + ")";




        //003_START
        Vector3 sortBackPos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);

        // For page 2 the panel springs to ChapterPosition[1] = 825.
        Vector3 dragFromPos = new Vector3(0, (float)ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, dragFromPos, 5f);
        //003_END
    }

    /// <summary>
    /// Paging left is also disabled during the tutorial.
    /// </summary>
    private void OnLeftArrow()
    {
        if (TPlayerPrefs.GetBool("Inventory_tutor") == false)
        {
            return;
        }
        // Never goes below 1: from page 1 it stays on 1 and the panel springs back to 265.
        Chapter_Index--;
        if (Chapter_Index <= 1)
            Chapter_Index = 1;

        OnSendMessageToEventProcess(DHPlayerEvent.Type.DRAG_GRIRD);
        m_iuGearCoun.text = "(" + Chapter_Index.ToString() + "/" + DHGlobal.Instance.g_iUIGridCount.ToString() + ")";

        ///003
        Vector3 sortBackPos = m_UIGridPannel.transform.worldToLocalMatrix.MultiplyPoint3x4(m_UIGridPannel.transform.position);

        Vector3 dragFromPos = new Vector3(0, (float)ChapterPosition[Chapter_Index - 1], 0);
        SpringPanel.Begin(m_UIGridPannel, dragFromPos, 5f);
    }
    #endregion

    /// <summary>
    /// Clears all nine new markers, then lights the marker of each part whose list holds at least
    /// one bNewOne item, stopping that part's scan at the first such item. m_sprNewOne needs at
    /// least nine entries.
    /// </summary>
    private void OnCheckNewItem()
    {
        int playerindex = (int)DHGlobal.g_CurrentPlayerIndex;

        for (int i = 0; i < 9; i++)
        {
            m_sprNewOne[i].enabled = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Helmet)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[0].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Soulder)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[1].enabled = true;
                break;
            }
        }

        // Index 2 is fed by the pants list, which holds the armor part.
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Pants)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[2].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Shield)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[3].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_WP)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[4].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Necklare)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[5].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Ring)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[6].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Foot)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[7].enabled = true;
                break;
            }
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Wing)
        {
            if (item.bNewOne == true)
            {
                m_sprNewOne[8].enabled = true;
                break;
            }
        }

    }

    #region SORT SCREEN
    /// <summary>
    /// Public and also called at the start of OnChangeEquipment; posts BUTTON_PRESS, then shows the
    /// summary panel.
    /// </summary>
    public void EXitShowDetailInfo()
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
        m_panelDetail_Infomation.gameObject.SetActive(false);
        m_panel_Infomation.gameObject.SetActive(true);
    }

    /// <summary>
    /// Advances the tutorial talk while the tutorial is unfinished, then swaps to the detail panel.
    /// </summary>
    private void OnShowDetailInfo()
    {
        if(TPlayerPrefs.GetBool("Inventory_tutor")==false)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVE_TOUCH_DETAIL_END);
        }
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

        m_panelDetail_Infomation.gameObject.SetActive(true);
        m_panel_Infomation.gameObject.SetActive(false);
    }
    #endregion


    #region LOAD_INVENTROY_LIST

    /// <summary>
    /// Caches the text component from this GameObject into m_DHText, replacing any value set in the
    /// inspector.
    /// </summary>
    private void OnLoadInventoryText()
    {
        m_DHText = this.GetComponent<DHLoadInventroyText>();
    }
    #endregion

    /// <summary>
    /// Clears bNewOne on every item in all nine lists of the current player, so the next
    /// OnCheckNewItem turns every marker off.
    /// </summary>
    private void ItemNewMarkReset()
    {
        int playerindex = (int)DHGlobal.g_CurrentPlayerIndex;

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Helmet)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Foot)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Wing)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Ring)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Necklare)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Shield)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Soulder)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_Pants)
        {
            item.bNewOne = false;
        }

        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[playerindex].SlotPartItem_WP)
        {
            item.bNewOne = false;
        }

    }


    /// <summary>
    /// Public entry for leaving the inventory; follows the same path as the "OnExitInventory"
    /// event.
    /// </summary>
    public void BackToScene()
    {
        OnExitInventory();
    }

    #region Switch_Player_Event
    /// <summary>
    /// Clears selection flags and sets m_bJustBackOut and bDelayTime, then picks the destination:
    /// m_BackToSceneName when set, otherwise m_PrevLoadingSceneName. "DHWorldMap" leads to the
    /// world map and every other name to "DHTown_".
    /// </summary>
    private void OnExitInventory()
    {
        ResetCheckedIn();
        DHGlobal.m_bJustBackOut = true;


        DHGlobal.Instance.bDelayTime = false;


        if (string.IsNullOrEmpty(DHGlobal.m_BackToSceneName))
        {
            if (DHGlobal.m_PrevLoadingSceneName == "DHWorldMap")
            {
                MoveScene("DHWorldMap");
            }
            else
            {
                MoveScene("DHTown_");
            }

        }
        else
        {
            if (DHGlobal.m_BackToSceneName == "DHWorldMap")
            {
                MoveScene("DHWorldMap");
            }
            else
            {
                MoveScene("DHTown_");
            }
        }                

        // Runs after MoveScene whether or not MoveScene returned early because a load was already
        // in progress, so data is saved and posted on every exit request.
        DHGlobal.Instance.SaveDataAll();
        DHGlobal.Instance.PostToLeaderboard();
    }

    private void OnShowPetInventory()
    {
        
    }

    /// <summary>
    /// Sets the inventory type to player equipment, activates the player inventory object and
    /// redraws it.
    /// </summary>
    private void OnShowHeroInventory()
    {
        DHGlobal.Instance.g_Inventory_Type = INVENTORY_TYPE.PLAYER_EQUIPMENT;
        m_PlayerInventory.SetActive(true);
        OnRefresh_All_Warrior();
    }


    private void OnGotoItemShop()
    {
        

        // Clears selection flags before leaving for the item shop, so no checked or targeted item
        // carries over.
        ResetCheckedIn();
        MoveScene("DHItemShop");
    }

    /// <summary>
    /// Ignores the request while DHGlobal.g_bSceneLoading is set. Otherwise it records this scene
    /// as the previous one and the target as the one to load, then loads "DHShortLoaderScene"
    /// additively; the target is passed on only through DHGlobal.m_LoadingSceneName.
    /// </summary>
    private void MoveScene( string SceneName )
    {
        if ( DHGlobal.g_bSceneLoading )
            return;
        if (string.IsNullOrEmpty(DHGlobal.m_LoadingSceneName))
        {
            DHGlobal.m_LoadingSceneName = "DHInventoryScene";
        }
        
        
        DHGlobal.m_PrevLoadingSceneName = "DHInventoryScene";
        DHGlobal.m_LoadingSceneName = SceneName;
        Application. LoadLevelAdditive("DHShortLoaderScene");
    }

    /// <summary>
    /// Wraps this GameObject and a new DHPlayerEvent of the given type in a Noti_Player and posts
    /// it as "PLAYER_NOTIFICATION"; every button and paging sound or event in this class goes
    /// through here.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player noti = new Noti_Player();
        noti.player = this.gameObject;
        noti.playerEvent = DHPlayerEvent.Create(EventType);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
    }

    /// <summary>
    /// Returns null for a negative order or one at or past the array length.
    /// </summary>
    public UIAtlas GetAtals(int Order)
    {
        if (Order < 0 || Order >= m_uiAtlas.Length)
            return null;
        return m_uiAtlas[Order];
    }

    /// <summary>
    /// Refreshes the new markers first, then the money labels. Unlike UpdateSlotInfo, this writes
    /// the slot label without the 70 cap.
    /// </summary>
    public void OnUpdateMyAsset()
    {
        OnUpdateNewGear();
        int mymoney = ObscuredPrefs.GetInt("mygold");
        int mydia = ObscuredPrefs.GetInt("mygem");
        int myStone = TPlayerPrefs.GetInt("mystone", 0);

        m_Gold.text = mymoney.ToString();
        m_Diamond.text = mydia.ToString();
        m_StrongStone.text = myStone.ToString();

        m_SlotCount.text = DHGlobal.Instance.GetTotlaSlotCount() + "/" + DHGlobal.Instance.MaxDisplay;
    }
    #endregion

    public void OnUpdateNewGear()
    {
        OnCheckNewItem();
    }
#region CHARACTER INFO
    /// <summary>
    /// Only PLAYER.WARRIOR fills these labels. Level comes from ObscuredPrefs key "p_lv_" plus the
    /// player index, and attack, defence and life are shown with one decimal, so an attack of 12.34
    /// shows 12.3.
    /// </summary>
    public void UpdateCharacterSimpleInfo()
    {
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    m_txtBiglLevel.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.LV) + "    [7e84ff]" + ObscuredPrefs.GetInt("p_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex).ToString());
                    float atk = DHCharacterInfo.g_gfGetAtk();
                    float def = DHCharacterInfo.g_gfGetDef();
                    float hp = DHCharacterInfo.g_fGetHealth();
                    m_txtBigDamage.text = ("[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.ATK) + "\n[ffffff]") + System.String.Format("{0:F1}", atk);
                    m_txtBigArmor.text = ("[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.DEF) + "\n[ffffff]") + System.String.Format("{0:F1}", def);
                    m_txtLife.text = ("[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.LIFE) + "\n[ffffff]") + System.String.Format("{0:F1}", hp);


                    break;
                }
        }
    }
    #endregion
    /// <summary>
    /// Calls DHCharacterInfo.UpdateAbility first so the getters below read values for the current
    /// equipment, then refreshes the new markers and the summary labels at the end.
    /// </summary>
    public void UpdateCharaterInfo()
    {
        DHCharacterInfo.UpdateAbility(DHGlobal.g_CurrentPlayerIndex);
        PLAYER playerindex = DHGlobal.g_CurrentPlayerIndex;
        switch (playerindex)
        {
            case PLAYER.WARRIOR:
                {
                    // Each line pairs a base value with a green passive bonus in parentheses,
                    // formatted to one decimal.
                    m_txt_Level.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.LV) + "    [7e84ff]" + ObscuredPrefs.GetInt("p_lv_" + ((int)DHGlobal.g_CurrentPlayerIndex).ToString());
                    m_txt_totalAtk.text = (this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" +
                                           this.GetComponent<DHLoadInventroyText>().GetList(eTXT.ATK) + ":[ffffff]+" + DHCharacterInfo.g_gfGetAtk() + "[42e773]"
                                           + "(+" + System.String.Format("{0:F1}", DHCharacterInfo.fCalculatePsv) + ")");
                    m_txt_totalDef.text = (this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" +
                                          this.GetComponent<DHLoadInventroyText>().GetList(eTXT.DEF) + ":[ffffff]+" + DHCharacterInfo.g_gfGetDef() + "[42e773]"
                                          + "(+" + System.String.Format("{0:F1}", DHCharacterInfo.fCalculateDefPsv) + ")");
                    m_txt_totalHealth.text = (this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" +
                                              this.GetComponent<DHLoadInventroyText>().GetList(eTXT.LIFE) + ":[ffffff]+" + DHCharacterInfo.g_fGetHealth() + "[42e773]" +
                                              "(+" + System.String.Format("{0:F1}", DHCharacterInfo.fCalculateHpPsv) + ")");
                    m_txt_totalGetBackHP.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]HP [9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.RECOVERY_HP) + "[ffffff]:+" +
                                        TPlayerPrefs.GetFloat("W_TotalGetBack", 0).ToString();
                    m_txt_totalcritiDamage.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.CRITI_DAMEAGE) + ":[ffffff]+" +
                                        TPlayerPrefs.GetFloat("W_TotalCritiDamage", 0).ToString() + "%[42e773]" + "(+" + System.String.Format("{0:F1}", DHCharacterInfo.fCalculateCrtiDmgPsv) + ")";
                    m_txt_totalcritiRatio.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.CRITICAL_CHANCE) + ":[ffffff]+" +
                                        TPlayerPrefs.GetFloat("W_TotalCritiRatio", 0).ToString() + "%[42e773]" + "(+" + System.String.Format("{0:F1}", DHCharacterInfo.fCalculateCrtiRatioPsv) + ")";
                    m_txt_totalGetBackMP.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.GETBACK_MP) + ":[ffffff]+" + 
                        TPlayerPrefs.GetFloat("W_TotalGetBackMP", 0).ToString() + "[42e773]" + "(+" + System.String.Format("{0:F1}", DHCharacterInfo.fCalculateCrtiMpPsv) + ")";
                    m_txt_totalICE.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.ICE) + ":[ffffff]+" +
                                        TPlayerPrefs.GetFloat("W_TotalIce", 0).ToString();
                    m_txt_totalPoison.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.POISON) + ":[ffffff]+" +
                                        TPlayerPrefs.GetFloat("W_TotalPoison", 0).ToString();
                    m_txt_totalFire.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.FIRE) + ":[ffffff]+" +
                                        TPlayerPrefs.GetFloat("W_TotalFire", 0).ToString();
                    // Move speed is shown times 25: a speed of 4 shows 100%, and a passive bonus
                    // of 0.2 shows (+5.0).
                    m_txt_totalMoveSpeed.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.MOVE_SPEED)+":[ffffff]+" + (DHCharacterInfo.fPlayerMoveSpeed * 25.0f).ToString() + "%[42e773](+" + System.String.Format("{0:F1}", (DHCharacterInfo.fMoveSpeedByPassive * 25.0f)) + ")";
                                                
                    // Attack speed is shown times 100, so 0.5 shows 50 %, and the parts bonus
                    // times 10, so 0.3 shows (+3.0).
                    m_txt_totoalAtkSpeed.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.ATK_SPEED) + ":[ffffff]+"
                                        + DHCharacterInfo.fAtkSpeed_100*100 + " %[42e773](+" + System.String.Format("{0:F1}", DHCharacterInfo.fAtkSpeedByParts * 10.0f) + ")";
                    m_txt_TotalMana.text = this.GetComponent<DHLoadInventroyText>().GetList(eTXT.Triangle) + "[9fd9ff]" + this.GetComponent<DHLoadInventroyText>().GetList(eTXT.TOTAL_MANA) + ":[ffffff]+" + System.String.Format("{0:F1}", DHMP.fTotalMP);
                    break;
                }
        }
        OnUpdateNewGear();
        UpdateCharacterSimpleInfo();
    }

    #region REFRESH_INVENTORY
    /// <summary>
    /// Resets the state to NONE, redraws every equipped slot and part grid, then the combined grid.
    /// </summary>
    private void SetEquipment()
    {
        Debug.Log("TPlayerPrefs.GetString(W_WP_ItemName:" + TPlayerPrefs.GetString("W_WP_ItemName", string.Empty));
        DHGlobal.Instance.g_InventoryState = eInventoryState.NONE;
        OnRefresh_HM_Warrior();
        OnRefresh_SH_Warrior();
        OnRefresh_WP_Warrior();
        OnRefresh_PT_Warrior();
        OnRefresh_NK_Warrior();
        OnRefresh_RG_Warrior();
        OnRefresh_FT_Warrior();
        OnRefresh_SD_Warrior();
        OnRefresh_WG_Warrior();
        OnRereshAll();
    }



    private void Update()
    {       
       
    }

    /// <summary>
    /// With the TOTAL filter only the combined grid is redrawn. Otherwise every part and then the
    /// combined grid are redrawn, and g_m_eParts is written back to the value read on entry, so it
    /// ends as it began even if anything called in between changes it.
    /// </summary>
    public void OnRefresh_All_Warrior()
    {
        eParts ePartsType = DHGlobal.Instance.g_m_eParts;
        if (DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            OnRefresh_HM_Warrior();
            OnRefresh_SH_Warrior();
            OnRefresh_WP_Warrior();
            OnRefresh_PT_Warrior();
            OnRefresh_NK_Warrior();
            OnRefresh_RG_Warrior();
            OnRefresh_FT_Warrior();
            OnRefresh_SD_Warrior();
            OnRefresh_WG_Warrior();
            OnRereshAll();
            DHGlobal.Instance.g_m_eParts = ePartsType;
            
        }
        
    }

    /// <summary>
    /// Clears bCheck and bSelectedForReInforce on every item of the current player's nine lists. It
    /// does not touch the check sprites or fMountOfExpArr, and it rewrites the slot label without
    /// the 70 cap.
    /// </summary>
    public void ResetCheckedIn()
    {
        int ArrPos1 = (int)DHGlobal.g_CurrentPlayerIndex;
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Helmet)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Soulder)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Pants)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_WP)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Foot)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Wing)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Shield)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Necklare)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        foreach (var item in DHGlobal.Instance.g_Aquired_SlotList[ArrPos1].SlotPartItem_Ring)
        {
            item.bCheck = false;
            item.bSelectedForReInforce = false;
        }
        m_SlotCount.text = DHGlobal.Instance.GetTotlaSlotCount() + "/" + DHGlobal.Instance.MaxDisplay;


    }

    /// <summary>
    /// A W_HM_Index above 0 means a helmet is equipped: the slot sprite and grade badge come from
    /// the stored name and grade, and the model receives the part with its name, grade and zone.
    /// Otherwise the slot shows "Exit", the badge class C, and the model part is removed.
    /// </summary>
    public void OnRefresh_HM_Warrior( bool InRefpresAll = true )
    {
        if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
        {
            m_SlotHelmet.spriteName = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);
            m_SlotLevelOfHelmet.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0));

            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.HELMET,TPlayerPrefs.GetString("W_HM_ItemName",string.Empty),"NONE", true, TPlayerPrefs.GetInt("W_HM_Grade", 0), TPlayerPrefs.GetInt("W_HM_ZONE", 0));
        }
        else
        {
            m_SlotHelmet.spriteName = "Exit";
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.HELMET);
            m_SlotLevelOfHelmet.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
        }
        // With InRefpresAll true and the TOTAL filter only the combined grid is redrawn; otherwise
        // the helmet grid is. Passing false always redraws the helmet grid.
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGrid_Helmet.GetComponent<DHUIGrid_Helmet>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }

    /// <summary>
    /// Same pattern as the helmet refresh, driven by the W_SH_* keys and the shoulder grid.
    /// </summary>
    public void OnRefresh_SH_Warrior( bool InRefpresAll = true )
    {
        if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
        {
            m_SlotShouler.spriteName = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);
            m_SlotLevelOfShouler.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0));
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHOULDER, TPlayerPrefs.GetString("W_SH_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_SH_Grade", 0), TPlayerPrefs.GetInt("W_SH_ZONE", 0));
        }
        else
        {
            m_SlotShouler.spriteName = "Exit";
            m_SlotLevelOfShouler.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHOULDER);



        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGrid_Shoulder.GetComponent<DHUIGrid_Shoulder>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }


    /// <summary>
    /// Same pattern, driven by the W_WG_* keys and the wing grid.
    /// </summary>
    public void OnRefresh_WG_Warrior( bool InRefpresAll = true )
    {
        if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
        {
            m_SlotWing.spriteName = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);
            m_SlotLevelOfWing.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0));
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WING, TPlayerPrefs.GetString("W_WG_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_WG_Grade", 0), TPlayerPrefs.GetInt("W_WG_ZONE", 0));
        }
        else
        {
            m_SlotWing.spriteName = "Exit";
            m_SlotLevelOfWing.spriteName = DHReInforce.GetSprClassName(eItemClass.A);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WING);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGrideWing.GetComponent<DHUIGrid_Wing>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }

    /// <summary>
    /// Same pattern for the weapon, driven by the W_WP_* keys; the model receives "NONE" as the
    /// second name.
    /// </summary>
    public void OnRefresh_WP_Warrior(bool InRefpresAll = true)
    {
        if (TPlayerPrefs.GetInt("W_WP_Index", 0) >= 0)
        {
            m_SlotWP.spriteName = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);
            m_SlotLevelOfWP.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0));
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.WEAPON, TPlayerPrefs.GetString("W_WP_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_WP_Grade", 0), TPlayerPrefs.GetInt("W_WP_ZONE", 0));
        }
        else
        {
            m_SlotWP.spriteName = "Exit";
            m_SlotLevelOfWP.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.WEAPON);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGrid_WP.GetComponent<DHUIGrid_WP>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }

    /// <summary>
    /// Armor refresh, driven by the W_PT_* keys; unlike most parts it passes W_PT_ItemNormalName to
    /// the model as the second name instead of "NONE".
    /// </summary>
    public void OnRefresh_PT_Warrior(bool InRefpresAll = true)
    {
        if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
        {
            m_SlotArmor.spriteName = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);
            m_SlotLevelOfArmor.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0));
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.ARMOR, TPlayerPrefs.GetString("W_PT_ItemName", string.Empty), TPlayerPrefs.GetString("W_PT_ItemNormalName", string.Empty), true, TPlayerPrefs.GetInt("W_PT_Grade", 0), TPlayerPrefs.GetInt("W_PT_ZONE", 0));
        }
        else
        {
            m_SlotArmor.spriteName = "Exit";
            m_SlotLevelOfArmor.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.ARMOR);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGrid_Armor.GetComponent<DHUIGrid_Pants>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }

    /// <summary>
    /// Necklace refresh, driven by the W_NK_* keys; the equipped branch removes the current
    /// necklace from the model before applying the stored one.
    /// </summary>
    public void OnRefresh_NK_Warrior(bool InRefpresAll = true)
    {
        if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
        {
            m_SlotNecklare.spriteName = TPlayerPrefs.GetString("W_NK_ItemName", string.Empty);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.NECKLARE);
            m_SlotLevelOfNeck.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0));
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.NECKLARE, TPlayerPrefs.GetString("W_NK_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_NK_Grade", 0), TPlayerPrefs.GetInt("W_NK_ZONE", 0));
        }
        else
        {
            m_SlotNecklare.spriteName = "Exit";
            m_SlotLevelOfNeck.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.NECKLARE);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGridNecklare.GetComponent<DHUIGrid_Necklare>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }

    /// <summary>
    /// Shield refresh, driven by the W_SD_* keys; the grade badge is set after the model update.
    /// </summary>
    public void OnRefresh_SD_Warrior(bool InRefpresAll = true)
    {
        if (TPlayerPrefs.GetInt("W_SD_Index", 0) >= 0)
        {
            m_SlotShield.spriteName = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.SHIELD, TPlayerPrefs.GetString("W_SD_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_SD_Grade", 0), TPlayerPrefs.GetInt("W_SD_ZONE", 0));
            m_SlotLevelOfShield.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0));
        }
        else
        {
            m_SlotShield.spriteName = "Exit";
            m_SlotLevelOfShield.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.SHIELD);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGrid_Shield.GetComponent<DHUIGrid_Shield>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();

    }

    /// <summary>
    /// Ring refresh, driven by the W_RG_* keys and the ring grid.
    /// </summary>
    public void OnRefresh_RG_Warrior(bool InRefpresAll = true)
    {
        if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
        {
            m_SlotRing.spriteName = TPlayerPrefs.GetString("W_RG_ItemName", string.Empty);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.RING, TPlayerPrefs.GetString("W_RG_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_RG_Grade", 0), TPlayerPrefs.GetInt("W_RG_ZONE", 0));
            m_SlotLevelOfRing.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0));

        }
        else
        {
            m_SlotRing.spriteName = "Exit";
            m_SlotLevelOfRing.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.RING);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGirdRing.GetComponent<DHUIGrid_Ring>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }

    /// <summary>
    /// Foot refresh, driven by the W_FT_* keys; like armor it passes a stored normal name,
    /// W_FT_ItemNormalName, to the model.
    /// </summary>
    public void OnRefresh_FT_Warrior( bool InRefpresAll = true )
    {
        if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
        {
            m_SlotFoot.spriteName = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().OnChangeParts(eParts.FOOT, TPlayerPrefs.GetString("W_FT_ItemName", string.Empty), TPlayerPrefs.GetString("W_FT_ItemNormalName", string.Empty), true, TPlayerPrefs.GetInt("W_FT_Grade", 0), TPlayerPrefs.GetInt("W_FT_ZONE", 0));
            m_SlotLevelOfFoot.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0));
        }
        else
        {
            m_SlotFoot.spriteName = "Exit";
            m_SlotLevelOfFoot.spriteName = DHReInforce.GetSprClassName(eItemClass.C);
            
            m_PlayerWarrior.GetComponent<DHPlayerEquiptment>().removeCurrentEqument(eParts.FOOT);
        }
        if (InRefpresAll == true && DHGlobal.Instance.g_m_eParts == eParts.TOTAL)
        {
            OnRereshAll();
        }
        else
        {
            m_UIGirdFoot.GetComponent<DHUIGrid_Foot>().OnReFreshUIGirdBase();
        }
        UpdateSlotInfo();
    }
    #endregion
    /// <summary>
    /// Helmet, shoulder, weapon, shield and wing get a full slot refresh, grids included. Armor,
    /// necklace, ring and foot only get their grade badge from the stored grade. TOTAL and any
    /// other value do nothing.
    /// </summary>
    public void UpdateSlotSpriteClass(eParts InPart)
    {
        switch(InPart)
        {
            case eParts.HELMET:
                {
                    OnRefresh_HM_Warrior();
                    break;
                }
            case eParts.ARMOR:
                {
                    m_SlotLevelOfArmor.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0));
                    break;
                }
            case eParts.SHOULDER:
                {
                    OnRefresh_SH_Warrior();
                    break;
                }
            case eParts.NECKLARE:
                {
                    m_SlotLevelOfNeck.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0));
                    break;
                }
            case eParts.RING:
                {
                    m_SlotLevelOfRing.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0));
                    break;
                }
            case eParts.WEAPON:
                {
                    OnRefresh_WP_Warrior();
                    break;
                }
            case eParts.FOOT:
                {
                    m_SlotLevelOfFoot.spriteName = DHReInforce.GetSprClassName((eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0));
                    break;
                }
            case eParts.SHIELD:
                {
                    OnRefresh_SD_Warrior();
                    break;
                }
            case eParts.WING:
                {
                    OnRefresh_WG_Warrior();
                    break;
                }
                
        }
    }

    /// <summary>
    /// Redraws the combined grid through DHUIGrid_AllEquipment, then the slot label with the 70
    /// cap.
    /// </summary>
    public void OnRereshAll()
    {
        m_UIGirdAll.GetComponent<DHUIGrid_AllEquipment>().OnReFreshUIGirdBase();

        UpdateSlotInfo();
    }

    public void OnRefreshTotlalColume()
    {
    }

#region NotUse
    /// <summary>
    /// Reached through the "OnGotoSkill" listener; goes to "SkillScene" through MoveScene, so it is
    /// ignored while another scene is loading.
    /// </summary>
    private void OnGotoSkill()
    {
        MoveScene("SkillScene");
    }
#endregion

    private void LateUpdate()
    {
        
    }
    #region COLLEAGUE

    

    private void OnColleageInfo() { }
    #endregion
}
