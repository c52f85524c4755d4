/*
 * Shows an AppLovin interstitial or rewarded ad if one is ready. Otherwise it starts a load and
 * returns false, so a later call can succeed. Both methods log the static plugin from
 * AppLovinAdNetwork, not their argument.
 */
using UnityEngine;

public static class AppLovinManager
{
    public static bool playAd(AppLovin appLovin)
    {
        Debug.Log("Applovin conection:" + AppLovinAdNetwork.myApplovin);
        // A missing preload is not waited on. The call returns false at once after requesting one,
        // and the caller decides whether to try again.
        if (!appLovin.hasPreloadedInterstitial())
        {
            appLovin.preloadInterstitial();
            Debug.Log("-------------------------Preload AppLovin Interstitial.");
            Debug.LogFormat("<color=red>AppLovin preloading</color>");
            return false;
        }
        else
        {
            // An ad is currently loaded, so we can show it now.
            appLovin.showInterstitial(null);
            Debug.Log("-------------------------Show AppLovin Interstitial.");
            Debug.LogFormat("<color=blue>AppLovin Showed</color>");
            return true;
        }
    }
    public static bool playRewardedAd(AppLovin appLovin)
    {
        Debug.Log("Applovin conection:" + AppLovinAdNetwork.myApplovin);
        // This works like playAd but uses the incentivized ad's ready check and load call.
        if (!appLovin.isIncentInterstitialReady())
        {
            appLovin.loadIncentInterstitial();
            Debug.Log("-------------------------Preload AppLovin Rewarded.");
            Debug.LogFormat("<color=red>AppLovin preloading</color>");
            return false;
        }
        else
        {
            // An ad is currently loaded, so we can show it now.
            appLovin.showIncentInterstitial(null);
            Debug.Log("-------------------------Show AppLovin Rewarded.");
            Debug.LogFormat("<color=blue>AppLovin Showed</color>");
            return true;
        }
    }
}
