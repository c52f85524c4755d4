using UnityEngine;

public class AdmobSettings : ScriptableObject
{
    public string interstitialAd;

    public string rewardedAd;

    /// <summary>
    /// One ad unit id per placement, in the order of AdCentral's slots.
    /// </summary>
    public string[] zoneID;

    private static AdmobSettings instance = null;

    /// <summary>
    /// The asset is fetched once and reused afterwards.
    /// </summary>
    public static AdmobSettings Instance
    {
        get
        {
            if (AdmobSettings.instance == null)
            {
                AdmobSettings.instance = AdNetworkSettingsHelper.GetResourceInstance<AdmobSettings>("_Scripts/Advertising", "Resources", "AdmobSettings", "asset");
            }
            return AdmobSettings.instance;
        }
    }
}
