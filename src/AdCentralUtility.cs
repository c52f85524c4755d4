namespace Sylenex.CascadeAds
{
    public static class AdCentralUtility
    {
        public static string OverrideJsonForOneAdSource(string adSource)
        {
            throw new System.NotImplementedException();
        }
    }
}
