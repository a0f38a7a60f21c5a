/// <summary>
/// Maps the game's purchasable products to store IDs read from the iapProducts block of the server
/// game settings, which is fetched again on every call. GetNoAdsProduct overrides the base Products
/// hook. The static getters return the raw ID strings for the piggy bank and for the x2, x4 and x8
/// multipliers. GetProduct switches on a ProductId, taking the subscription ID for VIP, and passes
/// the chosen ID to the shared ProductManager. An id outside the five cases leaves the string
/// empty, and that empty string is passed on unchanged.
/// </summary>
public class IdleFishingProducts : Products
{
  public override string GetNoAdsProduct()
  {
    IdleFishingServerObjects.IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();
    return g.iapProducts.noAdsProductID;
  }

  public static string GetPiggyBankProduct()
  {
    IdleFishingServerObjects.IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();
    return g.iapProducts.piggyBankProductID;
  }

  public static string GetMultiplierX2()
  {
        IdleFishingServerObjects.IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();
        return g.iapProducts.multiplierX2;
    }

    public static string GetMultiplierX4()
    {
        IdleFishingServerObjects.IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();
        return g.iapProducts.multiplierX4;
    }

    public static string GetMultiplierX8()
    {
        IdleFishingServerObjects.IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();
        return g.iapProducts.multiplierX8;
    }

    public static KangaObjects.Product GetProduct(ProductId product)
	{
		string productId = string.Empty;
        IdleFishingServerObjects.IdleFishingGameSettings g = IdleFishingGameSettingsManager.Instance.GetGameSettings();

        switch (product)
		{
			case ProductId.VIP:
				productId = g.iapProducts.subscription;
				break;
			case ProductId.NO_ADS:
				productId = g.iapProducts.noAdsProductID;
				break;
            case ProductId.X2:
                productId = g.iapProducts.multiplierX2;
                break;
            case ProductId.X4:
                productId = g.iapProducts.multiplierX4;
                break;
            case ProductId.X8:
                productId = g.iapProducts.multiplierX8;
                break;
        }

		return Core.Utils.MonoSingleton<Kanga.Market.ProductManager>.Instance.GetProduct(productId);
	}
}
