using Core.Utils;
using IdleFishingServerObjects;
using UnityEngine;

namespace IdleFishingServerObjects
{
    /// <summary>
    /// The game's settings as the game server sends them.
    /// </summary>
    public class IdleFishingGameSettings
    {
        public IAPProducts iapProducts;
        public GameplaySettings gameplaySettings;
        public UpgradeSettings[] upgradeSettings;

        public class IAPProducts
        {
            public string noAdsProductID;
            public string piggyBankProductID;
            public string multiplierX2;
            public string multiplierX4;
            public string multiplierX8;
            public string subscription;
        }

        public class GameplaySettings
        {
            public BoostSettings boostSettings;
        }

        public class BoostSettings
        {
            public BaseSetting autoTap;
            public BaseSetting doubleSpeed;
            public BaseSetting doubleValue;
            public BaseSetting grenade;
            public BaseSetting nuke;
            public BaseSetting trawler;

            public class BaseSetting
            {
                public long duration;
                public long cooldown;
                public long earningTime;
                public long reduceTime;
                public int order;
            }
        }

        /// <summary>
        /// An upgrade's earnings per second at each level, from level 0.
        /// </summary>
        public class UpgradeSettings
        {
            public UpgradeId upgradeId;
            public long[] upgradeLevels;
        }
    }
}

/// <summary>
/// The game server is not rebuilt: its settings ship in Resources/GameSettings.json.
/// </summary>
public class IdleFishingGameSettingsManager : MonoSingleton<IdleFishingGameSettingsManager>
{
    private IdleFishingGameSettings m_settings;

    public IdleFishingGameSettings GetGameSettings()
    {
        return m_settings = m_settings ?? JsonUtility.FromJson<IdleFishingGameSettings>(Resources.Load<TextAsset>("GameSettings").text);
    }
}
