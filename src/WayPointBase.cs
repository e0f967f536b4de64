/*
 * Shared base for waypoints: it holds the m_bArrive flag and empty virtual trigger hooks that
 * subclasses override to react to the player.
 */
using UnityEngine;

public class WayPointBase : MonoBehaviour
{
	public bool m_bArrive = false;

	void Start()
	{

	}

	void Update()
	{

	}


	protected virtual void OnTriggerEnter(Collider other)
	{

	}

	protected virtual void OnTriggerStay(Collider other)
	{

	}

	protected virtual void OnTriggerExit(Collider other)
	{
	}

	protected virtual void OnTerminal()
	{

	}
}
