/*
 * Checks boost settings read from the settings file, the remaining-time text, the store product
 * ids and the world camera's texture capture. Boost makes a BoostScriptable holding only its id,
 * so every value asserted comes from looking that id up.
 */
using Core.Utils;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
    private static BoostScriptable Boost(BoostId id)
    {
        return new BoostScriptable { boostId = id };
    }

    [Fact]
    public void BoostSettings_ComeFromTheSettingsFileAndAMissingBoostIsZero()
    {
        BoostScriptable doubleSpeed = Boost(BoostId.DOUBLE_SPEED);
        // Double speed reads duration 120, cooldown 600, no earning or reduce time, and order 2.
        Assert.Equal(new long[] { 120, 600, 0, 0, 2 }, new[] { doubleSpeed.GetDuration(), doubleSpeed.GetCoolDown(), doubleSpeed.GetEarningTime(), doubleSpeed.GetReduceTime(), doubleSpeed.GetOrder() });
        Assert.Equal(3600, Boost(BoostId.GRENADE).GetEarningTime());
        Assert.Equal(5, Boost(BoostId.NUKE).GetOrder());

        // The settings file has no trawler.
        BoostScriptable trawler = Boost(BoostId.TRAWLER);
        Assert.Equal(new long[] { 0, 0, 0, 0, 0 }, new[] { trawler.GetDuration(), trawler.GetCoolDown(), trawler.GetEarningTime(), trawler.GetReduceTime(), trawler.GetOrder() });
        // The getters are extension methods, so calling them on a null boost returns 0 instead of
        // throwing.
        Assert.Equal(0, ((BoostScriptable)null).GetDuration());
    }

    [Fact]
    public void BoostSettings_RemainingTimeReadsInItsThreeForms()
    {
        Assert.Equal("5s", BoostScriptableExtensions.GetRemainingTimeAsString(5));
        Assert.Equal("1m 1s", BoostScriptableExtensions.GetRemainingTimeAsString(61));
        // 90061 is 25 h, 1 min and 1 s; hours do not roll over into days, and zero leading units
        // are left out.
        Assert.Equal("25h 1m 1s", BoostScriptableExtensions.GetRemainingTimeAsString(90061));
    }

    [Fact]
    public void Products_AreTheStoreProductsOfTheConfiguredIds()
    {
        // The no-ads id comes from an instance; the others are static.
        Assert.Equal("idlefishing.noads", new IdleFishingProducts().GetNoAdsProduct());
        Assert.Equal("idlefishing.piggybank", IdleFishingProducts.GetPiggyBankProduct());
        Assert.Equal(new[] { "idlefishing.multiplier.x2", "idlefishing.multiplier.x4", "idlefishing.multiplier.x8" },
            new[] { IdleFishingProducts.GetMultiplierX2(), IdleFishingProducts.GetMultiplierX4(), IdleFishingProducts.GetMultiplierX8() });

        Assert.Equal("idlefishing.vip.weekly", IdleFishingProducts.GetProduct(ProductId.VIP).id);
        Assert.Equal("idlefishing.noads", IdleFishingProducts.GetProduct(ProductId.NO_ADS).id);
        Assert.Equal("idlefishing.multiplier.x2", IdleFishingProducts.GetProduct(ProductId.X2).id);
        Assert.Equal("idlefishing.multiplier.x4", IdleFishingProducts.GetProduct(ProductId.X4).id);
        Assert.Equal("idlefishing.multiplier.x8", IdleFishingProducts.GetProduct(ProductId.X8).id);
        // GetProduct returns the very object the product manager holds for that id.
        Assert.Same(IdleFishingProducts.GetProduct(ProductId.X2), MonoSingleton<Kanga.Market.ProductManager>.Instance.GetProduct("idlefishing.multiplier.x2"));
        // On fresh saved data, no-ads is not purchased.
        Assert.False(IdleFishingProducts.GetProduct(ProductId.NO_ADS).purchased);
    }

    [Fact]
    public void RenderCameraWorld_CapturesTheCameraAtTheAskedSizeAndRestoresIt()
    {
        Scene.MainCamera.orthographicSize = 7f;
        Camera world = Scene.WorldCamera.GetComponent<Camera>();
        Assert.False(world.enabled);

        // SetupCapture runs as a coroutine; before any frame it has already set the world size to
        // 5 × 32 / 1920 ≈ 0.08333 for a 32-pixel height.
        Scene.WorldCamera.StartCoroutine(Scene.WorldCamera.SetupCapture(64, 32));
        Assert.Equal(5f * 32 / 1920, world.orthographicSize, 5);
        Frame();
        Texture2D texture = Scene.WorldCamera.RetrieveTexture();

        Assert.Equal((64, 32), (texture.width, texture.height));
        // The top-right pixel carries the world camera's background colour.
        Assert.Equal(world.backgroundColor, texture.GetPixel(63, 31));
        // After retrieval the world camera's size is 7, the main camera's size, and no render
        // target is left set.
        Assert.Equal(7f, world.orthographicSize);
        Assert.Null(world.targetTexture);
        Assert.Null(RenderTexture.active);
    }
}
