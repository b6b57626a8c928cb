using UnityEngine;

public class DeviceSize
{
    /// <summary>A screen under seven inches across is a phone's, a larger one a tablet's.</summary>
    public static bool isPhone()
    {
        double inches = System.Math.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi;
        return inches < 7.0;
    }
}
