/*
 * Boots the game scene for one frame and checks three things: the order of the "boot: " init steps
 * in Output, the portrait-only screen and single-touch input settings, and the debugger, product,
 * cross-promotion, ads, quest, rate-app and menu setup. It also checks that a storage permission
 * dialog is printed on the first start, and that a restart boots again without asking for storage.
 */
using System.Linq;
using Core.Utils;
using UnityEngine;
using Xunit;

public class BootTests : SceneTest
{
    [Fact]
    public void Boot_RunsTheInitListInOrderAndAsksForStorageOnlyOnTheFirstStart()
    {
        Scene.Wait(GameScene.FRAME);

        // Substring(6) drops the six characters of "boot: ", and Trim strips a carriage return
        // left at a line's end by the split on '\n'.
        string[] steps = Output.ToString().Split('\n').Where(l => l.StartsWith("boot: ")).Select(l => l.Substring(6).Trim()).ToArray();
        Assert.Equal(new[] { "InitDebugger", "InitServer", "InitGameSettings", "InitSaveDataManager", "InitProductManager",
            "InitCrossPromotionInterstitialsAndBanners", "InitAdsCanShowInterstitial", "CheckProjectEnableSlowDeviceCheck",
            "InitSubscriptionManager", "InitQuestSystem", "InitUpgrades" }, steps);
        Assert.False(Input.multiTouchEnabled);
        Assert.False(Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight);
        Assert.True(Screen.autorotateToPortrait && Screen.autorotateToPortraitUpsideDown);
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        Assert.Equal(typeof(IdleFishingSystems.Systems), Core.Debugging.Debugger.Systems);
        Assert.IsType<IdleFishingProducts>(MonoSingleton<Kanga.Market.ProductManager>.Instance.RegisteredProducts);
        Assert.Equal(new[] { Core.Ads.CrossPromotionLocations.INTERSTITIAL, Core.Ads.CrossPromotionLocations.BOOT_INTERS }, CrossPromotionInterstitialPopup.Locations);
        Assert.Equal(Core.Ads.CrossPromotionLocations.BANNER, CrossPromotionBanner.Location);
        Assert.True(Core.Ads.AdsManager.Instance.CanShowInterstitialAtLocation("boot_inters"));
        Assert.True(Kanga.QuestSystemKanga.Initialized);
        Assert.Equal(ScreenID.GAMEPLAY_SCREEN, MonoSingleton<RateAppManager>.Instance.PopupScreen);
        Assert.Equal(ScreenID.GAMEPLAY_SCREEN, MonoSingleton<MenuObserver>.Instance.CurrentScreen);
        Assert.Contains("permission dialog: Storage access | Idle Fishing keeps your catch on this device. Allow access to storage? | [Okay]", Output.ToString());

        // After Restart, Output can't still hold the first start's lines, since the dialog line
        // asserted above would make the DoesNotContain below fail.
        Restart().Wait(GameScene.FRAME);

        Assert.Contains("boot: InitUpgrades", Output.ToString());
        Assert.DoesNotContain("permission dialog", Output.ToString());
    }
}
