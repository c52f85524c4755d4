// The weapon upgrade shop, run from the WeaponUpgrade scene: weapons cost 100 (Pistol, first),
// 300 (AssaultRifle) and 800 (SniperRifle); Scope costs 100 and adds 20 range; rewardedCubes is 50.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test opens the shop with a set cube balance and owned weapons, then clicks through it and
/// reads sliders, texts, shown objects and the saved balance.
/// </summary>
public class WeaponUpgradeTests
{
    /// <summary>
    /// For example, Open(150, "AssaultRifle") runs "pref BlockCurrency 150", "pref
    /// WeaponUnlocked_AssaultRifle 1" and then 2 frames.
    /// </summary>
    private static void Open(int cubes, params string[] owned)
    {
        Host.Run(new[] { "WeaponUpgrade", "pref BlockCurrency " + cubes }
            .Concat(owned.Select(w => "pref WeaponUnlocked_" + w + " 1")).Append("frames 2").ToArray());
    }

    /// <summary>
    /// Clicks in order with no frame in between.
    /// </summary>
    private static void Click(params string[] names)
    {
        foreach (string name in names)
        {
            Engine.Click(Host.Find(name));
        }
    }

    private static string TextOf(string name) => Host.Find(name).GetComponent<Text>().text;
    private static float SliderOf(string name) => Host.Find(name).GetComponent<Slider>().value;
    private static bool Shown(string name) => Host.Find(name).activeInHierarchy;
    /// <summary>
    /// The first Scope attachment of the weapon shown in the shop.
    /// </summary>
    private static WeaponAttachment Scope(string weapon) => Host.Find(weapon).GetComponent<UIWeapon>().AttachmentManager.Get(WeaponUpgrade.ID.Scope)[0];

    [Fact]
    public void Opening_LogsTheEvent_ShowsBalanceSliderMaximaAndTheFirstWeapon()
    {
        Open(250);
        Assert.Contains("EnterWeaponUpgradeSystem", Analytics.events);
        Assert.Equal("250", TextOf("Currency"));
        // The slider maxima are 100, 1 and 100; the Pistol is selected at start with damage 20.
        Assert.Equal(new[] { 100f, 1f, 100f }, new[] { "Damage", "FireRate", "Range" }.Select(s => Host.Find(s).GetComponent<Slider>().maxValue));
        Assert.Equal("Pistol", TextOf("WeaponName"));
        Assert.Equal(20f, SliderOf("Damage"));
    }

    [Fact]
    public void SelectingAWeapon_ShowsItsNameCostValuesSlotsAndFreeCubesWhenUnaffordable()
    {
        Open(250);
        Click("AssaultRifle");
        Assert.Equal("Assault Rifle", TextOf("WeaponName"));
        Assert.Equal("300", TextOf("WeaponCost"));
        // 250 is short of the AssaultRifle's 300, so BuyWeapon and FreeCubes are both shown; the
        // Pistol's 100 can be paid, so FreeCubes hides again.
        Assert.Equal(new[] { 35f, 0.75f, 50f }, new[] { SliderOf("Damage"), SliderOf("FireRate"), SliderOf("Range") });
        Assert.Equal("100", TextOf("ScopeCost"));
        Assert.True(Shown("BuyWeapon") && Shown("FreeCubes") && Shown("ExtendedMagazineSlot"));

        Click("SniperRifle");
        Assert.False(Shown("ExtendedMagazineSlot"));
        Click("Pistol");
        Assert.False(Shown("FreeCubes"));
    }

    [Fact]
    public void BuyingAWeapon_WithEnoughCubes_OwnsItTakesTheCostAndPlaysTheAnimation()
    {
        Open(500);
        // 500 minus 300 leaves 200, saved and shown, and the weapon is stored as the last one, by
        // its enum value.
        Click("AssaultRifle", "BuyWeapon");
        Assert.True(Data.WeaponUnlocked(WeaponID.AssaultRifle));
        Assert.Equal(200, BlockCurrency.Balance);
        Assert.Equal("200", TextOf("Currency"));
        Assert.Equal((int)WeaponID.AssaultRifle, PlayerPrefs.GetInt("LastWeapon"));
        Assert.Contains("Play", Host.Find("BuyWeaponFX").GetComponent<Animator>().triggered);
        Assert.False(Shown("BuyWeapon"));
    }

    [Fact]
    public void BuyingAWeapon_TooDear_OpensThePopupHidesFreeCubesAndKeepsTheCubes()
    {
        Open(500);
        // 800 is more than 500: the popup opens and nothing is spent.
        Click("SniperRifle", "BuyWeapon");
        Assert.True(Shown("Popup"));
        Assert.False(Shown("FreeCubes"));
        Assert.False(Data.WeaponUnlocked(WeaponID.SniperRifle));
        Assert.Equal(500, BlockCurrency.Balance);
    }

    [Fact]
    public void PressingASlot_BuysAndEquipsTheUpgrade_ThenTogglesIt_SlidersFollowing()
    {
        Open(150, "AssaultRifle");
        // 150 minus 100 for the Scope leaves 50; range goes from 50 to 70 and the scope model is
        // shown.
        Click("AssaultRifle", "ScopeSlot");
        Assert.True(Scope("AssaultRifle").unlocked && Scope("AssaultRifle").equipped);
        Assert.Equal(50, BlockCurrency.Balance);
        Assert.False(Shown("ScopeCost") || Shown("ScopeIcon"));
        Assert.Contains("Equippable", Host.Find("ScopeSlot").GetComponent<Animator>().triggered);
        Assert.Equal(70f, SliderOf("Range"));
        Assert.True(Shown("AssaultRifleScope"));

        // A second press only unequips: range back to 50, no refund and no charge.
        Click("ScopeSlot");
        Assert.False(Scope("AssaultRifle").equipped);
        Assert.Equal(50f, SliderOf("Range"));
        Assert.False(Shown("AssaultRifleScope"));
        Assert.Equal(50, BlockCurrency.Balance);
    }

    [Fact]
    public void BoughtUpgrades_AreKeptPerWeapon_AndShownAgainAfterALoad()
    {
        Open(150, "AssaultRifle", "SniperRifle");
        Click("AssaultRifle", "ScopeSlot");
        // Reloading the scene reads the saved upgrades; the Scope is kept for the AssaultRifle
        // alone.
        SceneManager.LoadScene("WeaponUpgrade");
        Engine.RunFrames(1);
        Assert.True(Scope("AssaultRifle").equipped);
        Assert.True(Shown("AssaultRifleScope"));
        Assert.False(Scope("SniperRifle").unlocked);
    }

    [Fact]
    public void Slots_OfAWeaponNotOwnedOrOfAnUpgradeNotAffordable_DoNothing()
    {
        Open(50, "AssaultRifle");
        // 50 cubes can't pay a Scope of 100, and the SniperRifle isn't owned, so neither press
        // buys anything or opens the popup.
        Click("SniperRifle", "ScopeSlot", "AssaultRifle", "ScopeSlot");
        Assert.False(Scope("SniperRifle").unlocked || Scope("AssaultRifle").unlocked);
        Assert.Equal(50, BlockCurrency.Balance);
        Assert.False(Shown("Popup"));
    }

    [Fact]
    public void PressingALitSlot_AfterTheCubesWereSpentElsewhere_OpensThePopupAndBuysNothing()
    {
        Open(150, "AssaultRifle");
        Click("AssaultRifle");
        // The slot was lit with 150 cubes; spending 100 first leaves 50, so the press opens the
        // popup instead.
        BlockCurrency.Remove(100);
        Click("ScopeSlot");
        Assert.True(Shown("Popup"));
        Assert.False(Scope("AssaultRifle").unlocked);
        Assert.Equal(50, BlockCurrency.Balance);
    }

    // AdCentral.ShowAd shows "Ad5Death" through the AdMob stand-in.
    [Fact]
    public void FreeCubesAndPlus_ShowTheAdAndAddTheReward_MagicAdds100()
    {
        Open(100);
        List<string> log = new List<string>();
        // Non-Log messages get their type as a prefix, so errors and exceptions can be found by
        // that start.
        Application.logMessageReceived += (text, stack, type) => log.Add(type == LogType.Log ? text : type + ": " + text);
        Click("SniperRifle", "FreeCubes");
        Assert.Contains("WeaponUpgradesFreeCubes", Analytics.events);
        // The ad reward adds 50 to 100; Plus adds another 50 and Magic 100, giving 300.
        Assert.Equal(150, BlockCurrency.Balance);
        Assert.Contains("Play", Host.Find("Currency").GetComponent<Animator>().triggered);
        Click("Plus");
        Assert.Contains("WeaponUpgradesPlusButton", Analytics.events);
        Click("Magic");
        Assert.Equal("300", TextOf("Currency"));
        Assert.Contains(log, m => m.StartsWith("[AdMob]"));
        Assert.DoesNotContain(log, m => m.StartsWith("Exception") || m.StartsWith("Error"));
    }

    [Fact]
    public void Closing_BringsBackTheUIManager_LoadsTheMenu_AndThenShowsTheMenu()
    {
        Open(0);
        UIManager ui = Locator.Get<UIManager>();
        Click("Close");
        Assert.True(ui.gameObject.activeSelf);
        // Just after Close the UIManager is active but has no menu yet; 2 frames later the Menu
        // scene is active, the same UIManager is still alive and the menu is under it.
        Assert.Null(ui.GetComponentInChildren<UIMenu>());
        Engine.RunFrames(2);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(ui);
        Assert.NotNull(ui.GetComponentInChildren<UIMenu>());
    }
}
