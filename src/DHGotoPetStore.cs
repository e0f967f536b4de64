/*
 * Tells the UI manager to open the pet store popup when the player enters and to close it when the
 * player leaves, and keeps a global inside flag up to date. On exit it also clears the shared
 * DHGlobal.m_bJustBackOut flag.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoPetStore : MonoBehaviour 
{	
	// Use this for initialization
	void Start () {
	
	}	
	
	void OnTriggerEnter (Collider other)
	{		
		if (other.tag == "Player")
		{			
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = true;
			MoveScene (true);
		}
	}
	
	void OnTriggerStay (Collider other)
	{
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			SingltonBase<DHGlobal>.Instance.g_bInsidePetStore = false;
			DHGlobal.m_bJustBackOut = false;
			MoveScene (false);
		}
	}
	
	void MoveScene(bool InbEnter)
	{		
		if(InbEnter)
		{
			if(SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget)
			{
				// The open message is always posted. Under auto-movement with the pet shop as the
				// target, RELEASE_KEY goes to the player first.
				if(SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.PET_SHOP)
				{
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RELEASE_KEY);
				}				
			}
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.PETSTORE_POPUP_OPEN);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.PETSTORE_POPUP_CLOSE);
		}		
	}
	
	void OnClick()
	{
	}
}
