/*
 * Preloads one AdMob interstitial and one rewarded video at startup, using ad unit ids from
 * AdmobSettings. PlayAd turns a placement name into a zone id through AdCentral and the settings
 * zoneID array. It rejects unknown placements, then dispatches to the interstitial or rewarded
 * path. Each path shows only an ad that has finished loading. Right after a show, it starts
 * loading the next ad, so the two static ad objects are reused for the whole session.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public static class AdmobAdNetwork
{
    private static AdmobSettings settings;
    private static InterstitialAd interstitial;
    private static RewardBasedVideoAd rewarded;
    private static AdRequest requestInterstitial;
    private static AdRequest requestRewarded;

    /// <summary>
    /// With no argument this runs after the first scene loads; any PlayAd call made earlier finds
    /// interstitial and settings still null.
    /// </summary>
    [RuntimeInitializeOnLoadMethod()]
    static void Initialize()
    {
        settings = AdmobSettings.Instance;
        
        interstitial = new InterstitialAd(settings.interstitialAd);
        requestInterstitial = new AdRequest.Builder().Build();
        interstitial.LoadAd(requestInterstitial);
        
        rewarded = RewardBasedVideoAd.Instance;
        requestRewarded = new AdRequest.Builder().Build();
        rewarded.LoadAd(requestRewarded, settings.rewardedAd);

    }

     
    /// <summary>
    /// The zone id only decides whether the placement is known. The ad that plays is whichever one
    /// was preloaded for the chosen type.
    /// </summary>
    public static bool PlayAd(string placementName, bool isIncentivized)
    {
        int placementIndex = AdCentral.IndexOfAdPlacement(placementName);
        string zoneID = GetZoneID(placementIndex);

        if (zoneID == null)
        {
            Debug.LogErrorFormat("Unknown ad placement \"{0}\"; Unity Ads doesn't know what to show.", placementName);
            return false;
        }

        if (isIncentivized)
        {
            return PlayRewardedAd(zoneID);
        }
        else
        {
            return PlayNormalAd(zoneID);
        }
    }

    public static bool PlayNormalAd(string zoneID)
    {
        Debug.LogFormat("AdNetwork called: <color=blue>interstitial</color>,<color=red>AdMob</color>");
        // When nothing is loaded, it returns false and issues no new request, so readiness depends
        // on a load started earlier in Initialize or after the last show.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            Debug.LogFormat("<color=green>AdMob Ad played</color>");
            // A fresh request is built for each load, so the next interstitial starts loading as
            // soon as this one is shown.
            requestInterstitial = new AdRequest.Builder().Build();
            interstitial.LoadAd(requestInterstitial);
            return true;
        }
        else
        {
            Debug.LogFormat("<color=red>AdMob Ad Fail</color>");
            return false;
        }
    }
    public static bool PlayRewardedAd(string zoneID)
    {
        Debug.LogFormat("AdNetwork called: <color=blue>rewarded</color>,<color=red>AdMob</color>");
        if (rewarded == null)
        {
            Debug.LogFormat("<color=red>AdMob rewarded Ad placement NULL</color>");
            return false;
        }
        else if (rewarded.IsLoaded())
        {
            rewarded.Show();
            Debug.LogFormat("<color=green>AdMob rewarded Ad played</color>");
            requestRewarded = new AdRequest.Builder().Build();
            // The rewarded singleton is reloaded with the same ad unit id from settings, so it is
            // ready for the next incentivized call.
            rewarded.LoadAd(requestRewarded, settings.rewardedAd);
            return true;
        }
        else
        {
            Debug.LogFormat("<color=red>AdMob Ad Fail</color>");
            return false;
        }
    } 

    public static string GetZoneID(int index)
    {
        AdmobSettings settingsAsset = AdmobSettings.Instance;
        // A negative index, such as -1, or an index at or past the array length returns null.
        // PlayAd treats that as an unknown placement.
        if (index < 0 || index >= settingsAsset.zoneID.Length)
        {
            return null;
        }
        return settingsAsset.zoneID[index];
    }
}
