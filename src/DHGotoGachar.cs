/*
 * Marks the player as inside or outside the gacha spot through a global flag and tells the UI
 * manager to open or close the gacha popup. Until the "tutor_town" flag has been saved as true,
 * the flag is still updated but no messages are posted.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoGachar : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerStay (Collider other) 
	{
		
	}	
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			SingltonBase<DHGlobal>.Instance.g_bInsideGachar = true;
			MoveScene(true);
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			SingltonBase<DHGlobal>.Instance.g_bInsideGachar = false;
			MoveScene(false);
		}		
	}
	
	void MoveScene(bool InbEnter)
	{
		if(!TPlayerPrefs.GetBool("tutor_town", false)) 
		{
			return; 
		}
		
		if(InbEnter)
		{
			// When auto-movement is heading for the gacha spot, the player also gets RELEASE_KEY
			// before the popup messages.
			if(SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget && SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.GACHAR)
			{
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.RELEASE_KEY);
			}

			// The open message goes to both the UI manager and the player, but the close message
			// goes only to the UI manager.
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.OPEN_GACHA_POPUP);	
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.OPEN_GACHA_POPUP);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.CLOSE_GACHA_POPUP);
		}	
	}
}
