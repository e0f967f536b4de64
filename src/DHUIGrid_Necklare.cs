/*
 * Fills the inventory grid with the current player's necklaces, capped at MaxDisplay entries.
 * Sub_Initialize resets the shown count, enforces the cap floor and loads baseline stats.
 * OnSetUIGridList marks and broadcasts the necklace part, reads the player level and sends each
 * item not picked for reinforcement to OnSendDataPoint. OnGetCSVDataById maps an item id to its
 * row in the necklace CSV table.
 */
using UnityEngine;

public class DHUIGrid_Necklare : DHUIGridBase {

	protected override void Sub_Initialize()
	{
		nDisplayCount = 0;
		// Raises the shared MaxDisplay to at least 30 without lowering a larger value.
		if(SingltonBase<DHGlobal>.Instance.MaxDisplay < 30)
		{
			SingltonBase<DHGlobal>.Instance.MaxDisplay = 30;
		}
		
		PLAYER player = DHGlobal.g_CurrentPlayerIndex;
		switch(player)
		{
		case PLAYER.LION:
			// Only LION sums the base and _GY necklace keys; other players keep earlier values.
			fAtk = TPlayerPrefs.GetFloat("W_NK_Atk", 0) + TPlayerPrefs.GetFloat("W_NK_Atk_GY", 0);
			fDef = TPlayerPrefs.GetFloat("W_NK_Def", 0) + TPlayerPrefs.GetFloat("W_NK_Def_GY", 0);

			break;
		}
	}
	
	public override void OnSetUIGridList()
	{
		SingltonBase<DHGlobal>.Instance.g_m_eParts = eParts.NECKLARE;
		
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnSelectedPart", eParts.NECKLARE);
		int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;
		PlayerLv = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("p_lv_"+(int)DHGlobal.g_CurrentPlayerIndex);

		foreach(PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Necklare)
		{	
			// Index in the full necklace list, which becomes m_ListSlotIndex on the entry.
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Necklare.IndexOf(item);
			if(!item.bSelectedForReInforce)
			{
				// Counts compared before incrementing: with a cap of 30, entries for counts 0 to
				// 29 are made.
				if(SingltonBase<DHGlobal>.Instance.MaxDisplay > nDisplayCount++)
				{
					OnSendDataPoint(item, index);
				}
			}
		}
	}
	
	#region "CSV에서 자료 뽑아 GameObject 로 뿌려주기"
	/// <summary>
	/// Linear search of rows 1 to MAX_ITEM - 1 for a matching iID, returning the first matching row
	/// or -1 when none matches; row 0 is not searched.
	/// </summary>
	public override int OnGetCSVDataById(int id)
	{ 
		int idtempfoot						= -1;
		for(int it = 1 ; it < MAX_ITEM;  it++)
		{
			if(DHGlobal.s_ScriptCSVPool.ItemNecklare[it].iID == id)
			{
				idtempfoot						= it;
				break;
			}
		}
		
		return idtempfoot;
	}
	
	public override void OnSendDataPoint(PartsItem item, int index)
	{
		#region "아이템 이미지와 이름표 출력"
		
		int iItemIndex 							= OnGetCSVDataById(item.Item_Index);
		
		GameObject newItemObj					= (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab ("UIGrid/Item"), Vector3.zero, Quaternion.identity);
		
		OnAtkDefSignal(newItemObj, item, fAtk, fDef);
		
		// Loads m_InventoryManager when it is missing, before the atlas lookup.
		if(m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		if(m_loadInventoryText == null)
		{
			Debug.Log("NULL 이나와서 다시 해주었다" + m_InventoryManager);
		}
		
		if(m_InventoryManager == null)
		{
			OnCheckedFirst();
		}
		newItemObj.GetComponent<DHItem>().m_StateVale.text 						= string.Format("{0:F1}", item.Item_Def);
		newItemObj.GetComponent<DHItem>().m_smallExplain.text					= m_loadInventoryText.GetList(eTXT.DEF);
		
		newItemObj.GetComponent<DHItem>().m_sprCheckIn.enabled 					= item.bCheck;
		newItemObj.GetComponent<DHItem>().m_Parts 								= item.InPart;
		newItemObj.GetComponent<DHItem>().m_ListSlotIndex 						= index;
		
		#region "아이템 이미지와 이름표 출력"

		newItemObj.GetComponent<DHItem>().m_uiZone.text 						= item.iZone.ToString();
		// Atlas 7 is the one this grid uses for necklace images.
		newItemObj.GetComponent<DHItem>().m_Img.atlas 							= m_InventoryManager.GetAtals(7);
		newItemObj.GetComponent<DHItem>().m_Img.spriteName 						= item.Item_Name;
		newItemObj.GetComponent<DHItem>().m_Img.MakePixelPerfect();
		newItemObj.GetComponent<DHItem>().m_Lv.text 							= "Lv";
		newItemObj.GetComponent<DHItem>().m_LvSprite.spriteName 				= DHReInforce.GetStrClass(item.item_Grade);
		newItemObj.GetComponent<DHItem>().m_sprBGLV.spriteName 					= DHReInforce.GetSprClassName(item.item_Grade, false);
		newItemObj.GetComponent<DHItem>().m_ContentName.text 					= ContentNameByLanguage(item);
		newItemObj.GetComponent<DHItem>().m_ContentName.color 					= DHReInforce.GetLevelColor(item.item_Grade);
		
		newItemObj.GetComponent<DHItem>().m_new.enabled 						= item.bNewOne;
		
		// Green when the player level meets the limit, red otherwise: level 8 with limit 9 shows a
		// red LV:9.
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
		
		newItemObj.transform.parent 								= m_grid.transform;
		newItemObj.transform.localScale 							= Vector3.one;
		newItemObj.transform.localPosition 							= Vector3.zero;
		newItemObj.transform.localRotation 							= Quaternion.identity;
		// Each entry takes the layer of the grid's parent, and the grid repositions after every
		// addition.
		newItemObj.layer 											= m_grid.transform.parent.gameObject.layer;
		
		m_grid.repositionNow										= true;
		m_PanelDragger.ResetPosition();
		#endregion
	}
	#endregion
}
