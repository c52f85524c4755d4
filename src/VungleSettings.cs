/*
 * A settings asset with per-platform app IDs for Android, iOS and Windows, loaded on the first
 * access to Instance and cached in a static field.
 */
using UnityEngine;

public class VungleSettings : ScriptableObject
{
	public string androidAppId;

	public string iosAppId;

	public string windowsAppId;

	private static VungleSettings instance = null;

	public static VungleSettings Instance
	{
		get
		{
			if (VungleSettings.instance == null)
			{
				VungleSettings.instance = AdNetworkSettingsHelper.GetResourceInstance<VungleSettings>("_Scripts/Advertising", "Resources", "VungleSettings", "asset");
			}
			return VungleSettings.instance;
		}
	}
}
