using LitJson;
using LitJson.Extensions;

namespace Sylenex.CascadeAds
{
    public static class AdCentralUtility
    {
        /// <summary>
        /// The JSON of every current placement with the given ad source alone, in the form that
        /// AdCentral.LoadJsonAdSlots reads.
        /// </summary>
        public static string OverrideJsonForOneAdSource(string adSource)
        {
            JsonWriter writer = new JsonWriter();
            writer.WriteArrayStart();
            foreach (AdCentral.AdSlot slot in AdCentral.Slots)
            {
                writer.WriteObjectStart();
                writer.WriteProperty("placement", slot.placement);
                writer.WriteProperty("incentivized", slot.incentivized);
                writer.WritePropertyName("sources");
                writer.WriteArrayStart();
                writer.Write(adSource);
                writer.WriteArrayEnd();
                writer.WriteObjectEnd();
            }
            writer.WriteArrayEnd();
            return writer.ToString();
        }
    }
}
