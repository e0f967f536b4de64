/*
 * Time-attack checkpoint: each enter or stay by the player sets the global current waypoint to
 * WayPointNumber and posts "OnWorkingArrow". There is no arrival guard, so it posts on every stay
 * callback.
 */
using UnityEngine;

public class WayPoint_TimeAttack : WayPointBase
{
	public bool m_bArriveReturn = false;
	public int WayPointNumber;

	void Start()
	{

	}

	void Update()
	{

	}

	protected override void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			OnTerminal();
		}
	}

	protected override void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player")
		{
			OnTerminal();
		}
	}

	protected override void OnTriggerExit(Collider other)
	{
		
	}

	//처음으로 되돌리기
	protected override void OnTerminal()
	{
		if (m_bArriveReturn == true)
		{
			// Overwrites the field itself, so this waypoint reports 1 from then on.
			WayPointNumber = 1;
		}
			
		SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint = WayPointNumber;
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
		
	}
}
