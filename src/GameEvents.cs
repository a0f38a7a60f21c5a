using System;
using UI.Popups;

public static class GameEvents
{
    public static event Action<UpgradeId> UpgradePurchased;
    public static event Action ScreenTapped;
    public static event Action<FlyingSpecialOffer.OfferType> LimitedOfferStarted;
    public static event Action<FlyingSpecialOffer.OfferType> LimitedOfferFinished;

    public static void SendUpgradePurchasedEvent(UpgradeId id)
    {
        UpgradePurchased?.Invoke(id);
    }

    public static void SendScreenTappedEvent()
    {
        ScreenTapped?.Invoke();
    }

    public static void SendLimitedOfferStartedEvent(FlyingSpecialOffer.OfferType offer)
    {
        LimitedOfferStarted?.Invoke(offer);
    }

    public static void SendLimitedOfferFinishedEvent(FlyingSpecialOffer.OfferType offer)
    {
        LimitedOfferFinished?.Invoke(offer);
    }
}
