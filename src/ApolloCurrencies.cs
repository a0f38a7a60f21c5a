/// <summary>
/// Holds a single string constant that names the coin currency.
/// </summary>
public class ApolloCurrencies
{
    public const string CURRENCY_COINS = "coin";
}
