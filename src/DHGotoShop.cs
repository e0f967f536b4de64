/*
 * Sends shop enter messages to the player and NPC channels, and a shop-outside message to the NPC
 * channel on exit. While "tutor_town" is not yet saved as true, every exit sets m_bOnceTimePass,
 * and the next entry uses it up and posts nothing. So after the first exit, later entries stay
 * silent until the tutorial flag is saved.
 */
using UnityEngine;
using DungeonDLL;

public class DHGotoShop : MonoBehaviour 
{
	/// <summary>
	/// Holds a skipped entry waiting to happen. Start clears it, exits during the tutorial set it,
	/// and the next entry clears it.
	/// </summary>
	private bool m_bOnceTimePass;

	// Use this for initialization
	void Start () 
	{
		m_bOnceTimePass = false;
	}
	
	void OnTriggerEnter (Collider other)
	{		
		if (other.tag == "Player")
		{			
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = true;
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
			SingltonBase<DHGlobal>.Instance.g_bInsideItemShop = false;
			DHGlobal.m_bJustBackOut = false;
			MoveScene (false);
		}
	}
	
	void MoveScene(bool InbEnter)
	{		
		if(InbEnter)
		{
			if(!TPlayerPrefs.GetBool("tutor_town", false)) 
			{
				if(m_bOnceTimePass)
				{
					m_bOnceTimePass = false;
					return;
				}
			}

			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.WANT_TO_SHOP);
			DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_SHOP);
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("ONMessageToNPC", eID.WANT_TO_SHOP_OUTSIDE);
			
			if(!TPlayerPrefs.GetBool("tutor_town", false)) 
			{
				m_bOnceTimePass = true;
			}
		}
	}
}
