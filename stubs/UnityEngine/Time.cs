// Stand-in for the Unity engine: UnityEngine.Time. Deterministic: every frame advances by Engine.FrameStep
// (1/30 s) times timeScale; the fixed step is Engine.FrameStep of scaled time; realtimeSinceStartup counts
// frames at the unscaled step (no wall clock).
namespace UnityEngine
{
	public sealed class Time
	{
		internal static double s_Time;
		internal static double s_FixedTime;
		internal static double s_Realtime;
		internal static double s_LevelLoadTime;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal static float s_TimeScale = 1f;
		internal static float s_FixedDeltaTime = Engine.FrameStep;
		internal static int s_FrameCount;
		internal static int s_FixedStepCount;
		internal static bool s_InFixedStep;

		public static float time { get { return (float)s_Time; } }

		// Inside FixedUpdate it is the fixed step, as in Unity.
		public static float deltaTime { get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; } }

		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

		public static float fixedDeltaTime
		{
			get { return s_FixedDeltaTime; }
			set { s_FixedDeltaTime = value; }
		}

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		public static float timeSinceLevelLoad { get { return (float)(s_Time - s_LevelLoadTime); } }

		public static float realtimeSinceStartup { get { return (float)s_Realtime; } }

		internal static void BeginFrame()
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = Engine.FrameStep;
			s_Realtime += Engine.FrameStep;
			s_DeltaTime = Engine.FrameStep * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		// True while a fixed step is due (scaled time has passed the next fixed time).
		internal static bool NextFixedStep()
		{
			if (s_FixedDeltaTime <= 0f || s_FixedTime + s_FixedDeltaTime > s_Time + 1e-6)
				return false;
			s_FixedTime += s_FixedDeltaTime;
			s_FixedStepCount++;
			return true;
		}

		internal static void LevelLoaded()
		{
			s_LevelLoadTime = s_Time;
		}
	}
}
