/*
 * Drives the debug page under the scene's debug menu by button label and by text entry, then
 * checks the results through the Kitty's cash, upgrade levels, saved data and the level manager.
 */
using System;
using Core.Utils;
using Xunit;

public class DebugMenuTests : SceneTest
{
    private EllavioDebugPage Page()
    {
        Scene.Wait(GameScene.FRAME);
        return Scene.DebugMenu.GetComponentInChildren<EllavioDebugPage>();
    }

    [Fact]
    public void DebugMenu_IdleFishingPageGivesMoneyUpgradesEarningsAndLevels()
    {
        EllavioDebugPage page = Page();
        Assert.Equal("Idle Fishing", page.name);

        Assert.True(page.Press("Lots Of Money"));
        Assert.Equal((System.Numerics.BigInteger.Parse("9999999999999999999") * 999999999999).ToString(), MonoSingleton<Kitty>.Instance.GetCash().ToString());

        Assert.True(page.Press("Unlock All Upgrades"));
        UpgradesManager upgrades = MonoSingleton<UpgradesManager>.Instance;
        Assert.Equal(5, upgrades.GetLevel(UpgradeId.BOAT0_SPOT0));
        Assert.Equal(100, upgrades.GetLevel(UpgradeId.TRAWLER));
        Assert.Equal("256", Scene.Fishermen[4].Profile.earningsPerSecond.ToString());

        // Zeroes the saved coin balance so the 12h payout is measured apart from the earlier money
        // grant.
        SaveDataManager.SetString(ApolloCurrencies.CURRENCY_COINS, "0");
        Assert.True(page.Press("12h earnings"));
        // 32 + 64 + 96 + 160 + 256 coins a second at the top levels.
        Assert.Equal((608L * 12 * 3600).ToString(), MonoSingleton<Kitty>.Instance.GetCash().ToString());
        // The press leaves the saved time_bank at 0; the default of -1 would show that the key was
        // never written.
        Assert.Equal(0, SaveDataManager.GetLong("time_bank", -1));
        Assert.True(page.Press("24h earnings"));
        // Cash is not reset between presses, so this is 12h plus 24h: 608 × 36 × 3600.
        Assert.Equal((608L * 36 * 3600).ToString(), MonoSingleton<Kitty>.Instance.GetCash().ToString());

        Assert.True(page.Submit("Go To Level", "5"));
        Assert.Equal(4, MonoSingleton<LevelManager>.Instance.GetLevel());
        page.Submit("Go To Level", "five");
        // Text that is not a number leaves the level at -1; the Submit result is not checked here.
        Assert.Equal(-1, MonoSingleton<LevelManager>.Instance.GetLevel());
    }

    [Fact]
    public void DebugMenu_EarningsAtLevelZeroAndAnEmptyBankPaysNothing()
    {
        EllavioDebugPage page = Page();

        page.Press("24h earnings");
        // With no upgrades the rate is 19 coins a second, giving 19 × 24 × 3600 = 1,641,600.
        Assert.Equal((19L * 24 * 3600).ToString(), MonoSingleton<Kitty>.Instance.GetCash().ToString());

        UI.Popups.PopupWhileAway.Check();
        // Exactly one PopupWhileAway line must appear in the console output.
        Assert.Single(Output.ToString().Split('\n'), l => l.StartsWith("popup shown: PopupWhileAway"));
    }
}
