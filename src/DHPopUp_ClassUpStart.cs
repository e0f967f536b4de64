/*
 * Shows a confirmation pop-up for raising one equipment piece to its next class, then charges gold
 * and passes the upgrade on to the parent DHInventoryPopup_Manager. OnSHowInfomation records the
 * part and slot index; for the warrior, OnWarriorInfo reads the item either from saved
 * TPlayerPrefs values or from the global acquired-slot list, and OnDrawUI fills the labels and
 * sprites. OnDrawUI also stores the item class in DHGlobal.g_eItemClassAsReinforce and keeps the
 * icon name in sprName. OnEnterance registers the two button handlers by name and OnExitDestory
 * removes them. OnMakeClassUp relies on sprName, so a display pass must come before a confirm.
 */
using UnityEngine;
using DungeonDLL;
using GalvoLio.Framework;

public class DHPopUp_ClassUpStart : DHPopUpBase//스트롱 팝업 대신.
{

	/// <summary>
	/// Icon sprite name set by OnDrawUI; OnMakeClassUp passes it to OnClassUpStart. It stays null
	/// until OnDrawUI has run once.
	/// </summary>
	private string sprName;

	public UILabel EquipmnetName ;
	public UISprite m_Sprite ;

	public UISprite m_sprBeforeClassLv ;
	public UISprite m_sprAfterClassLv ;
	//강화할 때 필요한 돈
	public UILabel m_UINeedGold ;



	// 매니저가 파괴될때 호출되어서 이미 등록된 메세지 큐 클리어
	protected override void OnExitDestory()
	{
		// These strings match the handler method names below, so renaming a handler means changing
		// both the add and the remove calls.
		LVEventListener.RemoveListener ("OnMakeClassUp",this) ;
		LVEventListener.RemoveListener ("OnExit_ClassUpPopUp",this) ;
	}

	// 도달에 성공했을 때 호출된다.  등록된느거 초기화
	protected override void OnEnterance()
	{
		// Registered on entrance and removed in OnExitDestory, so the two handlers stay registered
		// while the pop-up is in use.
		LVEventListener.AddListener ("OnMakeClassUp",this) ;
		LVEventListener.AddListener ("OnExit_ClassUpPopUp",this) ;
	}


	/// <summary>
	/// Wraps the event type in a Noti_Player that carries this pop-up's GameObject, and posts it
	/// under "PLAYER_NOTIFICATION".
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType )
	{
		Noti_Player noti = new Noti_Player();
		
		noti.player = gameObject;
		noti.playerEvent = DHPlayerEvent.Create(EventType);
		
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
	}


	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// 해당된것 스트롱업 처리를 진행
	/// </summary>
	void OnMakeClassUp()
	{
		// Both events are posted before the gold check, so they go out even when the player is
		// then sent to the shop.
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS) ;
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_REINFORCE_PRESS );
		
		int iLvl = DHReInforce.GetEquipmentLevel(this.eCurrentParts,this.iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
		// The class is read through DHReInforce for the current part and slot, using the global
		// g_bAttachEquip flag. The gold cost below is derived from it.
		eItemClass eClass = DHReInforce.GetEquipmentClass(this.eCurrentParts,this.iCurrentSlot_Index,DHReInforce.g_bAttachEquip);
//강화에 필요한 골드 가져오기
		int iMygold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold");
		// Cost depends on the class, looked up at level iMAX+1 as shown in the pop-up.
		int iNeedGold = DHReInforce.GetReInforceNeedGold(eClass,iMAX+1);
		//강화에 필요한 골드가 모자른다면 젬샾으로 가게한다.
		if(iMygold - iNeedGold < 0)
		{
			// This path runs when gold is short, e.g. mygold 1000 and a cost of 1200 give -200. It
			// opens the gold shop and returns without saving gold or starting the class-up.
			this.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnGotoShopPopUp_GoldMoney();
			return;
		}
		else //돈이 충분하다면 교객 강화
		{
			// With enough gold, e.g. 1500 against 1200, the remaining 300 is written back under
			// "mygold" before the upgrade begins.
			iMygold-= iNeedGold;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygold",iMygold);
		}
		// The class looked up here overwrites the value OnDrawUI stored, so OnClassUpStart works
		// from the current equipment data.
		SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = eClass ;

		this.transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
		// The part, the slot index and the sprName kept from the last OnDrawUI call go to the
		// manager, which carries out the class-up.
		this.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnClassUpStart(eCurrentParts, sprName, iCurrentSlot_Index);
	}

	/// <summary>
	/// 해당된것 스트롱업 UIPOPUP창닫기 처리를 진행
	/// </summary>
	void OnExit_ClassUpPopUp()
	{
		// The inventory state is set to NONE first, so a later OnWarriorInfo call takes the
		// slot-grid branch rather than the TPlayerPrefs branch until the state is set again.
		SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.NONE;
		this.transform.parent.GetComponent<DHInventoryPopup_Manager>().ResetCheckedIn();
		ReFreshSelectedUIGrid();
		this.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_StrongPopup();
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only the warrior case is handled, so for any other player no grid refresh happens.
	/// </summary>
	protected override void ReFreshSelectedUIGrid()
	{
		PLAYER eCharactor = DHGlobal.g_CurrentPlayerIndex;
		switch(eCharactor)
		{
		case PLAYER.WARRIOR :
			this.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnRefress_All_Warrior();
			break;
		}
	}


	#region Versus SlotDisplay
    /// <summary>
    /// The part and the ilv argument are stored as the current part and slot index, and
    /// OnMakeClassUp and OnUIGridInfo read them later. Only the warrior gets a display.
    /// </summary>
    public override void OnSHowInfomation(eParts InParts , int ilv)
    {
		Debug.Log ("dhpopup_reinforce") ;
        this.eCurrentParts = InParts;
		this.iCurrentSlot_Index = ilv;

		//현재 캐릭터
		PLAYER eCharactor = DHGlobal.g_CurrentPlayerIndex;
		switch(eCharactor)
		{
		case PLAYER.WARRIOR :
			this.OnWarriorInfo(InParts,ilv);
			break;
		}
		
    }
	

	protected override void OnArcherInfo(eParts InParts, int iLv)
	{

    }
    protected override void OnWarlockInfo(eParts InParts, int iLv)
    {

    }
	protected override void OnWarriorInfo(eParts InParts, int iLv)
    {
		// The player enum is cast to an int and used as the index into the acquired-slot list in
		// OnUIGridInfo.
		int iCurrentPlayerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
		eItemClass eClass,eNextClass ;
		int iPlus = 0;
		Debug.Log("***********InParts :"+InParts+"(DHGlobal.Instance.g_InventoryState:"+SingltonBase<DHGlobal>.Instance.g_InventoryState );
		// The atlas is chosen by casting the part enum to an int, so the atlas order must follow
		// the eParts order.
		this.m_Sprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
		this.uilabel_Selltxt.text = this.InvenText.GetList(eTXT.WOULD_YOU_LIKE_CLASSUP);

		switch(InParts)
		{
				
		case eParts.HELMET:
			// When the pop-up is opened from the slot list, the data comes from TPlayerPrefs keys
			// named "W_" plus a part code. If the saved index is 0 or less, the method returns
			// without drawing and the earlier UI stays on screen.
			if(SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST )
			{
				if(TPlayerPrefs.GetInt("W_HM_Index",0) <=  0 )
					return;

				eClass = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade",0);
				eNextClass = DHReInforce.GetNextGrade(eClass);
				
				Debug.Log ("이거 무조건 5 나와야 한다 안나오면 버그:"+iPlus) ;
				// The saved "CTName" string becomes the name label, and the saved "ItemName"
				// string becomes the icon sprite name.
				this.OnDrawUI(TPlayerPrefs.GetString("W_HM_CTName",string.Empty), 
				              TPlayerPrefs.GetString("W_HM_ItemName",string.Empty),
				              DHReInforce.GetStrClass(eClass),
				              DHReInforce.GetStrClass(eNextClass),
				              DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				              eClass);


			}
			else
				this.OnUIGridInfo(InParts,iLv,iCurrentPlayerOrder);

			break;
			
			
		case eParts.SHIELD :	//방패
			if(SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST )
			{
				if(TPlayerPrefs.GetInt("W_SD_Index",0) <=  0 )
					return;
				
				eClass = (eItemClass)TPlayerPrefs.GetInt("W_SD_Grade",0);
				// The saved StrongLV value is read here only for the log line below.
				iPlus = TPlayerPrefs.GetInt("W_SD_StrongLV",0);
				eNextClass = DHReInforce.GetNextGrade(eClass);
				
				Debug.Log ("이거 무조건 5 나와야 한다 안나오면 버그:"+iPlus) ;
				this.OnDrawUI(TPlayerPrefs.GetString("W_SD_CTName",string.Empty), 
				              TPlayerPrefs.GetString("W_SD_ItemName",string.Empty),
				              DHReInforce.GetStrClass(eClass),
				              DHReInforce.GetStrClass(eNextClass),
				              DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				              eClass);
				
				
			}
			else
				this.OnUIGridInfo(InParts,iLv,iCurrentPlayerOrder);
			
			break;

		case eParts.SHOULDER :
			if(SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST )
			{
				if(TPlayerPrefs.GetInt("W_SH_Index",0) <=  0 )
					return;
				
				eClass = (eItemClass)TPlayerPrefs.GetInt("W_SH_Grade",0);
				eNextClass = DHReInforce.GetNextGrade(eClass);
				
				this.OnDrawUI(TPlayerPrefs.GetString("W_SH_CTName",string.Empty), 
				              TPlayerPrefs.GetString("W_SH_ItemName",string.Empty),
				              DHReInforce.GetStrClass(eClass),
				              DHReInforce.GetStrClass(eNextClass),
				              DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				              eClass);
				
				
			}
			else
				this.OnUIGridInfo(InParts,iLv,iCurrentPlayerOrder);
			
			break;
			
		case eParts.ARMOR :
			if(SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST )
			{
				if(TPlayerPrefs.GetInt("W_PT_Index",0) <=  0 )
					return;
				
				eClass = (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade",0);
				eNextClass = DHReInforce.GetNextGrade(eClass);
				
				this.OnDrawUI(TPlayerPrefs.GetString("W_PT_CTName",string.Empty), 
				              TPlayerPrefs.GetString("W_PT_ItemName",string.Empty),
				              DHReInforce.GetStrClass(eClass),
				              DHReInforce.GetStrClass(eNextClass),
				              DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				              eClass);
					
				
			}
			else
				this.OnUIGridInfo(InParts,iLv,iCurrentPlayerOrder);
			
			break;
			
			
		// The cases in this switch cover helmet, shield, shoulder, armor, weapon and foot. A part
		// outside them, such as a ring or necklace, draws nothing here.
		case eParts.WEAPON :	
			if(SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST )
			{
				if(TPlayerPrefs.GetInt("W_WP_Index",0) <=  0 )
					return;
				
				eClass = (eItemClass)TPlayerPrefs.GetInt("W_WP_Grade",0);
				eNextClass = DHReInforce.GetNextGrade(eClass);
				
				this.OnDrawUI(TPlayerPrefs.GetString("W_WP_CTName",string.Empty), 
				              TPlayerPrefs.GetString("W_WP_ItemName",string.Empty),
				              DHReInforce.GetStrClass(eClass),
				              DHReInforce.GetStrClass(eNextClass),
				              DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				              eClass);
					
				
			}
			else
				this.OnUIGridInfo(InParts,iLv,iCurrentPlayerOrder);
			break;
			
		// For FOOT the else branch calls OnUIGridInfo, which has no FOOT case, so outside the
		// slot-list state nothing is drawn.
		case eParts.FOOT :	//신발
			if(SingltonBase<DHGlobal>.Instance.g_InventoryState == eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST )
			{
				if(TPlayerPrefs.GetInt("W_FT_Index",0) <=  0 )
					return;
				
				eClass = (eItemClass)TPlayerPrefs.GetInt("W_FT_Grade",0);
				eNextClass = DHReInforce.GetNextGrade(eClass);
				
				this.OnDrawUI(TPlayerPrefs.GetString("W_FT_CTName",string.Empty), 
				              TPlayerPrefs.GetString("W_FT_ItemName",string.Empty),
				              DHReInforce.GetStrClass(eClass),
				              DHReInforce.GetStrClass(eNextClass),
				              DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				              eClass);
					
				
			}
			else
				this.OnUIGridInfo(InParts,iLv,iCurrentPlayerOrder);
			break;


				
        }
        
    }






//실제 UI 출력 무기 방어구 신발 모자 방패 어깨 
	protected void OnDrawUI(string ItemName,string ItemIconName,string strBefore , string strAfter , int iNeedGold, eItemClass InGrade)
	{
		// The grade is stored globally first because the background sprite below is looked up from
		// that global field.
		SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce = InGrade;
		sprName = ItemIconName;
		Debug.Log("sprName>>>>>>>>>>"+sprName);
		EquipmnetName.text = ItemName;
		m_Sprite.spriteName = ItemIconName;
		m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(SingltonBase<DHGlobal>.Instance.g_eItemClassAsReinforce, false);

		// The before and after class strings are used directly as sprite names for the level
		// icons.
		this.m_sprBeforeClassLv.spriteName = strBefore ;
		this.m_sprAfterClassLv.spriteName = strAfter ;

		this.m_UINeedGold.text = iNeedGold.ToString();

	}


	/// <summary>
	/// Item data comes from g_Aquired_SlotList[currentPlayerOrder], indexed by the
	/// iCurrentSlot_Index field and not by the iLv argument. That index must be within range of the
	/// chosen part's array.
	/// </summary>
	protected override void OnUIGridInfo(eParts InParts, int iLv, int currentPlayerOrder)
	{
		Debug.Log("InParts>>>>>"+InParts);
		switch(InParts)//UI GRID 영역
		{
		case eParts.HELMET :
			eItemClass eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].item_Grade ;
			eItemClass eNextClass = DHReInforce.GetNextGrade(eClass);

			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Helmet[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
				         DHReInforce.GetStrClass(eNextClass),
				         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
				         eClass);

			break;
		case eParts.ARMOR :
			// ARMOR reads from the SlotPartItem_Pants array.
			eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].item_Grade ;
			eNextClass = DHReInforce.GetNextGrade(eClass);
			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Pants[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
			         DHReInforce.GetStrClass(eNextClass),
			         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
			         eClass);
			break;
		case eParts.WEAPON :
			eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].item_Grade ;
			eNextClass = DHReInforce.GetNextGrade(eClass);
			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_WP[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
			         DHReInforce.GetStrClass(eNextClass),
			         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
			         eClass);
			
			break;
		case eParts.NECKLARE :
			eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].item_Grade ;
			eNextClass = DHReInforce.GetNextGrade(eClass);
			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Necklare[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
			         DHReInforce.GetStrClass(eNextClass),
			         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
			         eClass);
			
			break;
		case eParts.RING :
			eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].item_Grade ;
			eNextClass = DHReInforce.GetNextGrade(eClass);
			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Ring[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
			         DHReInforce.GetStrClass(eNextClass),
			         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
			         eClass);
			
			break;
		case eParts.SHOULDER :
			eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].item_Grade ;
			eNextClass = DHReInforce.GetNextGrade(eClass);
			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Soulder[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
			         DHReInforce.GetStrClass(eNextClass),
			         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
			         eClass);
			
			break;
		case eParts.SHIELD :
			eClass = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].item_Grade ;
			eNextClass = DHReInforce.GetNextGrade(eClass);
			OnDrawUI(SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_Name_Content,
			         SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Shield[iCurrentSlot_Index].Item_Name,
			         DHReInforce.GetStrClass(eClass),
			         DHReInforce.GetStrClass(eNextClass),
			         DHReInforce.GetReInforceNeedGold(eClass,iMAX+1),
			         eClass);
			
			break;
		}
	}
		#endregion
}
