// Plain stand-in for the studio's store (Kanga.Market) and small replacements for its quest and
// interstitial settings: no store is reached, and no product is ever bought.
using System.Collections.Generic;

namespace KangaObjects
{
    public class Product
    {
        public string id;
        public bool purchased;
    }
}

/// <summary>
/// The game's store products, registered with the product manager.
/// </summary>
public class Products
{
    public virtual string GetNoAdsProduct() { return null; }
}

namespace Kanga.Market
{
    public class ProductManager : Core.Utils.MonoSingleton<ProductManager>
    {
        private readonly Dictionary<string, KangaObjects.Product> m_store = new Dictionary<string, KangaObjects.Product>();

        public Products RegisteredProducts { get; private set; }

        public void RegisterProducts(Products products)
        {
            RegisteredProducts = products;
        }

        public KangaObjects.Product GetProduct(string productId)
        {
            if (!m_store.TryGetValue(productId, out KangaObjects.Product product))
            {
                m_store[productId] = product = new KangaObjects.Product { id = productId };
            }
            return product;
        }
    }
}

namespace Kanga
{
    public static class QuestSystemKanga
    {
        public static bool Initialized { get; private set; }

        public static void Initialize() { Initialized = true; }
    }

    public static class GameSettingsManager
    {
        /// <summary>
        /// Interstitials show anywhere until the no-ads product is bought.
        /// </summary>
        public static bool CanShowInterstitialAtLocation(string location)
        {
            Market.ProductManager store = Market.ProductManager.Instance;
            return !store.GetProduct(store.RegisteredProducts.GetNoAdsProduct()).purchased;
        }
    }
}
