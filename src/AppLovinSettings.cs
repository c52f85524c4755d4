using UnityEngine;

public class AppLovinSettings : ScriptableObject
{
    public string SDKKey;

    public string[] zoneID;

    public static AppLovinSettings Instance
    {
        get { throw new System.NotImplementedException(); }
    }
}
