using UnityEngine;
using DungeonDLL;

/// <summary>
/// Left inventory popup: the item worn in one part, read from the W_&lt;part&gt;_ keys of
/// TPlayerPrefs. It is shown beside the bag item popup (DHPopUp_UIGrid) or alone when a worn slot
/// is touched. Its buttons close it (OnExit_Slot) or open the reinforce popup for the worn item
/// (OnMakeStrong_Slot).
/// </summary>
public class DHPopUp_Slot : DHPopUpBase, ISoundMessage
{
	public UILabel m_uiZone;

	public UISprite m_ClassImage;

	protected override void OnEnterance()
	{
		LVEventListener.AddListener("OnExit_Slot", this);
		LVEventListener.AddListener("OnMakeStrong_Slot", this);
	}

	protected override void OnExitDestory()
	{
		LVEventListener.RemoveListener("OnExit_Slot", this);
		LVEventListener.RemoveListener("OnMakeStrong_Slot", this);
	}

	/// <summary>
	/// ilv is kept as the slot index the reinforce popup receives.
	/// </summary>
	public override void OnSHowInfomation(eParts InParts, int ilv)
	{
		eCurrentParts = InParts;
		iCurrentSlot_Index = ilv;
		OnSlotInfo(InParts, ilv, (int)DHGlobal.g_CurrentPlayerIndex);
	}

	/// <summary>
	/// A part with nothing worn (W_xx_Index 0) leaves the labels as they are. Shown values are the
	/// base stat plus its _GY bonus, like the reinforce popup.
	/// </summary>
	protected override void OnSlotInfo(eParts InParts, int iLv, int currentPlayerOrder)
	{
		string strKey = "W_" + GetPartKey(InParts) + "_";
		if (TPlayerPrefs.GetInt(strKey + "Index", 0) <= 0)
		{
			return;
		}

		eItemClass eGrade = (eItemClass)TPlayerPrefs.GetInt(strKey + "Grade", 0);
		int iStrongLv = TPlayerPrefs.GetInt(strKey + "StrongLV", 0);
		float fAtk = TPlayerPrefs.GetFloat(strKey + "Atk", 0) + TPlayerPrefs.GetFloat(strKey + "Atk_GY", 0);
		float fDef = TPlayerPrefs.GetFloat(strKey + "Def", 0) + TPlayerPrefs.GetFloat(strKey + "Def_GY", 0);

		m_MainSprite.atlas = m_InventoryMananer.GetAtals((int)InParts);
		m_MainSprite.spriteName = TPlayerPrefs.GetString(strKey + "ItemName", string.Empty);
		m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(eGrade, false);
		m_ClassImage.spriteName = DHReInforce.GetStrClass(eGrade);

		uilabel_EquipName.text = TPlayerPrefs.GetString(strKey + "CTName", string.Empty);
		uilabel_EquipName.color = DHReInforce.GetLevelColor(eGrade);

		// The main stat is attack for weapons and defence for the other parts.
		if (InParts == eParts.WEAPON)
		{
			uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + DHReInforce.GetLimitDot(fAtk);
		}
		else
		{
			uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(fDef);
		}
		uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(fAtk);
		uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(fDef);

		uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + iStrongLv;
		uilabel_lv.color = DHUtilityItem.GetLvColor(iStrongLv);

		m_uiZone.text = "[FFFFFF]" + TPlayerPrefs.GetInt(strKey + "ZONE", 0) + "[FFCC00]   " + InvenText.GetList(eTXT.ZONE);
	}

	/// <summary>
	/// Part letters of the worn-item keys, e.g. HELMET is "HM" in W_HM_Index.
	/// </summary>
	string GetPartKey(eParts InParts)
	{
		switch (InParts)
		{
		case eParts.HELMET:		return "HM";
		case eParts.SHOULDER:	return "SH";
		case eParts.ARMOR:		return "PT";
		case eParts.WEAPON:		return "WP";
		case eParts.SHIELD:		return "SD";
		case eParts.FOOT:		return "FT";
		case eParts.RING:		return "RG";
		case eParts.NECKLARE:	return "NK";
		default:				return "WG";
		}
	}

	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti = new Noti_Player();
		noti.player = gameObject;
		noti.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
	}

	private void OnExit_Slot()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The reinforce popup reads the worn item (its OnSlotInfo) when the state says it came from a
	/// slot, and the reinforce code reads the W_ keys when g_bAttachEquip is set. As for a bag item,
	/// an item above iMAX is offered class-up instead. The inventory tutorial waits for this press.
	/// </summary>
	private void OnMakeStrong_Slot()
	{
		OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		if (!TPlayerPrefs.GetBool("Inventory_tutor", false))
		{
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVEN_TOUCH_WP_SLOT_STRONG_END);
		}
		DHReInforce.g_bAttachEquip = true;
		SingltonBase<DHGlobal>.Instance.g_InventoryState = eInventoryState.REINFORCE_POPUP_FROM_SLOT_LIST;
		DHInventoryPopup_Manager popUps = transform.parent.GetComponent<DHInventoryPopup_Manager>();
		if (DHReInforce.GetEquipmentLevel(eCurrentParts, iCurrentSlot_Index, true) >= iMAX + 1)
		{
			popUps.OnWantToClassUp(eCurrentParts, iCurrentSlot_Index);
		}
		else
		{
			popUps.OnReInfocePopUpShow(eCurrentParts, iCurrentSlot_Index);
		}
	}
}
