// Stand-in for the Unity engine: UnityEngine.PlayerPrefs. A key/value store (int, float, string) kept in the
// file PlayerPrefs.txt in the data folder (Application.persistentDataPath): read on first use, written by
// Save() and by Engine.Flush() when the start quits. As in Unity, a key read as another type than it was
// stored with gives the default value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		internal const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, object> s_Values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
					Load();
				return s_Values;
			}
		}

		internal static string FilePath { get { return Path.Combine(Application.DataFolder, FileName); } }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? string.Empty;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		// One line a key: type letter (i, f, s), TAB, key, TAB, value; backslash, TAB and line ends escaped.
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string kind, text;
				if (pair.Value is int)
				{
					kind = "i";
					text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
				}
				else if (pair.Value is float)
				{
					kind = "f";
					text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
				}
				else
				{
					kind = "s";
					text = (string)pair.Value;
				}
				sb.Append(kind).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Application.DataFolder);
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static void Load()
		{
			s_Values = new Dictionary<string, object>();
			string path = FilePath;
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				switch (parts[0])
				{
					case "i":
						s_Values[key] = int.Parse(text, CultureInfo.InvariantCulture);
						break;
					case "f":
						s_Values[key] = float.Parse(text, CultureInfo.InvariantCulture);
						break;
					case "s":
						s_Values[key] = text;
						break;
				}
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0)
				return s;
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
