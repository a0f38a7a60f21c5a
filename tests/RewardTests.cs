/*
 * Checks the double-speed offer icon and the two XP reward buttons, judging visibility by the
 * button's first child being active and everything else by console lines for analytics, sounds,
 * ads and popups. Config(amount, callback) decides whether a button shows, and a press runs a
 * rewarded video, grants the reward, calls back and hides the button.
 */
using Core.Ads;
using Core.XP;
using EvrarioObjects;
using UI.Popups;
using UnityEngine;
using Xunit;

public class RewardTests : SceneTest
{
    /// <summary>
    /// Visibility is read from the first child's active flag, not from the button object itself.
    /// </summary>
    private bool DoubleXPShown { get { return Scene.DoubleXP.transform.GetChild(0).gameObject.activeSelf; } }
    private bool FillXPShown { get { return Scene.FillXP.transform.GetChild(0).gameObject.activeSelf; } }

    [Fact]
    public void DoubleSpeedOfferIcon_ShowsOnlyWhileADoubleSpeedOfferRuns()
    {
        Assert.False(Scene.OfferIcon.gameObject.activeSelf);

        GameEvents.SendLimitedOfferStartedEvent(FlyingSpecialOffer.OfferType.DOUBLE_SPEED);
        // Finishing a different offer type leaves the icon shown.
        GameEvents.SendLimitedOfferFinishedEvent(FlyingSpecialOffer.OfferType.DOUBLE_VALUE);
        Assert.True(Scene.OfferIcon.gameObject.activeSelf);

        GameEvents.SendLimitedOfferFinishedEvent(FlyingSpecialOffer.OfferType.DOUBLE_SPEED);
        // Starting a non-speed offer does not bring the icon back.
        GameEvents.SendLimitedOfferStartedEvent(FlyingSpecialOffer.OfferType.FREE_COINS);
        Assert.False(Scene.OfferIcon.gameObject.activeSelf);

        // After a restart on the same saved data, a new double-speed start shows the icon again.
        Restart();
        GameEvents.SendLimitedOfferStartedEvent(FlyingSpecialOffer.OfferType.DOUBLE_SPEED);
        Assert.True(Scene.OfferIcon.gameObject.activeSelf);
    }

    [Fact]
    public void DoubleXPButton_OffersTheRewardAgainForAVideo()
    {
        bool calledBack = false;

        Scene.DoubleXP.Config(40, () => calledBack = true);
        Assert.True(DoubleXPShown);
        Assert.Contains("analytics: double_xp_displayed", Output.ToString());

        Scene.DoubleXP.OnDoubleXPPressed();

        // The sound and accept analytics must be consecutive lines; carriage returns are dropped
        // so the check holds for either line ending.
        Assert.Contains("sound: double_xp\nanalytics: double_xp_accepted", Output.ToString().Replace("\r", ""));
        Assert.Contains("ad: rewarded video at double_xp: Finished", Output.ToString());
        // The configured 40 XP is granted after the video finishes.
        Assert.Equal(40, XPManager.Instance.GetXP());
        Assert.True(calledBack);
        Assert.False(DoubleXPShown);
    }

    [Fact]
    public void DoubleXPButton_HidesWithoutNetworkAdOrWhenTheRewardLevelsUp()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Scene.DoubleXP.Config(40);
        // Each hiding case also logs no displayed event, which is checked at the end.
        Assert.False(DoubleXPShown);

        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        AdsManager.Instance.videoAvailable = false;
        Scene.DoubleXP.Config(40);
        Assert.False(DoubleXPShown);

        AdsManager.Instance.videoAvailable = true;
        // 100 XP, the case where the reward levels up, hides the button even with network and
        // video available.
        Scene.DoubleXP.Config(100);
        Assert.False(DoubleXPShown);
        Assert.DoesNotContain("double_xp_displayed", Output.ToString());
    }

    [Fact]
    public void DoubleXPButton_AFailedRollOrNoRewardLeavesTheButtonAsItWas()
    {
        Scene.DoubleXP.Config(40);
        // With the show chance at 0 the roll always fails, yet the button already shown for 40
        // stays shown, as it does for a zero reward, and the displayed event is logged only once.
        Evrario.GameSettingsManager.Instance.GetGameSettings().xpSystemSettings.xpDoubleButtonShowPercentage = 0;

        Scene.DoubleXP.Config(30);
        Scene.DoubleXP.Config(0);

        Assert.True(DoubleXPShown);
        Assert.Single(Output.ToString().Split('\n'), l => l.StartsWith("analytics: double_xp_displayed"));
    }

    [Fact]
    public void DoubleXPButton_WithoutNetworkAPressShowsNoConnectionAndGivesNothing()
    {
        Scene.DoubleXP.Config(40);
        Application.internetReachability = NetworkReachability.NotReachable;

        Scene.DoubleXP.OnDoubleXPPressed();

        Assert.Contains("popup shown: PopupNoConnection", Output.ToString());
        Assert.Equal(0, XPManager.Instance.GetXP());
        Assert.True(DoubleXPShown);
    }

    [Fact]
    public void FillXPBarButton_NearTheNextLevelAVideoFillsTheBar()
    {
        bool calledBack = false;

        Scene.FillXP.Config(60, () => calledBack = true);
        Assert.True(FillXPShown);
        Assert.Contains("analytics: video_to_level_up_offered", Output.ToString());

        Scene.FillXP.OnPressed();

        Assert.Equal(2, XPManager.Instance.GetLevel());
        Assert.Equal(0, XPManager.Instance.GetXP());
        Assert.True(calledBack);
        Assert.False(FillXPShown);
    }

    [Fact]
    public void FillXPBarButton_HidesOutsideTheRangeOrWhenTheRewardLevelsUp()
    {
        // Each case first shows the button with 60, so the following Config is seen to hide it.
        Scene.FillXP.Config(60);
        // 50 falls outside the offered range and hides the button.
        Scene.FillXP.Config(50);
        Assert.False(FillXPShown);

        Scene.FillXP.Config(60);
        Scene.FillXP.Config(100);
        Assert.False(FillXPShown);

        Application.internetReachability = NetworkReachability.NotReachable;
        Scene.FillXP.Config(60);
        Assert.False(FillXPShown);
    }
}
