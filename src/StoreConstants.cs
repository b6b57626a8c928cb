using UnityEngine;

public class StoreConstants
{
    // Coins the player bought in the store, as opposed to coins earned by playing.
    public static int storeBoughtCoins
    {
        get{return PlayerPrefs.GetInt("storeBoughtCoins", 0);}
        set{PlayerPrefs.SetInt("storeBoughtCoins", value); PlayerPrefs.Save();}
    }
}
