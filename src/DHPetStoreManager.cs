using UnityEngine;
using System;
using DungeonDLL;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Pet store manager.
/// </summary>
public class DHPetStoreManager : DHUIManagerBase, ISoundMessage
{

	/// <summary>
	/// The UI atlas.
	/// </summary>
	public UIAtlas[] m_uiAtlas;

	/// <summary>
	/// The m_u back pop up.
	/// </summary>
	public GameObject m_BackPopUp;

	/// <summary>
	/// The m_iu max gear count.
	/// </summary>
	public UILabel m_iuMaxGearCount;

	/// <summary>
	/// The m_UI grid pannel.
	/// </summary>
	public GameObject m_UIGridPannel;

	/// <summary>
	/// The obj pop up manager.
	/// </summary>
	public GameObject objPopUpManager;

	/// <summary>
	/// The m_u load text.
	/// </summary>
	public DHPetStoreLoadText m_PetStoreLoadText;

	/// <summary>
	/// The m_u pet inventory.
	/// </summary>
	public GameObject m_PetInventory;

	/// <summary>
	/// The m_d h text.
	/// </summary>
	public DHLoadInventroyText m_DHText;

	/// <summary>
	/// The m_u player warrior.
	/// </summary>
	public Transform m_PlayerWarrior;

	/// <summary>
	/// The m_u current pet.
	/// </summary>
	public Transform m_CurrentPet;

	/// <summary>
	/// The pet tutorial manager
	/// </summary>
	public GameObject m_Pettutormanager;

	/// <summary>
	/// The ring touch.
	/// </summary>
	public GameObject m_RingTouch;

	/// <summary>
	/// The m_ ring touch_ exit.
	/// </summary>
	public GameObject m_RingTouch_Exit;

	#region [Bottom Asset]

	/// <summary>
	/// The m_u diamond.
	/// </summary>
	public UILabel m_Diamond;

	/// <summary>
	/// The m_u gold.
	/// </summary>
	public UILabel m_Gold;

	/// <summary>
	/// The m_u strong stone.
	/// </summary>
	public UILabel m_StrongStone;
	public UILabel m_CrackOfDiamond;
	#endregion


	#region [Pet Detail Stat]

	/// <summary>
	/// The m_u pet_ level.
	/// </summary>
	public UILabel m_Pet_Level;

	/// <summary>
	/// The m_u pet_ atk.
	/// </summary>
	public UILabel m_Pet_Atk;

	/// <summary>
	/// The m_u pet_ def.
	/// </summary>
	public UILabel m_Pet_Def;

	/// <summary>
	/// The m_u pet_ HP.
	/// </summary>
	public UILabel m_Pet_HP;

	/// <summary>
	/// The m_u pet_ atk up to player.
	/// </summary>
	public UILabel m_Pet_AtkUpToPlayer;

	/// <summary>
	/// The m_u pet_ def up to player.
	/// </summary>
	public UILabel m_PetDefUpToPlayer;

	/// <summary>
	/// The m_u pe_ HP up to player.
	/// </summary>
	public UILabel m_PeHPUpToPlayer;
	#endregion


	#region GameObject
	/// <summary>
	/// The panel detail_ infomation.
	/// </summary>
	public Transform m_panelDetail_Infomation;

	/// <summary>
	/// The m_pane l_ infomation.
	/// </summary>
	public Transform m_panel_Infomation;

	/// <summary>
	/// The m_panne l_ player_ relate buttons.
	/// </summary>
	public Transform m_pannelPetEquipMentList;


	/// <summary>
	/// The m_panne l_ player list.
	/// </summary>
	public Transform m_pannelPetList;


	/// <summary>
	/// The m_panne l_ player_ relate buttons.
	/// </summary>
	public Transform m_pannelPetRelateButtons;
	#endregion

	/// <summary>
	/// // 보여주는 챕터 종류
	/// </summary>
	private int Chapter_Index = 1;

	/// <summary>
	/// The chapter position.
	/// </summary>
	private int[] ChapterPosition;
	#region [ OnDestroy ]
	/// <summary>
	/// Raises the exit game object event.
	/// </summary>
	protected override void OnExitGameObject()
	{
		// Every observer and listener added in OnAwake and OnStart is removed here, so a destroyed
		// manager is not called by later events.
		DHNotificationCenter.instance.RemoveObserver (this, "OnUpdatePetAB");

		LVEventListener.RemoveListener("OnShowMyPet", this);	//Pet List View
		LVEventListener.RemoveListener("OnExit_PetList", this);	//Pet List View
		LVEventListener.RemoveListener("OnCancelExit", this);
		LVEventListener.RemoveListener("OnExitPetStore", this);

		LVEventListener.RemoveListener("OnShowPetInventory", this);
		LVEventListener.RemoveListener("PartyJoin", this);
		LVEventListener.RemoveListener("PartyBreak", this);
		LVEventListener.RemoveListener("OnGotoItemShop", this);
		LVEventListener.RemoveListener("OnLeftMove", this);
		LVEventListener.RemoveListener("OnRightMove", this);

		// The gathered experience amounts and their total are reset on leaving, so the next scene
		// starts from zero.
		DHGlobal.Instance.fMountOfExpArr.Clear();
		DHGlobal.Instance.nTotalExp = 0f;

	}
	#endregion

	#region [ OnAwake ]
	/// <summary>
	/// Raises the awake event.
	/// </summary>
	protected override void OnAwake()
	{
		//Play Sound
		if(!DHGlobal.Instance.g_bMenuScene)
		{
			this.OnCreateSound();
		}
		//Set GlobalFlag
		DHGlobal.Instance.g_eGameMode = eGameMode.PET_STORE;

		DHNotificationCenter.instance.AddObserver (this, OnUpdatePetAB, "OnUpdatePetAB");
	}
	#endregion

	#region [ OnStart ]
	/// <summary>
	/// Raises the start event.
	/// </summary>
	protected override void OnStart()
	{
		// If this scene is entered before the global setup has run, CSV data is loaded here so the
		// pet and text lookups below have data to read.
		if(DHGlobal.Instance.isSetUpFinish == false)
		{
			Debug.LogWarning("Global.instance not Create");
			DHGlobal.Instance.LoadCSVData();
		}
		//Event
		LVEventListener.AddListener("OnShowMyPet", this);	//Pet List View
		LVEventListener.AddListener("OnExit_PetList", this);	//Pet List View
		LVEventListener.AddListener("OnExitPetStore", this);
		LVEventListener.AddListener("OnShowPetInventory", this);
		LVEventListener.AddListener("OnSkill", this);
		LVEventListener.AddListener("PartyJoin", this);
		LVEventListener.AddListener("PartyBreak", this);
		LVEventListener.AddListener("OnGotoItemShop", this);
		LVEventListener.AddListener("OnLeftMove", this);
		LVEventListener.AddListener("OnRightMove", this);
		LVEventListener.AddListener("OnCancelExit", this);

		//Add Text
		OnLoadInventoryText();

		//UI UPDATE
		OnUpdateMyAsset();

		m_BackPopUp.SetActive(false);

		//챕터 포지션
		ChapterPosition = new int[30];
		for(int i = 0; i < 30; i++) 
		{
			// Each page sits 450 units below the last, so page 1 is at y=150, page 2 at 600 and
			// page 30 at 13200. Only 30 slots exist, so a page count above 30 would index past the
			// end of this array.
			ChapterPosition[i] = 150 + i * 450;
		}
		
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+ DHGlobal.Instance.g_iUIGridCount +")";
		
		// Chapter_Index is 1-based while ChapterPosition is 0-based, hence the -1. Page 1 maps to
		// ChapterPosition[0] = 150.
		Vector3 Chapterresponion = new Vector3(0, ChapterPosition[Chapter_Index-1], 0);
		
		SpringPanel.Begin (this.m_UIGridPannel, Chapterresponion, 5.0f);

		// The tutorial and its ring show until "StartPet" is set, and PartyJoin is what sets it.
		if(!(TPlayerPrefs.GetBool("StartPet",false)))
		{
			m_Pettutormanager.SetActive(true);
			m_RingTouch.SetActive(true);   
		}
		else
		{
			m_Pettutormanager.SetActive(false);
			m_RingTouch.SetActive(false);
		}
	}
	#endregion

	#region [ UI Grid Update ]
	public void UpdatePetUIGrid()
	{
		int petCount = DHGlobal.Instance.PetStoreSlot.Count;
		// Pets are laid out three per page, so the count rounds up. For example 7 pets give 7/3 =
		// 2 plus 1 for the remainder, which is 3 pages.
		DHGlobal.Instance.g_iUIGridCount = petCount/3;
		Chapter_Index = 1;
		if(petCount % 3 > 0) 
		{ 
			DHGlobal.Instance.g_iUIGridCount += 1;
		}
		
		// With no pets the page count is held at 1, so the pager shows "(1/1)" rather than
		// "(1/0)".
		if(DHGlobal.Instance.g_iUIGridCount <= 0) 
		{ 
			DHGlobal.Instance.g_iUIGridCount = 1; 
		}
		
		//LabelMaxGearCount 업데이트
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+ DHGlobal.Instance.g_iUIGridCount +")";
	}
	#endregion
	
	#region [ UI Grid 좌우 Drag ]
	public void OnLeftMove()
	{ 
		Chapter_Index--;
		// Clamps at the first page, so ChapterPosition[Chapter_Index - 1] never reads index -1.
		if( Chapter_Index <= 1) 
		{ 
			Chapter_Index = 1; 
		}
		
		OnSendMessageToEventProcess( DHPlayerEvent.Type.DRAG_GRIRD );
		//LabelMaxGearCount 업데이트
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+ DHGlobal.Instance.g_iUIGridCount +")";
		
		//포지션 이동
		Vector3 toPosition = new Vector3( 0, ChapterPosition[ Chapter_Index - 1 ], 0);
		
		SpringPanel.Begin (this.m_UIGridPannel, toPosition, 5.0f);
	}
	
	public void OnRightMove()
	{
		Chapter_Index++;
		// Clamps at the last page, so the spring target never goes beyond the final filled page of
		// the grid.
		if( Chapter_Index >= DHGlobal.Instance.g_iUIGridCount) 
		{ 
			Chapter_Index = DHGlobal.Instance.g_iUIGridCount; 
		}
		
		OnSendMessageToEventProcess( DHPlayerEvent.Type.DRAG_GRIRD );
		//LabelMaxGearCount 업데이트
		m_iuMaxGearCount.text = "("+Chapter_Index+"/"+ DHGlobal.Instance.g_iUIGridCount +")";
		
		Vector3 toPosition = new Vector3( 0, ChapterPosition[ Chapter_Index - 1 ], 0);
		
		SpringPanel.Begin (this.m_UIGridPannel, toPosition, 5.0f);
	}
	#endregion
	
	#region[ Pet Equip ]
	/// <summary>
	/// Raises the show pet inventory event.
	/// </summary>
	void OnShowPetInventory()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
			
		// With no pets, the button press sound still plays but the inventory is not opened.
		if(DHGlobal.Instance.PetStoreSlot.Count <= 0)
		{
			return;
		}

		DHGlobal.Instance.g_Inventory_Type = INVENTORY_TYPE.PET_EQUIPMENT;
		m_PetInventory.SetActive(true);
		OnShowMyPet();
	}
	#endregion //OnShowPetInventory

	#region [ OnLoadInventoryText ]
	/// <summary>
	/// Raises the load inventory text event.
	/// </summary>
	void OnLoadInventoryText()
	{
		m_PetStoreLoadText 	= objPopUpManager.GetComponent<DHPetStoreLoadText>();
		m_DHText 			= this.GetComponent<DHLoadInventroyText>();
	}
	#endregion

	#region[ Button Events ]
	/// <summary>
		/// 플레이어와 파티 가입.
		/// </summary>
	void PartyJoin()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// Clearing every pet first leaves at most one pet marked for the party, even when the
		// selected id matches no pet and none is marked.
		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			pet.bSelectedParty = false;
		}

		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.bSelectedParty = true;
			}
		}
		
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo", this.gameObject);

		// The first party join ends the first-visit tutorial. The flag is saved so the tutorial
		// rings stay hidden from OnStart on later visits, and the exit ring is shown instead.
		if(!(TPlayerPrefs.GetBool("StartPet",false)))
		{
			TPlayerPrefs.SetBool("StartPet",true);
			m_Pettutormanager.SetActive(false);
			m_RingTouch.SetActive(false);  
			m_RingTouch_Exit.SetActive(true);
		}
	}

	/// <summary>
	/// 펫과 파티 해산.
	/// </summary>
	void PartyBreak()
	{
		Debug.Log ("DHGlobal.Instance.PetStoreSlot:" + DHGlobal.Instance.PetStoreSlot);
		foreach(Pet pet in DHGlobal.Instance.PetStoreSlot)
		{
			if(pet.Id == DHGlobal.Instance.g_CurrentSelectedPetID)
			{
				pet.bSelectedParty = false;
			}
		}
		
		Debug.Log ("==========");
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo", this.gameObject);
	}
	#endregion

	#region [ Update ]
	/// <summary>
	/// Equip아이템 New마크. 새로 습득한 아이템의 표시
	/// </summary>
	void ItemNewMarkReset()
	{
		if(DHGlobal.Instance.PetStoreSlot != null)
		{
			int cnt = DHGlobal.Instance.PetStoreSlot.Count;
			
			for(int i = 0 ; i < cnt ; i++)
			{
				DHGlobal.Instance.PetStoreSlot[i].bnew = false;
			}
		}
	}

	void LateUpdate()
	{
	}

	void OnCancelExit()
	{
		DHGlobal.Instance.m_bGameExit = false;
		OnCancel();
	}

	public void OnCancel()
	{
		m_BackPopUp.SetActive(false);
	}
	#endregion

	#region [ Exit Scene ]
	public void SetOnPauseMenu()
	{
		StartCoroutine("OnPausePopupShow");
	}
	
	IEnumerator OnPausePopupShow()
	{
		m_BackPopUp.SetActive(true);
		// The back text names the same place OnExitPetStore returns to, which is the world map
		// when that was the previous scene and the town otherwise.
		if(DHGlobal.m_PrevLoadingSceneName == "DHWorldMap")
		{
			m_BackPopUp.GetComponent<DHPausePopUp>().OnSetText(m_DHText.GetList(eTXT.NOTICS),
			                                                   m_DHText.GetList(eTXT.BACK_TO_WORLDMAP),
			                                                   m_DHText.GetList(eTXT.SLOT_OPEN_OK));
			
		}
		else
		{
			m_BackPopUp.GetComponent<DHPausePopUp>().OnSetText(m_DHText.GetList(eTXT.NOTICS),
			                                                   m_DHText.GetList(eTXT.BACK_TO_TOWN),
			                                                   m_DHText.GetList(eTXT.SLOT_OPEN_OK));
		}
		
		// Waits while the popup animation plays, for at most 0.6 seconds. This keeps the coroutine
		// from hanging if the animation never stops.
		float fDelay_Time = Time.time + 0.6f;
		while( (m_BackPopUp.GetComponent<DHPausePopUp>().m_animation.isPlaying == true) && 
		      ((fDelay_Time - Time.time > 0) == true) )
		{
			yield return new WaitForEndOfFrame();
		}
	}

	void OnExitPetStore()
	{
		// 아이템 New마크 삭제.
		ItemNewMarkReset();
		
		DHGlobal.m_bJustBackOut = true;
		if(DHGlobal.m_PrevLoadingSceneName == "DHWorldMap")
		{
			MoveScene("DHWorldMap");
		}
		else
		{
			MoveScene("DHTown_");
		}
	}
	
	void OnGotoItemShop()
	{
		MoveScene("DHItemShop");
	}
	
	void MoveScene(string SceneName)
	{
		// A scene change already under way ignores further requests, so a double tap cannot start
		// a second load.
		if(DHGlobal.g_bSceneLoading == true) 
		{ 
			return; 
		}
		
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// The previous-scene name is set before loading so the next scene can tell it was reached
		// from the pet store.
		DHGlobal.m_PrevLoadingSceneName = "BWPetStoreScene";
		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevelAdditive("DHShortLoaderScene");
	}
	
	/// <summary>
	/// Raises the send message to event process event.
	/// </summary>
	/// <param name="EventType">Event type.</param>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		//Send Noti 
		Noti_Player sendNoti = new Noti_Player();
		sendNoti.player = this.gameObject;
		sendNoti.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", sendNoti);	//Noti To Player
	}
	#endregion

	#region [ Common Function ]
	/// <summary>
	/// 원하는 아틀라스를 가져옴
	/// </summary>
	/// <returns>The atals.</returns>
	/// <param name="Order">Order.</param>
	public UIAtlas GetAtals(int Order)
	{
		// An out-of-range order returns null instead of throwing, so callers must handle null.
		if(Order < 0 || Order >= m_uiAtlas.Length) return null;
		return m_uiAtlas[Order];
	}
	#endregion

	#region UpdateUI
	//Info 내용업데이트
	public void OnUpdateMyAsset()
	{
		// Gold and gems are read through ObscuredPrefs, while stones and cracked diamonds are read
		// through TPlayerPrefs with a default of 0.
		int golds = ObscuredPrefs.GetInt("mygold");
		int gems = ObscuredPrefs.GetInt("mygem");

		m_Gold.text = golds.ToString();
		m_Diamond.text = gems.ToString();
		m_StrongStone.text = TPlayerPrefs.GetInt("mystone",0).ToString();
		m_CrackOfDiamond.text = TPlayerPrefs.GetInt("crackdiamond",0).ToString();
	}
	
	public void UpdateCharacterSimpleInfo()
	{

	}

	/// <summary>
	/// Updates the charater info.
	/// </summary>
	public void UpdateCharaterInfo()
	{
		UpdateCharacterSimpleInfo();
	}

	/// <summary>
	/// Updates the pet info.
	/// </summary>
	public void UpdatePetInfo()
	{
		// The ability values are recalculated before the labels below read DHPetInfo. A negative
		// id means no pet is selected, and dashes are shown.
		DHPetInfo.Pet_UpdateAbility(DHGlobal.Instance.g_CurrentSelectedPetID);
		
		if(DHGlobal.Instance.g_CurrentSelectedPetID <= -1)
		{
			m_Pet_Level.text = m_PetStoreLoadText.GetList(ePetStore.LV) + "[7e84ff]-";
			m_Pet_Atk.text = "[ffffff]" + m_PetStoreLoadText.GetList(ePetStore.ATK) + "\n[ffffff]+-";
			m_Pet_Def.text = "[ffffff]" + m_PetStoreLoadText.GetList(ePetStore.DEF) + "\n[ffffff]+-";
			m_Pet_HP.text = "[ffffff]" + m_PetStoreLoadText.GetList(ePetStore.HEALTH) + "\n[ffffff]+-";
			m_Pet_AtkUpToPlayer.text = "-";
			m_PetDefUpToPlayer.text = "-";
			m_PeHPUpToPlayer.text = "-";
		}
		else
		{
			m_Pet_Level.text = m_PetStoreLoadText.GetList(ePetStore.LV) + "[7e84ff]" + DHPetInfo.PetLv;
			m_Pet_Atk.text = "[9fd9ff]" + m_PetStoreLoadText.GetList(ePetStore.ATK) + "\n[ffffff]+" + DHPetInfo.iAtk;
			m_Pet_Def.text = "[9fd9ff]" + m_PetStoreLoadText.GetList(ePetStore.DEF) + "\n[ffffff]+" + DHPetInfo.iDef;
			m_Pet_HP.text = "[9fd9ff]" + m_PetStoreLoadText.GetList(ePetStore.HEALTH) + "\n[ffffff]+" + DHPetInfo.iHealth;
			
			string upstr = m_PetStoreLoadText.GetList(ePetStore.JOIN_PARTY);
			// The JOIN_PARTY text holds placeholders: @ is replaced by the attack bonus, $ by the
			// defence bonus and & by the health bonus. A literal "\n" in the text becomes a real
			// line break.
			upstr = upstr.Replace("@","" + DHPetInfo.fAtkUpToPlayer);
			upstr = upstr.Replace("$","" + DHPetInfo.fDefUpToPlayer);
			upstr = upstr.Replace("&","" + DHPetInfo.fHpUpToPlayer);
			upstr = upstr.Replace("\\n","\n");
			
			m_Pet_AtkUpToPlayer.text = upstr;
			m_PetDefUpToPlayer.text = m_PetStoreLoadText.GetList(ePetStore.NOTI_DIE_PET);
			m_PeHPUpToPlayer.text = string.Empty;
		}
	}
	#endregion //UpdateUI
	
	//Pet Detail Update
	void OnUpdatePetAB(object n)
	{
		UpdatePetInfo();
	}
	
	
	#region [ Pet List 관련 ]
	/// <summary>
	/// Sets the equipment.
	/// </summary>
	void SetEquipment()
	{
		
	}
	
	/// <summary>
	/// Raises the show my pet event.
	/// </summary>
	void OnShowMyPet()
	{
		// An empty pet list returns to the equipment panel, because OnfirstSelectedPet would index
		// slot 0.
		if(DHGlobal.Instance.PetStoreSlot.Count <= 0)
		{
			OnExit_PetList();
		}
		else
		{
			m_pannelPetEquipMentList.gameObject.SetActive(false);
			m_pannelPetList.gameObject.SetActive(true);
			OnfirstSelectedPet();
		}
	}
	
	/// <summary>
	/// Raises the exit_ pet list event.
	/// </summary>
	void OnExit_PetList()
	{
		m_pannelPetEquipMentList.gameObject.SetActive(true);
		m_pannelPetList.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Resets the pet model.
	/// </summary>
	public void ResetPetModel()
	{
		foreach(Transform child in m_CurrentPet)
		{
			if(child != null)
			{
				GameObject.Destroy(child.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Ons the firstselected pet.
	/// </summary>
	void OnfirstSelectedPet()
	{
		// The old model is destroyed before the new one is parented under m_CurrentPet, so only
		// one pet model is shown.
		ResetPetModel();
		
		// A negative selection falls back to the first slot. The id is used directly as an index
		// into PetStoreSlot, so it must be less than the slot count.
		if(DHGlobal.Instance.g_CurrentSelectedPetID < 0)	DHGlobal.Instance.g_CurrentSelectedPetID = 0;
		
		string petname = DHGlobal.Instance.PetStoreSlot[DHGlobal.Instance.g_CurrentSelectedPetID].Ui_Prefabe_Name;
		GameObject petobj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/"+ petname), Vector3.zero, Quaternion.identity);
		petobj.transform.parent = m_CurrentPet;
		
		//Eagle, owl  요녀석 회전해야함
		if(petname.Contains("eagle") || petname.Contains("owl") || petname.Contains("crow"))
		{
			petobj.transform.localPosition = new Vector3(0,-1.24f,0);
			petobj.transform.localRotation = Quaternion.Euler(0,45,0);
		}
		else
		{
			petobj.transform.localPosition = Vector3.zero;
			petobj.transform.localRotation = Quaternion.identity;
		}
		
		DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", this.gameObject);
		// The "OnUpdatePetAB" notification is observed by this manager, so posting it also
		// refreshes the stat labels for the newly shown pet.
		DHNotificationCenter.instance.PostNotification("OnUpdatePetAB", this.gameObject);
	}
	#endregion //Pet List 관련
}
