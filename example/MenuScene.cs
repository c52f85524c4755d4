// Builds the Menu scene: just the objects its scripts look up or are given.
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
    private static readonly string[] LevelNames = { "Downtown", "Harbor", "Factory", "Desert Base", "Spider Nest", "Skyline" };

    public static void Build()
    {
        UIRoot.Build();
        GameObject camera = Host.Make("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 1f, -10f);

        // The gun shop: each item is named after its gun, which keys its owned flag.
        GunItem("Shotgun", 200, -2f);
        GunItem("AssaultRifle", 250, 2f);

        // The level select. Levels are locked unless the scene unlocks them.
        GameObject select = Host.Make("LevelSelect", null, typeof(LevelSelectionManager), typeof(NewLevelSelectManager));
        LevelSelected[] levels = new LevelSelected[6];
        Text[] ranks = new Text[6];
        Text[] scores = new Text[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject item = Host.Make("LevelSelect" + (i + 1), select, typeof(LevelSelected), typeof(BoxCollider));
            item.transform.localPosition = new Vector3(i * 1.5f - 4f, -2f, 0f);
            levels[i] = item.GetComponent<LevelSelected>();
            Host.Set(levels[i], "level", i + 1);
            Host.Set(levels[i], "isLocked", i >= 2);
            ranks[i] = Host.Make("Rank" + (i + 1), item, typeof(Text)).GetComponent<Text>();
            scores[i] = Host.Make("Score" + (i + 1), item, typeof(Text)).GetComponent<Text>();
        }
        Host.Set(select.GetComponent<LevelSelectionManager>(), "levelSelectedList", levels);

        GameObject info = Host.Make("LevelInfo", select, typeof(LevelInfoManager));
        LevelInfoManager infoManager = info.GetComponent<LevelInfoManager>();
        PlayerWeaponSettings weapons = ScriptableObject.CreateInstance<PlayerWeaponSettings>();
        weapons.Unlockables = new[] { WeaponID.Shotgun, WeaponID.AssaultRifle, WeaponID.SniperRifle, WeaponID.SubmachineGun, WeaponID.GrenadeLauncher, WeaponID.RocketLauncher };
        Host.Set(infoManager, "playerWeaponSettings", weapons);
        Host.Set(infoManager, "levelsNameList", LevelNames);
        Host.Set(infoManager, "levelNameTxt", Host.Make("LevelName", info, typeof(Text)).GetComponent<Text>());
        Host.Set(infoManager, "missionDescriptionTxt", Host.Make("MissionDescription", info, typeof(Text)).GetComponent<Text>());
        Host.Set(infoManager, "permanentWeaponTxt", Host.Make("PermanentWeapon", info, typeof(Text)).GetComponent<Text>());
        Host.Set(infoManager, "permanentWeaponImg", Host.Make("PermanentWeaponIcon", info, typeof(Image)).GetComponent<Image>());
        Sprite[] locked = new Sprite[6];
        Sprite[] unlocked = new Sprite[6];
        for (int i = 0; i < 6; i++)
        {
            locked[i] = new Sprite { name = weapons.Unlockables[i] + "Locked" };
            unlocked[i] = new Sprite { name = weapons.Unlockables[i] + "Unlocked" };
        }
        Host.Set(infoManager, "lockedWeaponsSprites", locked);
        Host.Set(infoManager, "unlockedWeaponsSprites", unlocked);
        Host.Set(infoManager, "difficulty", Host.Make("Difficulty", info));
        Host.Set(infoManager, "nextBtn", Host.Make("Next", info, typeof(BoxCollider)));

        NewLevelSelectManager selectManager = select.GetComponent<NewLevelSelectManager>();
        Host.Set(selectManager, "levelInfoManager", infoManager);
        Host.Set(selectManager, "levelSelectedList", levels);
        Host.Set(selectManager, "ranksTxt", ranks);
        Host.Set(selectManager, "scoresTxt", scores);

        TimeManager times = Host.Make("TimeManager", null, typeof(TimeManager)).GetComponent<TimeManager>();
        times.m_EnemiesInLevel = new[] { 10, 15, 20, 25, 30, 40 };
        times.m_MinutesToBeat = new[] { 2, 3, 3, 4, 5, 6 };
        times.m_SecondsToBeat = new[] { 30, 15, 45, 20, 30, 50 };

        // Scores the leaderboard service holds: other players' and the local user's.
        PlayGamesPlatform.Instance.SetScore("YOUR_LEADERBOARD_ID_1", "rival", 1500);
        PlayGamesPlatform.Instance.SetScore("YOUR_LEADERBOARD_ID_1", "friend", 900);
        PlayGamesPlatform.Instance.SetScore("YOUR_LEADERBOARD_ID_2", "rival", 700);
        PlayGamesPlatform.Instance.SetScore("YOUR_LEADERBOARD_ID_3", "rival", 400);
        PlayGamesPlatform.Instance.ReportScore(1200, "YOUR_LEADERBOARD_ID_1", success => { });
        PlayGamesPlatform.Instance.ReportScore(800, "YOUR_LEADERBOARD_ID_2", success => { });
        // Made after the level select, whose instance its Awake reports to.
        LeaderboardUserDataManager leaderboard = Host.Make("Leaderboards", null, typeof(LeaderboardUserDataManager)).GetComponent<LeaderboardUserDataManager>();
        Host.Set(leaderboard, "timeToRefresh", 5f);
        Host.Set(selectManager, "leaderboardUserData", leaderboard);

        Host.Make("UpgradeButton", null, typeof(ButtonClick), typeof(BoxCollider)).GetComponent<ButtonClick>().ButtonLocation = "WeaponUpgrade";
        Host.Make("PlayButton", null, typeof(ButtonClick), typeof(BoxCollider)).GetComponent<ButtonClick>().ButtonLocation = "Level1";

        // The ads developer's objects.
        Host.Make("MonetizationSettings", null, typeof(UnitSpligForce.LoadMonetizationSettings));
        GameObject adTester = Host.Make("AdTester", null, typeof(AdTesterButton), typeof(Button));
        adTester.GetComponent<Button>().onClick.AddListener(adTester.GetComponent<AdTesterButton>().LoadAdTestScene);
    }

    private static void GunItem(string gun, int cost, float x)
    {
        GameObject item = Host.Make(gun, null, typeof(BuyGun), typeof(AudioSource), typeof(BoxCollider));
        item.transform.position = new Vector3(x, 0f, 0f);
        BuyGun buy = item.GetComponent<BuyGun>();
        buy.gunCost = cost;
        buy.offsety = 1f;
        buy.GunNameStyle = new GUIStyle();
        buy.GunBGStyle = new GUIStyle();
        buy.GunClicked = new AudioClip { name = "GunClicked" };
        buy.CashRegister = new AudioClip { name = "CashRegister" };
        buy.FailSound = new AudioClip { name = "FailSound" };
    }
}
