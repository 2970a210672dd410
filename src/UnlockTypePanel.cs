public class UnlockTypePanel
{
    /// <summary>
    /// "$0.99": two decimals, the same in every culture.
    /// </summary>
    public static string GetUsdPrice(float usd)
    {
        return "$" + usd.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }
}
