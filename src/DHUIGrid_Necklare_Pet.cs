/*
 * Lists the current player's necklaces in a pet grid and compares each item's defence with the
 * necklace defence of the selected pet. OnStart subscribes to a refresh notification, and
 * OnDestoryExit removes the same subscription. Sub_Initialize finds the selected pet and takes its
 * defence as the baseline. OnSetUIGridList sends every necklace, with no filter or cap, to
 * OnSendDataPoint, which builds one PetItem prefab per item.
 */
using UnityEngine;

public class DHUIGrid_Necklare_Pet : DHUIGridPetBase {
	
	private WEAPONE_PROPERTY 	m_currentWeaponProperty;
	
	/// <summary>
	/// Removes the observer added in OnStart, under the same notification name.
	/// </summary>
	protected override void OnDestoryExit()
	{
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnRefreshNeckalreInfo");	
	}
	
	protected override void OnStart()
	{
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnRefreshNeckalreInfo, "OnRefreshNeckalreInfo");
	}
	
	/// <summary>
	/// Rebuilds the pet view through PetOnRefresh whenever OnRefreshNeckalreInfo is posted.
	/// </summary>
	void OnRefreshNeckalreInfo(object n)
	{
		Debug.Log("================OnRefreshWPInfo");
		PetOnRefresh();
	}
	protected override void Sub_Initialize ()
	{
		// If several pets share the selected id, the last one wins; if none matches, fDef keeps
		// its earlier value.
		foreach(Pet pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
		{
			if(pet.Id == SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID)
			{
				fDef = pet.ItemNecklare_Def;
			}
		}
	}
	
	public override void OnSetUIGridList()
	{
		int iPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex;

		foreach(PartsItem item in SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Necklare)
		{
			int index = SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[iPlayerIndex].SlotPartItem_Necklare.IndexOf(item);

			OnSendDataPoint(item, index);
		}
	}
	
	public override void OnSendDataPoint(PartsItem item, int index)
	{
		int iItemIndex 							= item.Item_Index;

		GameObject newItemObj					= (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab ("UIGrid/PetItem")
		                                                                    , Vector3.zero
		                                                                    , Quaternion.identity);
		newItemObj.GetComponent<DHItem_Pet>().m_Def.text 					= item.Item_Def.ToString();
		newItemObj.GetComponent<DHItem_Pet>().m_Atk.enabled 				= false;
		
		// Green arrow when the item beats the pet's current defence, red when it is lower, none
		// when equal: baseline 5 against 8 shows green.
		if(fDef < item.Item_Def)
		{
			newItemObj.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName 	= "green_point";
		}
		else if(fDef > item.Item_Def)
		{
			newItemObj.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName 	= "red_point";
		}
		else
		{
			newItemObj.GetComponent<DHItem_Pet>().m_ArrowAtkImg.spriteName 	= string.Empty;
		}
		
		
		// The check state is read from the global necklace list by index rather than from item.
		newItemObj.GetComponent<DHItem_Pet>().m_sprCheckIn.enabled 			= SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[(int)DHGlobal.g_CurrentPlayerIndex].SlotPartItem_Necklare[index].bCheck;
		newItemObj.GetComponent<DHItem_Pet>().m_Parts 						= item.InPart;
		newItemObj.GetComponent<DHItem_Pet>().m_ListSlotIndex 				= index;
		
		// Overwrites the defence text set above with the CSV value for the item's row; the arrow
		// still uses item.Item_Def.
		newItemObj.GetComponent<DHItem_Pet>().m_Def.text 					= DHGlobal.s_ScriptCSVPool.ItemNecklare[item.Item_Index].fDef.ToString();

		
		#region "아이템 이미지(무기종류), 이름표 출력"
		// Loads m_PetManager when it is missing, before atlas 7 is fetched from it.
		if(m_PetManager == null)
		{
			OnCheckedFirst();
		}
	
		newItemObj.GetComponent<DHItem_Pet>().m_Img.atlas 					= m_PetManager.GetAtals(7);
		newItemObj.GetComponent<DHItem_Pet>().m_Img.spriteName 				= item.Item_Name;
		newItemObj.GetComponent<DHItem_Pet>().m_Lv.text 					= "Lv";
		newItemObj.GetComponent<DHItem_Pet>().m_LvSprite.spriteName 		= DHReInforce.GetStrClass(item.item_Grade);
		newItemObj.GetComponent<DHItem_Pet>().m_sprBGLV.spriteName 			= DHReInforce.GetSprClassName(item.item_Grade, false);
		// The name comes straight from the CSV name table, indexed by the item's row.
		newItemObj.GetComponent<DHItem_Pet>().m_ContentName.text 			= DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[item.Item_Index].strContentName;

		newItemObj.GetComponent<DHItem_Pet>().m_new.enabled 				=  item.bNewOne;
		
		// Keeps the item reference on the entry for later use by DHItem_Pet.
		newItemObj.GetComponent<DHItem_Pet>().m_PartsItem 					= item;
		
		newItemObj.GetComponent<DHItem_Pet>().m_smallExplain.text			= "Armor";
		// Fixed armor icon sized 36 by 54.
		newItemObj.GetComponent<DHItem_Pet>().m_StateVale.spriteName 		= "armor";
		newItemObj.GetComponent<DHItem_Pet>().m_StateVale.width 			= 36;
		newItemObj.GetComponent<DHItem_Pet>().m_StateVale.height 			= 54;
		#endregion
		
		newItemObj.transform.parent 										= m_grid.transform;
		newItemObj.transform.localScale 									= Vector3.one;
		newItemObj.transform.localPosition 									= Vector3.zero;
		newItemObj.transform.localRotation 									= Quaternion.identity;
		newItemObj.layer 													= m_grid.transform.parent.gameObject.layer;
		
		m_grid.repositionNow												= true;
		m_PanelDragger.ResetPosition();
	}
}
