/*
 * Loads and shows AdColony interstitial ads and turns a granted reward into the coin popup. Awake
 * configures the SDK for one zone, requests the first ad and hooks the SDK events. Those handlers
 * keep Ad and AdColonyAvailable in step. Whenever an ad is used up, fails or expires, they
 * schedule a new request two minutes later. A successful reward is passed through the
 * "AdColonyRewarded" PlayerPrefs flag, which Update polls to call ForVideoAd.VideoRewarded on the
 * next frame.
 */
using AdColony;
using UnityEngine.Events;
using UnityEngine;

public class adcolonyadrequest : MonoBehaviour
{
    #region adcolony
    /// <summary>
    /// Holds the loaded ad between OnRequestInterstitial and its use; PlayAd does nothing while it
    /// is null.
    /// </summary>
    InterstitialAd Ad = null;
    private static string AppID;
    private static string ZoneID;
    public static bool AdColonyAvailable = false;
    GameObject[] VideoAd;
    ForVideoAd ForAd;
    #endregion

    private void Awake()
    {
        // Clears any reward flag left from an earlier session so it cannot open the reward popup
        // at start.
        PlayerPrefs.SetInt("AdColonyRewarded", 0);
        AppID = "ADCOLONY_APP_ID";
        ZoneID = "ADCOLONY_ZONE_ID";
        ConfigureAds();
        RegisterForAdsCallbacks();
    }

    #region AdColony

    private void Update()
    {
        if(PlayerPrefs.GetInt("AdColonyRewarded") == 1)
        {
            ForAd = GameObject.Find("ForVideoAd").GetComponent<ForVideoAd>();
            // The flag is cleared before the popup opens so each reward is handled once.
            PlayerPrefs.SetInt("AdColonyRewarded", 0);
            // Without a "Coin" key the reward is consumed and no popup opens.
            if(PlayerPrefs.HasKey("Coin"))
            {
                ForAd.VideoRewarded();
            }
        }
    }


    private void ConfigureAds()
    {
        AppOptions appOptions = new AppOptions();
        string[] zoneID = new string[] { ZoneID };
        Ads.Configure(AppID,appOptions,zoneID);
        RequestAd();
    }

    public void RequestAd()
    {
        AdOptions o = new AdOptions();
        Ads.RequestInterstitialAd(ZoneID, o);
    }

    public void RegisterForAdsCallbacks()
    {
        AdColony.Ads.OnRequestInterstitial += (InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnRequestInterstitial called");
            //Available ad is now in memory
            Ad = ad_;
            AdColonyAvailable = true;
        };

        AdColony.Ads.OnRequestInterstitialFailedWithZone += (string zoneId) =>
        {
            Debug.Log("AdColony.Ads.OnRequestInterstitialFailedWithZone called, zone: " + zoneId);
            Ad = null;
            AdColonyAvailable = false;

            // Stopping before starting keeps a single pending re-request, restarting its
            // 120-second wait rather than stacking several.
            StopCoroutine("RequestVedioAd");
            StartCoroutine("RequestVedioAd");
        };

        AdColony.Ads.OnOpened += (InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnOpened called");
            AdColonyAvailable = false;
            StopCoroutine("RequestVedioAd");
            StartCoroutine("RequestVedioAd");
        };

        AdColony.Ads.OnExpiring += (InterstitialAd ad_) =>
        {
            Debug.Log("AdColony.Ads.OnExpiring called");
            //This ad object has expired from memory, and should no longer be touched.
            //We need to ask AdColony for a new ad, to be able to show a new ad.
            Ad = null;
            AdColonyAvailable = false;
            StopCoroutine("RequestVedioAd");
            StartCoroutine("RequestVedioAd");
        };

        AdColony.Ads.OnIAPOpportunity += (InterstitialAd ad_, string iapProductId_, AdsIAPEngagementType engagement_) =>
        {
            Debug.Log("AdColony.Ads.OnIAPOpportunity called");
        };

        AdColony.Ads.OnRewardGranted += (string zoneId, bool success, string name, int amount) =>
        {
            Debug.Log(string.Format("AdColony.Ads.OnRewardGranted called\n\tzoneId: {0}\n\tsuccess: {1}\n\tname: {2}\n\tamount: {3}",
                                    zoneId, success, name, amount));
            if (success)
            {
                // Only sets the flag; the popup work waits for Update.
                PlayerPrefs.SetInt("AdColonyRewarded", 1);
                Ad = null;
                StopCoroutine("RequestVedioAd");
                StartCoroutine("RequestVedioAd");
            }
            else
            {
                Ad = null;
                StopCoroutine("RequestVedioAd");
                StartCoroutine("RequestVedioAd");
            }
        };

        AdColony.Ads.OnCustomMessageReceived += (string type, string message) =>
        {
            Debug.Log(string.Format("AdColony.Ads.OnCustomMessageReceived called\n\ttype: {0}\n\tmessage: {1}",
                                    type, message));
        };
    }

    /// <summary>
    /// Waits 120 seconds and then requests one new interstitial; the handlers above restart it by
    /// name, so the method name must match those strings.
    /// </summary>
    System.Collections.IEnumerator RequestVedioAd()
    {
        yield return new WaitForSeconds(120);
        RequestAd();
    }

    public void PlayAd()
    {
        // AdColonyAvailable is lowered before showing so the same ad is not counted as ready
        // again.
        if (Ad != null)
        {
            AdColonyAvailable = false;
            Ads.ShowAd(Ad);
        }
    }
    #endregion
}
