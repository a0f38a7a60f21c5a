// Small working replacements for the studio's shared services: the string table, the speaker,
// analytics, the device's back key, big numbers, and a plain stand-in for the ad service.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Core.Localisation
{
    /// <summary>
    /// Strings come from Resources/Strings.json; a missing key reads as itself.
    /// </summary>
    public static class TextManager
    {
        private static Dictionary<string, string> s_strings;

        public static string Get(string key)
        {
            s_strings = s_strings ?? JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("Strings").text);
            return s_strings.TryGetValue(key, out string text) ? text : key;
        }
    }
}

namespace Core.Audio
{
    /// <summary>
    /// The speaker: reports each sound played.
    /// </summary>
    public class AudioManager : Core.Utils.MonoSingleton<AudioManager>
    {
        public void PlayOneShot(string sound)
        {
            Debug.Log("sound: " + sound);
        }
    }
}

namespace Core.Analytics
{
    /// <summary>
    /// The analytics service: reports each event sent.
    /// </summary>
    public static class Dispatcher
    {
        public static void SendEvent(string eventName)
        {
            Debug.Log("analytics: " + eventName);
        }

        public static void SendEvent(string eventName, string key, string value)
        {
            Debug.Log($"analytics: {eventName} {key}={value}");
        }
    }
}

namespace Core.Events
{
    public static class GeneralEvents
    {
        public static event Action SystemBackPressed;

        /// <summary>
        /// The device's back key.
        /// </summary>
        public static void SendSystemBackPressed()
        {
            SystemBackPressed?.Invoke();
        }
    }
}

namespace Core
{
    /// <summary>
    /// Whole numbers of any size; the arithmetic is System.Numerics'.
    /// </summary>
    public struct BigInteger
    {
        private readonly System.Numerics.BigInteger m_value;

        public BigInteger(System.Numerics.BigInteger value) { m_value = value; }

        public static implicit operator BigInteger(long value) { return new BigInteger(value); }
        public static implicit operator BigInteger(ulong value) { return new BigInteger(value); }

        public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.m_value + b.m_value); }
        public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.m_value * b.m_value); }
        public static BigInteger Multiply(BigInteger a, BigInteger b) { return a * b; }
        public static BigInteger Parse(string text) { return new BigInteger(System.Numerics.BigInteger.Parse(text)); }

        public override string ToString() { return m_value.ToString(); }
    }
}

namespace Core.Ads
{
    public static class CrossPromotionLocations
    {
        public const string INTERSTITIAL = "interstitial";
        public const string BOOT_INTERS = "boot_inters";
        public const string BANNER = "banner";
    }

    /// <summary>
    /// A plain stand-in for the ad service: a rewarded video is available while videoAvailable is
    /// set, and a requested one ends FailedNoInternet without the device's network, else Finished.
    /// </summary>
    public class AdsManager : Core.Utils.MonoSingleton<AdsManager>
    {
        public enum VideoResult { Finished, Failed, FailedNoInternet }

        public bool videoAvailable = true;
        public Func<string, bool> CanShowInterstitialAtLocation { get; private set; }

        public void SetCanShowIntersitialAtLocationDelegate(Func<string, bool> canShow)
        {
            CanShowInterstitialAtLocation = canShow;
        }

        public bool CanShowUserRequestedAd(string location)
        {
            return videoAvailable;
        }

        public void ShowUserRequestedAd(Action<VideoResult> callback, string location)
        {
            VideoResult result = Application.internetReachability == NetworkReachability.NotReachable ? VideoResult.FailedNoInternet : VideoResult.Finished;
            Debug.Log($"ad: rewarded video at {location}: {result}");
            callback(result);
        }
    }
}

/// <summary>
/// Cross-promotion set-up: keeps the locations where the studio's own ads may show.
/// </summary>
public static class CrossPromotionInterstitialPopup
{
    public static string[] Locations { get; private set; }

    public static void ConfigureCrossPromotionAds(params string[] locations) { Locations = locations; }
}

public static class CrossPromotionBanner
{
    public static string Location { get; private set; }

    public static void ConfigureCrossPromotionBannerAds(string location) { Location = location; }
}
