/*
 * Keeps the current story and chapter numbers in PlayerPrefs under same-named keys; both read 1
 * until set, and each set saves at once.
 */
using UnityEngine;

public class StoryConstants
{
    public static int currentStoryNumber
    {
        get{return PlayerPrefs.GetInt("currentStoryNumber", 1);}
        set{PlayerPrefs.SetInt("currentStoryNumber", value); PlayerPrefs.Save();}
    }

    public static int currentChapterNumber
    {
        get{return PlayerPrefs.GetInt("currentChapterNumber", 1);}
        set{PlayerPrefs.SetInt("currentChapterNumber", value); PlayerPrefs.Save();}
    }
}
