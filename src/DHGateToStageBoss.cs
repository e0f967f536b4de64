/*
 * Trigger volume that, when an object tagged Player enters, posts OnMoveToBossStage with its
 * portal value, but only when that value is MOVE_TO_BOSS_RAIDE; other portal values do nothing.
 */
using UnityEngine;
using DungeonDLL;

public class DHGateToStageBoss : MonoBehaviour {
    public ePortal m_ePortal = ePortal.MOVE_TO_BOSS_RAIDE;

	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
           MoveToNewWorldPrefabe(m_ePortal);
        }
    }

    void OnTriggerStay(Collider other)
	{
		
	}
	
	void OnTriggerExit(Collider other)
	{
		
	}

    void MoveToNewWorldPrefabe(ePortal Inportal)
    {
        if (Inportal == ePortal.MOVE_TO_BOSS_RAIDE)
        {
            DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMoveToBossStage", Inportal);
        }
    }
}
