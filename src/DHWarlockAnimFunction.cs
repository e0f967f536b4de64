/*
 * Looks up the dungeon pool manager for the warlock outside the menu scene. The OnDefaultFire
 * animation event only fetches it again when it is missing and spawns nothing.
 */
using UnityEngine;
using DungeonDLL;

public class DHWarlockAnimFunction : MonoBehaviour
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

	private void OnDefaultFire(int iOn)
	{
		if (SingltonBase<DHGlobal>.Instance.g_bMenuScene == false)
		{
			if (PoolManager == null) 
			{
				PoolManager = DHUIScene.DungeonManager.m_PoolManager;
			}
		}
	}
}
