/*
 * Drives the pet store screen: it shows the selected pet's four equipment slots and opens popups
 * for attaching, detaching, reinforcing, selling and creating pets. The changes are applied to the
 * shared pet list in DHGlobal.Instance.PetStoreSlot. Button presses arrive as named events through
 * LVEventListener and as DHNotificationCenter notifications. Each handler updates that list and
 * the slot buttons, then asks the DHPetStoreManager on m_PetManager to redraw. The selected pet is
 * found by comparing each entry's Id with g_CurrentSelectedPetID, so code that adds or removes
 * pets renumbers the Ids to match list positions. Several handlers work in pairs across calls: a
 * slot button or item choice records the part in m_SelectedSlotParts or the item in m_PartsItem,
 * and a later confirm event reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class DHPopUp_PetManager : MonoBehaviour , ISoundMessage
{
	//***********
	public UILabel m_uiPetlistTitle;
	/// <summary>
	/// Section titles for the pet-type choice list, filled from DHPetStoreLoadText in Start.
	/// </summary>
	public UILabel m_uiHealthUp_Title;
	public UILabel m_uiAtkUp_Title;
	public UILabel m_uiDef_Title;

	/// <summary>
	/// Start writes indices 0, 1 and 2, so the inspector array needs at least three labels.
	/// </summary>
	public UILabel[] m_uiBuyOk;

	/// <summary>
	/// Pet creation flow: CreatePet opens the type list when there are enough cracked diamonds and
	/// the shortage popup when there are not. A type button then opens the ready popup, and
	/// OnStartMakePet swaps it for the done popup that shows the new pet.
	/// </summary>
	public GameObject m_popUp_CreatePetList;
	public GameObject m_PopUp_LessCrackOfDia;
	public GameObject m_PopUp_CreatePet_Ready;
	public GameObject m_PopUp_CreatePet_Done;
	//***********

	DHPetStoreLoadText m_PetStoreLoadText;
	/// <summary>
	/// Item last offered by OnWeapon, OnRing, OnNecklare or OnShield; OnAttachedWeapon equips it,
	/// so it stays null until one of those has run.
	/// </summary>
	PartsItem m_PartsItem;

	public GameObject m_PetManager;
	/// <summary>
	/// Assigned in the inspector but replaced in Start by the DHPetStoreManager's own text table,
	/// which supplies the LV, ATK, LIFE and DEF captions for the left info popup.
	/// </summary>
	public DHLoadInventroyText m_DHText;


	/// <summary>
	/// The left popup shows what already sits in a slot, with a detach button when opened from a
	/// slot button. The right popup shows an inventory item offered for attaching.
	/// </summary>
	public GameObject m_LeftAttachedInfo;
	public GameObject m_RIghtAttachedInfo;
	public GameObject FinalWarningInfo;
	public GameObject m_PopUpReinforce;
	public GameObject m_PopupReinforceDone;
	public GameObject m_PopUp_GotoShop;
	public GameObject m_PopUp_Sell_Pet;

	/// <summary>
	/// The normalSprite of each slot button doubles as the record of what is worn: it holds the
	/// item name, or "NONE" after a detach. The slot handlers test it before opening the detach
	/// popup.
	/// </summary>
	public UIButton m_uibtn_PetWP;
	public UIButton m_uibtn_PetRing;
	public UIButton m_uibtn_PetNecklare;
	public UIButton m_uibtn_PetShield;

	/// <summary>
	/// Grade backgrounds behind the four slot buttons, set from each item's class through
	/// DHReInforce.GetSprClassName with true.
	/// </summary>
	public UISprite m_WpLevelOfBG;
	public UISprite m_ShieldLevelOfBG;
	public UISprite m_NeckLevelOfBG;
	public UISprite m_RingLevelOfBG;

	public UILabel m_uiSell;
	public UILabel m_uiMakePetx7;
	public UILabel m_uiBreakParty;
	public UILabel m_uiJoinParty;

	public UILabel m_uiPetTitle;

	/// <summary>
	/// Pet type picked in the creation list; OnStartMakePet reads it to choose which tables fill
	/// the new pet, and OnExitCreatePetPp resets it to NONE.
	/// </summary>
	ePetProperty m_iSelectectType;

	/// <summary>
	/// Unregisters everything added in Awake and Start. Registration is by string, so the names
	/// here must match those lists one for one.
	/// </summary>
	private void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnChangePetItem");
		DHNotificationCenter.instance.RemoveObserver(this, "OnChangePet");
		
		LVEventListener.RemoveListener("OnExit_ShowInfo", this);
		LVEventListener.RemoveListener("OnAttachedWeapon", this);
		LVEventListener.RemoveListener("LevelUp_Reinforce", this);
		LVEventListener.RemoveListener("SellingPet", this);
		LVEventListener.RemoveListener("OnCanel_Reinforce", this);
		LVEventListener.RemoveListener("OnReinforce_Pet", this);
		LVEventListener.RemoveListener("OnDetachSubChrPart_Slot", this);
		LVEventListener.RemoveListener("Pet_OnReInfoceDone", this);
		
		
		LVEventListener.RemoveListener("OnPet_Slot_WPBTN", this);
		LVEventListener.RemoveListener("OnPet_Slot_NeckBTN", this);
		LVEventListener.RemoveListener("OnPet_Slot_RingBTN", this);
		LVEventListener.RemoveListener("OnPet_Slot_ShieldBTN", this);
			
		LVEventListener.RemoveListener("OnCancel_SubGotoShop", this);
		LVEventListener.RemoveListener("OnSubChrSellingCancel", this);
		LVEventListener.RemoveListener("OnSubChrSellingDone", this);

		LVEventListener.RemoveListener("CreatePet", this);
		LVEventListener.RemoveListener("OnExitLessCrackOfDia", this);
		LVEventListener.RemoveListener("OnGotoShop", this);
		LVEventListener.RemoveListener("OnExitReay_CratePet", this);
		LVEventListener.RemoveListener("OnMakeNewPet", this);
		LVEventListener.RemoveListener("OnMakeNewPetDone", this);
		
		LVEventListener.RemoveListener("OnRnd_PetHpStyle", this);
		LVEventListener.RemoveListener("OnRnd_PetDefStyle", this);
		LVEventListener.RemoveListener("OnRnd_PetAtkStyle", this);
		LVEventListener.RemoveListener("OnExitCreatePetPp", this);

	}

	/// <summary>
	/// Runs each time the panel is enabled, so these popups start hidden even if they were left
	/// open. The shortage, ready and done popups are hidden only once, in Start.
	/// </summary>
	void OnEnable()
	{
		m_LeftAttachedInfo.SetActive(false);
		m_RIghtAttachedInfo.SetActive(false);
		FinalWarningInfo.SetActive(false);
		m_PopUpReinforce.SetActive(false);
		m_PopupReinforceDone.SetActive(false);
		m_PopUp_GotoShop.SetActive(false);
		m_PopUp_Sell_Pet.SetActive(false);
		m_popUp_CreatePetList.SetActive(false);
	}

    /// <summary>
    /// OnChangePet is registered in Awake, before Start adds the other observer and the
    /// LVEventListener names, so it is already in place when Start methods run.
    /// </summary>
    void Awake()
    {
        DHNotificationCenter.instance.AddObserver(this, OnChangePet, "OnChangePet");
    }

	void Start () 
	{ 
		DHNotificationCenter.instance.AddObserver(this , OnChangePetItem , "OnChangePetItem");
	
		// Events are registered by string, and most names match a handler method of this class, so
		// renaming a method means renaming it here and in OnDestroy as well.
		LVEventListener.AddListener("OnExit_ShowInfo", this);
		LVEventListener.AddListener("OnAttachedWeapon", this);
		LVEventListener.AddListener("LevelUp_Reinforce", this);
		LVEventListener.AddListener("SellingPet", this);
		LVEventListener.AddListener("OnCanel_Reinforce", this);
		LVEventListener.AddListener("OnReinforce_Pet", this);
		LVEventListener.AddListener("OnDetachSubChrPart_Slot", this);
		LVEventListener.AddListener("Pet_OnReInfoceDone", this);

		LVEventListener.AddListener("OnPet_Slot_WPBTN", this);
		LVEventListener.AddListener("OnPet_Slot_NeckBTN", this);
		LVEventListener.AddListener("OnPet_Slot_RingBTN", this);
		LVEventListener.AddListener("OnPet_Slot_ShieldBTN", this);

		LVEventListener.AddListener("OnCancel_SubGotoShop", this);
		LVEventListener.AddListener("OnSubChrSellingCancel", this);
		LVEventListener.AddListener("OnSubChrSellingDone", this);

		LVEventListener.AddListener("CreatePet", this);
		LVEventListener.AddListener("OnExitLessCrackOfDia", this);
		LVEventListener.AddListener("OnGotoShop", this);
		LVEventListener.AddListener("OnExitReay_CratePet", this);
		LVEventListener.AddListener("OnMakeNewPet", this);
		LVEventListener.AddListener("OnMakeNewPetDone", this);

		LVEventListener.AddListener("OnRnd_PetHpStyle", this);
		LVEventListener.AddListener("OnRnd_PetDefStyle", this);
		LVEventListener.AddListener("OnRnd_PetAtkStyle", this);
		LVEventListener.AddListener("OnExitCreatePetPp", this);
		//----
		m_PetStoreLoadText = GetComponent<DHPetStoreLoadText>();
		m_DHText = m_PetManager.GetComponent<DHPetStoreManager>().m_DHText;

		// Fills the four slot buttons from the selected pet; with an empty list nothing is set,
		// and the buttons keep their inspector sprites.
		if(DHGlobal.Instance.PetStoreSlot.Count > 0)
		{
			foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
			{
				if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID  )
				{
					m_uibtn_PetWP.normalSprite = InPet.Attached_ItemWP_Name;
					m_uibtn_PetRing.normalSprite = InPet.Attached_ItemRING_Name;
					m_uibtn_PetNecklare.normalSprite = InPet.Attached_ItemNeckle_Name;
					m_uibtn_PetShield.normalSprite = InPet.Attached_ItemShield_Name;
				}

			}
		
		
			// -1 means no pet is selected, as set after a sale. The first pet's equipment is shown
			// in that case, without changing the selection.
			if(DHGlobal.Instance.g_CurrentSelectedPetID == -1)
			{
				m_uibtn_PetWP.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemWP_Name;
				m_uibtn_PetRing.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemRING_Name;
				m_uibtn_PetNecklare.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemNeckle_Name;
				m_uibtn_PetShield.normalSprite = DHGlobal.Instance.PetStoreSlot[0].Attached_ItemShield_Name;
			}
		}

		m_PopUp_LessCrackOfDia.SetActive(false);
		m_PopUp_CreatePet_Ready.SetActive(false);
		m_PopUp_CreatePet_Done.SetActive(false);

		m_uiSell.text = m_PetStoreLoadText.GetList(ePetStore.SELL_PET);
		m_uiMakePetx7.text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET);
		m_uiBreakParty.text = m_PetStoreLoadText.GetList(ePetStore.PARTY_REMOVE);
		m_uiJoinParty.text = m_PetStoreLoadText.GetList(ePetStore.PARTY_JOIN);
		
		m_uiPetTitle.text = m_PetStoreLoadText.GetList(ePetStore.PET_TITLE);
		m_uiPetlistTitle.text = m_PetStoreLoadText.GetList(ePetStore.SELECT_TPYE_PET_TITLE) ;
		m_uiHealthUp_Title.text = m_PetStoreLoadText.GetList(ePetStore.HEALTH_UP) ;
		m_uiAtkUp_Title.text = m_PetStoreLoadText.GetList(ePetStore.ATK_UP) ;
		m_uiDef_Title.text = m_PetStoreLoadText.GetList(ePetStore.DEF_UP) ;
		
		// All three confirm labels get the CREATE_PET caption.
		m_uiBuyOk[0].text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET) ;
		m_uiBuyOk[1].text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET) ;
		m_uiBuyOk[2].text = m_PetStoreLoadText.GetList(ePetStore.CREATE_PET) ;

		// Asks the store manager to redraw the pet details once the labels are set.
		OnUpdateUIPetInfo();
	}

	/// <summary>
	/// Handles "OnChangePet", whose payload is the GameObject of the picked pet entry; it reads the
	/// Pet from that entry's DHPetItem and shows the pet's four items and grade backgrounds. The
	/// press event is posted before the null check, so a null payload still sends it.
	/// </summary>
	void OnChangePet(object n)
    {
        OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		

        GameObject obj = (GameObject)n;
        if (obj == null)
            return;
		
		DHPetItem m_DHPetItem = obj.GetComponent<DHPetItem>();

		m_uibtn_PetWP.normalSprite = m_DHPetItem.m_Pet.Attached_ItemWP_Name;
		m_uibtn_PetRing.normalSprite = m_DHPetItem.m_Pet.Attached_ItemRING_Name;
		m_uibtn_PetNecklare.normalSprite = m_DHPetItem.m_Pet.Attached_ItemNeckle_Name;
		m_uibtn_PetShield.normalSprite = m_DHPetItem.m_Pet.Attached_ItemShield_Name;

		m_WpLevelOfBG.spriteName    = DHReInforce.GetSprClassName(m_DHPetItem.m_Pet.m_eItemClass_WP,true);
		m_RingLevelOfBG.spriteName  = DHReInforce.GetSprClassName(m_DHPetItem.m_Pet.m_eItemClass_Ring,true);
		m_NeckLevelOfBG.spriteName  = DHReInforce.GetSprClassName(m_DHPetItem.m_Pet.m_eItemClass_Neck,true);
		m_ShieldLevelOfBG.spriteName= DHReInforce.GetSprClassName(m_DHPetItem.m_Pet.m_eItemClass_Shield,true);
    }

	/// <summary>
	/// Opens the reinforce popup and hands it the selected pet; if no Id matches, the popup opens
	/// without a pet being sent.
	/// </summary>
	void LevelUp_Reinforce()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUpReinforce.SetActive(true);

		foreach(Pet IPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(IPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				m_PopUpReinforce.GetComponent<DHPopUp_Reinforc_Pet>().SendPet(IPet);
			}
		}
	}

	void OnCanel_Reinforce()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUpReinforce.SetActive(false);
	}

	/// <summary>
	/// The sell popup opens only when a pet with the selected Id exists, and the break stops at the
	/// first match.
	/// </summary>
	void SellingPet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		foreach(Pet IPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(IPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				m_PopUp_Sell_Pet.SetActive(true);
				m_PopUp_Sell_Pet.GetComponent<DHPopUp_SellPet>().OnSellPetInfo(IPet);
				break;
			}

		}
	}

	void OnSubChrSellingCancel()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_Sell_Pet.SetActive(false);
	}

	/// <summary>
	/// Completes a sale: the pet's Selling_NeedCoin is added to the "mygold" balance in
	/// ObscuredPrefs, the pet leaves the list, the selection becomes -1, and observers are told to
	/// refresh. Example: with 500 gold and a coin value of 120, the stored balance becomes 620.
	/// </summary>
	void OnSubChrSellingDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		Pet TargetPet = null;
		foreach(Pet IPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(IPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				TargetPet = IPet;
			}

		}

		int GoldAsset= ObscuredPrefs.GetInt("mygold");

		ObscuredPrefs.SetInt("mygold" , GoldAsset + TargetPet.Selling_NeedCoin);

		m_PopUp_Sell_Pet.SetActive(false);
		// List.Remove drops the reference found above, so the entries after it move down one
		// position.
		DHGlobal.Instance.PetStoreSlot.Remove(TargetPet);
	
		DHGlobal.Instance.g_CurrentSelectedPetID = -1;
	
		// Posted after the list change, so observers of these names see the pet already removed.
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo" , this.gameObject);
		DHNotificationCenter.instance.PostNotification("OnUpdatePetAB" , this.gameObject);
		
		OnUpdateUIPetInfo();
		m_PetManager.GetComponent<DHPetStoreManager>().OnUpdateMyAsset();
		//정리하기.
		if(DHGlobal.Instance.PetStoreSlot.Count <= 0)
		{
			// With no pets left, the manager clears the displayed pet model.
			DHPetStoreManager m_DHPetStoreManager = m_PetManager.GetComponent<DHPetStoreManager>();
			m_DHPetStoreManager.ResetPetModel();
		}
		else
		{
			// Renumbers Ids to list positions so that Id lookups keep working. Selling the pet at
			// index 1 of three leaves Ids 0 and 2, which become 0 and 1.
			int nCount = DHGlobal.Instance.PetStoreSlot.Count;
			for(int i=0;i<nCount;++i)
				DHGlobal.Instance.PetStoreSlot[i].Id = i;
		}


	}

	/// <summary>
	/// Checks balances before the reinforce sequence starts. The coroutine gets the pet found here;
	/// a missing selection only logs an error and returns.
	/// </summary>
	void OnReinforce_Pet()
	{
		Pet TargetPet = null;

		int gold_to_level_up = 0;
		int strong_to_level_up = 0;

		int myGold= ObscuredPrefs.GetInt("mygold");
		int myST  = ObscuredPrefs.GetInt("mygem");
			
			
		int CurLv = 1;

		foreach(Pet IPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(IPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				TargetPet = IPet;
				CurLv = TargetPet.LV;
			}
		}

		if(TargetPet == null)
		{
			Debug.LogError("ERROR InPet ");
			return;
		}

		// Both costs stay 0 in this method, so each check opens the shop popup only when the
		// stored balance itself is below zero. The gold check runs first, so it decides the
		// message when both fail.
		if(myGold - gold_to_level_up < 0)
		{
			Debug.Log("GOLD:"+(myGold - gold_to_level_up));

			m_PopUpReinforce.SetActive(false);
			m_PopUp_GotoShop.SetActive(true);
			m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_GOLD , new Color(1.0f , 1.0f , 1.0f , 1.0f));
			return;
		}

		if(myST - strong_to_level_up < 0)
		{
			Debug.Log("ST:"+(myST - strong_to_level_up));
			m_PopUpReinforce.SetActive(false);
			m_PopUp_GotoShop.SetActive(true);
			m_PopUp_GotoShop.GetComponent<DHPopUp_GotoShop>().SetContentTxt(eTXT.NEED_STRONG_STONE , new Color(1.0f , 1.0f , 1.0f , 1.0f));
			return;
		}

		// Started by name, which allows exactly one argument, here the Pet.
		StartCoroutine("OnProcessReinforce" , TargetPet);
	}

	void OnCancel_SubGotoShop()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_GotoShop.SetActive(false);
	}

	/// <summary>
	/// Plays the reinforce sequence: an event, half a second, the done popup with the pet, then two
	/// more events half a second apart. No pet stats are changed in this method.
	/// </summary>
	IEnumerator OnProcessReinforce(Pet InPet)
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS);

		yield return new WaitForSeconds(0.5f);

		m_PopUpReinforce.SetActive(false);
		m_PopupReinforceDone.SetActive(true);


		m_PopupReinforceDone.GetComponent<DHPopUp_STGradeDone_Pet>().SetPetInfo(InPet);

		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);

		yield return new WaitForSeconds(0.5f);

		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_PET_DONE);
	}

	void Pet_OnReInfoceDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopupReinforceDone.SetActive(false);
	}

	/// <summary>
	/// The payload is cast to GameObject without a check, and OnChangePetEquipment reads its
	/// DHItem_Pet, so the sender must post the item's GameObject.
	/// </summary>
	void OnChangePetItem(object n)
	{
		GameObject obj = (GameObject)n;
		OnChangePetEquipment(obj);
	}


	/// <summary>
	/// Dispatches on the item's part; parts outside these four cases do nothing.
	/// </summary>
	void OnChangePetEquipment(GameObject targetObj)
	{
        eParts eCurParts = targetObj.GetComponent<DHItem_Pet>().m_Parts;
        switch(eCurParts)
        {
            case eParts.WEAPON:
			OnWeapon(targetObj);
			break;
            case eParts.RING:
			OnRing(targetObj);
			break;
            case eParts.NECKLARE:
			OnNecklare(targetObj);
			break;
            case eParts.SHIELD:
			OnShield(targetObj);
			break;
        }
	}

	void GetPetInfo()
	{	
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{

			}
		}
	}

	/// <summary>
	/// Last part chosen by a slot button or an item popup. OnDetachSubChrPart_Slot uses it to
	/// decide which slot to empty, so it must be set before the detach event arrives.
	/// </summary>
	eParts m_SelectedSlotParts;

	/// <summary>
	/// Opens the detach popup for the weapon slot unless the button shows "NONE" or its empty-slot
	/// sprite. Each part passes the same GetAtals index in its slot, detach and attach handlers
	/// (weapon 0, ring 6, necklace 7, shield 4), so a change must be made in all of them.
	/// </summary>
	void OnPet_Slot_WPBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		if(m_uibtn_PetWP.normalSprite == "NONE" ||  m_uibtn_PetWP.normalSprite == "button_weapon")
			return;

		m_LeftAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_DetachBTN.SetActive(true);
		m_SelectedSlotParts = eParts.WEAPON;
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(DHGlobal.Instance.g_CurrentSelectedPetID == InPet.Id)
			{	
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas =  m_PetManager.GetComponent<DHPetStoreManager>().GetAtals(0);
				// The loaded detach prompt has its literal backslash-n pairs turned into real line
				// breaks before display.
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().OnShowInfomationDestoryPet(
				InPet.Attached_ItemWP_Name,
				m_PetStoreLoadText.GetList(ePetStore.DESTORY_TITLE),
				m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_DETACHE).Replace("\\n" , "\n"),
				m_PetStoreLoadText.GetList(ePetStore.LV)+InPet.ItemWP_LV.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.ATK)+InPet.ItemWP_Atk.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.DEF)+InPet.ItemWP_Def.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.OK),
				DHReInforce.GetSprClassName(InPet.m_eItemClass_WP , false));
			}
		}
		
	}
	void OnPet_Slot_NeckBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		if(m_uibtn_PetNecklare.normalSprite == "NONE" ||  m_uibtn_PetNecklare.normalSprite == "button_neck")
			return;

		m_LeftAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_DetachBTN.SetActive(true);
		m_SelectedSlotParts = eParts.NECKLARE;
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(DHGlobal.Instance.g_CurrentSelectedPetID == InPet.Id)
			{
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas =  m_PetManager.GetComponent<DHPetStoreManager>().GetAtals(7);
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().OnShowInfomationDestoryPet(
				InPet.Attached_ItemNeckle_Name,
				m_PetStoreLoadText.GetList(ePetStore.DESTORY_TITLE),
				m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_DETACHE).Replace("\\n" , "\n"),
				m_PetStoreLoadText.GetList(ePetStore.LV)+InPet.ItemNecklareLV.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.ATK)+InPet.ItemNecklare_Atk.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.DEF)+InPet.ItemNecklare_Def.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.OK),
				DHReInforce.GetSprClassName(InPet.m_eItemClass_Neck , false));
			}
		}
		
	}
	void OnPet_Slot_RingBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		if(m_uibtn_PetRing.normalSprite == "NONE" ||  m_uibtn_PetRing.normalSprite == "button_ring")
			return;

		m_LeftAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_DetachBTN.SetActive(true);
		m_SelectedSlotParts = eParts.RING;
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(DHGlobal.Instance.g_CurrentSelectedPetID == InPet.Id)
			{
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas =  m_PetManager.GetComponent<DHPetStoreManager>().GetAtals(6);
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().OnShowInfomationDestoryPet(
				InPet.Attached_ItemRING_Name,
				m_PetStoreLoadText.GetList(ePetStore.DESTORY_TITLE),
				m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_DETACHE).Replace("\\n" , "\n"),
				m_PetStoreLoadText.GetList(ePetStore.LV)+InPet.ItemRingLV.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.ATK)+InPet.ItemRing_Atk.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.DEF)+InPet.ItemRing_Def.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.OK),
				DHReInforce.GetSprClassName(InPet.m_eItemClass_Ring , false));
			}

		}
		
	}
	void OnPet_Slot_ShieldBTN()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if(m_uibtn_PetShield.normalSprite == "NONE" ||  m_uibtn_PetShield.normalSprite == "button_ring")
			return;

		m_LeftAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_DetachBTN.SetActive(true);
		m_SelectedSlotParts = eParts.SHIELD;

		// Only the shield handler clamps a negative selection to 0. After a sale it therefore
		// shows, and a later detach empties, the first pet's shield.
		if(DHGlobal.Instance.g_CurrentSelectedPetID <0)
			DHGlobal.Instance.g_CurrentSelectedPetID=0;

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(DHGlobal.Instance.g_CurrentSelectedPetID == InPet.Id)
			{
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas =  m_PetManager.GetComponent<DHPetStoreManager>().GetAtals(4);
				m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().OnShowInfomationDestoryPet(
				InPet.Attached_ItemShield_Name,
				m_PetStoreLoadText.GetList(ePetStore.DESTORY_TITLE),
				m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_DETACHE).Replace("\\n" , "\n"),
				m_PetStoreLoadText.GetList(ePetStore.LV)+InPet.ItemShieldLV.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.ATK)+InPet.ItemShield_Atk.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.DEF)+InPet.ItemShield_Def.ToString(),
				m_PetStoreLoadText.GetList(ePetStore.OK),
				DHReInforce.GetSprClassName(InPet.m_eItemClass_Shield , false));
			}
		}
	}

	
	/// <summary>
	/// Routes the detach confirmation to the handler for m_SelectedSlotParts.
	/// </summary>
	void OnDetachSubChrPart_Slot()
	{
		switch(m_SelectedSlotParts)
		{
		case eParts.NECKLARE:
			OnDetached_Necklare();
			break;
		case eParts.RING:
			OnDetached_Ring();
			break;
		case eParts.WEAPON:
			OnDetached_WP();
			break;
		case eParts.SHIELD:
			OnDetached_Shield();
			break;
		}
	}

	//------------------------------------------
	void OnDetached_Necklare()
	{
		
		// Zeroes the necklace level and stats on the selected pet, sets its name to "NONE", hides
		// the left popup and resets the button to "NONE".
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.ItemNecklare_Atk = 0;
				InPet.ItemNecklare_Def = 0;
				InPet.ItemNecklareLV = 0;
				InPet.Attached_ItemNeckle_Name = "NONE";

				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetNecklare.normalSprite = "NONE";
			}

		}
		// Redraws after the loop whether or not a pet matched.
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}

	void OnDetached_Ring()
	{
		// Same clearing as the necklace path, applied to the ring fields and button.
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.ItemRing_Atk = 0;
				InPet.ItemRing_Def = 0;
				InPet.ItemRingLV = 0;
				InPet.Attached_ItemRING_Name = "NONE";


				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetRing.normalSprite = "NONE";
			}

		}
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}

	void OnDetached_WP()
	{
		// Same clearing as the necklace path, applied to the weapon fields and button.
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.ItemWP_Atk = 0;
				InPet.ItemWP_Def = 0;
				InPet.ItemWP_LV = 0;
				InPet.Attached_ItemWP_Name = "NONE";

				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetWP.normalSprite = "NONE";
			}

		}
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}

	void OnDetached_Shield()
	{
		Debug.Log("=======OnDetached_Shield=====");
		// Same clearing as the necklace path, applied to the shield fields and button.
		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.ItemShield_Atk = 0;
				InPet.ItemShield_Def = 0;
				InPet.ItemShieldLV = 0;
				InPet.Attached_ItemShield_Name = "NONE";

				m_LeftAttachedInfo.SetActive(false);
				m_uibtn_PetShield.normalSprite = "NONE";
			}

		}
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}



	//------------------------------------------
	void OnWeapon(GameObject obj)
	{
		// Shows the chosen weapon in the right popup for attaching. If the pet already wears one,
		// the current weapon appears in the left popup for comparison, with its detach button
		// hidden. The item is kept in m_PartsItem for OnAttachedWeapon.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.WEAPON;
		m_RIghtAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.SetActive(false);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				// "NONE" is the value the detach handlers write, so it marks an empty slot.
				if(InPet.Attached_ItemWP_Name =="NONE"){
					m_LeftAttachedInfo.SetActive(false);
				}else{
					m_LeftAttachedInfo.SetActive(true);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas = m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_PetManager.GetAtals(0);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.spriteName = InPet.Attached_ItemWP_Name;
					// The bracketed hex values are NGUI color tags, giving the caption one color
					// and the value after the colon another.
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_lv.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LV) + ":[ffffff]"+InPet.ItemWP_LV.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_atk.text = "[CC9900]"+""+m_DHText.GetList(eTXT.ATK)  + ":[ffffff]"+InPet.ItemWP_Atk.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_def.text = "[CC9900]"+""+m_DHText.GetList(eTXT.DEF)  + ":[ffffff]"+InPet.ItemWP_Def.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_DetachBTN.SetActive(false);
				}
			}
		}

		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_Sprite.atlas = m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_PetManager.GetAtals(0);
		Debug.Log("================================");

		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().OnShowInfomationAttachPet(
		eParts.WEAPON,
		obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Name,
		m_PetStoreLoadText.GetList(ePetStore.ATTACK_EQUIP_TITLE),
		m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_ATTACH).Replace("\\n" , "\n"),
		m_PetStoreLoadText.GetList(ePetStore.LV)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Index.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.ATK)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Atk.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.DEF)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Def,
		m_PetStoreLoadText.GetList(ePetStore.OK),
		DHReInforce.GetSprClassName(obj.GetComponent<DHItem_Pet>().m_PartsItem.item_Grade , false));
		
       
		// Only the weapon path sets eCurrentParts on the right popup.
		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().eCurrentParts = eParts.WEAPON;
		m_PartsItem = obj.GetComponent<DHItem_Pet>().m_PartsItem;
	}

	void OnRing(GameObject obj)
	{
		// Same flow as OnWeapon with atlas 6. The left popup's middle label shows the ring's HP
		// under the LIFE caption, and its detach button is left in whatever state it had.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.RING;
		m_RIghtAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.SetActive(false);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				if(InPet.Attached_ItemRING_Name =="NONE"){
					m_LeftAttachedInfo.SetActive(false);
				}else{
					m_LeftAttachedInfo.SetActive(true);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas = m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_PetManager.GetAtals(6);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.spriteName = InPet.Attached_ItemRING_Name;
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_lv.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LV) + ":[ffffff]"+InPet.ItemRingLV.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_atk.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LIFE)  + ":[ffffff]"+InPet.Item_Ring_HP.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_def.text = "[CC9900]"+""+m_DHText.GetList(eTXT.DEF)  + ":[ffffff]"+InPet.ItemRing_Def.ToString();
				}
			}
		}

		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_Sprite.atlas = m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_PetManager.GetAtals(6);
		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().OnShowInfomationAttachPet(
		eParts.RING,
		obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Name,
		m_PetStoreLoadText.GetList(ePetStore.ATTACK_EQUIP_TITLE),
		m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_ATTACH).Replace("\\n" , "\n"),
		m_PetStoreLoadText.GetList(ePetStore.LV)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Index.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.ATK)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Atk.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.DEF)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Def,
		m_PetStoreLoadText.GetList(ePetStore.OK),
		DHReInforce.GetSprClassName(obj.GetComponent<DHItem_Pet>().m_PartsItem.item_Grade , false));
		
		m_PartsItem = obj.GetComponent<DHItem_Pet>().m_PartsItem;
	}

	void OnNecklare(GameObject obj)
	{
		// Same flow as OnRing with atlas 7, showing Item_Neck_HP under the LIFE caption.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.NECKLARE;
		m_RIghtAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.SetActive(false);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				if(InPet.Attached_ItemNeckle_Name =="NONE"){
					m_LeftAttachedInfo.SetActive(false);
				}else{
					m_LeftAttachedInfo.SetActive(true);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas = m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_PetManager.GetAtals(7);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.spriteName = InPet.Attached_ItemNeckle_Name;
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_lv.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LV) + ":[ffffff]"+InPet.ItemNecklareLV.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_atk.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LIFE)  + ":[ffffff]"+InPet.Item_Neck_HP.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_def.text = "[CC9900]"+""+m_DHText.GetList(eTXT.DEF)  + ":[ffffff]"+InPet.ItemNecklare_Def.ToString();
				}
			}
		}


		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_Sprite.atlas = m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_PetManager.GetAtals( 7 ) ;
		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().OnShowInfomationAttachPet(
		eParts.NECKLARE,
		obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Name,
		m_PetStoreLoadText.GetList(ePetStore.ATTACK_EQUIP_TITLE),
		m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_ATTACH).Replace("\\n" , "\n"),
		m_PetStoreLoadText.GetList(ePetStore.LV)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Index.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.ATK)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Atk.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.DEF)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Def,
		m_PetStoreLoadText.GetList(ePetStore.OK),
		DHReInforce.GetSprClassName(obj.GetComponent<DHItem_Pet>().m_PartsItem.item_Grade , false));

		m_PartsItem = obj.GetComponent<DHItem_Pet>().m_PartsItem;
	}

	void OnShield(GameObject obj)
	{
		// Same flow as OnRing with atlas 4, showing Item_SD_HP under the LIFE caption.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_SelectedSlotParts = eParts.SHIELD;
		m_RIghtAttachedInfo.SetActive(true);
		m_LeftAttachedInfo.SetActive(false);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				if(InPet.Attached_ItemShield_Name =="NONE"){
					m_LeftAttachedInfo.SetActive(false);
				}else{
					m_LeftAttachedInfo.SetActive(true);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.atlas = m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_PetManager.GetAtals(4);
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().m_Sprite.spriteName = InPet.Attached_ItemShield_Name;
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_lv.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LV) + ":[ffffff]"+InPet.ItemShieldLV.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_atk.text = "[CC9900]"+""+m_DHText.GetList(eTXT.LIFE)  + ":[ffffff]"+InPet.Item_SD_HP.ToString();
					m_LeftAttachedInfo.GetComponent<DHPopUp_Slot_SubChr>().uilabel_def.text = "[CC9900]"+""+m_DHText.GetList(eTXT.DEF)  + ":[ffffff]"+InPet.ItemShield_Def.ToString();
				}
			}
		}

		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_Sprite.atlas = m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().m_PetManager.GetAtals( 4 ) ;
		m_RIghtAttachedInfo.GetComponent<DHPopUp_UIGrid_SubChr>().OnShowInfomationAttachPet(
		eParts.SHIELD,
		obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Name,
		m_PetStoreLoadText.GetList(ePetStore.ATTACK_EQUIP_TITLE),
		m_PetStoreLoadText.GetList(ePetStore.DO_YOU_WANT_ATTACH).Replace("\\n" , "\n"),
		m_PetStoreLoadText.GetList(ePetStore.LV)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Index.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.ATK)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Atk.ToString(),
		m_PetStoreLoadText.GetList(ePetStore.DEF)+obj.GetComponent<DHItem_Pet>().m_PartsItem.Item_Def,
		m_PetStoreLoadText.GetList(ePetStore.OK),
		DHReInforce.GetSprClassName(obj.GetComponent<DHItem_Pet>().m_PartsItem.item_Grade , false));
		
		m_PartsItem = obj.GetComponent<DHItem_Pet>().m_PartsItem;
	}

	void Update () {
	}

	/// <summary>
	/// Closes both info popups in answer to "OnExit_ShowInfo".
	/// </summary>
	void OnExit_ShowInfo()
	{
		m_LeftAttachedInfo.SetActive(false);
		m_RIghtAttachedInfo.SetActive(false);
	}

	/// <summary>
	/// Confirm from the attach popup; m_PartsItem must already hold the item chosen in OnWeapon,
	/// OnRing, OnNecklare or OnShield.
	/// </summary>
	public void OnAttachedWeapon()
	{
		SetChangePetWP(m_PartsItem);
	}

	/// <summary>
	/// All four grade backgrounds are first reset to class C, and the per-part handler then sets
	/// only its own, so the other three show C until OnChangePet redraws them from the pet.
	/// Dispatch uses the item's InPart, not m_SelectedSlotParts.
	/// </summary>
	public void SetChangePetWP(PartsItem InPartsItem)
	{

		m_WpLevelOfBG.spriteName    = DHReInforce.GetSprClassName(eItemClass.C,true);
		m_RingLevelOfBG.spriteName  = DHReInforce.GetSprClassName(eItemClass.C,true);
		m_NeckLevelOfBG.spriteName  = DHReInforce.GetSprClassName(eItemClass.C,true);
		m_ShieldLevelOfBG.spriteName= DHReInforce.GetSprClassName(eItemClass.C,true);

		Debug.Log("==============");

		switch(InPartsItem.InPart)
		{
		case eParts.WEAPON:
			OnChangeSubChrWP(InPartsItem);
			break;
		case eParts.NECKLARE:
			OnChangeSubChrNecklare(InPartsItem);
			break;
		case eParts.RING:
			OnChangeSubChrRing(InPartsItem);
			break;
		case eParts.SHIELD:
			OnChangePetShield(InPartsItem);
			break;
		}
	}

	/// <summary>
	/// Applies a weapon. Each child of the manager's m_CurrentPet gets the new part through
	/// DHPetEquipment.OnChangeParts, then the slot button and background update, the stats go into
	/// the selected Pet entry, and the item leaves the current player's acquired weapon list.
	/// </summary>
	void OnChangeSubChrWP(PartsItem InPartsItem)
	{
		foreach(Transform Child in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
		{
			Child.GetComponent<DHPetEquipment>().OnChangeParts(eParts.WEAPON , InPartsItem.Item_Name , "NONE" ,true , 0, 0 );
		}

		m_uibtn_PetWP.normalSprite = InPartsItem.Item_Name;
		m_WpLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.Attached_ItemWP_Name = InPartsItem.Item_Name;
				// If the item values are fractional, the int casts truncate toward zero, so 12.7
				// is stored as 12.
				InPet.ItemWP_Atk = (int)InPartsItem.Item_Atk; //서브캐릭 아이템 사양.
				InPet.ItemWP_Def = (int)InPartsItem.Item_Def; //서브캐릭 아이템 사양.
				InPet.ItemWP_LV = InPartsItem.Item_StrongLv;
				InPet.m_eItemClass_WP = InPartsItem.item_Grade;

			}
		}
		// The acquired lists are indexed by the current player; after the removal,
		// "OnRefreshWPInfo" tells observers to refresh.
		DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_WP.Remove(InPartsItem);

		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo" , this.gameObject);

		OnUpdateUIPetInfo();
	}

	void OnChangeSubChrRing(PartsItem InPartsItem)
	{
		// Same as the weapon path, except that the ring stores Item_AddHP in Item_Ring_HP instead
		// of attack and is removed from SlotPartItem_Ring.
		foreach(Transform Child in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
		{
			Child.GetComponent<DHPetEquipment>().OnChangeParts(eParts.RING , InPartsItem.Item_Name , "NONE" ,true , 0, 0 );
		}

		m_uibtn_PetRing.normalSprite = InPartsItem.Item_Name;
		m_RingLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.Attached_ItemRING_Name = InPartsItem.Item_Name;
				InPet.Item_Ring_HP= (int)InPartsItem.Item_AddHP; //서브캐릭 아이템 사양.
				InPet.ItemRing_Def  = (int)InPartsItem.Item_Def; //서브캐릭 아이템 사양.
				InPet.ItemRingLV = InPartsItem.Item_StrongLv;
				InPet.m_eItemClass_Ring = InPartsItem.item_Grade;
			}
		}

		DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Ring.Remove(InPartsItem);
		
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo" , this.gameObject);

		OnUpdateUIPetInfo();
	}

	void OnChangeSubChrNecklare(PartsItem InPartsItem)
	{
		// Same as the ring path for the necklace, storing Item_AddHP in Item_Neck_HP and removing
		// the item from SlotPartItem_Necklare.
		foreach(Transform Child in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
		{
			Child.GetComponent<DHPetEquipment>().OnChangeParts(eParts.NECKLARE , InPartsItem.Item_Name , "NONE" ,true , 0, 0 );
		}

		m_uibtn_PetNecklare.normalSprite = InPartsItem.Item_Name;
		m_NeckLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.Attached_ItemNeckle_Name = InPartsItem.Item_Name;
				InPet.Item_Neck_HP= (int)InPartsItem.Item_AddHP; //서브캐릭 아이템 사양.
				InPet.ItemNecklare_Def = (int)InPartsItem.Item_Def; //서브캐릭 아이템 사양.
				InPet.ItemNecklareLV = InPartsItem.Item_StrongLv;
				InPet.m_eItemClass_Neck = InPartsItem.item_Grade;
			}
		}
		
		DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare.Remove(InPartsItem);
		
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo" , this.gameObject);

		OnUpdateUIPetInfo();
	}

	void OnChangePetShield(PartsItem InPartsItem)
	{
		// Same as the ring path for the shield, storing Item_AddHP in Item_SD_HP and removing the
		// item from SlotPartItem_Shield.
		foreach(Transform Child in m_PetManager.GetComponent<DHPetStoreManager>().m_CurrentPet)
		{
			Child.GetComponent<DHPetEquipment>().OnChangeParts(eParts.SHIELD , InPartsItem.Item_Name , "NONE" ,true , 0, 0 );
		}

		m_uibtn_PetShield.normalSprite = InPartsItem.Item_Name;
		m_ShieldLevelOfBG.spriteName = DHReInforce.GetSprClassName(InPartsItem.item_Grade,true);

		foreach(Pet InPet in DHGlobal.Instance.PetStoreSlot)
		{
			if(InPet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				InPet.Attached_ItemShield_Name = InPartsItem.Item_Name;
				InPet.Item_SD_HP= (int)InPartsItem.Item_AddHP; //서브캐릭 아이템 사양.
				InPet.ItemShield_Def = (int)InPartsItem.Item_Def; //서브캐릭 아이템 사양.
				InPet.ItemShieldLV = InPartsItem.Item_StrongLv;
				InPet.m_eItemClass_Shield = InPartsItem.item_Grade;
			}
		}
		
		DHGlobal.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Shield.Remove(InPartsItem);
		
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo" , this.gameObject);

		OnUpdateUIPetInfo();
	}

	/// <summary>
	/// Wraps the event in a Noti_Player with this GameObject as sender and posts it under
	/// "PLAYER_NOTIFICATION", where observers react to presses, reinforcement and creation steps.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player playerEvent = new Noti_Player ();
		playerEvent.player      = this.gameObject;
		playerEvent.playerEvent = DHPlayerEvent.Create (EventType);
		DHNotificationCenter.instance.PostNotification ("PLAYER_NOTIFICATION", playerEvent);
	}

	/// <summary>
	/// Every change path ends here, so the manager's pet panel reflects the current list.
	/// </summary>
	public void OnUpdateUIPetInfo()
	{
		m_PetManager.GetComponent<DHPetStoreManager>().UpdatePetInfo();
	}

	void OnRnd_PetHpStyle()
	{//체력형
		// Each of the three type buttons records its type and opens the ready popup; OnMakeNewPet
		// later builds a pet of the recorded type.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_iSelectectType = ePetProperty.HP;
		m_PopUp_CreatePet_Ready.SetActive(true);
	}

	void OnRnd_PetDefStyle()
	{//방어형
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_iSelectectType = ePetProperty.DEF;
		m_PopUp_CreatePet_Ready.SetActive(true);
	}

	void OnRnd_PetAtkStyle()
	{//공격형
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_iSelectectType = ePetProperty.ATK;
		m_PopUp_CreatePet_Ready.SetActive(true);
	}

	void OnExitCreatePetPp()
	{
		// After this reset to NONE, a later OnStartMakePet matches no type case unless a type
		// button is pressed again.
		m_iSelectectType = ePetProperty.NONE;
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_popUp_CreatePetList.SetActive(false);
	}



	void CreatePet()
	{
		// Opens the type list when at least 7 cracked diamonds are stored in TPlayerPrefs (0 if
		// the key is absent), and the shortage popup otherwise. For example, 9 opens the list and
		// 6 opens the shortage popup. The 7 diamonds are deducted only in OnStartMakePet.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		int CrackOfDia = TPlayerPrefs.GetInt("crackdiamond" ,0);
               
		if(CrackOfDia >= 7)
		{
			m_popUp_CreatePetList.SetActive(true);
		}else
		{
			m_PopUp_LessCrackOfDia.SetActive(true);
		}
	}

	void OnMakeNewPet()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);

		// Started by name, so StopCoroutine with the same string can end it.
		StartCoroutine("OnStartMakePet");
	}

	IEnumerator OnStartMakePet()
	{
		 // Builds a pet over about one second. The list closes and the ready popup animates; after
		 // 0.5 s the done popup replaces it and 7 diamonds are deducted; after another 0.5 s the
		 // new Pet is filled from its type's tables and added.
		 m_popUp_CreatePetList.SetActive(false);

		 OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_Pet);

		m_PopUp_CreatePet_Ready.GetComponent<DHMakePetReady>().m_animation.animation.enabled = true;
		m_PopUp_CreatePet_Ready.GetComponent<DHMakePetReady>().m_animation.animation.Play("PopupBigToSmallRotate");
		yield return new WaitForSeconds(0.5f);

		m_PopUp_CreatePet_Ready.SetActive(false);
		m_PopUp_CreatePet_Done.SetActive(true);


		OnSendMessageToEventProcess(DHPlayerEvent.Type.LEVELUP_PET_DONE);

		// The balance is read again rather than reused from CreatePet, so a stored 9 becomes 2.
		int iCrackOfDia = TPlayerPrefs.GetInt("crackdiamond",0);
		iCrackOfDia -= 7;
		TPlayerPrefs.SetInt("crackdiamond" , iCrackOfDia );

		int rand = Random.Range(1,100);
		int iCurrentPlayer = (int)DHGlobal.g_CurrentPlayerIndex;
		int myLevel = ObscuredPrefs.GetInt("p_lv_"+iCurrentPlayer);



		// Only the last draw is kept. Random.Range with ints excludes the upper bound, so rand
		// ends between 1 and 44, and it indexes both the type table and the name table of the
		// chosen type, which must accept every index in that range.
		for(int i=0;i<5;i++){
			rand = Random.Range(1,45);
		}

		yield return new WaitForSeconds(0.5f);

		OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);

		Pet mpet = new Pet();
		// Every new pet takes its base health, critical rate, attack and defense from row 1 of its
		// type's level table.
		int lv = 1;
		mpet.m_ePetProperty = m_iSelectectType;
 
		// With NONE no case matches, and the pet keeps its default fields apart from Id.
		switch(mpet.m_ePetProperty)
		{
			case ePetProperty.ATK:
				mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ui_Prefabe_Name;
				mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNamAtkTable[rand].strPetName;
				mpet.AtkUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ability_AtkUp;
				mpet.DefUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ablilty_DefUp;
				mpet.HPUpToPlayer  = DHGlobal.s_ScriptCSVPool.PetTypeTB_Atk_Info[rand].Ablilty_HPUp;
				mpet.bnew = true;

				mpet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Hp;
				mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Critical;
				mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Atk;//펫 공격력 
				mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetAtk_Level_TB[lv].Def;
				mpet.rand_id = rand;

			break;
			
			case ePetProperty.DEF:
				mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[rand].Ui_Prefabe_Name;
				mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameDefTable[rand].strPetName;
				mpet.AtkUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[rand].Ability_AtkUp;
				mpet.DefUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[rand].Ablilty_DefUp;
				mpet.HPUpToPlayer  = DHGlobal.s_ScriptCSVPool.PetTypeTB_Def_Info[rand].Ablilty_HPUp;
				mpet.bnew = true;

				mpet.Pet_Health = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Hp;
				mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Critical;
				mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Atk;//펫 공격력 
				mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetDef_Level_TB[lv].Def;
				mpet.rand_id = rand;
			break;
			case ePetProperty.HP:
				mpet.Ui_Prefabe_Name = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ui_Prefabe_Name;
				mpet.PetName = DHGlobal.s_ScriptCSVPool.PetNameHpTable[rand].strPetName;
				mpet.AtkUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ability_AtkUp;
				mpet.DefUpToPlayer = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ablilty_DefUp;
				mpet.HPUpToPlayer  = DHGlobal.s_ScriptCSVPool.PetTypeTB_Hp_Info[rand].Ablilty_HPUp;
				mpet.bnew = true;

				mpet.Pet_Health =  DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Hp;
				mpet.BaseCritirate = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Critical;
				mpet.BasicAtk = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Atk;//펫 공격력 
				mpet.BasicDef = DHGlobal.s_ScriptCSVPool.PetHp_Level_TB[lv].Def;
				mpet.rand_id = rand;
			break;

		}

		// The Count + 1 Id is replaced at once by the renumbering below: with three pets already
		// stored, the new pet first gets 4 and then 3, its list position.
		mpet.Id = DHGlobal.Instance.PetStoreSlot.Count + 1;
		DHGlobal.Instance.PetStoreSlot.Add(mpet);


		int nCountPet = DHGlobal.Instance.PetStoreSlot.Count;
		for(int i=0;i<nCountPet;++i)
			DHGlobal.Instance.PetStoreSlot[i].Id = i;

		string name = mpet.PetName;
		// Shows the result popup with the new pet's prefab name, name and base stats.
		m_PopUp_CreatePet_Done.GetComponent<DHPopUp_NewPetDone>().OnShowInfo(
		mpet.Ui_Prefabe_Name,
		name,
		mpet.BasicAtk,
		mpet.BasicDef,
		mpet.Pet_Health);

		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo" , this.gameObject);
		OnUpdateUIPetInfo();

		// Refreshes the manager's asset display after the diamond deduction.
		m_PetManager.GetComponent<DHPetStoreManager>().OnUpdateMyAsset();
	}

	void OnExitLessCrackOfDia()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_LessCrackOfDia.SetActive(false);
	}

	void OnExitReay_CratePet()
	{
		// Closes the ready popup without spending anything; the chosen type stays recorded.
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_CreatePet_Ready.SetActive(false);
	}

	void OnMakeNewPetDone()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		m_PopUp_CreatePet_Done.SetActive(false);
	}

	void LateUpdate()
	{
		// Escape closes one popup per press, checked in this order: sell, type list, ready, done.
		// When none of these is open, it toggles DHGlobal.Instance.m_bGameExit, opening the
		// manager's pause menu on the first press and calling OnCancel on the next. The reinforce,
		// shop and info popups are not checked here.
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			if(m_PopUp_Sell_Pet.activeInHierarchy)
			{
				OnSubChrSellingCancel();
			}else
			if(m_popUp_CreatePetList.activeInHierarchy)
			{
				OnExitCreatePetPp();
			}else
		    if(m_PopUp_CreatePet_Ready.activeInHierarchy)
			{
				OnExitReay_CratePet();
			}else
			if(m_PopUp_CreatePet_Done.activeInHierarchy)
			{
			OnMakeNewPetDone();
			}else
			{
			if(Input.GetKeyDown(KeyCode.Escape))
				if(!DHGlobal.Instance.m_bGameExit)
				{
					DHGlobal.Instance.m_bGameExit = true;
					m_PetManager.GetComponent<DHPetStoreManager>().SetOnPauseMenu();
				}else
				{
					DHGlobal.Instance.m_bGameExit = false;
					m_PetManager.GetComponent<DHPetStoreManager>().OnCancel();
				}
			}

		}
	}

}
