using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Counts the days the player has had the game, from the first day it was asked.
/// </summary>
public class DateMaster
{
    public static DateMaster instance = new DateMaster();

    public int returnDays()
    {
        if (!PlayerPrefs.HasKey("FirstPlayedDay"))
        {
            PlayerPrefs.SetString("FirstPlayedDay", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
        }
        DateTime first = DateTime.ParseExact(PlayerPrefs.GetString("FirstPlayedDay"), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        return (int)(DateTime.Today - first).TotalDays;
    }
}
