/*
 * Holds the ordered waypoint transforms and looks up the current, previous and second-previous
 * positions from the global g_CurrentWayPoint index. Start resets that index to 0, tags the object
 * "WayPoint" and subscribes to "OnArrowShow", answering each with "OnWorkingArrow". OnDestroy
 * removes the subscription.
 */
using UnityEngine;
using DungeonDLL;

public class WayPointManager : MonoBehaviour
{
	public Transform[] m_WayPoint;

	int iNext = 1;


	/// <summary>
	/// Only removes the "OnArrowShow" observer; OnDestroy calls it.
	/// </summary>
	void Destroy()
	{
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnArrowShow");
	}

	void OnDestroy()
	{
		Destroy();
	}

	void Start()
	{
		SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint = 0;
        gameObject.tag = "WayPoint";

		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnArrowShow, "OnArrowShow");
			
	}

	public Transform GetCurrentPoint()
	{
		// Indices past the end clamp to the last waypoint: with 4 entries, index 7 returns element
		// 3. The array must hold at least one entry.
		if (m_WayPoint.Length <= SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint) 
		{
			return m_WayPoint[m_WayPoint.Length - 1];
		}
		else
		{
			return m_WayPoint[SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint];
		}
	}

	public Vector3 GetPrevPoint()
	{
		int nIndex = 0;
		// Past the end this uses Length − 2 rather than index − 1, so with 5 entries and index 9
		// it returns element 3. A result below 0 returns (0, 2.5, 0), as for index 0.
		if (m_WayPoint.Length <= SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint) 
		{
			nIndex = m_WayPoint.Length - 2;
			if (nIndex < 0)
			{
				nIndex = 0;
				return new Vector3(0f, 2.5f, 0f);
			}
			else
			{
				return m_WayPoint[nIndex].transform.position;
			}

		}
		else
		{
			nIndex = SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint - 1;
			Debug.Log("index>>>" + nIndex + "DHGlobal.Instance.g_CurrentWayPoint:" + SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint);
			if (nIndex < 0)
			{
				nIndex = 0;
				return new Vector3(0f, 2.5f, 0f);
			}
			else
			{
				return m_WayPoint[nIndex].transform.position;
			}
		}
	}
	public Vector3 GetPrevPointX2()
	{
		int nIndex = 0;
		// A clamped index gives the same Length − 2 element as GetPrevPoint. In range it steps
		// back two, so index 1 gives −1 and returns (0, 2.5, 0).
		if (m_WayPoint.Length <= SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint) 
		{
			nIndex = m_WayPoint.Length - 2;
			if (nIndex < 0)
			{
				nIndex = 0;
				return new Vector3(0f, 2.5f, 0f);
			}
			else
			{
				return m_WayPoint[nIndex].transform.position;
			}

		}
		else
		{
			nIndex = SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint - 2;
			Debug.Log("22222222222222index>>>" + nIndex + "DHGlobal.Instance.g_CurrentWayPoint:" + SingltonBase<DHGlobal>.Instance.g_CurrentWayPoint);
			if (nIndex < 0)
			{
				nIndex = 0;
				return new Vector3(0f, 2.5f, 0f);
			}
			else
			{
				return m_WayPoint[nIndex].transform.position;
			}
		}
	}

	void OnArrowShow(object obj)
	{
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnWorkingArrow", true);
	}

}
