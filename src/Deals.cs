/// <summary>
/// The deals screen's state that other screens set before loading it.
/// </summary>
public class Deals
{
    // The pack the deals screen opens on.
    public static int LastOpenPack = 0;
}
