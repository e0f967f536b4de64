// Stand-in for the Unity engine: UnityEngine.Screen (a fixed 1280x720 screen).
namespace UnityEngine
{
	public sealed class Screen
	{
		public const int Width = 1280;
		public const int Height = 720;

		public static int width { get { return Width; } }
		public static int height { get { return Height; } }

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
