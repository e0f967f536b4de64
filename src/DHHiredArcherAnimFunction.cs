/*
 * Fires a hired archer's arrow when the OnDefaultArrowFire animation event arrives outside the
 * menu scene. The arrow prefab comes from the dungeon pool and spawns at the right finger. It is
 * aimed along the current player's parent transform toward the enemy chosen by this object's
 * PetAIBase.
 */
using UnityEngine;

public class DHHiredArcherAnimFunction : MonoBehaviour
{
	public Transform m_RightFinger;
	public DHPoolBase PoolManager;
	Transform m_Transform;
		
	void Start()
	{
		if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
		{
			PoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		m_Transform = this.transform;
	}

	void OnDefaultArrowFire(int iOn)
	{
		if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
		{
			if (PoolManager == null) 
			{
				PoolManager = DHUIScene.DungeonManager.m_PoolManager;
			}
			GameObject objCurrentFire = (GameObject)GameObject.Instantiate(PoolManager.GetObjectList(eID.WP_HIRED_ARCHER_N01), m_RightFinger.position, Quaternion.identity);
			// With no selected enemy, the instantiated arrow is neither aimed nor activated.
			if (transform.GetComponent<PetAIBase>().OnSelectedEnemy() != null)
			{
				objCurrentFire.GetComponent<DHHiredArcherFire>().SetDirection(DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform.parent.transform.forward 
				                                                         , DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform.parent.transform.rotation 
				                  		                         	   , transform.GetComponent<PetAIBase>().OnSelectedEnemy());
				objCurrentFire.SetActive(true);
			}
		}
	}
	
}
