/*
 * Spawns an archer arrow when the OnDefaultFire animation event fires, and does nothing in the
 * menu scene. The arrow is instantiated from the dungeon pool's prefab at the right finger. It is
 * aimed along the current player's parent transform, with the player controller's closest enemy as
 * its target.
 */
using UnityEngine;

public class DHArcherAnimFunction : MonoBehaviour
{
	public Transform m_RightFinger;
	public DHPoolBase PoolManager;

	void Start()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
		{
			PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
	}

	void OnDefaultFire (int iOn)
	{
		if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
		{
			if (PoolManager == null) 
			{
				PoolManager = DHUIScene.DungeonManager.m_PoolManager;
			}

			GameObject objCurrentFire = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ARCHER), m_RightFinger.position, Quaternion.identity);
	        objCurrentFire.GetComponent<DHArcherFire>().SetDirection(DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform.parent.transform.forward 
			                                                         ,DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform.parent.transform.rotation 
			                                                         ,DHUIScene.DungeonManager.m_PlayerController.OnCloseEnemy());
			
			objCurrentFire.SetActive(true);
		}
	}
	
	void Update(){}
}
