// Stand-in for the Unity engine: UnityEngine.AudioClip (sound data is not here: every clip lasts
// Engine.ClipLength seconds and is silent).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip()
		{
		}

		public float length { get { return Engine.ClipLength; } }
	}
}
