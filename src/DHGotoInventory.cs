/*
 * Sends inventory-shop enter and leave messages to the player and NPC channels and keeps a global
 * inside flag up to date. m_bFisttime controls how OnTriggerStay acts: while it is set, Stay does
 * nothing. While it is clear, every Stay call inside the zone clears the inside flag and posts the
 * outside messages again.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoInventory : MonoBehaviour 
{
	/// <summary>
	/// Set only when the enter messages are actually posted, and cleared on exit.
	/// </summary>
	private bool		m_bFisttime;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnTriggerEnter (Collider other)
	{		
		if (other.tag == "Player")
		{			
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory = true;
			MoveScene (true);
		}
	}
	
	void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player")
		{
			if(m_bFisttime)
				return;
			
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;
			MoveScene (false);
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			m_bFisttime = false;
			SingltonBase<DHGlobal>.Instance.g_bInsideInventory = false;
			MoveScene (false);
		}
	}
	
	void MoveScene(bool InbEnter)
	{		
		if(InbEnter)
		{
			// Under auto-movement, the enter messages are posted only when the target is the
			// inventory shop. Otherwise m_bFisttime stays clear, and the next Stay call reports
			// the player as outside.
			if(SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget)
			{
				if(SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.INVENTORY_SHOP)
				{
					m_bFisttime = true;
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_INVENTORY);
					DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_INVENTORY);
				}
			}
			else
			{
				m_bFisttime = true;
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_INVENTORY);
				DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_INVENTORY);
			}
			return;
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_INVENTORY_OUTSIDE);
			DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_INVENTORY_OUTSIDE);
			return;
		}
		
		
	}
}
