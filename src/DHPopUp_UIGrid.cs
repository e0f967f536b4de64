/*
 * Drives a popup for one item in the acquired-item grid. It fills the stat, name, zone, grade and
 * level widgets, compares the item's main stat with the worn item's, and handles the sell,
 * reinforce and equip buttons. OnSHowInfomation stores the part type and slot index that the other
 * members read, and it fills the widgets only when the current player is the warrior. Held items
 * live per part in DHGlobal.Instance.g_Aquired_SlotList, while the worn item of each part is a set
 * of TPlayerPrefs keys. Equipping swaps the two: any recorded worn item is rebuilt from its keys
 * and appended to the list, the chosen item overwrites the keys, and the chosen entry is removed.
 * Button work goes to the DHInventoryPopup_Manager found on the parent transform.
 */
using DungeonDLL;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Popup component for one grid item. Besides its four widget fields it writes many inherited
/// members, such as the uilabel_ labels, eCurrentParts, iCurrentSlot_Index, iMAX, PlayerLv and
/// objStrongUp. It reaches the inventory manager through transform.parent, so the popup must sit
/// directly under the object that carries DHInventoryPopup_Manager. If that component is missing,
/// GetComponent returns null and each button handler throws on its first manager call.
/// </summary>
public class DHPopUp_UIGrid : DHPopUpBase, ISoundMessage
{
	/// <summary>
	/// Receives the zone number and the localized ZONE word, with NGUI color markup between them,
	/// for every part case in OnWarriorInfo.
	/// </summary>
	public UILabel m_uiZone;

	/// <summary>
	/// Its sprite name comes from DHReInforce.GetStrClass for the grade of the item being shown.
	/// </summary>
	public UISprite m_ClassImage;

	/// <summary>
	/// Switched between powerup_button and red_button by the strong-level check in the parts that
	/// can be reinforced. Parts without that check leave it as it was.
	/// </summary>
	public UISprite m_StrongBG;

	/// <summary>
	/// Reset to unit scale by OnAnimScale.
	/// </summary>
	public Transform PupupAnimFix;

	/// <summary>
	/// Teardown counterpart of OnEnterance. It unregisters the same three event names with the same
	/// listener, so the two lists must be kept in step. A name added in OnEnterance but not here
	/// would not be unregistered on exit.
	/// </summary>
	protected override void OnExitDestory()
	{
		LVEventListener.RemoveListener("OnSellPart_UIGrid", this);
		LVEventListener.RemoveListener("OnAttachPartsToSlot", this);
		LVEventListener.RemoveListener("OnMakeStrong_UIGrid", this);
	}

	/// <summary>
	/// Registers this popup under three names spelled exactly like the private handlers
	/// OnSellPart_UIGrid, OnAttachPartsToSlot and OnMakeStrong_UIGrid below. Renaming a handler
	/// without changing the string here and in OnExitDestory breaks that match.
	/// </summary>
	protected override void OnEnterance()
	{
		LVEventListener.AddListener("OnSellPart_UIGrid", this);
		LVEventListener.AddListener("OnAttachPartsToSlot", this);
		LVEventListener.AddListener("OnMakeStrong_UIGrid", this);
	}

	/// <summary>
	/// Sets the animation-fix transform back to scale (1, 1, 1), clearing whatever scale the popup
	/// animation left on it.
	/// </summary>
	protected override void OnAnimScale()
	{
		this.PupupAnimFix.localScale = Vector3.one;
	}

	/// <summary>
	/// Entry point when a grid slot is opened. InParts chooses which per-part list is read, and ilv
	/// is the index into that list, not a level. Both are stored in fields first, because
	/// OnWarriorInfo and the three button handlers read the part and slot from those fields rather
	/// than from arguments.
	/// </summary>
	public override void OnSHowInfomation(eParts InParts, int ilv)
	{
		// These two fields are the only link between the slot the player opened and the later
		// sell, reinforce and equip handlers. Stale values here would make those handlers act on a
		// different item.
		this.eCurrentParts = InParts;
		this.iCurrentSlot_Index = ilv;
		PLAYER g_CurrentPlayerIndex = DHGlobal.g_CurrentPlayerIndex;
		// Only the WARRIOR index fills the widgets. For any other current player the fields are
		// still updated, but the labels keep whatever they showed before.
		if (g_CurrentPlayerIndex == PLAYER.WARRIOR)
		{
			this.OnWarriorInfo(InParts, ilv);
		}
	}

	/// <summary>
	/// Sell button handler. It announces a BUTTON_PRESS player event, then passes the stored part
	/// and slot to the inventory manager, which does the selling. Nothing in the item lists or in
	/// TPlayerPrefs is changed here.
	/// </summary>
	private void OnSellPart_UIGrid()
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS);
		// Uses the part and slot stored by OnSHowInfomation, so it sells whatever item the popup
		// was last opened for.
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().SetSellingEquipMent(this.eCurrentParts, this.iCurrentSlot_Index);
	}

	/// <summary>
	/// Wraps a player event in a Noti_Player that names this popup's GameObject as the sender and
	/// posts it under PLAYER_NOTIFICATION. The sell handler passes BUTTON_PRESS and the equip
	/// handler passes EQUIPMENT_CHANGE_PRESS.
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_Player = new Noti_Player();
		noti_Player.player = base.gameObject;
		noti_Player.playerEvent = DHPlayerEvent.Create(EventType);
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_Player);
	}

	/// <summary>
	/// Shows how the selected item's main stat compares with the worn one. The first argument is
	/// the worn value and the second is the selected item's. Equal values show a gray 0 with the
	/// same sprite; a higher item value shows green and a lower one red. The number is the gap
	/// truncated toward zero, so worn 10 against item 12.7 shows green 2, and worn 10 against 10.4
	/// shows green 0 because the values still differ.
	/// </summary>
	private void drawValueUpDown(float InfPrefabeValue, float InfArrStoreValue)
	{
		int difference = 0;
		// Exact float equality. Two values that differ only slightly, such as 10 and 10.0001, go
		// to the green or red branch and display 0 there.
		if (InfPrefabeValue == InfArrStoreValue)
		{
			this.uilbel_LvDifference.color = Color.gray;
			this.uilbel_LvDifference.text = "0";
			this.m_ArrowUp_Down.spriteName = "same";
			// The same sprite gets a fixed 28 by 16 size, while the arrow sprites below are
			// resized to their native size by NGUI's MakePixelPerfect.
			this.m_ArrowUp_Down.width = 28;
			this.m_ArrowUp_Down.height = 16;
		}
		else if (InfPrefabeValue < InfArrStoreValue)
		{
			this.uilbel_LvDifference.color = Color.green;
			// The cast drops the fraction: worn 5 and item 8.9 give 3.
			difference = (int)(InfArrStoreValue - InfPrefabeValue);
			this.uilbel_LvDifference.text = difference.ToString();
			this.m_ArrowUp_Down.spriteName = "green_point";
			this.m_ArrowUp_Down.MakePixelPerfect();
		}
		else
		{
			this.uilbel_LvDifference.color = Color.red;
			// Red shows the gap without a minus sign, so only the color tells the direction. Worn
			// 12 and item 9.5 give (int)2.5 = 2 in red.
			difference = (int)(InfPrefabeValue - InfArrStoreValue);
			this.uilbel_LvDifference.text = difference.ToString();
			this.m_ArrowUp_Down.spriteName = "red_point";
			this.m_ArrowUp_Down.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Shows the level required to equip the item and colors it by whether the inherited PlayerLv
	/// already meets it. This is display only; OnAttachPartsToSlot makes its own check with the
	/// same comparison reversed.
	/// </summary>
	private void showEquipmentAttachLv(int InLmimitEquipLv)
	{
		// Meeting the level exactly counts as enough: PlayerLv 10 with limit 10 is green, and
		// PlayerLv 9 is red. This matches the equip check, which rejects only when the limit is
		// greater than PlayerLv.
		if (this.PlayerLv >= InLmimitEquipLv)
		{
			this.uilabel_LimitLv.color = new Color(0f, 1f, 0f);
		}
		else
		{
			this.uilabel_LimitLv.color = new Color(1f, 0f, 0f);
		}
		// The text is the localized NEED_LV prefix followed directly by the number, with no
		// separator added here.
		this.uilabel_LimitLv.text = InvenText.GetList(eTXT.NEED_LV) + InLmimitEquipLv;
	}

	/// <summary>
	/// Fills every stat widget for the item at iCurrentSlot_Index in the list for the given part.
	/// Each case computes the main stat (defence, attack, or the larger of the two for rings and
	/// wings) as base plus its _GY value and compares it with the worn item's value from
	/// TPlayerPrefs. Where the part can be reinforced, the button comes from the strong level. The
	/// item's grade is also stored globally in DHGlobal.Instance.g_eItemClassAsSelectedOne.
	/// </summary>
	protected override void OnWarriorInfo(eParts InParts, int IniID)
	{
		// The index into g_Aquired_SlotList is the enum value of the current player, so a
		// per-player entry must exist at that position. When reached through OnSHowInfomation this
		// is the WARRIOR value.
		int playerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
		int strongLv = 0;
		float equippedValue = 0f;
		float itemValue = 0f;
		// Captions are reset on every call. In the cases that have a strong-level check, that
		// check then overwrites the reinforce caption with CLASS_UP when needed.
		this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
		this.uilabel_Selltxt.text = InvenText.GetList(eTXT.SELL);
		this.uilabel_Equiptxt.text = InvenText.GetList(eTXT.EQUIP);
		float defValue = 0f;
		float atkValue = 0f;
		// Starts at 1, but each case replaces it with the entry's Item_Index before the name-table
		// lookup.
		int index = 1;
		// Re-enabled at the start because several branches hide it. Without this, hiding it for
		// one item would carry over to the next item shown in the same popup.
		this.objStrongUp.SetActive(true);
		// The gauge refresh gets the UIGRID origin and the stored slot, so it also depends on
		// iCurrentSlot_Index having been set beforehand.
		this.OnSliderGaugeInfo(eUpgradeFrom.UIGRID, InParts, this.iCurrentSlot_Index);
		// Each case follows roughly the same order. A part value not listed leaves the stat labels
		// as they were, although the captions and gauge above have already been refreshed.
		switch (InParts)
		{
		// Helmet: defence is the main stat, so the defence line reads +0 and the full value goes
		// to uilabel_StateVale. The other stats are secondary lines that turn sky blue only when
		// above zero.
		case eParts.HELMET:
			// The main stat is base defence plus _GY defence, for example 40 + 5 = 45. When this
			// helmet is equipped, the two parts are persisted separately as W_HM_Def and
			// W_HM_Def_GY.
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fDef_GY;
			itemValue = defValue;
			// The worn helmet's defence comes from the keys OnAttachPartsToSlot writes when a
			// helmet is equipped. With nothing stored, the 0 fallbacks make the worn value 0, so
			// any positive helmet shows as an improvement.
			equippedValue = TPlayerPrefs.GetFloat("W_HM_Def", 0f) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iEquipLimitLV);
			// The main-stat text is formatted through DHReInforce.GetLimitDot and appended
			// straight after the DEF caption, without the '+' used on the secondary lines.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
			// The defence line gets the class C color unconditionally because its value is shown
			// in uilabel_StateVale instead.
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			// Rule used for each secondary stat: zero or negative gets the class C color and any
			// positive value gets SKY_BLUE. An item with Item_Atk 0 therefore shows a dim '+0'
			// attack line.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// For helmets the speed values go through GetLimitDot, while life and the two critical
			// values below use plain ToString. The other parts do the reverse: speeds with
			// ToString and the remaining secondary stats with GetLimitDot.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fAtkSpeed);
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fMoveSpeed);
			// A fixed '+0' because the helmet's defence is the main stat shown in
			// uilabel_StateVale.
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Atk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_AddHP.ToString();
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_CriDamageRatio.ToString();
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_CritiRatio.ToString();
			// Recovery line: the item's HP recovery after an NGUI color tag, then an MP part that
			// is the literal 0 for every item.
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fRecoveryHp + " /[ff11ff]Mp+" + 0;
			// The atlas is picked by the part's enum value and the sprite by the item's Item_Name,
			// so Item_Name must match a sprite in that part's atlas.
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Name;
			// The grade is written to the shared DHGlobal.Instance.g_eItemClassAsSelectedOne, then
			// read back for the background, name color, class image and the class-up check further
			// down. Any other reader sees the grade of the last item shown here.
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].item_Grade;
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsSelectedOne, false);
			// Item_Index is the row in ItemHelmetNameInfo. An index outside that table throws
			// before the rest of the popup is filled.
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Index;
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemHelmetNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			// Worn value first, item value second: worn 45 and item 52 give a green 7.
			this.drawValueUpDown(equippedValue, itemValue);
			// NGUI color tags put the zone number and the localized ZONE word in different colors,
			// separated by three spaces.
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The strong level drives both the level line and the reinforce button below.
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_StrongLv;
			// Reaching iMAX + 1 switches the button to class-up. With an iMAX of 10, levels up to
			// 10 keep the REINFORCE caption and powerup_button, and level 11 or more shows
			// CLASS_UP. OnMakeStrong_UIGrid uses the same threshold to choose which popup to open.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				// At grade T or any later eItemClass value the button is hidden. objStrongUp stays
				// hidden until the next OnWarriorInfo call re-enables it.
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					// red_button marks the class-up state for grades below T.
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			// The level text is '+' followed by the strong level, colored by
			// DHUtilityItem.GetLvColor for that level.
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Shoulder: same layout as the helmet, reading SlotPartItem_Soulder and comparing against
		// the W_SH_ keys.
		case eParts.SHOULDER:
			// Base defence plus _GY defence. With Item_Def 30 and fDef_GY 0, the comparison uses
			// 30.
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fDef_GY;
			itemValue = defValue;
			// The worn shoulder's defence, base plus _GY, comes from the keys written by the
			// shoulder branch of OnAttachPartsToSlot.
			equippedValue = TPlayerPrefs.GetFloat("W_SH_Def", 0f) + TPlayerPrefs.GetFloat("W_SH_Def_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iEquipLimitLV);
			// Defence is the main stat, so its line gets the fixed class C color.
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Speeds use plain float ToString here, unlike the GetLimitDot formatting of the other
			// secondary stats in this case.
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			// The full main stat goes here, while the defence line above stays at +0.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Atk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Name;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].item_Grade;
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsSelectedOne, false);
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemShoulderNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemShoulderNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			// Worn 30 against selected 30 shows the gray 0 with the same sprite.
			this.drawValueUpDown(equippedValue, itemValue);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_StrongLv;
			// Same class-up rule as the helmet: level iMAX + 1 or higher shows CLASS_UP, and
			// grades from T upward hide the button.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Weapon: attack is the main stat, so the attack line is the fixed '+0' and defence
		// becomes a secondary line colored by Item_Def.
		case eParts.WEAPON:
			// Attack plus _GY attack; for example 120 + 15 = 135 is what the comparison uses.
			atkValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Atk + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fAtk_GY;
			itemValue = atkValue;
			// The worn weapon's attack comes from W_WP_Atk and W_WP_Atk_GY, the keys written by
			// the weapon branch of OnAttachPartsToSlot.
			equippedValue = TPlayerPrefs.GetFloat("W_WP_Atk", 0f) + TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iEquipLimitLV);
			// Unlike the defence parts, defence is secondary here and follows the zero-or-below
			// color rule.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Def <= 0f)
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// The attack line is always class C because its value moves to uilabel_StateVale.
			this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			// For weapons the main-stat text uses the ATK caption.
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + DHReInforce.GetLimitDot(itemValue);
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Def);
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+0";
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Name;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].item_Grade;
			// Background, name color and class image read item_Grade straight from the list entry
			// rather than the global copy. Both hold the same grade at this point, since the
			// global was set on the line before.
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].item_Grade, false);
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemWPNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].item_Grade);
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].item_Grade);
			// Worn 135 and item 120 give a red 15.
			this.drawValueUpDown(equippedValue, itemValue);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_StrongLv;
			// Weapons can also reach class-up; the same iMAX + 1 threshold and the same grade-T
			// cut-off apply.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Armor: items come from SlotPartItem_Pants and names from ItemPantsNameInfo, and the worn
		// values use the W_PT_ keys.
		case eParts.ARMOR:
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fDef_GY;
			itemValue = defValue;
			// The worn armor's defence is W_PT_Def plus W_PT_Def_GY, written by the armor branch
			// of OnAttachPartsToSlot.
			equippedValue = TPlayerPrefs.GetFloat("W_PT_Def", 0f) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iEquipLimitLV);
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Atk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			// The name is looked up before the grade is stored in this case. Order does not matter
			// here because the name depends only on Item_Index.
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Index;
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemPantsNameInfo[index].strContentName;
			// The grade must be stored before the next three lines, which read it back from the
			// global.
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].item_Grade;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsSelectedOne, false);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Name;
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The comparison is drawn after the zone text in this case. The widgets involved do
			// not overlap, so the order has no visible effect.
			this.drawValueUpDown(equippedValue, itemValue);
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_StrongLv;
			// Same class-up threshold as the other reinforceable parts.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Necklace: defence is the main stat, but there is no reinforce path. The button is hidden
		// and the level line stays at +0.
		case eParts.NECKLARE:
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fDef_GY;
			itemValue = defValue;
			// The worn necklace's defence is W_NK_Def plus W_NK_Def_GY.
			equippedValue = TPlayerPrefs.GetFloat("W_NK_Def", 0f) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iEquipLimitLV);
			// Only the zero-or-below case assigns a color. A necklace with positive Item_Def keeps
			// whatever color the defence line had from the previous item shown.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Def <= 0f)
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Atk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Name;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].item_Grade;
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].item_Grade, false);
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemNecklareNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].item_Grade);
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].item_Grade);
			// Hidden for every necklace, overriding the re-enable at the top of the method.
			this.objStrongUp.SetActive(false);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// Worn 12 against necklace 15 gives a green 3.
			this.drawValueUpDown(equippedValue, itemValue);
			// strongLv is still its starting 0 here, so the line reads LV +0 in the level-0 color.
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Ring: attack and defence are both computed with their _GY parts, and the larger becomes
		// the main stat. A tie counts as attack.
		case eParts.RING:
			atkValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Atk + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fAtk_GY;
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fDef_GY;
			// Attack is the provisional main stat; the comparison block further down replaces it
			// with defence when defence is larger.
			itemValue = atkValue;
			// The worn ring is compared by the same stat as the selected ring's main stat.
			if (defValue > atkValue)
			{
				equippedValue = TPlayerPrefs.GetFloat("W_RG_Def", 0f) + TPlayerPrefs.GetFloat("W_RG_Def_GY", 0f);
			}
			else
			{
				equippedValue = TPlayerPrefs.GetFloat("W_RG_Atk", 0f) + TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0f);
			}
			// The level-limit display follows the same rule as for every other part.
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iEquipLimitLV);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Def <= 0f)
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			// Attack and defence colors are applied again with the same rule, so the result
			// matches the first pass.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Def <= 0f)
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Example: Item_Atk 5 + fAtk_GY 1 = 6 and Item_Def 8 + fDef_GY 0 = 8, so defence wins.
			// uilabel_StateVale shows DEF 8, the defence line reads +0 and the attack line shows
			// +6. The same condition chose the W_RG_Def keys above, so both sides of the
			// comparison use defence.
			if (defValue > atkValue)
			{
				itemValue = defValue;
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
				this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
				// The secondary value here is the combined sum, printed with ToString rather than
				// GetLimitDot.
				this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + atkValue.ToString();
			}
			else
			{
				// Attack path, also taken on a tie: with 7 against 7, uilabel_StateVale shows ATK
				// 7 and the defence line shows +7.
				itemValue = atkValue;
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + DHReInforce.GetLimitDot(itemValue);
				this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+0";
				this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + defValue.ToString();
			}
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemRingNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[index].strContentName;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].item_Grade;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].item_Grade);
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].item_Grade, false);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Name;
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].item_Grade);
			// Rings have no reinforce path: the button is hidden and strongLv stays 0.
			this.objStrongUp.SetActive(false);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// Compares against the worn ring's stat chosen above, for example worn defence 10
			// against ring defence 8 gives red 2.
			this.drawValueUpDown(equippedValue, itemValue);
			// strongLv was never read for rings, so this shows +0.
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Shield: defence is the main stat, using the W_SD_ keys, with the same layout and
		// class-up rule as the helmet.
		case eParts.SHIELD:
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fDef_GY;
			itemValue = defValue;
			// The worn shield's defence is W_SD_Def plus W_SD_Def_GY.
			equippedValue = TPlayerPrefs.GetFloat("W_SD_Def", 0f) + TPlayerPrefs.GetFloat("W_SD_Def_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iEquipLimitLV);
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Atk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemShieldNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemShieldNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].item_Grade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Name;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].item_Grade;
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsSelectedOne, false);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			// The class image uses the grade stored a few lines above.
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.drawValueUpDown(equippedValue, itemValue);
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_StrongLv;
			// Same threshold: a strong level of iMAX + 1 or more switches to CLASS_UP.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Foot: defence is the main stat, read from SlotPartItem_Foot, with the W_FT_ keys and
		// ItemFootNameInfo.
		case eParts.FOOT:
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fDef_GY;
			itemValue = defValue;
			// The worn foot item's defence is W_FT_Def plus W_FT_Def_GY.
			equippedValue = TPlayerPrefs.GetFloat("W_FT_Def", 0f) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0f);
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iEquipLimitLV);
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
			this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
			this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Atk);
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemFootNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemFootNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].item_Grade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Name;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].item_Grade;
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsSelectedOne, false);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.drawValueUpDown(equippedValue, itemValue);
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_StrongLv;
			// Same class-up rule as the other reinforceable parts.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		// Wing: like the ring, attack and defence both include _GY and the larger becomes the main
		// stat, but wings keep the reinforce and class-up path.
		case eParts.WING:
			defValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Def + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fDef_GY;
			atkValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Atk + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fAtk_GY;
			// Chooses which worn keys to compare against, W_WG_Def or W_WG_Atk, by the selected
			// wing's larger combined stat; ties use attack.
			if (defValue > atkValue)
			{
				itemValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Def;
				equippedValue = TPlayerPrefs.GetFloat("W_WG_Def", 0f) + TPlayerPrefs.GetFloat("W_WG_Def_GY", 0f);
			}
			else
			{
				itemValue = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Atk;
				equippedValue = TPlayerPrefs.GetFloat("W_WG_Atk", 0f) + TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0f);
			}
			this.showEquipmentAttachLv(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iEquipLimitLV);
			// The defence line gets class C regardless of Item_Def, while the attack line follows
			// the zero-or-below rule.
			this.uilabel_def.color = DHReInforce.GetLevelColor(eItemClass.C);
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Atk <= 0f)
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_atk.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_AddHP <= 0f)
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_life.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_CritiRatio <= 0f)
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_ratio.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_CriDamageRatio <= 0f)
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_criti_dmg.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fRecoveryHp <= 0f)
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_Recovery.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fAtkSpeed <= 0f)
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_AtkSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fMoveSpeed <= 0f)
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.C);
			}
			else
			{
				this.uilabel_MoveSpeed.color = DHReInforce.GetLevelColor(eItemClass.SKY_BLUE);
			}
			// Final choice of main stat. The itemValue set here, including _GY, is what
			// drawValueUpDown receives. With defence 20 + 4 = 24 and attack 18 + 2 = 20, the
			// defence path wins and the attack line shows +20.
			if (defValue > atkValue)
			{
				itemValue = defValue;
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.DEF) + DHReInforce.GetLimitDot(itemValue);
				this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+0";
				this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+" + atkValue.ToString();
			}
			else
			{
				itemValue = atkValue;
				this.uilabel_StateVale.text = InvenText.GetList(eTXT.ATK) + DHReInforce.GetLimitDot(itemValue);
				this.uilabel_atk.text = InvenText.GetList(eTXT.ATK) + "+0";
				this.uilabel_def.text = InvenText.GetList(eTXT.DEF) + "+" + defValue.ToString();
			}
			this.uilabel_AtkSpeed.text = InvenText.GetList(eTXT.ATK_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fAtkSpeed.ToString();
			this.uilabel_MoveSpeed.text = InvenText.GetList(eTXT.MOVE_SPEED) + "+" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fMoveSpeed.ToString();
			this.uilabel_life.text = InvenText.GetList(eTXT.LIFE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_AddHP);
			this.uilabel_criti_dmg.text = InvenText.GetList(eTXT.CRITI_DAMEAGE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_CriDamageRatio);
			this.uilabel_criti_ratio.text = InvenText.GetList(eTXT.CRITICAL_CHANCE) + "+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_CritiRatio);
			this.uilabel_Recovery.text = InvenText.GetList(eTXT.RECOVERY_HP) + " [11ffff]Hp+" + DHReInforce.GetLimitDot(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fRecoveryHp) + " /[ff11ff]Mp+" + 0;
			index = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Index;
			// The display name comes from ItemWingNameInfo at Item_Index.
			this.uilabel_EquipName.text = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[index].strContentName;
			this.uilabel_EquipName.color = DHReInforce.GetLevelColor(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].item_Grade);
			this.m_MainSprite.atlas = this.m_InventoryMananer.GetAtals((int)InParts);
			this.m_MainSprite.spriteName = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Name;
			DHGlobal.Instance.g_eItemClassAsSelectedOne = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].item_Grade;
			this.m_ColorOfLevelBG.spriteName = DHReInforce.GetSprClassName(DHGlobal.Instance.g_eItemClassAsSelectedOne, false);
			this.m_uiZone.text = string.Concat(new string[]
			{
				"[FFFFFF]",
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iZone.ToString(),
				"[FFCC00]",
				"   ",
				InvenText.GetList(eTXT.ZONE)
			});
			this.m_ClassImage.spriteName = DHReInforce.GetStrClass(DHGlobal.Instance.g_eItemClassAsSelectedOne);
			this.drawValueUpDown(equippedValue, itemValue);
			strongLv = DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_StrongLv;
			// Wings use the same iMAX + 1 threshold and grade-T cut-off as the other reinforceable
			// parts.
			if (strongLv >= this.iMAX + 1)
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.CLASS_UP);
				if (DHGlobal.Instance.g_eItemClassAsSelectedOne >= eItemClass.T)
				{
					this.objStrongUp.SetActive(false);
				}
				else
				{
					this.m_StrongBG.spriteName = "red_button";
				}
			}
			else
			{
				this.uilabel_Poweruptxt.text = InvenText.GetList(eTXT.REINFORCE);
				this.m_StrongBG.spriteName = "powerup_button";
			}
			this.uilabel_lv.text = InvenText.GetList(eTXT.LV) + "+" + strongLv;
			this.uilabel_lv.color = DHUtilityItem.GetLvColor(strongLv);
			break;
		}
	}

	private void OnSellParts_Slot()
	{
	}

	/// <summary>
	/// Reinforce button handler. It looks up the equipment level of the stored part and slot, sets
	/// the inventory state to coming from the grid list, then opens either the class-up or the
	/// reinforce popup through the parent manager. Finally it asks the manager to refresh the
	/// character info.
	/// </summary>
	private void OnMakeStrong_UIGrid()
	{
		// The third argument is an assignment expression: it sets the static
		// DHReInforce.g_bAttachEquip to false and passes that false on, so the flag stays false
		// after this call.
		int equipmentLevel = DHReInforce.GetEquipmentLevel(this.eCurrentParts, this.iCurrentSlot_Index, DHReInforce.g_bAttachEquip = false);
		// Same threshold as the caption in OnWarriorInfo, so a button showing CLASS_UP opens the
		// class-up popup. With an iMAX of 10, level 11 goes to OnWantToClassUp and level 10 to
		// OnReInfocePopUpShow.
		if (equipmentLevel >= this.iMAX + 1)
		{
			// The state is set before the manager call in both branches, so the call runs with
			// REINFORCE_POPU_FROM_UIGRID_LIST already in place.
			DHGlobal.Instance.g_InventoryState = eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST;
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnWantToClassUp(this.eCurrentParts, this.iCurrentSlot_Index);
		}
		else
		{
			DHGlobal.Instance.g_InventoryState = eInventoryState.REINFORCE_POPU_FROM_UIGRID_LIST;
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReInfocePopUpShow(this.eCurrentParts, this.iCurrentSlot_Index);
		}
		// Runs in both branches, after the chosen popup has been requested.
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo();
	}

	/// <summary>
	/// Equip button handler. It swaps the selected list item with the worn item of the stored part;
	/// worn items are not in the list but are stored as TPlayerPrefs keys per part. Each case runs
	/// the same order: level check, read the old worn item from its keys and append it to the list,
	/// overwrite the keys from the selected entry, remove the selected entry, refresh the part view
	/// and close the popup. Reading the old keys before writing them is what preserves the old
	/// item.
	/// </summary>
	private void OnAttachPartsToSlot()
	{
		// The event is posted before any check, so it goes out even when the level check below
		// rejects the equip.
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.EQUIPMENT_CHANGE_PRESS);
		int playerOrder = (int)DHGlobal.g_CurrentPlayerIndex;
		// While the Inventory_tutor flag reads false (also the fallback), the tutorial talk step
		// for the attach button is posted. The flag is not changed here.
		if (!TPlayerPrefs.GetBool("Inventory_tutor", false))
		{
			DHNotificationCenter.instance.PostNotification("OnInGameTalk", InGameTalk.INVEN_TOUCH_ATTACH_BTN_END);
		}
		// Holds the previously worn item when one is rebuilt from TPlayerPrefs. It stays null when
		// no worn item is recorded.
		PartsItem partsItem = null;
		switch (this.eCurrentParts)
		{
		// Helmet: keys with the W_HM_ prefix, plus CN_HM_GY.
		case eParts.HELMET:
			// A limit above PlayerLv rejects the equip. The limit label plays its animation, the
			// manager shows its level message, and the method returns before anything is written,
			// which also skips the final RePreshCharacterInfo. Limit 10 with PlayerLv 10 passes.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A saved index above 0 means a helmet is currently worn. 0, which is also the
			// fallback passed for a missing key, means nothing is worn, so no item goes back into
			// the list.
			if (TPlayerPrefs.GetInt("W_HM_Index", 0) > 0)
			{
				// Rebuilds the worn helmet from the W_HM_ keys. This must happen before the Set
				// calls below overwrite those same keys with the selected item.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.HELMET;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_HM_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_HM_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_HM_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_HM_HPAdd", 0f);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_HM_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_HM_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_HM_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_HM_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_HM_ItemName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_HM_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_HM_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_HM_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_HM_Price", 0);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_HM_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_HM_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_HM_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_HM_AddExp", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_HM_P", 0f);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_HM_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_HM_Mv_spd", 0f);
				// The _GY values are restored along with the base stats, so OnWarriorInfo's
				// base-plus-_GY sums still hold when the old helmet returns to the list.
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_HM_Def_GY", 0f);
				// This count uses a CN_ prefix rather than W_, so the read here and the write
				// below must both use CN_HM_GY.
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_HM_GY", 0);
				// Appending at the end leaves the positions of existing entries unchanged, so
				// iCurrentSlot_Index still points at the selected helmet for the writes and the
				// removal below.
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet.Add(partsItem);
			}
			// From here the selected helmet's fields overwrite the worn-helmet keys. These keys
			// are what OnWarriorInfo reads as the worn value and what the next helmet equip reads
			// back.
			TPlayerPrefs.SetInt("W_HM_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_HM_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_HM_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_HM_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_HM_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Atk);
			// W_HM_Def together with W_HM_Def_GY written below form the worn defence that
			// OnWarriorInfo compares against.
			TPlayerPrefs.SetFloat("W_HM_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_HM_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_HM_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_HM_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_HM_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_HM_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_HM_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetInt("W_HM_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat("W_HM_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_HM_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_HM_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_HM_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_HM_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_HM_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_HM_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_HM_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_HM_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_HM_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_HM_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].iCN_GY);
			// Clears the reinforce-selection flag on the selected helmet before it leaves the
			// list.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index].bSelectedForReInforce = false;
			// Removal comes last, after every field has been copied, because the writes read
			// through iCurrentSlot_Index and the entry at that index changes once this item is
			// gone.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Helmet[this.iCurrentSlot_Index]);
			// The manager refreshes the helmet view and then closes this popup.
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_HelmetCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Shoulder: the same swap with the W_SH_ keys and CN_SH_GY, using SlotPartItem_Soulder.
		case eParts.SHOULDER:
			// Same rejection rule: only a limit strictly greater than PlayerLv stops the equip.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// Index 0 means no shoulder is worn, so nothing is appended back.
			if (TPlayerPrefs.GetInt("W_SH_Index", 0) > 0)
			{
				// The old shoulder is rebuilt from its keys before those keys are overwritten
				// below.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.SHOULDER;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_SH_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_SH_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_SH_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_SH_HPAdd", 0f);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_SH_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_SH_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_SH_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_SH_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_SH_ItemName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_SH_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_SH_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_SH_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_SH_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_SH_Price", 0);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_SH_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_SH_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_SH_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_SH_AddExp", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_SH_P", 0f);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_SH_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_SH_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_SH_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_SH_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_SH_GY", 0);
				// The old shoulder goes to the end of the list, keeping the selected entry's index
				// valid.
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder.Add(partsItem);
			}
			// The selected shoulder's fields become the worn-shoulder keys read by OnWarriorInfo.
			TPlayerPrefs.SetInt("W_SH_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_SH_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_SH_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_SH_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_SH_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_SH_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_SH_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_SH_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_SH_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_SH_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_SH_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt("W_SH_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_SH_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetFloat("W_SH_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_SH_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_SH_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_SH_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_SH_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_SH_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_SH_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_SH_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_SH_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_SH_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_SH_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index].iCN_GY);
			// The selected shoulder leaves the list only after all its fields have been saved as
			// the worn shoulder.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Soulder[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ShoulderCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Armor: the swap for SlotPartItem_Pants with the W_PT_ keys. Unlike helmet and shoulder,
		// this case also carries Item_NormalName through W_PT_ItemNormalName.
		case eParts.ARMOR:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A stored armor index of 0 means no armor is worn.
			if (TPlayerPrefs.GetInt("W_PT_Index", 0) > 0)
			{
				partsItem = new PartsItem();
				partsItem.InPart = eParts.ARMOR;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_PT_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_PT_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_PT_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_PT_HPAdd", 0f);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_PT_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_PT_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_PT_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_PT_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_PT_ItemName", string.Empty);
				// NormalName is saved and restored only in the armor, foot and wing cases.
				partsItem.Item_NormalName = TPlayerPrefs.GetString("W_PT_ItemNormalName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_PT_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_PT_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_PT_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_PT_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_PT_Price", 0);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_PT_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_PT_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_PT_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_PT_AddExp", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_PT_P", 0f);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_PT_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_PT_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_PT_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_PT_GY", 0);
				// Appended at the end so the selected entry keeps its index.
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants.Add(partsItem);
			}
			// From here the selected armor overwrites the W_PT_ keys.
			TPlayerPrefs.SetInt("W_PT_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_PT_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_PT_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_PT_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_PT_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_PT_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_PT_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_PT_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_PT_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetFloat("W_PT_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString("W_PT_ItemNormalName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_NormalName);
			TPlayerPrefs.SetFloat("W_PT_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetString("W_PT_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_PT_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat("W_PT_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetInt("W_PT_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_PT_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_PT_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_PT_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_PT_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_PT_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_PT_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].PowerUp);
			// Clears the reinforce-selection flag on the selected armor; the writes that follow
			// still read the same entry.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].bSelectedForReInforce = false;
			TPlayerPrefs.SetFloat("W_PT_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_PT_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_PT_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index].iCN_GY);
			// The entry is removed only after the last key write that reads it.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Pants[this.iCurrentSlot_Index]);
			// The manager refreshes the armor view, then closes the popup.
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ArmorCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Weapon: W_WP_ keys, with an extra property check before the swap.
		case eParts.WEAPON:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A weapon whose m_WEAPONE_PROPERTY is anything other than NORMAL is refused after the
			// level check has passed. The manager shows a warning and the method returns with
			// nothing swapped.
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].m_WEAPONE_PROPERTY != WEAPONE_PROPERTY.NORMAL)
			{
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnWarningPopUp();
				return;
			}
			// A stored weapon index above 0 means a weapon is worn and must come back into the
			// list.
			if (TPlayerPrefs.GetInt("W_WP_Index", 0) > 0)
			{
				// Rebuilds the worn weapon before its keys are replaced.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.WEAPON;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_WP_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_WP_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_WP_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_WP_HPAdd", 0f);
				partsItem.iZone = TPlayerPrefs.GetInt("W_WP_ZONE", 0);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_WP_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_WP_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_WP_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_WP_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_WP_ItemName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_WP_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_WP_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_WP_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_WP_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_WP_Price", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_WP_P", 0f);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_WP_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_WP_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_WP_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_WP_AddExp", 0);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_WP_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_WP_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_WP_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_WP_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_WP_GY", 0);
				// Appending keeps the selected weapon at iCurrentSlot_Index.
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP.Add(partsItem);
			}
			// The selected weapon's fields become the W_WP_ keys; W_WP_Atk and W_WP_Atk_GY are
			// what OnWarriorInfo compares weapons against.
			TPlayerPrefs.SetInt("W_WP_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_WP_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_WP_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_WP_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_WP_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_WP_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_WP_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_WP_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_WP_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_WP_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_WP_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat("W_WP_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetInt("W_WP_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_WP_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_WP_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_WP_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_WP_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_WP_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_WP_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_WP_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_WP_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_WP_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_WP_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_WP_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index].iCN_GY);
			// Removed only after every field has been copied into the keys.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_WP[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_WeaponCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Necklace: W_NK_ keys and CN_NK_GY.
		case eParts.NECKLARE:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A stored index of 0 means no necklace is worn.
			if (TPlayerPrefs.GetInt("W_NK_Index", 0) > 0)
			{
				// The old necklace is rebuilt from its keys before they are overwritten.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.NECKLARE;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_NK_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_NK_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_NK_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_NK_HPAdd", 0f);
				partsItem.iZone = TPlayerPrefs.GetInt("W_NK_ZONE", 0);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_NK_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_NK_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_NK_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_NK_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_NK_ItemName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_NK_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_NK_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_NK_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_NK_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_NK_Price", 0);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_NK_GetBackHp", 0f);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_NK_P", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_NK_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_NK_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_NK_AddExp", 0);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_NK_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_NK_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_NK_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_NK_GY", 0);
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare.Add(partsItem);
			}
			// From here the selected necklace becomes the worn necklace in TPlayerPrefs.
			TPlayerPrefs.SetInt("W_NK_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_NK_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_NK_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_NK_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_NK_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_NK_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_NK_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_NK_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetFloat("W_NK_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString("W_NK_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_NK_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_NK_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt("W_NK_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_NK_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_NK_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_NK_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_NK_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_NK_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_NK_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_NK_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_NK_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_NK_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_NK_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_NK_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index].iCN_GY);
			// The necklace is removed from the list after its fields are saved.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Necklare[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_NeclareCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Ring: W_RG_ keys. Both W_RG_Atk and W_RG_Def are written, so OnWarriorInfo can compare a
		// later ring by either stat.
		case eParts.RING:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A stored ring index of 0 means no ring is worn.
			if (TPlayerPrefs.GetInt("W_RG_Index", 0) > 0)
			{
				// The old ring is rebuilt before its keys are overwritten.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.RING;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_RG_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_RG_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_RG_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_RG_HPAdd", 0f);
				partsItem.iZone = TPlayerPrefs.GetInt("W_RG_ZONE", 0);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_RG_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_RG_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_RG_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_RG_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_RG_ItemName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_RG_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_RG_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_RG_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_RG_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_RG_Price", 0);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_RG_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_RG_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_RG_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_RG_AddExp", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_RG_P", 0f);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_RG_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_RG_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_RG_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_RG_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_RG_GY", 0);
				// Appending keeps the selected ring's index valid for the writes below.
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring.Add(partsItem);
			}
			// The selected ring's fields overwrite the W_RG_ keys.
			TPlayerPrefs.SetInt("W_RG_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_RG_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_RG_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_RG_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_RG_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_RG_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_RG_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_RG_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetFloat("W_RG_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_RG_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_RG_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_RG_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt("W_RG_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_RG_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_RG_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_RG_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_RG_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_RG_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_RG_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_RG_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_RG_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_RG_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_RG_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_RG_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index].iCN_GY);
			// The ring is removed after every write that reads it.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Ring[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_RingCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Shield: W_SD_ keys and CN_SD_GY.
		case eParts.SHIELD:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.gameObject.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A stored shield index of 0 means no shield is worn.
			if (TPlayerPrefs.GetInt("W_SD_Index", 0) > 0)
			{
				// The old shield is rebuilt before its keys are replaced.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.SHIELD;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_SD_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_SD_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_SD_P", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_SD_HPAdd", 0f);
				partsItem.iZone = TPlayerPrefs.GetInt("W_SD_ZONE", 0);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_SD_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_SD_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_SD_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_SD_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_SD_ItemName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_SD_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_SD_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_SD_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_SD_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_SD_Price", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_SD_P", 0f);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_SD_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_SD_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_SD_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_SD_AddExp", 0);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_SD_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_SD_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_SD_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_SD_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_SD_GY", 0);
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield.Add(partsItem);
			}
			// The selected shield becomes the worn shield; W_SD_Def and W_SD_Def_GY feed the
			// shield comparison in OnWarriorInfo.
			TPlayerPrefs.SetInt("W_SD_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_SD_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_SD_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_SD_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_SD_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_SD_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_SD_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_SD_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_SD_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_SD_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_SD_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetInt("W_SD_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_SD_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetFloat("W_SD_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_SD_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_SD_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_SD_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_SD_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetFloat("W_SD_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_SD_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_SD_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_SD_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_SD_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_SD_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index].iCN_GY);
			// Removed only after all its fields are saved.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Shield[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_ShieldCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Foot: W_FT_ keys, including W_FT_ItemNormalName.
		case eParts.FOOT:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				// Component.animation reaches the same Animation component as the
				// gameObject.animation form used in the other cases.
				this.uilabel_LimitLv.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// A stored foot index of 0 means nothing is worn there.
			if (TPlayerPrefs.GetInt("W_FT_Index", 0) > 0)
			{
				// The old foot item is rebuilt before its keys are overwritten.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.FOOT;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_FT_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_FT_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_FT_P", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_FT_ZONE", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_FT_HPAdd", 0f);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_FT_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_FT_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_FT_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_FT_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_FT_ItemName", string.Empty);
				partsItem.Item_NormalName = TPlayerPrefs.GetString("W_FT_ItemNormalName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_FT_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_FT_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_FT_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_FT_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_FT_Price", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_FT_P", 0f);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_FT_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_FT_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_FT_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_FT_AddExp", 0);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_FT_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_FT_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_FT_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_FT_GY", 0);
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot.Add(partsItem);
			}
			// From here the selected foot item overwrites the W_FT_ keys.
			TPlayerPrefs.SetInt("W_FT_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_FT_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_FT_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_FT_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_FT_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_FT_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_FT_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_FT_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_FT_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_FT_ItemNormalName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_NormalName);
			TPlayerPrefs.SetFloat("W_FT_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString("W_FT_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_FT_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat("W_FT_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_FT_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_FT_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_FT_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_FT_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetInt("W_FT_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_FT_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_FT_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_FT_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_FT_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_FT_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_FT_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index].iCN_GY);
			// Removed after the last write that reads it.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Foot[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_FootCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		// Wing: W_WG_ keys. Both W_WG_Atk and W_WG_Def are written so OnWarriorInfo can use either
		// for the comparison.
		case eParts.WING:
			if (DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iEquipLimitLV > this.PlayerLv)
			{
				this.uilabel_LimitLv.animation.Play("ScaleInOutAnim");
				base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnLevelLimit();
				return;
			}
			// Logs the stored wing index before deciding whether a wing is worn.
			Debug.Log("TPlayerPrefs.GetInt(W_WG_Index)>>>" + TPlayerPrefs.GetInt("W_WG_Index", 0));
			// A stored wing index of 0 means no wing is worn.
			if (TPlayerPrefs.GetInt("W_WG_Index", 0) > 0)
			{
				// The old wing is rebuilt from its keys before they are replaced.
				partsItem = new PartsItem();
				partsItem.InPart = eParts.WING;
				partsItem.Item_Index = TPlayerPrefs.GetInt("W_WG_Index", 0);
				partsItem.Item_StrongLv = TPlayerPrefs.GetInt("W_WG_StrongLV", 0);
				partsItem.PowerUp = TPlayerPrefs.GetInt("W_WG_P", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_WG_ZONE", 0);
				partsItem.Item_AddHP = TPlayerPrefs.GetFloat("W_WG_HPAdd", 0f);
				partsItem.Item_Atk = TPlayerPrefs.GetFloat("W_WG_Atk", 0f);
				partsItem.Item_Def = TPlayerPrefs.GetFloat("W_WG_Def", 0f);
				partsItem.Item_CriDamageRatio = TPlayerPrefs.GetFloat("W_WG_cri_dmg", 0f);
				partsItem.Item_CritiRatio = TPlayerPrefs.GetFloat("W_WG_cri_ratio", 0f);
				partsItem.Item_Name = TPlayerPrefs.GetString("W_WG_ItemName", string.Empty);
				partsItem.Item_NormalName = TPlayerPrefs.GetString("W_WG_ItemNormalName", string.Empty);
				partsItem.Item_EquipValue = TPlayerPrefs.GetFloat("W_WG_EValue", 0f);
				partsItem.Item_Name_Content = TPlayerPrefs.GetString("W_WG_CTName", string.Empty);
				partsItem.item_Grade = (eItemClass)TPlayerPrefs.GetInt("W_WG_Grade", 0);
				partsItem.iNeedExp = TPlayerPrefs.GetInt("W_WG_Exp", 0);
				partsItem.Price = TPlayerPrefs.GetInt("W_WG_Price", 0);
				partsItem.PowerUp = TPlayerPrefs.GetFloat("W_WG_P", 0f);
				partsItem.fRecoveryHp = TPlayerPrefs.GetFloat("W_WG_GetBackHp", 0f);
				partsItem.iEquipLimitLV = TPlayerPrefs.GetInt("W_WG_LimitLv", 0);
				partsItem.iZone = TPlayerPrefs.GetInt("W_WG_ZONE", 0);
				partsItem.iAddExp = TPlayerPrefs.GetInt("W_WG_AddExp", 0);
				partsItem.fAtkSpeed = TPlayerPrefs.GetFloat("W_WG_Atk_spd", 0f);
				partsItem.fMoveSpeed = TPlayerPrefs.GetFloat("W_WG_Mv_spd", 0f);
				partsItem.fAtk_GY = TPlayerPrefs.GetFloat("W_WG_Atk_GY", 0f);
				partsItem.fDef_GY = TPlayerPrefs.GetFloat("W_WG_Def_GY", 0f);
				partsItem.iCN_GY = TPlayerPrefs.GetInt("CN_WG_GY", 0);
				// Logs the wing list object before the old wing is appended.
				Debug.Log("DHGlobal.Instance.g_Aquired_SlotList[currentPlayerOrder].SlotPartItem_Wing>>" + DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing);
				DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing.Add(partsItem);
			}
			// From here the selected wing's fields become the W_WG_ keys.
			TPlayerPrefs.SetInt("W_WG_LimitLv", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iEquipLimitLV);
			TPlayerPrefs.SetInt("W_WG_ZONE", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iZone);
			TPlayerPrefs.SetInt("W_WG_Index", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Index);
			TPlayerPrefs.SetInt("W_WG_StrongLV", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_StrongLv);
			TPlayerPrefs.SetFloat("W_WG_Atk", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Atk);
			TPlayerPrefs.SetFloat("W_WG_Def", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Def);
			TPlayerPrefs.SetFloat("W_WG_cri_dmg", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_CriDamageRatio);
			TPlayerPrefs.SetFloat("W_WG_cri_ratio", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_CritiRatio);
			TPlayerPrefs.SetString("W_WG_ItemName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Name);
			TPlayerPrefs.SetString("W_WG_ItemNormalName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_NormalName);
			TPlayerPrefs.SetFloat("W_WG_HPAdd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_AddHP);
			TPlayerPrefs.SetString("W_WG_CTName", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_Name_Content);
			TPlayerPrefs.SetInt("W_WG_Grade", (int)DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].item_Grade);
			TPlayerPrefs.SetFloat("W_WG_EValue", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Item_EquipValue);
			TPlayerPrefs.SetFloat("W_WG_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_WG_GetBackHp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fRecoveryHp);
			TPlayerPrefs.SetInt("W_WG_Exp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iNeedExp);
			TPlayerPrefs.SetInt("W_WG_AddExp", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iAddExp);
			TPlayerPrefs.SetInt("W_WG_Price", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].Price);
			TPlayerPrefs.SetFloat("W_WG_Atk_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fAtkSpeed);
			TPlayerPrefs.SetFloat("W_WG_Mv_spd", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fMoveSpeed);
			TPlayerPrefs.SetFloat("W_WG_P", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].PowerUp);
			TPlayerPrefs.SetFloat("W_WG_Atk_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fAtk_GY);
			TPlayerPrefs.SetFloat("W_WG_Def_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].fDef_GY);
			TPlayerPrefs.SetInt("CN_WG_GY", DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index].iCN_GY);
			// The wing is removed after every field has been saved.
			DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing.Remove(DHGlobal.Instance.g_Aquired_SlotList[playerOrder].SlotPartItem_Wing[this.iCurrentSlot_Index]);
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnReFresh_WingCheck();
			base.transform.parent.GetComponent<DHInventoryPopup_Manager>().OnExit_PopUp();
			break;
		}
		// Runs after every completed swap and for part values the switch does not handle. The
		// level and weapon-property rejections return before reaching it.
		base.transform.parent.GetComponent<DHInventoryPopup_Manager>().RePreshCharacterInfo();
	}
}
