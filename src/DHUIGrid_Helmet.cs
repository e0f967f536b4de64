/*
 * Fills the inventory grid with the current player's helmets. Sub_Initialize reads the baseline
 * stats that OnAtkDefSignal compares against. OnSetUIGridList marks and broadcasts the helmet
 * part, reads the player level, and hands each helmet not picked for reinforcement to
 * OnSendDataPoint, which builds one prefab entry per item. Unlike the other part grids with a cap,
 * it shows every eligible item.
 */
using UnityEngine;

public class DHUIGrid_Helmet : DHUIGridBase {
	protected override void Sub_Initialize()
	{
		// Raises the shared MaxDisplay to at least 30; this grid does not apply the cap itself.
		if(SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		
		nDisplayCount = 0;
		
		PLAYER player = DHGlobal.g_CurrentPlayerIndex;
		switch(player)
		{
		case PLAYER.LION:
			// Only LION sums the base and _GY helmet keys; other players keep earlier fAtk and
			// fDef values.
			fAtk = TPlayerPrefs.GetFloat("W_HM_Atk", 0) + TPlayerPrefs.GetFloat("W_HM_Atk_GY", 0);
			fDef = TPlayerPrefs.GetFloat("W_HM_Def", 0) + TPlayerPrefs.GetFloat("W_HM_Def_GY", 0);

			break;
		}
	}
	
	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.HELMET;
		
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.HELMET);

		PlayerLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);
		
		int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		foreach(PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Helmet)
		{			
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Helmet.IndexOf(item);
			// No MaxDisplay check and no nDisplayCount increment, so every helmet not picked for
			// reinforcement gets an entry.
			if(!item.bSelectedForReInforce)
			{
				OnSendDataPoint(item, index);
			}
			
		}
	}
	
	public override void OnSendDataPoint(PartsItem item, int index)
	{
		#region "아이템 이미지와 이름표 출력"

		int iItemIndex 								= item.Item_Index;
		
		GameObject newItemObj						= (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab ("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		
		newItemObj.GetComponent<DHItem>().m_Atk.spriteName 							= "damage";
		newItemObj.GetComponent<DHItem>().m_Def.spriteName 							= "armor";
		
		newItemObj.GetComponent<DHItem>().m_sprCheckIn.enabled 							= item.bCheck;
		
		OnAtkDefSignal(newItemObj, item, fAtk, fDef);
		
		// Loads m_InventoryManager when it is missing, before GetAtals needs it.
		if(m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		
		newItemObj.GetComponent<DHItem>().m_Parts 										= item.InPart;
		newItemObj.GetComponent<DHItem>().m_ListSlotIndex 								= index;
		
		#region "아이템 이미지와 이름표 출력"
		
		// Defence with one decimal, e.g. 3.26 becomes 3.3.
		newItemObj.GetComponent<DHItem>().m_StateVale.text 								= string.Format("{0:F1}", item.Item_Def);
		newItemObj.GetComponent<DHItem>().m_smallExplain.text							= m_loadInventoryText.GetList(eTXT.DEF);
		// Atlas 1 is the one this grid uses for helmet images.
		newItemObj.GetComponent<DHItem>().m_Img.atlas 									= m_InventoryManager.GetAtals(1);
		newItemObj.GetComponent<DHItem>().m_Img.spriteName 								= item.Item_Name;
		newItemObj.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		newItemObj.GetComponent<DHItem>().m_Lv.text 									= "Lv";
		newItemObj.GetComponent<DHItem>().m_LvSprite.spriteName 						= DHReInforce.GetStrClass(item.item_Grade);
		newItemObj.GetComponent<DHItem>().m_sprBGLV.spriteName			 				= DHReInforce.GetSprClassName(item.item_Grade, false);
		newItemObj.GetComponent<DHItem>().m_uiZone.text 								= item.iZone.ToString();
		newItemObj.GetComponent<DHItem>().m_new.enabled 								= item.bNewOne;
		newItemObj.GetComponent<DHItem>().m_ContentName.text 							= ContentNameByLanguage(item);
		// The name takes its colour from the item grade, matching the grade sprites above.
		newItemObj.GetComponent<DHItem>().m_ContentName.color 							= DHReInforce.GetLevelColor(item.item_Grade);
		
		// Green if the player level reaches iEquipLimitLV, red otherwise: level 15 with limit 15
		// is green.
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
		
		newItemObj.transform.parent 											= m_grid.transform;
		newItemObj.transform.localScale 										= Vector3.one;
		newItemObj.transform.localPosition 										= Vector3.zero;
		newItemObj.transform.localRotation 										= Quaternion.identity;
		// Same layer as the grid's parent, then a grid reposition and scroll reset after each
		// entry.
		newItemObj.layer 														= m_grid.transform.parent.gameObject.layer;
		
		m_grid.repositionNow													= true;
		m_PanelDragger.ResetPosition();
		#endregion
	}
}
