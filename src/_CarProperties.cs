using UnityEngine;

/// <summary>
/// One car of the garage as the scene sets it up; CarProperties fills in prices and bonuses from the
/// stored settings and the unlock state from the player's purchases.
/// </summary>
[System.Serializable]
public class _CarProperties
{
    public string _CarName;
    public int _CarNumbInGarage;
    public bool _IsCarUnlocked;
    public bool _UnlockByCoin;
    public bool _UnlockByIAP;
    public int CoinValue;
    public int BonusValue;
    public int _Health;
    public int _Speed;
    // The four swatches of the colour buttons.
    public Color[] _PalleteColor;
    public string _IAP_id;
}
