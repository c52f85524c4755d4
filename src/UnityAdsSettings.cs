/*
 * A settings asset with an app ID, five ad strings and a test-ads flag. It is loaded through
 * AdNetworkSettingsHelper on the first access to Instance and cached statically.
 */
using UnityEngine;

public class UnityAdsSettings : ScriptableObject
{
	public string AppID;

	public string Ad1Launch;

	public string Ad2FreeGame;

	public string Ad3MoreGame;

	public string Ad4Trailers;

	public string Ad5Death;

	public bool ShowTestAds;

	private static UnityAdsSettings instance = null;

	public static UnityAdsSettings Instance
	{
		get
		{
			if (UnityAdsSettings.instance == null)
			{
				UnityAdsSettings.instance = AdNetworkSettingsHelper.GetResourceInstance<UnityAdsSettings>("_Scripts/Advertising", "Resources", "UnityAdsSettings", "asset");
			}
			return UnityAdsSettings.instance;
		}
	}
}
