using System;
using System.Linq;
using Core.Utils;
using IdleFishingServerObjects;
using UnityEngine;

/// <summary>
/// One upgrade per fisherman's station on each of the five boats, then the tap and the boosts.
/// </summary>
public enum UpgradeId
{
    BOAT0_SPOT0, BOAT0_SPOT1, BOAT0_CRANE, BOAT0_NET, BOAT0_PLUNGE,
    BOAT1_SPOT0, BOAT1_SPOT1, BOAT1_CRANE, BOAT1_NET, BOAT1_PLUNGE,
    BOAT2_SPOT0, BOAT2_SPOT1, BOAT2_CRANE, BOAT2_NET, BOAT2_PLUNGE,
    BOAT3_SPOT0, BOAT3_SPOT1, BOAT3_CRANE, BOAT3_NET, BOAT3_PLUNGE,
    BOAT4_SPOT0, BOAT4_SPOT1, BOAT4_CRANE, BOAT4_NET, BOAT4_PLUNGE,
    TAP, AUTOTAP, DOUBLE_SPEED, DOUBLE_VALUE, GRENADE, NUKE, TRAWLER
}

public class UpgradeScriptable : ScriptableObject
{
    public UpgradeId upgradeId;
}

/// <summary>
/// An upgrade's settings from the server next to its client-side data.
/// </summary>
public class UpgradeData
{
    public IdleFishingGameSettings.UpgradeSettings serverData;
    public UpgradeScriptable scriptableData;
}

/// <summary>
/// Upgrade levels are kept in saved data under "upgrade_level_" and the upgrade's name; earnings
/// per second come from each upgrade's level table in the settings.
/// </summary>
public class UpgradesManager : MonoSingleton<UpgradesManager>
{
    private const string LEVEL_PREFIX = "upgrade_level_";

    public UpgradeData GetUpgradeData(UpgradeId id)
    {
        IdleFishingGameSettings settings = IdleFishingGameSettingsManager.Instance.GetGameSettings();
        IdleFishingGameSettings.UpgradeSettings serverData = settings.upgradeSettings.FirstOrDefault(u => u.upgradeId == id)
            ?? new IdleFishingGameSettings.UpgradeSettings { upgradeId = id };
        return new UpgradeData { serverData = serverData, scriptableData = new UpgradeScriptable { upgradeId = id } };
    }

    public int GetLevel(UpgradeId id)
    {
        return SaveDataManager.GetInt(LEVEL_PREFIX, id.ToString(), 0);
    }

    /// <summary>
    /// A level of -1 means the current one; a level past the table earns what its top level does,
    /// and an upgrade without a table earns nothing.
    /// </summary>
    public Core.BigInteger GetEarningsPerSecond(UpgradeId id, int level)
    {
        long[] levels = GetUpgradeData(id).serverData.upgradeLevels;
        if (levels == null || levels.Length == 0)
        {
            return 0L;
        }
        if (level == -1)
        {
            level = GetLevel(id);
        }
        return levels[Math.Min(level, levels.Length - 1)];
    }
}
