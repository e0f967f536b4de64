// Stand-in for the Unity engine: UnityEngine.QualitySettings (only the chosen level, kept in the player prefs
// as Unity's player keeps it, under UnityGraphicsQuality; 3 until one is chosen).
namespace UnityEngine
{
	public sealed class QualitySettings
	{
		const string Key = "UnityGraphicsQuality";

		public static int GetQualityLevel()
		{
			return PlayerPrefs.GetInt(Key, 3);
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			PlayerPrefs.SetInt(Key, index);
		}
	}
}
