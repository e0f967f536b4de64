using UnityEngine;
using DungeonDLL;

/// <summary>
/// Base of objects that handle player events. From Awake to OnDestroy it observes
/// "PLAYER_NOTIFICATION" (a Noti_Player; its event goes to ProcessPlayerEvent) and "NortyBGM"
/// (music on/off, a bool, goes to NortyBGM). OnDestroy calls OnDestroyExit.
/// </summary>
public class DHEvent : MonoBehaviour
{
	void Awake()
	{
		DHNotificationCenter.instance.AddObserver(this, OnPlayerNotification, "PLAYER_NOTIFICATION");
		DHNotificationCenter.instance.AddObserver(this, NortyBGM, "NortyBGM");
	}

	void OnDestroy()
	{
		DHNotificationCenter.instance.RemoveObserver(this, "PLAYER_NOTIFICATION");
		DHNotificationCenter.instance.RemoveObserver(this, "NortyBGM");
		OnDestroyExit();
	}

	void OnPlayerNotification(object InObj)
	{
		Noti_Player noti = InObj as Noti_Player;
		if (noti != null && noti.playerEvent != null)
			ProcessPlayerEvent(noti.playerEvent);
	}

	protected virtual void NortyBGM(object InObj)
	{}

	public virtual void OnDestroyExit()
	{}

	public virtual void ProcessPlayerEvent(DHPlayerEvent InEvent)
	{}
}
