// Stand-in for the AppLovin plugin: no ad service is reached. A preload is ready at once; a show
// logs what it showed and needs a new preload.
using UnityEngine;

public class AppLovin
{
    internal static AppLovin plugin;
    private string sdkKey;
    private bool interstitialReady;
    private bool incentReady;

    public static AppLovin getDefaultPlugin()
    {
        return plugin ?? (plugin = new AppLovin());
    }

    public void setSdkKey(string key)
    {
        sdkKey = key;
    }

    public void initializeSdk()
    {
        Debug.Log("[AppLovin] initialized with key " + sdkKey);
    }

    public void preloadInterstitial()
    {
        interstitialReady = true;
    }

    public bool hasPreloadedInterstitial()
    {
        return interstitialReady;
    }

    public void showInterstitial(string placement)
    {
        if (interstitialReady)
        {
            interstitialReady = false;
            Debug.Log("[AppLovin] interstitial shown");
        }
    }

    public void loadIncentInterstitial()
    {
        incentReady = true;
    }

    public bool isIncentInterstitialReady()
    {
        return incentReady;
    }

    public void showIncentInterstitial(string placement)
    {
        if (incentReady)
        {
            incentReady = false;
            Debug.Log("[AppLovin] rewarded interstitial shown");
        }
    }
}
