/// <summary>
/// The store's price texts: [3] is the combo pack, [garage place - 5] an in-app car.
/// </summary>
public class G2WIAPHelper
{
    public static string[] DynamicPrices =
    {
        "$ 1.99", "$ 1.99", "$ 1.99", "$ 1.99", "$ 1.99",
        "$ 1.99", "$ 1.99", "$ 1.99", "$ 1.99", "$ 1.99",
    };
}
