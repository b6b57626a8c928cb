// Stand-in for the PlayerPrefsX utility, over PlayerPrefs: a bool is an int 1 or 0, a bool array a
// string of 1s and 0s ("0110"), a string array its entries joined by '|' ("coins:500|coins:750").
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string key, bool defaultValue = false)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) == 1 : defaultValue;
    }

    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
            return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        return PlayerPrefs.GetString(key).Select(c => c == '1').ToArray();
    }

    public static void SetBoolArray(string key, bool[] array)
    {
        PlayerPrefs.SetString(key, string.Concat(array.Select(b => b ? '1' : '0')));
    }

    public static string[] GetStringArray(string key)
    {
        string joined = PlayerPrefs.GetString(key);
        return joined.Length == 0 ? new string[0] : joined.Split('|');
    }
}
