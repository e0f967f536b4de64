// Stand-in for the Unity engine: UnityEngine.Application (levels from the scene table, quit flag, on/offline
// network, system language from a setting, data folder).
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		internal static string s_LoadedLevelName = string.Empty;

		/// <summary>The last level loaded without LoadLevelAdditive (as in Unity 4).</summary>
		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		// The load happens at the end of the frame: the current scene's objects (less DontDestroyOnLoad ones)
		// are destroyed and the scene table builds the new one. An unknown name only logs an error.
		public static void LoadLevel(string name)
		{
			if (Engine.SceneExists(name))
				Engine.QueueLoad(name, false, null);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			if (!Engine.SceneExists(levelName))
				return null;
			AsyncOperation operation = new AsyncOperation();
			Engine.QueueLoad(levelName, false, operation);
			return operation;
		}

		public static void LoadLevelAdditive(string name)
		{
			if (Engine.SceneExists(name))
				Engine.QueueLoad(name, true, null);
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkOff ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		/// <summary>The device's language: env GAME_SYSTEM_LANGUAGE (a SystemLanguage name, e.g. Korean), default English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				string name = Environment.GetEnvironmentVariable("GAME_SYSTEM_LANGUAGE");
				if (!string.IsNullOrEmpty(name) && Enum.TryParse(name.Trim(), true, out language) && Enum.IsDefined(typeof(SystemLanguage), language))
					return language;
				return SystemLanguage.English;
			}
		}

		/// <summary>The data folder: env GAME_DATA_DIR, default ./GameData under the working directory.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = DataFolder;
				Directory.CreateDirectory(path);
				return path;
			}
		}

		internal static string DataFolder
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
				return Path.GetFullPath(path);
			}
		}

		/// <summary>GAME_NETWORK=off: the device is offline (not reachable, pings never answer, no ad is ready, WWW fails).</summary>
		internal static bool NetworkOff
		{
			get { return string.Equals(Environment.GetEnvironmentVariable("GAME_NETWORK"), "off", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>Root of the Resources folder: env GAME_RESOURCES_DIR, default Resources beside the binaries.</summary>
		internal static string ResourcesFolder
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_RESOURCES_DIR");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(AppContext.BaseDirectory, "Resources");
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}
}
