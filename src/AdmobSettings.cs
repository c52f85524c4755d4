using UnityEngine;

public class AdmobSettings : ScriptableObject
{
    public string interstitialAd;

    public string rewardedAd;

    public string[] zoneID;

    public static AdmobSettings Instance
    {
        get { throw new System.NotImplementedException(); }
    }
}
