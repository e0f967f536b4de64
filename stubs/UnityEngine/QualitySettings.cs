// Stand-in for the Unity engine: UnityEngine.QualitySettings (only keeps the chosen level).
namespace UnityEngine
{
	public sealed class QualitySettings
	{
		static int s_Level = 3;

		public static int GetQualityLevel()
		{
			return s_Level;
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			s_Level = index;
		}
	}
}
