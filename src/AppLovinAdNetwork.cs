/*
 * Initializes the AppLovin plugin once at startup when a key is present in AppLovinSettings, then
 * preloads both a normal and an incentivized interstitial. PlayAd validates the placement name
 * against the settings zoneID array and refuses to play when the plugin was never created.
 * Otherwise it hands the shared plugin to AppLovinManager, which shows or reloads the ad.
 */
using UnityEngine;

public static class AppLovinAdNetwork
{
    public static AppLovin myApplovin;    
    /// <summary>
    /// Initialize reads the key from AppLovinSettings, not from this field.
    /// </summary>
    public static string SDKKey = "YOUR_APPLOVIN_SDK_KEY";

    [RuntimeInitializeOnLoadMethod()]
    static void Initialize()
    {
        AppLovinSettings settingsAsset = AppLovinSettings.Instance;

        // Only an exactly empty key skips setup; that leaves myApplovin null, so PlayAd then
        // returns false.
        if (settingsAsset.SDKKey == string.Empty)
        {
            Debug.LogWarning("Please input AppLovin SDK key to the ApplovinLoader gameobject.");
        }
        else
        {
            Debug.LogFormat("<Color=Blue>Initializing AppLovin</color>");
            myApplovin = AppLovin.getDefaultPlugin();
            myApplovin.setSdkKey(settingsAsset.SDKKey);            
            myApplovin.initializeSdk();
            // Both ad types start loading here, so the first play call can succeed without waiting
            // for its own load.
            myApplovin.preloadInterstitial();
            myApplovin.loadIncentInterstitial();
        }
    }

    public static bool PlayAd(string placementName, bool isIncentivized)
    {
        int placementIndex = AdCentral.IndexOfAdPlacement(placementName);
        string zoneID = GetZoneID(placementIndex);

        if (zoneID == null)
        {
            Debug.LogErrorFormat("Unknown ad placement \"{0}\"; AppLovin Ads doesn't know what to show.", placementName);
            return false;
        }

        // This guards the case where Initialize found no key and never created the plugin.
        if (myApplovin == null)
        {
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
        Debug.LogFormat("AdNetwork called: <color=blue>interstitial</color>,<color=red>AppLovin</color>");
        // The zone id is not passed on; AppLovinManager plays whatever interstitial the plugin has
        // preloaded.
        return AppLovinManager.playAd(myApplovin);
    }

    public static bool PlayRewardedAd(string zoneID)
    {
        Debug.LogFormat("AdNetwork called: <color=blue>Rewarded</color>,<color=red>AppLovin</color>");
        return AppLovinManager.playRewardedAd(myApplovin);
    }

    public static string GetZoneID(int index)
    {
        AppLovinSettings settingsAsset = AppLovinSettings.Instance;
        if (index < 0 || index >= settingsAsset.zoneID.Length)
        {
            return null;
        }
        return settingsAsset.zoneID[index];
    }
}
