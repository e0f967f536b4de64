/*
 * Opens the mission screen through a player notification when the player enters the zone, and
 * closes it on exit. Under auto-movement it opens only when the mission spot is the target.
 * m_bFisttime is set only when the open message is sent, and it is cleared on exit.
 */
using UnityEngine;
using DungeonDLL;
public class DHGotoMission : MonoBehaviour 
{
	private bool	m_bFisttime;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{		
		if (other.tag == "Player")
		{			
			SingltonBase<DHGlobal>.Instance.g_bInsideMission = true;
			MoveScene (true);
		}
	}
	
	void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player")
		{
			// While m_bFisttime is clear, every Stay call sets the inside flag to true but posts
			// the close message, so a visit that did not open the screen keeps asking for it to
			// close.
			if(m_bFisttime)
				return;

			SingltonBase<DHGlobal>.Instance.g_bInsideMission = true;
			MoveScene (false);
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player")
		{
			m_bFisttime = false;
			SingltonBase<DHGlobal>.Instance.g_bInsideMission = false;
			MoveScene (false);
		}
	}
	
	void MoveScene(bool InbEnter)
	{		
		if(InbEnter)
		{
			if(SingltonBase<DHGlobal>.Instance.g_bAutoGotoTarget)
			{
				if(SingltonBase<DHGlobal>.Instance.m_eTownPos == TOWN_POS.MISSOIN)
				{
					m_bFisttime = true;
					DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSSION_OPEN);			
				}
			}
			else
			{
				m_bFisttime = true;
				DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSSION_OPEN);
			}
			return;
		}
		else
		{
			DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", eID.MISSIONT_CLOSE);
			return;
		}		
	}
}
