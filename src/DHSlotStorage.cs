/*
 * Slot storage subclass whose slot selection handler accepts an ID and does nothing.
 */
using UnityEngine;

public class DHSlotStorage : DHSlotStorageBase 
{
	public void OnSelectedSlot(eID InID)
	{		
	}
}
