// Stand-in for the Unity engine: UnityEngine.AnimationClip (clip data is art that is not here: every clip
// lasts Engine.ClipLength seconds and has no events).
namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		internal AnimationClip()
		{
		}

		public float length { get { return Engine.ClipLength; } }
	}
}
