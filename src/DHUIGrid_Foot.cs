/*
 * Fills the inventory grid with the current player's foot equipment, one prefab instance per item.
 * Sub_Initialize sets the display cap and reads the baseline attack and defence that
 * OnAtkDefSignal compares each item against. OnSetUIGridList then marks the foot part as selected,
 * broadcasts it, reads the player level and passes each eligible item to OnSendDataPoint. That
 * method builds the item's grid entry and places it.
 */
using UnityEngine;

public class DHUIGrid_Foot : DHUIGridBase {
	protected override void Sub_Initialize()
	{
		// Raises the shared MaxDisplay to at least 30 and does not lower a larger value.
		if(SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		
		nDisplayCount = 0;
		
		// Only LION reads saved stats, adding the base key to its _GY key; for other players fAtk
		// and fDef keep their previous values.
		PLAYER player = DHGlobal.g_CurrentPlayerIndex;
		switch(player)
		{
		case PLAYER.LION:
			fAtk = TPlayerPrefs.GetFloat("W_FT_Atk", 0) + TPlayerPrefs.GetFloat("W_FT_Atk_GY", 0);
			fDef = TPlayerPrefs.GetFloat("W_FT_Def", 0) + TPlayerPrefs.GetFloat("W_FT_Def_GY", 0);

			break;
		
		}
	}
	
	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.FOOT;
		
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.FOOT);
		
		PlayerLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		
		int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		foreach(PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Foot)
		{	
			// Index in the full foot list, skipped items included, so m_ListSlotIndex points back
			// into that list.
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Foot.IndexOf(item);
			if(!item.bSelectedForReInforce)
			{
				// The post-increment compares before counting: with MaxDisplay 30, counts 0 to 29
				// pass, so at most 30 entries appear. The count resets only in Sub_Initialize.
				if(SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount ++)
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
		
		newItemObj.GetComponent<DHItem>().m_Atk.spriteName 						= "damage";
		newItemObj.GetComponent<DHItem>().m_Def.spriteName 						= "armor";
		
		newItemObj.GetComponent<DHItem>().m_sprCheckIn.enabled 					= item.bCheck;
		newItemObj.GetComponent<DHItem>().m_Parts 								= item.InPart;
		OnAtkDefSignal(newItemObj, item, fAtk, fDef);
		
		// One decimal place, so a defence of 12.34 shows as 12.3.
		newItemObj.GetComponent<DHItem>().m_StateVale.text 						= string.Format("{0:F1}", item.Item_Def);
		if(m_loadInventoryText == null)
		{
			Debug.Log("NULL 이나와서 다시 해주었다" + m_InventoryManager);
		}
		
		// m_InventoryManager is needed for the atlas lookup below, so OnCheckedFirst is called
		// first if it is null.
		if(m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		newItemObj.GetComponent<DHItem>().m_smallExplain.text					= m_loadInventoryText.GetList(eTXT.DEF);
		
		newItemObj.GetComponent<DHItem>().m_sprCheckIn.enabled 					= item.bCheck;
		newItemObj.GetComponent<DHItem>().m_Parts 								= item.InPart;
		newItemObj.GetComponent<DHItem>().m_ListSlotIndex 						= index;
		#region "아이템 이미지와 이름표 출력"
		if(m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		newItemObj.GetComponent<DHItem>().m_Img.atlas 							= m_InventoryManager.GetAtals(5);
		newItemObj.GetComponent<DHItem>().m_Img.spriteName 						= item.Item_Name;
		newItemObj.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		newItemObj.GetComponent<DHItem>().m_LvSprite.spriteName 				= DHReInforce.GetStrClass(item.item_Grade);
		newItemObj.GetComponent<DHItem>().m_sprBGLV.spriteName 					= DHReInforce.GetSprClassName(item.item_Grade, false);
		newItemObj.GetComponent<DHItem>().m_ContentName.text 					= ContentNameByLanguage(item);
		
		newItemObj.GetComponent<DHItem>().m_new.enabled 						= item.bNewOne;
		newItemObj.GetComponent<DHItem>().m_uiZone.text 						= item.iZone.ToString();
		
		// Green when the player meets the equip level, red otherwise: level 10 against a limit of
		// 12 shows a red LV:12.
		if(PlayerLv >= item.iEquipLimitLV)
		{
			newItemObj.GetComponent<DHItem>().m_uiLevelLimit.color 	=  new Color(0,1,0,1);
		}
		else
		{
			newItemObj.GetComponent<DHItem>().m_uiLevelLimit.color 	=  new Color(1,0,0,1);
		}
		newItemObj.GetComponent<DHItem>().m_uiLevelLimit.text		= "LV:" + item.iEquipLimitLV.ToString();
		
		#endregion
		
		newItemObj.transform.parent 			= m_grid.transform;
		newItemObj.transform.localScale 		= Vector3.one;
		newItemObj.transform.localPosition 		= Vector3.zero;
		newItemObj.transform.localRotation 		= Quaternion.identity;
		// Takes the layer of the grid's parent so the entry renders with the panel. Repositioning
		// and resetting the scroll view after each entry keeps the list laid out as it grows.
		newItemObj.layer 						= m_grid.transform.parent.gameObject.layer;
		
		m_grid.repositionNow					= true;
		m_PanelDragger.ResetPosition();
		#endregion
	}
}
