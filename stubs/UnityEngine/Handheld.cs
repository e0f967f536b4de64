// Stand-in for the Unity engine: UnityEngine.Handheld (no device to vibrate).
namespace UnityEngine
{
	public sealed class Handheld
	{
		public static void Vibrate()
		{
		}
	}
}
