// Stand-in for the Unity engine: UnityEngine.Ping. Nothing is contacted: the ping is done at once, or never
// while the device is offline (GAME_NETWORK=off).
namespace UnityEngine
{
	public sealed class Ping
	{
		public Ping(string address)
		{
		}

		public bool isDone { get { return !Application.NetworkOff; } }
	}
}
