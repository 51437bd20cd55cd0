// Small working replacement for the PlayerPrefsX community script: int arrays kept in PlayerPrefs
// as comma-separated text.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		string stored = PlayerPrefs.GetString(key, "");
		if (stored == "")
		{
			int[] values = new int[defaultSize];
			Array.Fill(values, defaultValue);
			return values;
		}
		return Array.ConvertAll(stored.Split(','), int.Parse);
	}

	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}
}
