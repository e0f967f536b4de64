/*
 * Base for enemy spawners. Start calls the virtual Initialize, and subclasses override OnCreate
 * and OnEnterPlayer. The DHPoolBase method looks up the dungeon pool manager on first use and
 * caches it in m_DHDungeonPoolManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DungeonDLL;

public class DHCreateEnemyBase : MonoBehaviour
{
	#region Delegate
	
	public delegate void eIDDelegate (GameObject go, eID IneID);
	public eIDDelegate OnEventSound;
	
	#endregion
	
	public bool isCheckChangeSoundArea;
	public bool m_bCheckClose;
	protected bool m_bClose;
	public float fDelayTime = 1;
	public int MaxCount = 1;

	protected DHPoolBase m_DHDungeonPoolManager;
	protected Transform m_Player;
	protected bool m_bOnceWorking;
	
	private void Start()
	{
		Initialize();
	}
	
	private void Update()
	{
	}
	
	public virtual void Initialize()
	{
	}
	
	protected virtual DHPoolBase DHPoolBase()
	{
		if (m_DHDungeonPoolManager == null)
		{
			// The assignment inside the return caches the pool, so later calls skip the scene
			// lookup.
			return m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		return m_DHDungeonPoolManager;
	}
	
	protected virtual IEnumerator OnCreate(Transform InPlayer)
	{
		yield return null;
	}

	#region virtual function
	protected virtual void OnEnterPlayer(Collider col)
	{}

	#endregion
}
