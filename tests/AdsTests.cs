/*
 * xUnit tests that run the ad test scene through Host.Run, given frame counts and button clicks.
 * They check the ad networks, the AdCentral placement cascade, the slot loader, the tester's
 * layout and the settings assets, mostly through what the code logs. The constructor subscribes
 * Keep to Application.logMessageReceived and Dispose unsubscribes it, so each test instance
 * collects only the messages raised while it lives. Each message is stored as its LogType, a
 * colon, a space and the text, which is why assertions compare exact strings such as "Error: …".
 * Several tests change static state, such as a slot override, a network's private field or the
 * AppLovin SDK key, before running or using the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnitSpligForce;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : IDisposable
{
    private readonly List<string> log = new List<string>();

    public AdsTests()
    {
        Application.logMessageReceived += Keep;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Keep;
    }

    private void Keep(string text, string stackTrace, LogType type)
    {
        log.Add(type + ": " + text);
    }

    /// <summary>
    /// Runs two frames so the scene has started, then drops its start-up messages, so counts such
    /// as the 2 interstitials below include only the test's own plays.
    /// </summary>
    private void Ready()
    {
        Host.Run("AdTestScene", "frames 2");
        log.Clear();
    }

    [Fact]
    public void AdmobShowsInterstitialOrRewardedAndRequestsTheNext()
    {
        Ready();
        Assert.True(AdmobAdNetwork.PlayAd("Ad1Launch", false));
        // A second interstitial straight after the first still succeeds, and the log must show
        // exactly two "interstitial shown" lines, one per call.
        Assert.True(AdmobAdNetwork.PlayAd("Ad1Launch", false));
        Assert.True(AdmobAdNetwork.PlayAd("Ad5Death", true));
        Assert.Equal(2, log.Count(l => l == "Log: [AdMob] interstitial shown: example-admob-interstitial"));
        Assert.Contains("Log: [AdMob] rewarded video shown: example-admob-rewarded", log);
    }

    [Fact]
    public void AppLovinShowsWhatIsReadyElseStartsALoadAndGivesFalse()
    {
        Ready();
        Assert.True(AppLovinAdNetwork.PlayAd("Ad1Launch", false));
        // Expected trace: the first call shows the loaded ad; the second finds none, starts a load
        // and gives false; the third succeeds, though no frame is run between the calls.
        Assert.False(AppLovinAdNetwork.PlayAd("Ad1Launch", false));
        Assert.True(AppLovinAdNetwork.PlayAd("Ad1Launch", false));
        Assert.True(AppLovinAdNetwork.PlayAd("Ad5Death", true));
        Assert.Equal(2, log.Count(l => l == "Log: [AppLovin] interstitial shown"));
        Assert.Contains("Log: [AppLovin] rewarded interstitial shown", log);
    }

    [Fact]
    public void CascadeShowsThroughTheFirstSourceAndReportsAnUnknownPlacement()
    {
        // Each "click" string presses the named button in order after the two frames.
        Host.Run("AdTestScene", "frames 2", "click Play Ad1Launch", "click Play Ad9Unknown");
        Assert.Contains("Log: Ad \"Ad1Launch\" shown by AdMob", log);
        Assert.Contains("Error: Unknown ad placement \"Ad9Unknown\"; no ad slot names it.", log);
        // Logged exceptions arrive with LogType Exception, so this checks that the unknown
        // placement only logs an error and throws nothing.
        Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
        // Ad5Death is the fifth of the five default placements (see the loader test), hence index
        // 4; an unknown name gives -1.
        Assert.Equal(4, AdCentral.IndexOfAdPlacement("Ad5Death"));
        Assert.Equal(-1, AdCentral.IndexOfAdPlacement("Ad9Unknown"));
    }

    [Fact]
    public void CascadeSkipsUnknownSourcesAndFallsThroughToTheNextWhenOneCannotShow()
    {
        Ready();
        // Override with one slot whose first source is unknown. First ShowAd: "Vungle" is warned
        // about and skipped, and AppLovin shows. Second ShowAd: AppLovin has nothing loaded, as in
        // the AppLovin test, so the cascade falls through to AdMob.
        AdCentral.LoadJsonAdSlots(AdCentral.JsonSource.Override, "[{\"placement\":\"Ad2FreeGame\",\"incentivized\":false,\"sources\":[\"Vungle\",\"AppLovin\",\"AdMob\"]}]");
        AdCentral.ShowAd("Ad2FreeGame");
        AdCentral.ShowAd("Ad2FreeGame");
        Assert.Contains("Warning: Unknown ad source \"Vungle\"", log);
        Assert.Equal(new[] { "Log: Ad \"Ad2FreeGame\" shown by AppLovin", "Log: Ad \"Ad2FreeGame\" shown by AdMob" }, log.Where(l => l.Contains("shown by")));
    }

    [Fact]
    public void LoaderLoadsTheDefaultSlotsAFrameAfterStartUnlessStopped()
    {
        // Emptying the slots first shows the loader's effect: after one frame Ad1Launch is still
        // unknown; the defaults appear only after a further frame.
        AdCentral.LoadJsonAdSlots(AdCentral.JsonSource.Override, "[]");
        Host.Run("AdTestScene", "frames 1");
        Assert.Equal(-1, AdCentral.IndexOfAdPlacement("Ad1Launch"));
        Engine.RunFrames(1);
        Assert.Equal(new[] { "Ad1Launch", "Ad2FreeGame", "Ad3MoreGame", "Ad4Trailers", "Ad5Death" }, AdCentral.Slots.Select(s => s.placement));
        Assert.Equal(new[] { "AdMob", "AppLovin" }, AdCentral.Slots[4].sources);
        Assert.True(AdCentral.Slots[4].incentivized);

        // Same start, but stopAll is called within the first frame's wait, so even three more
        // frames leave the slots empty.
        AdCentral.LoadJsonAdSlots(AdCentral.JsonSource.Override, "[]");
        Host.Run("AdTestScene", "frames 1");
        UnityEngine.Object.FindObjectOfType<LoadMonetizationSettings>().stopAll();
        Engine.RunFrames(3);
        Assert.Empty(AdCentral.Slots);
    }

    [Fact]
    public void ForcingOneSourceHidesTheLoaderAndKeepsEveryPlacementWithThatSourceAlone()
    {
        // After forcing AppLovin, every one of the five slots lists AppLovin alone, and only
        // Ad5Death stays incentivized. So playing Ad5Death shows AppLovin's rewarded interstitial.
        Host.Run("AdTestScene", "frames 2", "click Force AppLovin", "frames 2", "click Play Ad5Death");
        Assert.False(Host.Find("MonetizationSettings").activeSelf);
        Assert.Equal(5, AdCentral.Slots.Length);
        Assert.All(AdCentral.Slots, s => Assert.Equal(new[] { "AppLovin" }, s.sources));
        Assert.Equal(new[] { false, false, false, false, true }, AdCentral.Slots.Select(s => s.incentivized));
        Assert.Contains("Log: [AppLovin] rewarded interstitial shown", log);
        Assert.Contains("Log: Ad \"Ad5Death\" shown by AppLovin", log);
    }

    [Fact]
    public void TesterTogglesTheLeftColumnAndLaysTheDebuggingRectOut()
    {
        Host.Run("AdTestScene", "frames 2");
        GameObject column = Host.Find("LeftColumn");
        RectTransform debugging = Host.Find("DebuggingRect").GetComponent<RectTransform>();
        Assert.False(column.activeSelf);
        Assert.Equal(new Vector2(0.1f, 0f), debugging.anchorMin);
        Assert.Equal(0f, debugging.offsetMin.x);
        // Each click flips the column's activeSelf, and the debugging rect's anchorMin.x switches
        // between 0.1 (column hidden) and 0.3 (column shown).
        Engine.Click(Host.Find("Toggle Column"));
        Assert.True(column.activeSelf);
        Assert.Equal(new Vector2(0.3f, 0f), debugging.anchorMin);
        Engine.Click(Host.Find("Toggle Column"));
        Assert.False(column.activeSelf);
        Assert.Equal(0.1f, debugging.anchorMin.x);
    }

    [Fact]
    public void AdTesterButtonOpensTheAdTestScene()
    {
        // Builds its own engine rather than using Host, so the scene is reached only through the
        // button. The load requested by LoadAdTestScene takes effect only after a frame runs,
        // hence RunFrames(1) before the checks.
        Engine.Reset();
        Engine.RegisterScene("Blank", () => { });
        Engine.RegisterScene("AdTestScene", AdTestScene.Build);
        Engine.Boot("Blank", typeof(AdTesterButton).Assembly);
        new GameObject("AdTesterButton", typeof(AdTesterButton)).GetComponent<AdTesterButton>().LoadAdTestScene();
        Engine.RunFrames(1);
        Assert.Equal("AdTestScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("AdTester"));
    }

    [Fact]
    public void NetworksGiveFalseForAnUnknownPlacementOrNothingLoaded()
    {
        Ready();
        // Both networks give false for an unknown placement, and each logs its own error text,
        // checked below.
        Assert.False(AdmobAdNetwork.PlayAd("Ad9Unknown", false));
        Assert.False(AppLovinAdNetwork.PlayAd("Ad9Unknown", true));
        Assert.Contains("Error: Unknown ad placement \"Ad9Unknown\"; Unity Ads doesn't know what to show.", log);
        Assert.Contains("Error: Unknown ad placement \"Ad9Unknown\"; AppLovin Ads doesn't know what to show.", log);
        // Puts an InterstitialAd that was never loaded into AdmobAdNetwork's private static field
        // through reflection, so PlayAd must fail and log the red failure text.
        typeof(AdmobAdNetwork).GetField("interstitial", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new InterstitialAd("never-loaded"));
        Assert.False(AdmobAdNetwork.PlayAd("Ad1Launch", false));
        Assert.Contains("Log: <color=red>AdMob Ad Fail</color>", log);
        // With an empty SDK key AppLovin is never set up and shows nothing.
        string key = AppLovinSettings.Instance.SDKKey;
        // The key is blanked and myApplovin cleared before Ready, so the scene starts without an
        // AppLovin setup. The key is restored before the assert, so a failing assert cannot leave
        // it empty for later tests.
        AppLovinSettings.Instance.SDKKey = "";
        AppLovinAdNetwork.myApplovin = null;
        Ready();
        AppLovinSettings.Instance.SDKKey = key;
        Assert.False(AppLovinAdNetwork.PlayAd("Ad1Launch", false));
    }

    [Fact]
    public void SettingsLoadOnceFromResourcesOrAreFreshWhenNoneShips()
    {
        // Assert.Same checks that Instance keeps giving one object. AdMob and AppLovin settings
        // carry five zone IDs, one per placement, while the Vungle and UnityAds settings come back
        // with null fields.
        Assert.Equal(5, AdmobSettings.Instance.zoneID.Length);
        Assert.Equal("example-applovin-ad5death", AppLovinSettings.Instance.zoneID[4]);
        Assert.Same(AppLovinSettings.Instance, AppLovinSettings.Instance);
        Assert.Null(VungleSettings.Instance.androidAppId);
        Assert.Same(VungleSettings.Instance, VungleSettings.Instance);
        Assert.Null(UnityAdsSettings.Instance.Ad1Launch);
        Assert.Equal(HeyzapSettings.Studio.A_PelnoRel, HeyzapSettings.Instance.studio);
        Assert.Same(StudioSettings.Instance, StudioSettings.Instance);
    }

    [Fact]
    public void StudioSettingsFollowTheChosenStudioWithTheirOddDefaults()
    {
        StudioSettings studio = ScriptableObject.CreateInstance<StudioSettings>();
        // The value is taken from HeyzapSettings.Studio through int, so the test relies on both
        // enums giving that studio the same number.
        studio.studio = (StudioSettings.Studio)(int)HeyzapSettings.Studio.N_ValviDor;
        Assert.Equal(new[] { "Northgate Digital", "contact@northgate.example", "contact@northgate.example" }, new[] { studio.Name, studio.Email, studio.ContactEmail });
        studio.studio = StudioSettings.Studio.P_RaltaNor;
        Assert.Equal("Alder Creek Interactive", studio.Name);
        // The value 42 yields an empty Name and ContactEmail but still a non-empty Email.
        studio.studio = (StudioSettings.Studio)42;
        Assert.Equal(new[] { "", "contact@aldercreek.example", "" }, new[] { studio.Name, studio.Email, studio.ContactEmail });
    }
}
