// Stand-in for the Unity engine: UnityEngine.Ping. Nothing is contacted: the ping is done at once.
namespace UnityEngine
{
	public sealed class Ping
	{
		public Ping(string address)
		{
		}

		public bool isDone { get { return true; } }
	}
}
