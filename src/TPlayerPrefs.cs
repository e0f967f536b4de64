using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's front for PlayerPrefs. Values are stored in PlayerPrefs under the same keys (so
/// ObscuredPrefs and PlayerPrefs see the same numbers). Bool is stored as int 0/1, long as its
/// decimal string, eID as its int value.
/// PlayerPrefs cannot list its keys, so every key written here is also recorded, with the type it
/// was stored as, in an index kept in PlayerPrefs itself: INDEX_COUNT_KEY holds the number of
/// entries and INDEX_ENTRY_KEY + n (n = 0, 1, ...) holds entry n, the type char followed by the key
/// (type i = int, f = float, s = string). The cloud save serialises exactly the indexed keys.
/// </summary>
public static class TPlayerPrefs
{
	const string INDEX_COUNT_KEY = "TPlayerPrefs.KeyCount";
	const string INDEX_ENTRY_KEY = "TPlayerPrefs.Key.";

	const char TYPE_INT = 'i';
	const char TYPE_FLOAT = 'f';
	const char TYPE_STRING = 's';

	// key -> stored type, and key -> index entry number; loaded from PlayerPrefs on first use.
	static Dictionary<string, char> s_KeyIndex = null;
	static Dictionary<string, int> s_KeySlot = null;

	#region Get / Set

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
		PlayerPrefs.SetInt(key, value);
		AddKey(key, TYPE_INT);
	}

	public static float GetFloat(string key)
	{
		return PlayerPrefs.GetFloat(key, 0f);
	}

	public static float GetFloat(string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void SetFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
		AddKey(key, TYPE_FLOAT);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		AddKey(key, TYPE_STRING);
	}

	public static bool GetBool(string key)
	{
		return GetInt(key, 0) != 0;
	}

	public static bool GetBool(string key, bool defaultValue)
	{
		return GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public static void SetBool(string key, bool value)
	{
		SetInt(key, value ? 1 : 0);
	}

	public static long GetLong(string key, long defaultValue)
	{
		return long.Parse(GetString(key, defaultValue.ToString()));
	}

	public static void SetLong(string key, long value)
	{
		SetString(key, value.ToString());
	}

	public static void Set_EID(string key, eID value)
	{
		SetInt(key, (int)value);
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	public static void DeleteAll()
	{
		PlayerPrefs.DeleteAll();
		s_KeyIndex = new Dictionary<string, char>();
		s_KeySlot = new Dictionary<string, int>();
	}

	#endregion

	#region Cloud save

	/// <summary>
	/// All indexed keys that still exist, as bytes: an int count, then per key its name, its type
	/// char and its value (int, float or string), written with BinaryWriter (UTF-8).
	/// </summary>
	public static byte[] WriteValuesToBytesBySerialize()
	{
		LoadKeyIndex();

		List<string> keys = new List<string>();
		foreach (string key in s_KeyIndex.Keys)
		{
			if (PlayerPrefs.HasKey(key))
				keys.Add(key);
		}

		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8))
			{
				writer.Write(keys.Count);
				foreach (string key in keys)
				{
					char type = s_KeyIndex[key];
					writer.Write(key);
					writer.Write(type);
					switch (type)
					{
						case TYPE_INT:
							writer.Write(PlayerPrefs.GetInt(key, 0));
							break;
						case TYPE_FLOAT:
							writer.Write(PlayerPrefs.GetFloat(key, 0f));
							break;
						default:
							writer.Write(PlayerPrefs.GetString(key, string.Empty));
							break;
					}
				}
			}
			return stream.ToArray();
		}
	}

	/// <summary>
	/// Writes back every value of a WriteValuesToBytesBySerialize result (keys not in it are left
	/// as they are). An empty array, as a new cloud slot gives, changes nothing.
	/// </summary>
	public static void ReadValuesFromBytesByDeserialize(byte[] data)
	{
		if (data == null || data.Length == 0)
			return;

		using (BinaryReader reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
		{
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				char type = reader.ReadChar();
				switch (type)
				{
					case TYPE_INT:
						SetInt(key, reader.ReadInt32());
						break;
					case TYPE_FLOAT:
						SetFloat(key, reader.ReadSingle());
						break;
					default:
						SetString(key, reader.ReadString());
						break;
				}
			}
		}
	}

	#endregion

	#region Key index

	// Reads the index again when the stored entry count no longer matches the cached one (the
	// PlayerPrefs were cleared or replaced behind TPlayerPrefs' back).
	static void LoadKeyIndex()
	{
		if (s_KeyIndex != null && s_KeySlot.Count == PlayerPrefs.GetInt(INDEX_COUNT_KEY, 0))
			return;

		s_KeyIndex = new Dictionary<string, char>();
		s_KeySlot = new Dictionary<string, int>();
		int count = PlayerPrefs.GetInt(INDEX_COUNT_KEY, 0);
		for (int slot = 0; slot < count; slot++)
		{
			string entry = PlayerPrefs.GetString(INDEX_ENTRY_KEY + slot, string.Empty);
			if (entry.Length < 2)
				continue;
			s_KeyIndex[entry.Substring(1)] = entry[0];
			s_KeySlot[entry.Substring(1)] = slot;
		}
	}

	static void AddKey(string key, char type)
	{
		LoadKeyIndex();

		char known;
		if (s_KeyIndex.TryGetValue(key, out known) && known == type)
			return;

		int slot;
		if (!s_KeySlot.TryGetValue(key, out slot))
		{
			slot = PlayerPrefs.GetInt(INDEX_COUNT_KEY, 0);
			PlayerPrefs.SetInt(INDEX_COUNT_KEY, slot + 1);
			s_KeySlot[key] = slot;
		}
		s_KeyIndex[key] = type;
		PlayerPrefs.SetString(INDEX_ENTRY_KEY + slot, type + key);
	}

	#endregion
}
