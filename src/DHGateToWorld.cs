/*
 * Trigger volume that sets the global inside-mode flag while an object tagged Player is in it and
 * tells the player through OnMessageToPlayer, sending PORTAL_GAME_OPEN on entry and
 * PROTAL_GAME_CLOSE on exit.
 */
using UnityEngine;

public class DHGateToWorld : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
        {
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = true;
            MoveScene(true);

         }
	}

	void OnTriggerStay(Collider other)
	{
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
            SingltonBase<DHGlobal>.Instance.g_bInsideMode = false;
			MoveScene( false );
		}
	}

	void MoveScene( bool InbEnter)
	{
		if( InbEnter == true)
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PORTAL_GAME_OPEN);   
		}
		else
		{
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.PROTAL_GAME_CLOSE);      
		}
	}
}
