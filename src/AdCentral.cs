using System;
using System.Linq;
using LitJson;
using UnityEngine;

/// <summary>
/// The ad cascade: each placement's ad sources are tried in order until one shows.
/// </summary>
public static class AdCentral
{
    public enum JsonSource
    {
        Default,
        Override
    }

    /// <summary>
    /// One placement: its name, whether it is a rewarded ad, and the ad sources to try in order.
    /// </summary>
    public class AdSlot
    {
        public string placement;
        public bool incentivized;
        public string[] sources;
    }

    private static AdSlot[] slots = new AdSlot[0];

    public static AdSlot[] Slots
    {
        get { return slots; }
    }

    /// <summary>
    /// The placement's index in the slots, which is also its index into each network's zoneID; -1
    /// when no slot names it.
    /// </summary>
    public static int IndexOfAdPlacement(string placementName)
    {
        return Array.FindIndex(slots, slot => slot.placement == placementName);
    }

    /// <summary>
    /// Replaces every slot with those of the JSON: an array of {placement, incentivized, sources}.
    /// </summary>
    public static void LoadJsonAdSlots(JsonSource source, string json)
    {
        slots = JsonMapper.ToObject<AdSlot[]>(json);
        Debug.LogFormat("Ad slots loaded ({0}): {1}", source, string.Join(", ", slots.Select(slot => slot.placement + " [" + string.Join(", ", slot.sources) + "]")));
    }

    public static void ShowAd(string placementName)
    {
        int index = IndexOfAdPlacement(placementName);
        if (index < 0)
        {
            Debug.LogErrorFormat("Unknown ad placement \"{0}\"; no ad slot names it.", placementName);
            return;
        }
        AdSlot slot = slots[index];
        foreach (string source in slot.sources)
        {
            if (PlayAd(source, placementName, slot.incentivized))
            {
                Debug.LogFormat("Ad \"{0}\" shown by {1}", placementName, source);
                return;
            }
        }
        Debug.LogFormat("No ad source could show \"{0}\"", placementName);
    }

    private static bool PlayAd(string source, string placementName, bool isIncentivized)
    {
        switch (source)
        {
            case "AdMob":
                return AdmobAdNetwork.PlayAd(placementName, isIncentivized);
            case "AppLovin":
                return AppLovinAdNetwork.PlayAd(placementName, isIncentivized);
            default:
                Debug.LogWarning("Unknown ad source \"" + source + "\"");
                return false;
        }
    }
}
