using Core.Utils;

/// <summary>
/// The player's coins, kept in saved data under the coin currency code.
/// </summary>
public class Kitty : MonoSingleton<Kitty>
{
    public Core.BigInteger GetCash()
    {
        return Core.BigInteger.Parse(SaveDataManager.GetString(ApolloCurrencies.CURRENCY_COINS, "0"));
    }

    /// <summary>
    /// The delay is how long the coins take to fly to the counter; they are banked at once.
    /// </summary>
    public void AddToCash(Core.BigInteger amount, float delay)
    {
        SaveDataManager.SetString(ApolloCurrencies.CURRENCY_COINS, (GetCash() + amount).ToString());
    }
}
