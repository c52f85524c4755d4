/*
 * Drives the Menu scene through Host.Run scripts of steps ("pref key value", "frames n", "click
 * name") and checks scene buttons, the gun shop's purchases in PlayerPrefs, the level select
 * panel, zooming to a stored level on return, and the leaderboards. Prefs are set before the
 * frames run, and clicks act at once, without a frame in between. Results are read from Text
 * components, the AudioSource's played clips, GUI labels, PlayerPrefs and the log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    private static string TextOf(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Names of the clips the gun's AudioSource played, in play order.
    /// </summary>
    private static string[] Played(string gun)
    {
        return Host.Find(gun).GetComponent<AudioSource>().played.Select(c => c.name).ToArray();
    }

    /// <summary>
    /// Subscribes at call time, so only later messages of the given type are collected.
    /// </summary>
    private static List<string> WatchLog(LogType type)
    {
        List<string> log = new List<string>();
        Application.logMessageReceived += (text, stack, t) =>
        {
            if (t == type)
            {
                log.Add(text);
            }
        };
        return log;
    }

    [Fact]
    public void SceneButton_LoadsTheSceneItNames()
    {
        // The frame after the click lets the scene load take effect.
        Host.Run("Menu", "frames 1", "click UpgradeButton", "frames 1");
        Assert.Equal("WeaponUpgrade", SceneManagement.Name);
    }

    [Fact]
    public void GunShop_BuysWithEnoughCurrencyThenFailsOnWhatIsLeft()
    {
        // Starting at 300, the Shotgun costs 200, leaving 100, so the AssaultRifle's 250 can't be
        // paid.
        Host.Run("Menu", "pref Currency 300", "frames 1", "click Shotgun", "click AssaultRifle", "frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("Shotgun", 0));
        Assert.Equal(100, PlayerPrefs.GetInt("Currency", 0));
        Assert.Equal(new[] { "GunClicked", "CashRegister" }, Played("Shotgun"));
        // 250 is within the 300 held at start but not the 100 left: coins are re-read per click.
        Assert.Equal(0, PlayerPrefs.GetInt("AssaultRifle", 0));
        Assert.Equal(new[] { "GunClicked", "FailSound" }, Played("AssaultRifle"));
        // LabelsOf gives the labels drawn for a gun; Distinct reduces them to one value across
        // frames.
        Assert.Equal(new[] { "Owned" }, GUI.LabelsOf(Host.Find("Shotgun")).Distinct());
        Assert.Equal(new[] { "250" }, GUI.LabelsOf(Host.Find("AssaultRifle")).Distinct());
    }

    [Fact]
    public void GunShop_OwnedGunShowsOwnedAndSpendsNothing()
    {
        // Owning the gun already means the click plays only GunClicked and the 500 stays unspent.
        Host.Run("Menu", "pref Currency 500", "pref Shotgun 1", "frames 2", "click Shotgun");
        Assert.Equal(500, PlayerPrefs.GetInt("Currency", 0));
        Assert.Equal(new[] { "GunClicked" }, Played("Shotgun"));
        Assert.Equal(new[] { "Owned" }, GUI.LabelsOf(Host.Find("Shotgun")).Distinct());
    }

    [Fact]
    public void LevelSelect_ShowsAnUnlockedLevelsInfo()
    {
        // With the AssaultRifle unlock pref set, level 2's panel shows its info, including the
        // unlocked weapon icon and the time limit.
        Host.Run("Menu", "pref WeaponUnlocked_AssaultRifle 1", "frames 1", "click LevelSelect2");
        Assert.Equal("Harbor", TextOf("LevelName"));
        Assert.Equal("Defeat 15 enemies", TextOf("MissionDescription"));
        Assert.Contains("within 3:15 minutes", TextOf("PermanentWeapon"));
        Assert.Equal("AssaultRifleUnlocked", Host.Find("PermanentWeaponIcon").GetComponent<Image>().sprite.name);
        Assert.True(Host.Find("Difficulty").activeSelf);
        Assert.True(Host.Find("Next").activeSelf);
    }

    [Fact]
    public void LevelSelect_LockedLevelIsMarkedAndHidesDifficultyAndNext()
    {
        // Level 1 is clicked first, so the panel switches between levels instead of starting
        // blank.
        Host.Run("Menu", "frames 1", "click LevelSelect1", "click LevelSelect4");
        Assert.Equal("Desert Base - Locked", TextOf("LevelName"));
        Assert.Equal("SubmachineGunLocked", Host.Find("PermanentWeaponIcon").GetComponent<Image>().sprite.name);
        Assert.False(Host.Find("Difficulty").activeSelf);
        Assert.False(Host.Find("Next").activeSelf);
    }

    [Fact]
    public void LevelSelect_IgnoresClicksWhileThePowerUpCanvasIsOpen()
    {
        Host.Run("Menu", "frames 1");
        Host.Find("PowerUpCanvas").SetActive(true);
        Engine.Click(Host.Find("LevelSelect1"));
        // LevelName stays empty, so the click changed nothing.
        Assert.Equal("", TextOf("LevelName"));
    }

    [Fact]
    public void LevelSelect_WithoutTimeManagerLogsThatTheMenuMustRunFirst()
    {
        Host.Run("Menu", "frames 1");
        // Object.Destroy only takes effect at the end of the frame, so a frame runs before the
        // click.
        Object.Destroy(Host.Find("TimeManager"));
        Engine.RunFrames(1);
        List<string> log = WatchLog(LogType.Log);
        Engine.Click(Host.Find("LevelSelect1"));
        Assert.Contains(log, l => l.Contains("You need to run from menu level"));
        Assert.Equal("", TextOf("LevelName"));
    }

    [Fact]
    public void ZoomOnReturn_SelectsTheStoredLevelShortlyAfterStart()
    {
        // One frame in, nothing is selected yet; after 4 more, level 3 is shown as locked.
        Host.Run("Menu", "pref ComesFromMenu 1", "pref LevelToZoom 3", "frames 1");
        Assert.Equal("", TextOf("LevelName"));
        Engine.RunFrames(4);
        Assert.Equal("Factory - Locked", TextOf("LevelName"));
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(1, 7)]
    [InlineData(0, 3)]
    public void ZoomOnReturn_OnlyFromMenuAndForLevelsOneToSix(int comesFromMenu, int level)
    {
        // Covers level 0, level 7 and a return that didn't come from the menu; none of them may
        // select a level or throw anything mentioning LevelSelect.
        Host.Run("Menu", "pref ComesFromMenu " + comesFromMenu, "pref LevelToZoom " + level);
        List<string> exceptions = WatchLog(LogType.Exception);
        Engine.RunFrames(10);
        Assert.Equal("", TextOf("LevelName"));
        Assert.DoesNotContain(exceptions, e => e.Contains("LevelSelect"));
    }

    [Fact]
    public void Leaderboards_ShowTheLocalUsersRanksAndScores()
    {
        Host.Run("Menu", "frames 1");
        Assert.Equal("2", TextOf("Rank1"));
        Assert.Equal("1200", TextOf("Score1"));
        Assert.Equal("1", TextOf("Rank2"));
        // Only other players' scores on this board: the local user has no entry, and it stays empty.
        Assert.Null(TextOf("Rank3"));
        Assert.Null(TextOf("Score3"));
    }

    [Fact]
    public void Leaderboards_LevelSelectIsRefreshedEveryTimeToRefresh()
    {
        Host.Run("Menu", "frames 1");
        // The data is changed behind the display: after 140 more frames it still shows 2, and
        // within 20 more it shows 7.
        Host.Find("Leaderboards").GetComponent<LeaderboardUserDataManager>().ranks[0] = "7";
        Engine.RunFrames(140);
        Assert.Equal("2", TextOf("Rank1"));
        Engine.RunFrames(20);
        Assert.Equal("7", TextOf("Rank1"));
    }
}
