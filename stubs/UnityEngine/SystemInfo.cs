// Stand-in for the Unity engine: UnityEngine.SystemInfo (a "StandIn" device whose id is kept in device_id.txt in the data folder).
using System;
using System.IO;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		const string DeviceIdFile = "device_id.txt";

		static string s_DeviceId;

		public static string deviceModel { get { return "StandIn"; } }

		// Made once (32 hex digits) and read back from GAME_DATA_DIR/device_id.txt on later runs.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_DeviceId == null)
				{
					string dir = Application.DataFolder;
					string path = Path.Combine(dir, DeviceIdFile);
					string id = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
					if (id.Length == 0)
					{
						id = Guid.NewGuid().ToString("N");
						Directory.CreateDirectory(dir);
						File.WriteAllText(path, id + "\n");
					}
					s_DeviceId = id;
				}
				return s_DeviceId;
			}
		}

		public static bool supportsImageEffects { get { return true; } }
		public static bool supportsRenderTextures { get { return true; } }

		public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
		{
			return true;
		}
	}
}
