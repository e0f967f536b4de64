/*
 * Shows a guide arrow pointing from the player to the current waypoint for 4.5 seconds each time
 * the "OnWorkingArrow" notification arrives. OnShowDirection refreshes Direction about every 0.15
 * s, and Update turns m_Arrow to face it while m_bWorking is true. The arrow hides again when its
 * time runs out.
 */
using System.Collections;
using UnityEngine;
using DungeonDLL;
public class DHArrowGround : MonoBehaviour 
{
	private WayPointManager	m_WayPointManger;
	
	
	private Transform		m_PlayerTransform;
	private Transform		m_Transform;
	private Object[]	objects;
	
	private Vector3		Direction;
	private bool		m_bWorking			= false;
	
	private void Destroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "OnWorkingArrow");
	}
	
	/// <summary>
	/// Removes the notification observer so the center stops calling into a destroyed component.
	/// </summary>
	private void OnDestroy()
	{
		Destroy();
	}
	
	public	Transform	m_Arrow;
	// Use this for initialization
	void Start ()
	{
		DHNotificationCenter.instance.AddObserver(this, OnWorkingArrow, "OnWorkingArrow");
		
		m_Transform 		= transform;
		// Only these modes look up the waypoint manager and take the parent as the player
		// transform. In any other mode m_WayPointManger stays null, and OnShowDirection relies on
		// it.
		switch(SingltonBase<DHGlobal>.Instance.g_eGameMode)
		{
		case eGameMode.SINGLE:
		case eGameMode.SINGLE_BOSS_RAID:
		case eGameMode.STAGE_BOSS:
		case eGameMode.CRACK_OF_TIME:
		case eGameMode.EXPLORE_FOR_PET:
		case eGameMode.DAY_DUNGEON:
			m_WayPointManger	= GameObject.FindGameObjectWithTag("WayPoint").GetComponent<WayPointManager>();
			m_PlayerTransform	= m_Transform.parent.transform;
		break; 
		}
		
		m_Arrow.renderer.enabled = false;
		
	}

	// Update is called once per frame
	void Update () 
	{
		if(m_bWorking == true && m_Arrow != null)
		{
			Quaternion q	= Quaternion.LookRotation(Direction);
			m_Arrow.rotation = q;
		}
	}
	
	IEnumerator OnShowDirection()
	{
		float	fTime	= Time.time + 4.5f;
		
		m_Arrow.renderer.enabled = true;
		
		if(m_PlayerTransform == null)
			m_PlayerTransform 	= GameObject.FindGameObjectWithTag("Player").transform;
		m_bWorking	= true;
		
		
		while(m_bWorking)
		{
			yield return new WaitForEndOfFrame();
			if(m_PlayerTransform == null)
				m_PlayerTransform 	= GameObject.FindGameObjectWithTag("Player").transform;
			else
			{
				if(m_WayPointManger.GetCurrentPoint() != null)
				{
					Direction	= m_WayPointManger.GetCurrentPoint().position - m_PlayerTransform.position;
				}
				else
				{
					Debug.LogError("WayPoint 다 ...null error 떳다");
				}
				yield return new WaitForSeconds(0.15f);
				
				// The deadline is checked only after a direction update, so the arrow can stay
				// visible up to about one refresh past 4.5 s.
				if(fTime - Time.time < 0)
				{
					m_bWorking = false;
					m_Arrow.renderer.enabled = false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		
	}
	void OnWorkingArrow(object obj)
	{
		StartCoroutine("OnShowDirection");
	}
}
