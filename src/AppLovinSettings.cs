using UnityEngine;

public class AppLovinSettings : ScriptableObject
{
    public string SDKKey;

    /// <summary>
    /// One zone id per placement, in the order of AdCentral's slots.
    /// </summary>
    public string[] zoneID;

    private static AppLovinSettings instance = null;

    /// <summary>
    /// The asset is fetched once and reused afterwards.
    /// </summary>
    public static AppLovinSettings Instance
    {
        get
        {
            if (AppLovinSettings.instance == null)
            {
                AppLovinSettings.instance = AdNetworkSettingsHelper.GetResourceInstance<AppLovinSettings>("_Scripts/Advertising", "Resources", "AppLovinSettings", "asset");
            }
            return AppLovinSettings.instance;
        }
    }
}
