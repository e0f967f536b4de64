// Stand-in for the CodeStage Anti-Cheat Toolkit: ObscuredPrefs (kept in UnityEngine.PlayerPrefs under the same
// keys, as plain values, so TPlayerPrefs and PlayerPrefs read the same numbers; written through TPlayerPrefs so
// that its key index, and so the cloud save, holds them).
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			TPlayerPrefs.SetInt(key, value);
		}
	}
}
