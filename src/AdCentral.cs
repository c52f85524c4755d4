/// <summary>
/// The ad cascade: each placement's ad sources are tried in order until one shows.
/// </summary>
public static class AdCentral
{
    public enum JsonSource
    {
        Override
    }

    public static int IndexOfAdPlacement(string placementName)
    {
        throw new System.NotImplementedException();
    }

    public static void LoadJsonAdSlots(JsonSource source, string json)
    {
        throw new System.NotImplementedException();
    }

    public static void ShowAd(string placementName)
    {
        throw new System.NotImplementedException();
    }
}
