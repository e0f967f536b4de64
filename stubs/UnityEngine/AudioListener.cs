// Stand-in for the Unity engine: UnityEngine.AudioListener (global pause; nothing is heard).
namespace UnityEngine
{
	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}
}
