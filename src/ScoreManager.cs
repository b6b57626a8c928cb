using UnityEngine;

public class ScoreManager
{
    /// <summary>The stored coin balance, or the starting balance while none is stored.</summary>
    public static int GetCoinBalance()
    {
        return PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_COINBALANCE, RALVENIXGameConstants.DefaultCoinBalance);
    }
}
