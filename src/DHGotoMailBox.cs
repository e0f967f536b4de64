/*
 * Keeps the global mailbox flag in step with the player, posting MAIL_BOX_OPEN to the player
 * channel on enter and MAIL_BOX_CLOSE to the NPC channel on exit.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoMailBox : MonoBehaviour 
{	
	void OnTriggerEnter (Collider other)
	{		
		if (other.tag == "Player")
		{			
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = true;
			MoveScene (true);
		}
	}
	
	/// <summary>
	/// Does nothing, so each visit sends exactly one enter message and one exit message.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			SingltonBase<DHGlobal>.Instance.g_bInsideMailBox = false;
			MoveScene (false);
		}
	}
	
	void MoveScene(bool InbEnter)
	{		
		if(InbEnter)
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MAIL_BOX_OPEN);
			 
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.MAIL_BOX_CLOSE);
		}		
	}
}
