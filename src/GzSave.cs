/*
 * Static wrappers over PlayerPrefs that store and read JSON text by key.
 */
using UnityEngine;

public class GzSave : Singleton<GzSave>
{
	public static void SaveDataOfJson(string key, string json)
	{
		PlayerPrefs.SetString(key, json);
	}

	public static string LoadDataOfJson(string key)
	{
		string text = PlayerPrefs.GetString(key);
		// PlayerPrefs returns an empty string for a missing key, so empty results come back as
		// null.
		if (text != null && text.Length == 0)
		{
			text = null;
		}
		return text;
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
}
