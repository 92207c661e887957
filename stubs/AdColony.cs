// Stand-in for the AdColony ad SDK: no ad network is reached. An interstitial request fills on
// the next frame (OnRequestInterstitial); ShowAd raises OnOpened, then OnRewardGranted for the
// ad's zone as a completed view.
using System;
using UnityEngine;

namespace AdColony
{
    public class AppOptions { }
    public class AdOptions { }
    public enum AdsIAPEngagementType { }

    public class InterstitialAd
    {
        public string ZoneId;
    }

    // The SDK raises these for events that never happen here: no request fails, no ad expires.
#pragma warning disable CS0067
    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial, OnOpened, OnExpiring;
        public static event Action<string> OnRequestInterstitialFailedWithZone;
        public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
        public static event Action<string, bool, string, int> OnRewardGranted;
        public static event Action<string, string> OnCustomMessageReceived;

#pragma warning restore CS0067

        public static void Configure(string appId, AppOptions options, string[] zoneIds) { }

        public static void RequestInterstitialAd(string zoneId, AdOptions options) =>
            Engine.Defer(() => OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId }));

        public static void ShowAd(InterstitialAd ad)
        {
            Engine.Print("rewarded video ad played (stand-in)");
            Engine.Defer(() =>
            {
                OnOpened?.Invoke(ad);
                OnRewardGranted?.Invoke(ad.ZoneId, true, "coins", 1);
            });
        }
    }
}

/// <summary>Stand-in for the interstitial ad service: showing one only says so.</summary>
public class ad_Interstial : MonoBehaviour
{
    public void ShowInterstitial() => Engine.Print("interstitial ad shown (stand-in)");
}
