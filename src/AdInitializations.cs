/*
 * Loads twelve ad network credential strings from PlayerPrefs when the scene starts. It then
 * compares a saved play count with an inspector threshold before three inspector flags are
 * checked. The credential fields are private and not serialized, so PlayerPrefs is their only
 * source of values. Nothing else in the shown code reads these fields.
 */
using UnityEngine;

/////\\\\\
/// USE THIS SCRIPT TO TEST NEW AD NETWORKS POSITIONED INTO A SCENE
/////\\\\\
public class AdInitializations : MonoBehaviour
{
    /// <summary>
    /// Each credential keeps whatever value it had before Start, and that value is used only as the
    /// fallback for its PlayerPrefs key.
    /// </summary>
    private string ChartDroidId; //app id
    private string ChartDroidSignature; // app signature
    private string ChartAppleId;
    private string ChartAppleSignature;

    private string VungleDroidId;
    private string VungleAppleId;

    private string TapDroidAppId;
    private string TapDroidAppSecret;
    private string TapDroidCurrency;

    private string TapAppleAppId;
    private string TapAppleAppSecret;
    private string TapAppleCurrency;

    public bool ShowInterstitial;
    public bool ShowMoreGames;
    public bool ShowVungleVideo;

    //Set the number of times the game must be loaded before sellevent acrive
    public int NumGameLaunchesBeforeAdsShown;

    // Use this for initialization
    void Start()
    {
        // The current field value is passed as the default, so a key that is absent leaves the
        // field as it was.
        ChartDroidId = PlayerPrefs.GetString("ChartDroidId", ChartDroidId);
        ChartDroidSignature = PlayerPrefs.GetString("ChartDroidSignature", ChartDroidSignature);
        ChartAppleId = PlayerPrefs.GetString("ChartAppleId", ChartAppleId);
        ChartAppleSignature = PlayerPrefs.GetString("ChartAppleSignature", ChartAppleSignature);
        VungleDroidId = PlayerPrefs.GetString("VungleDroidId", VungleDroidId);
        VungleAppleId = PlayerPrefs.GetString("VungleAppleId", VungleAppleId);
        TapDroidAppId = PlayerPrefs.GetString("TapDroidAppId", TapDroidAppId);
        TapDroidAppSecret = PlayerPrefs.GetString("TapDroidAppSecret", TapDroidAppSecret);
        TapDroidCurrency = PlayerPrefs.GetString("TapDroidCurrency", TapDroidCurrency);
        TapAppleAppId = PlayerPrefs.GetString("TapAppleAppId", TapAppleAppId);
        TapAppleAppSecret = PlayerPrefs.GetString("TapAppleAppSecret", TapAppleAppSecret);
        TapAppleCurrency = PlayerPrefs.GetString("TapAppleCurrency", TapAppleCurrency);

        // GetInt without a default returns 0 for a missing key. A first launch passes only when
        // the threshold is 0; with a threshold of 3 and a stored count of 2, the block is skipped.
        if (PlayerPrefs.GetInt("NumberOfTimesPlayed") >= NumGameLaunchesBeforeAdsShown )
        {
            if (ShowInterstitial == true)
            {
            }
            if (ShowMoreGames == true)
            {
            }
            if (ShowVungleVideo == true)
            {
            }
        }
    }
}
