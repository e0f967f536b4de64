// Stand-in for the Unity engine: UnityEngine.Resources. Text assets are read from <resources root>/<path>.txt
// (null when the file is absent, as Unity gives for a missing asset). Every other asset is art that is not
// here: a blank placeholder named after the path's last part (a prefab placeholder GameObject, or a texture,
// material or audio clip of the requested type). The same path and type give the same object again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null)
				return cached;
			Object asset = Create(path, type);
			if (asset != null)
				s_Cache[key] = asset;
			return asset;
		}

		static Object Create(string path, Type type)
		{
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = Path.Combine(Application.ResourcesFolder, path.Replace('/', Path.DirectorySeparatorChar) + ".txt");
				if (File.Exists(file))
				{
					TextAsset text = new TextAsset();
					text.m_Text = File.ReadAllText(file, Encoding.UTF8);
					text.name = LastPart(path);
					return text;
				}
				if (type == typeof(TextAsset))
					return null;
				// An untyped load returns what the folder holds: textures, materials and sounds by folder, else a prefab.
				if (path.StartsWith("Texture/", StringComparison.Ordinal))
					type = typeof(Texture2D);
				else if (path.StartsWith("Material/", StringComparison.Ordinal))
					type = typeof(Material);
				else if (path.StartsWith("Sound/", StringComparison.Ordinal))
					type = typeof(AudioClip);
				else
					type = typeof(GameObject);
			}
			if (type == typeof(GameObject))
				return Prefab(path);
			if (typeof(Component).IsAssignableFrom(type))
				return Prefab(path).GetComponent(type);
			return Placeholders.NewAsset(type, LastPart(path));
		}

		static GameObject Prefab(string path)
		{
			string key = path + "|" + typeof(GameObject).FullName;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null)
				return (GameObject)cached;
			GameObject prefab = Placeholders.NewPrefab(LastPart(path));
			s_Cache[key] = prefab;
			Engine.BuildPrefab(path, prefab);
			return prefab;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			Object[] all = new Object[Engine.PlaceholderArrayLength];
			for (int i = 0; i < all.Length; i++)
				all[i] = Load(path + "/" + LastPart(path) + "_" + i.ToString("00"), systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance);
			return all;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		static string LastPart(string path)
		{
			int slash = path.LastIndexOf('/');
			return slash < 0 ? path : path.Substring(slash + 1);
		}
	}
}
