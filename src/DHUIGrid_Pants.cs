/*
 * Fills the inventory grid with the current player's pants, capped at MaxDisplay entries.
 * Sub_Initialize resets the shown count, enforces the cap floor and loads the baseline stats used
 * by OnAtkDefSignal. OnSetUIGridList broadcasts the part, reads the player level and sends each
 * item not picked for reinforcement to OnSendDataPoint. That method builds a prefab entry showing
 * the image, grade, defence, zone and level limit.
 */
using UnityEngine;

public class DHUIGrid_Pants : DHUIGridBase {
	protected override void Sub_Initialize()
	{
		nDisplayCount = 0;
		// Raises the shared MaxDisplay to at least 30 and leaves a larger value as it is.
		if(SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		
		PLAYER player = DHGlobal.g_CurrentPlayerIndex;
		switch(player)
		{
		case PLAYER.LION:
			// Only LION sums the base and _GY pants keys; other players keep earlier values.
			fAtk = TPlayerPrefs.GetFloat("W_PT_Atk", 0) + TPlayerPrefs.GetFloat("W_PT_Atk_GY", 0);
			fDef = TPlayerPrefs.GetFloat("W_PT_Def", 0) + TPlayerPrefs.GetFloat("W_PT_Def_GY", 0);

			break;
		}
	}
	
	public override void OnSetUIGridList()
	{
		// Pants are reported as eParts.ARMOR, both in the global selection and in the
		// notification.
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.ARMOR;
		
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.ARMOR);
		
		PlayerLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		
		int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		foreach(PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Pants)
		{	
			// Index in the full pants list, which the entry stores as m_ListSlotIndex.
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Pants.IndexOf(item);
			if(!item.bSelectedForReInforce)
			{
				// Post-increment means counts 0 to MaxDisplay - 1 pass, e.g. 30 entries for a cap
				// of 30; the count resets only in Sub_Initialize.
				if(SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
				{
					OnSendDataPoint(item, index);
				}
			}
		}
	}
	public override void OnSendDataPoint(PartsItem item, int index)
	{
		#region "아이템 이미지와 이름표 출력"
		
		int iItemIndex 							= item.Item_Index;
		
		GameObject newItemObj					= (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab ("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		
		OnAtkDefSignal(newItemObj, item, fAtk, fDef);
		newItemObj.GetComponent<DHItem>().m_sprCheckIn.enabled 					= item.bCheck;
		newItemObj.GetComponent<DHItem>().m_Parts 								= item.InPart;
		newItemObj.GetComponent<DHItem>().m_ListSlotIndex 						= index;
		
		// Defence with one decimal, e.g. 4.07 becomes 4.1.
		newItemObj.GetComponent<DHItem>().m_StateVale.text 						= string.Format("{0:F1}", item.Item_Def);
		
		// Loads m_InventoryManager when it is missing, before GetAtals uses it.
		if(m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		
		newItemObj.GetComponent<DHItem>().m_smallExplain.text					= m_loadInventoryText.GetList(eTXT.DEF);
		
		#region "아이템 이미지와 이름표 출력"
		
		// Atlas 3 is the one this grid uses for pants images.
		newItemObj.GetComponent<DHItem>().m_Img.atlas 							= m_InventoryManager.GetAtals(3);
		newItemObj.GetComponent<DHItem>().m_Img.spriteName 						= item.Item_Name;
		newItemObj.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		newItemObj.GetComponent<DHItem>().m_Lv.text 							= "Lv";
		newItemObj.GetComponent<DHItem>().m_LvSprite.spriteName 				= DHReInforce.GetStrClass(item.item_Grade);
		newItemObj.GetComponent<DHItem>().m_sprBGLV.spriteName 					= DHReInforce.GetSprClassName(item.item_Grade, false);
		newItemObj.GetComponent<DHItem>().m_uiZone.text 						= item.iZone.ToString();
		newItemObj.GetComponent<DHItem>().m_ContentName.text 					= ContentNameByLanguage(item);
		newItemObj.GetComponent<DHItem>().m_ContentName.color 					= DHReInforce.GetLevelColor(item.item_Grade);
		
		// Green if the player level reaches iEquipLimitLV, red otherwise: level 20 with limit 25
		// shows a red LV:25.
		if(PlayerLv >= item.iEquipLimitLV)
		{
			newItemObj.GetComponent<DHItem>().m_uiLevelLimit.color 	=  new Color(0,1,0,1);
		}
		else
		{
			newItemObj.GetComponent<DHItem>().m_uiLevelLimit.color 	=  new Color(1,0,0,1);
		}
		newItemObj.GetComponent<DHItem>().m_uiLevelLimit.text		= "LV:" + item.iEquipLimitLV.ToString();
		newItemObj.GetComponent<DHItem>().m_new.enabled 						= item.bNewOne;
		
		#endregion
		
		newItemObj.transform.parent 											= m_grid.transform;
		newItemObj.transform.localScale 										= Vector3.one;
		newItemObj.transform.localPosition 										= Vector3.zero;
		newItemObj.transform.localRotation 										= Quaternion.identity;
		// Takes the grid parent's layer, then repositions the grid and resets the scroll view
		// after each entry.
		newItemObj.layer 														= m_grid.transform.parent.gameObject.layer;
		
		m_grid.repositionNow													= true;
		m_PanelDragger.ResetPosition();
		#endregion
	}
}
