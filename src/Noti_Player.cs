using UnityEngine;

namespace DungeonDLL
{
	/// <summary>
	/// Payload of "PLAYER_NOTIFICATION": the object that sent a player event, and the event.
	/// </summary>
	public class Noti_Player
	{
		public GameObject player;
		public DHPlayerEvent playerEvent;
	}
}
