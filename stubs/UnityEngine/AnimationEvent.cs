// Stand-in for the Unity engine: UnityEngine.AnimationEvent (a key frame of a clip: the function the clip calls on
// its object's scripts when its time passes, and the parameter it passes).
namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public AnimationEvent()
		{
			functionName = string.Empty;
		}

		public string functionName { get; set; }

		/// <summary>Seconds from the start of the clip.</summary>
		public float time { get; set; }

		public int intParameter { get; set; }
	}
}
