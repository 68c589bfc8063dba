using UnityEngine;

/// <summary>
/// Stored values over PlayerPrefs. A flag reads as on until it is turned off.
/// </summary>
public static class MyUtils
{
	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key, 1) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
