/*
 * Exercises the boat, its stations and its fishermen in the loaded scene, moving time with
 * Scene.Wait or single frames and reading positions, sorting layers, animator state names and the
 * Kitty's cash. WaitForStations steps one frame at a time until every station reports active, and
 * Clip reads the current state name on animator layer 0.
 */
using System.Linq;
using Core.Utils;
using UnityEngine;
using Xunit;

public class FishingTests : SceneTest
{
    private void WaitForStations()
    {
        while (!Scene.Stations.All(s => s.IsActive))
        {
            Frame();
        }
    }

    private string Clip(Fisherman fisherman)
    {
        return fisherman.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).name;
    }

    [Fact]
    public void Boat_TakesItsCrewOnItsSortingLayerAndSlidesIn()
    {
        // The berth is the boat's parent position; the boat starts 4 units left of it on x.
        Vector3 berth = Scene.Boat.transform.parent.position;

        Assert.Equal(berth.x - 4f, Scene.Boat.transform.position.x);
        Assert.All(Scene.Boat.GetComponentsInChildren<SpriteRenderer>(), r => Assert.Equal("BoatLine2", r.sortingLayerName));
        Assert.Equal(Scene.Fishermen, Scene.Stations.Select(s => s.Fisherman));

        Scene.Wait(1.1f);
        Assert.DoesNotContain(Scene.Stations, s => s.IsActive);
        Assert.Equal("BoatIdle", Scene.Boat.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).name);

        Scene.Wait(1.2f);
        // By 2.3 seconds in total the boat sits exactly on the berth, and every station is active
        // with its feedback position at the berth.
        Assert.Equal(berth, Scene.Boat.transform.position);
        Assert.All(Scene.Stations, s => Assert.True(s.IsActive));
        Assert.All(Scene.Stations, s => Assert.Equal(berth, s.FeedbackPosition));
    }

    [Fact]
    public void Boat_SortingLayerFollowsTheIdTwoBoatsALine()
    {
        Scene.Boat.SetId(3);

        Assert.All(Scene.Boat.GetComponentsInChildren<SpriteRenderer>(), r => Assert.Equal("BoatLine3", r.sortingLayerName));
    }

    [Fact]
    public void Boat_RetireSlidesOutAndCallsBack()
    {
        WaitForStations();
        bool retired = false;

        // The callback must fire between 1.1 and 1.3 seconds after Retire, with the boat back 4
        // units left of the berth.
        Scene.Boat.Retire(() => retired = true);
        Scene.Wait(1.1f);
        Assert.False(retired);
        Scene.Wait(0.2f);

        Assert.True(retired);
        Assert.Equal(Scene.Boat.transform.parent.position.x - 4f, Scene.Boat.transform.position.x);
    }

    [Fact]
    public void Fishermen_EarnIntoTheKittyEverySecondTheirStationIsActive()
    {
        WaitForStations();
        // Three and a half seconds pays only three whole seconds: 19 × 3 = 57.
        Scene.Wait(3.5f);

        // 1 + 2 + 3 + 5 + 8 coins a second at level 0.
        Assert.Equal("57", MonoSingleton<Kitty>.Instance.GetCash().ToString());
        Assert.Contains(Scene.Fishermen, f => Clip(f) == "FishCast" || Clip(f) == "FishPull");
    }

    [Fact]
    public void Fishermen_OnlyThePlayersAnswersATap()
    {
        // Reading Scene loads it, so the tap reaches a loaded scene.
        _ = Scene;

        GameEvents.SendScreenTappedEvent();

        Assert.Equal("FishPull", Clip(Scene.Fishermen[0]));
        // The other fishermen have no current state name after the tap.
        Assert.All(Scene.Fishermen.Skip(1), f => Assert.Null(Clip(f)));
    }

    [Fact]
    public void Fishermen_OnlyTheOneWhoseUpgradeWasBoughtRefreshes()
    {
        Fisherman net = Scene.Fishermen[3];
        int upgraded = 0;
        // The different weights show which handler ran: 1 means only the net fisherman's, while
        // 100 or more would mean fisherman 2 refreshed too.
        Scene.Fishermen[2].Upgraded += () => upgraded += 100;
        net.Upgraded += () => upgraded++;
        SaveDataManager.SetInt("upgrade_level_", UpgradeId.BOAT0_NET.ToString(), 3);
        SaveDataManager.SetInt("upgrade_level_", UpgradeId.BOAT0_CRANE.ToString(), 3);

        GameEvents.SendUpgradePurchasedEvent(UpgradeId.BOAT0_NET);

        Assert.Equal(1, upgraded);
        Assert.Equal("40", net.Profile.earningsPerSecond.ToString());
        Assert.Equal(3, net.Profile.level);
        ParticleSystem particles = net.GetComponentInChildren<ParticleSystem>();
        Assert.False(particles.loop);
        Assert.Equal("3", Scene.Fishermen[2].Profile.earningsPerSecond.ToString());
        Assert.Equal(0, Scene.Fishermen[2].Profile.level);
    }
}
