using System;
using Core.Utils;
using UnityEngine;

namespace UI.Popups
{
    /// <summary>
    /// The special offers that fly across the screen for a limited time.
    /// </summary>
    public class FlyingSpecialOffer
    {
        public enum OfferType { DOUBLE_SPEED, DOUBLE_VALUE, FREE_COINS }
    }

    /// <summary>
    /// The offline-earnings popup.
    /// </summary>
    public class PopupWhileAway : PopupBase
    {
        private const string TIME_BANK = "time_bank";

        /// <summary>
        /// Pays what every upgrade earns at its current level over the banked time (kept in
        /// milliseconds), shows the popup and empties the bank.
        /// </summary>
        public static void Check()
        {
            long bankedMilliseconds = SaveDataManager.GetLong(TIME_BANK, 0);
            if (bankedMilliseconds <= 0)
            {
                return;
            }

            Core.BigInteger perSecond = 0L;
            foreach (UpgradeId id in Enum.GetValues<UpgradeId>())
            {
                perSecond += MonoSingleton<UpgradesManager>.Instance.GetEarningsPerSecond(id, -1);
            }
            Core.BigInteger earnings = perSecond * (bankedMilliseconds / 1000);

            SaveDataManager.SetLong(TIME_BANK, 0);
            ShowPopup<PopupWhileAway>("Prefabs/PopUps/PopUpWhileAway");
            Debug.Log($"while away: {bankedMilliseconds / 1000} s earned {earnings} coins");
            MonoSingleton<Kitty>.Instance.AddToCash(earnings, 0f);
        }
    }
}
