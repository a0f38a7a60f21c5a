/*
 * Shows this icon only while a double-speed limited offer runs. Awake hides it and subscribes to
 * the offer start and finish events, which switch it on and off and ignore other offer types. The
 * handlers are removed only in OnDestroy, so hiding the object does not unsubscribe them.
 */
using UI.Popups;
using UnityEngine;


public class DoubleSpeedOfferIcon : MonoBehaviour
{
	private void Awake()
	{
		this.gameObject.SetActive(false);
		GameEvents.LimitedOfferStarted += GameEvents_LimitedOfferStarted;
		GameEvents.LimitedOfferFinished += GameEvents_LimitedOfferFinished;

	}

	private void OnDestroy()
	{
		GameEvents.LimitedOfferStarted -= GameEvents_LimitedOfferStarted;
		GameEvents.LimitedOfferFinished -= GameEvents_LimitedOfferFinished;
	}

	private void GameEvents_LimitedOfferFinished(FlyingSpecialOffer.OfferType offer)
	{
		if (offer == FlyingSpecialOffer.OfferType.DOUBLE_SPEED)
		{
			gameObject.SetActive(false);
		}
	}

	private void GameEvents_LimitedOfferStarted(FlyingSpecialOffer.OfferType offer)
	{
		if (offer == FlyingSpecialOffer.OfferType.DOUBLE_SPEED)
		{
			gameObject.SetActive(true);
		}
	}
}
