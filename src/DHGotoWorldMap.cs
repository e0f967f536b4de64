/*
 * Opens the world map through a player notification on entry. On exit it closes the map through
 * the UI manager, keeps the global inside flag up to date and clears DHGlobal.m_bJustBackOut.
 */
using UnityEngine;
using DungeonDLL;
public class DHGotoWorldMap : MonoBehaviour 
{
	void OnTriggerEnter (Collider other)
	{		
		if (other.tag == "Player")
		{			
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = true;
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
			SingltonBase<DHGlobal>.Instance.g_gInsideWorldmap = false;
			DHGlobal.m_bJustBackOut = false;
			MoveScene (false);
		}
	}
	
	void MoveScene(bool InbEnter)
	{
		if(InbEnter)			
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WORLDMAP_POPUP_OPEN);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.WORLDMAP_POPUP_CLOSE);
		}		
	}
}
