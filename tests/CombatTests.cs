using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so both lists start empty in every test; faults
    /// receives exceptions and errors, and log receives everything else.
    /// </summary>
    private readonly List<string> log = new List<string>(), faults = new List<string>();

    // Boots Level1, then keeps the log, exceptions and errors apart, while the frames run.
    private GameObject Level1(int frames)
    {
        Host.Run("Level1");
        // The handler is added after Host.Run, so only messages from the frames run afterwards are
        // collected, not those logged while booting.
        Application.logMessageReceived += (text, stack, type) => (type == LogType.Exception || type == LogType.Error ? faults : log).Add(text);
        Engine.RunFrames(frames);
        return Host.Find("NPC-Helicopter");
    }

    /// <summary>
    /// Finds an instance field, public or private, declared on the component's runtime type; a
    /// wrong name makes GetField return null, so the test fails with a NullReferenceException.
    /// </summary>
    private static object Field(Component c, string name) =>
        c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(c);

    /// <summary>
    /// Compares the state as text ("FLIGHT", "CHASE", "ATTACK", "SEARCH") so the tests don't depend
    /// on the enum type.
    /// </summary>
    private static string State(GameObject heli) => Field(heli.GetComponent<FlyingObjectStatesController>(), "controllerStates").ToString();

    /// <summary>
    /// Engine.Objects also holds inactive objects, which other tests use to tell a pooled copy that
    /// is idle from one in use.
    /// </summary>
    private static GameObject[] Clones(string name) => Engine.Objects.Where(go => go.name == name + "(Clone)").ToArray();

    private static FPSPlayer Player => Host.Find("FPS Player").GetComponent<FPSPlayer>();

    /// <summary>
    /// The suffix is how a GameObject prints with ToString, so the blip's name is built from the
    /// object itself rather than from its bare name.
    /// </summary>
    private static Transform Blip(string name) => Host.Find("NavMesh_" + name + " (UnityEngine.GameObject)").transform;

    [Fact]
    public void Flight_TakesOffTiltedBackThenClimbsOverTheTowerOnPatrol()
    {
        // After 12 frames the body is pitched back: Euler angles read from 0 to 360, so -12° shows
        // as 348°.
        GameObject heli = Level1(12);
        Assert.Equal(348f, Host.Find("Helicopter_anim").transform.eulerAngles.x, 1);
        float highest = 0;
        // Starts at 12 to continue the frame count from boot: 268 more frames, for 280 in all.
        for (int i = 12; i < 280; i++)
        {
            Engine.RunFrames(1);
            highest = Mathf.Max(highest, heli.transform.position.y);
        }
        // The peak and the final height are checked separately: it climbs to about 15 to 16 and
        // then settles at about 10.
        Assert.InRange(highest, 15f, 16f);
        Assert.InRange(heli.transform.position.y, 9.5f, 10.5f);
        // A waypointCounter of 1 shows the patrol has moved on from its first waypoint.
        Assert.Equal(1, Field(heli.GetComponent<FlyingMovementController>(), "waypointCounter"));
        Assert.Empty(faults);
    }

    [Fact]
    public void States_FlightThenChaseThenAttackThenSearchWhenThePlayerHides()
    {
        GameObject heli = Level1(1);
        List<string> seen = new List<string>();
        // Only state changes are recorded, so seen ends up as the order of distinct states; the
        // loop stops at 400 frames or as soon as ATTACK shows up.
        for (int i = 0; i < 400 && !seen.Contains("ATTACK"); i++)
        {
            Engine.RunFrames(1);
            if (seen.LastOrDefault() != State(heli))
            {
                seen.Add(State(heli));
            }
        }
        Assert.Equal(new[] { "FLIGHT", "CHASE", "ATTACK" }, seen);
        // A 4 m box on layer 9, centred on the player; the test expects it to hide the player so
        // that the helicopter searches within 40 frames.
        GameObject wall = new GameObject("Wall", typeof(BoxCollider)) { layer = 9 };
        wall.transform.position = Player.transform.position;
        wall.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        Engine.RunFrames(40);
        Assert.Equal("SEARCH", State(heli));
        Assert.Equal("WayPoints", Host.Find("SearchPoint").transform.parent.name);
        // Searching straight after a chase first turns in place towards the search point.
        FlyingMovementController move = heli.GetComponent<FlyingMovementController>();
        // Forces a chase, then switches straight to search one frame later, to test the turn in
        // place before the helicopter moves.
        heli.GetComponent<FlyingObjectStatesController>().SetStartState(false);
        move.StartChaseState();
        Engine.RunFrames(1);
        move.StartSearchState();
        Vector3 at = heli.transform.position;
        Engine.RunFrames(3);
        // Only x and z are compared, to two decimals, so a change in height or heading still
        // passes.
        Assert.Equal(at.x, heli.transform.position.x, 2);
        Assert.Equal(at.z, heli.transform.position.z, 2);
        Assert.Empty(faults);
    }

    [Fact]
    public void Attack_ShootsBurstsThatHurtThenFliesTheFigureEight()
    {
        // 420 frames into the level, the player must be hurt but still alive: between 1 and 99 hit
        // points.
        GameObject heli = Level1(420);
        Assert.InRange(Player.hitPoints, 1, 99);
        // The eight keeps shooting ahead: more than the one burst of 5 it starts with.
        GameObject[] bullets = Clones("HelicopterBullet");
        int eightShots = 0;
        for (int i = 0; i < 150; i++)
        {
            // Snapshot of which bullets were idle before the frame; one that is idle before and
            // active after counts as a single shot fired during that frame.
            bool[] ready = bullets.Select(b => !b.activeSelf).ToArray();
            Engine.RunFrames(1);
            // Shots are only counted while attackType is 1, the value this test treats as the
            // figure-eight.
            if ((int)Field(heli.GetComponent<FlyingMovementController>(), "attackType") == 1)
            {
                eightShots += bullets.Where((b, n) => ready[n] && b.activeSelf).Count();
            }
        }
        Assert.True(eightShots > 5, eightShots + " shots in the eight");
        Assert.Equal(1, Field(heli.GetComponent<FlyingMovementController>(), "attackType"));
        Vector3 offset = heli.transform.position - Player.transform.position;
        // Squared distance on the ground plane, so the check reads as within 16 m horizontally,
        // whatever the height.
        Assert.InRange(offset.x * offset.x + offset.z * offset.z, 0f, 16f * 16f);
        Assert.Empty(faults);
    }

    [Fact]
    public void Damage_FlashesRedThenShotDownDropsCubesInItsMaterial()
    {
        GameObject heli = Level1(2);
        MeshRenderer body = Host.Find("Helicopter_anim").GetComponent<MeshRenderer>();
        Color paint = body.material.color;
        // One hit turns the body red at once, with no frame needed; 16 frames later its colour is
        // back to the paint read earlier.
        heli.SendMessage("ApplyDamage", 3);
        Assert.Equal(Color.red, body.material.color);
        Engine.RunFrames(16);
        Assert.Equal(paint, body.material.color);
        heli.SendMessage("ApplyDamage", 3);
        Engine.RunFrames(1);
        // Uses Unity's object truth test, which turns false once the object is destroyed: 6 damage
        // in total leaves it alive, 16 brings it down.
        Assert.True(heli);
        heli.SendMessage("ApplyDamage", 5);
        heli.SendMessage("ApplyDamage", 5);
        Engine.RunFrames(1);
        Assert.False(heli);
        GameObject[] cubes = Clones("Cube");
        Assert.Equal(4, cubes.Length);
        // Each of the 4 debris cubes must be active and share the body's own material instance.
        Assert.All(cubes, c => Assert.True(c.activeSelf && c.GetComponent<Renderer>().sharedMaterial == body.material));
        Assert.Empty(faults);
    }

    [Fact]
    public void Bullets_HurtThePlayerOrNearItExplodeAndGoBackToTheirPools()
    {
        GameObject heli = Level1(300);
        bool exploded = false;
        // Tracks over 180 frames whether any explosion clone was active at some point, since each
        // one is only briefly active.
        for (int i = 0; i < 180; i++)
        {
            Engine.RunFrames(1);
            exploded |= Clones("Explosion").Any(go => go.activeSelf);
        }
        Assert.True(exploded);
        Assert.Equal(10, Clones("HelicopterBullet").Length);
        // Launched at their speed in m/s.
        HelicopterBullet first = Clones("HelicopterBullet")[0].GetComponent<HelicopterBullet>();
        // Compares the speed field with the rigidbody's velocity magnitude to two decimals.
        Assert.Equal((float)Field(first, "speed"), first.GetComponent<Rigidbody>().velocity.magnitude, 2);
        // Direct hits take 2 hit points, area damage from a miss nearby 1.
        int[] hp = log.Where(l => l.StartsWith("Player hit points: ")).Select(l => int.Parse(l.Substring(19))).Prepend(100).ToArray();
        // Consecutive drops, such as 100, 98, 97 giving 2 and 1, must take exactly the two values
        // 1 and 2, so both kinds of hit occurred and nothing else.
        Assert.Equal(new[] { 1, 2 }, hp.Zip(hp.Skip(1), (a, b) => a - b).Distinct().OrderBy(d => d));
        Assert.Contains("BulletExplosion", heli.GetComponent<AudioSource>().played.Select(c => c.name));
        // 100 damage shoots the helicopter down; 100 frames later every bullet and explosion must
        // be idle again.
        heli.SendMessage("ApplyDamage", 100);
        Engine.RunFrames(100);
        Assert.DoesNotContain(Clones("HelicopterBullet").Concat(Clones("Explosion")), go => go.activeSelf);
        Assert.Empty(faults);
    }

    [Fact]
    public void Tilts_OlderAnimationsFindTheBodyAndTiltToTheirDefaults()
    {
        GameObject heli = Level1(1);
        // The older component is added at run time; one frame passes before it is set up and
        // starts its front tilt.
        HelicopterAnimations old = heli.AddComponent<HelicopterAnimations>();
        Engine.RunFrames(1);
        old.SetUpHelicopterAnimations();
        old.StartFrontTilt();
        Engine.RunFrames(25);
        Assert.Equal(20f, Host.Find("Helicopter_anim").transform.eulerAngles.x, 1);
        // A tilt stopped before its peak comes back level and stays there.
        FlyingObjectAnimations tilts = new GameObject("Body").AddComponent<FlyingObjectAnimations>();
        Host.Set(tilts, "helicopterTransform", tilts.transform);
        Host.Set(tilts, "frontTiltDegrees", 10f);
        tilts.StartFrontTilt();
        Engine.RunFrames(1);
        tilts.StopTilts();
        Engine.RunFrames(15);
        Assert.Equal(0f, tilts.transform.eulerAngles.x, 1);
        Assert.Empty(faults);
    }

    [Fact]
    public void KillZone_KillsTheEnemyAndOpensThePlayersSavePopup()
    {
        Level1(120);
        // Host.Find throws ArgumentException for a missing name, which shows that the falling
        // enemy is already gone after 120 frames.
        Assert.Throws<System.ArgumentException>(() => Host.Find("Enemy-Falling"));
        Engine.RunFrames(800);
        UIManager ui = Locator.Get<UIManager>();
        // After 800 more frames the save popup is open and one fall has been counted.
        Assert.True(ui.saveMe.activeSelf);
        Assert.Equal(1, ui.m_SaveLifeButton.m_Falls);
        Assert.Empty(faults);
    }

    [Fact]
    public void Radar_DrawsBlipsAroundThePlayerAndArrowsForHeights()
    {
        Level1(45);
        Transform guard = Blip("Enemy-Guard"), heli = Blip("NPC-Helicopter"), falling = Blip("Enemy-Falling");
        Vector3 offset = Host.Find("Enemy-Guard").transform.position - Player.transform.position;
        // The blip sits at the ground-plane offset (x, z) mapped to radar (x, y) at scale 1; the
        // values are compared as text, so float noise below the printed precision is ignored.
        Assert.Equal(new Vector3(offset.x, offset.z, 0).ToString(), guard.localPosition.ToString());
        Assert.False(heli.gameObject.activeSelf);
        Assert.False(falling.GetComponent<Image>().enabled);
        // The falling enemy's blip image is hidden, and its first child shows the UpArrow sprite
        // instead.
        Assert.Equal("UpArrow", falling.GetChild(0).GetComponent<Image>().sprite.name);
        // In edge mode the blip is pinned at radius 80, and turning the player to a yaw of 90°
        // turns the compass to 270°.
        heli.GetComponent<NavBlipReference>().m_EdgeMode = true;
        Player.transform.eulerAngles = new Vector3(0, 90, 0);
        Engine.RunFrames(1);
        Assert.Equal(80f, heli.localPosition.magnitude, 2);
        Assert.Equal(270f, Host.Find("Compass").transform.eulerAngles.z, 1);
        Assert.Empty(faults);
    }

    [Theory]
    [InlineData("LevelA", 0)]
    [InlineData("Tutorial", 3)]
    public void Radar_RunsOnlyInNumberedLevelsAndTheTutorial(string scene, int blips)
    {
        // Level1 is booted first, then the same content is registered under another scene name and
        // loaded, so only the name decides whether the radar fills.
        Host.Run("Level1");
        Engine.RegisterScene(scene, Level1Scene.Build);
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Engine.RunFrames(2);
        Assert.Equal(blips, Host.Find("Radar").transform.childCount);
    }

    [Fact]
    public void Health_NeverBelowZeroAndEnemiesDieAtNoneOnDieOrWhenABombMeetsThem()
    {
        // The bomb is taken from its pool while still inactive, so the test decides where and when
        // it appears.
        GameObject heli = Level1(2), bomb = Clones("HelicopterBomb")[0];
        // 500 damage against 100 hit points clamps at 0 instead of going negative.
        Player.ApplyDamage(500);
        Assert.Equal(0, Player.hitPoints);
        CharacterDamage guard = Host.Find("Enemy-Guard").GetComponent<CharacterDamage>();
        Stats falling = Host.Find("Enemy-Falling").GetComponent<Stats>();
        guard.ApplyDamage(40, Vector3.zero, Vector3.zero);
        falling.Damage(99, Vector3.zero, Vector3.zero);
        Engine.RunFrames(1);
        // 40 damage leaves the guard at 60, and 99 damage leaves the falling enemy alive, so
        // neither dies before the bomb arrives.
        Assert.Equal(60, guard.hitPoints);
        Assert.True(guard && falling);
        // Placed half a metre above and behind the guard and then activated; during the same frame
        // the falling enemy receives Die.
        bomb.transform.position = guard.transform.position + new Vector3(0, 0.5f, -0.5f);
        bomb.SetActive(true);
        falling.SendMessage("Die");
        Engine.RunFrames(1);
        Assert.False(guard || falling);
        // Exactly one explosion sound is played, even though two enemies die in that frame.
        Assert.Equal("HelicopterExplosion", heli.GetComponent<AudioSource>().played.Single().name);
        // Back from the pool, the bomb that met an enemy hits again.
        bomb.SetActive(false);
        bomb.transform.position = Player.transform.position - new Vector3(0, 0, 0.3f);
        bomb.SetActive(true);
        Engine.RunFrames(1);
        Assert.Equal("Player Hit!!", log.Last());
        Assert.Empty(faults);
    }

    [Fact]
    public void ZbufferFix_TurnsOnZWriteInItsOwnCopyOfThe13thMaterial()
    {
        Host.Run("Level1");
        MeshRenderer renderer = Host.Find("ZbufferFix").GetComponent<MeshRenderer>();
        // Index 12 is the 13th slot; the shared material is captured before the first frame runs.
        Material shared = renderer.sharedMaterials[12];
        Engine.RunFrames(1);
        // After one frame the renderer's own copy writes depth, while the shared material stays at
        // 0.
        Assert.Equal(1, renderer.materials[12].GetInt("_ZWrite"));
        Assert.Equal(0, shared.GetInt("_ZWrite"));
    }
}
