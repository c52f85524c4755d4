/*
 * Tests an exporter that captures GameObjects into proxies (name, prefab details and per-component
 * data), identifies a recognized type from the component layout, converts older C10 objects to C16
 * or C17 layouts using a template object, and places proxy groups back into the scene. Test
 * objects are built from space-separated component type names, each looked up in the assemblies of
 * AI, GameObject and Stats, first bare and then with "UnityEngine." in front. Indexes into a
 * proxy's components count Transform as 0, so the first listed type is at 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static RecognizedType;

public class ExporterTests
{
    /// <summary>
    /// Component type names in order; C10Layout and C16 are each used both to build objects and to
    /// compare captured names.
    /// </summary>
    const string C10Layout = "CharacterController AI CharacterDamage NPCAttack AudioSource";
    const string C16 = "NavMeshAgent BoxCollider Enemy EnemyStateMachine EnemyWeapon Stats AudioSource Rigidbody";
    const string Bot = "NavMeshAgent BoxCollider ExplosiveObject Enemy EnemyStateMachine Stats AudioSource Rigidbody";
    /// <summary>
    /// The trailing space lets a further type name be appended directly, as in Box +
    /// "WeaponPickupC17".
    /// </summary>
    const string Box = "BoxCollider Rigidbody ";
    readonly Material skin = new Material("Skin");
    readonly AudioClip growl = new AudioClip { name = "Growl" };
    readonly GameObjectIdentifier id = new GameObjectIdentifier();

    /// <summary>
    /// xUnit constructs the class once per test, so each test starts from a reset engine.
    /// </summary>
    public ExporterTests() => Engine.Reset();

    // Components named as the identifier names them: the example's game-version, engine or game types.
    static GameObject Go(string name, string layout) => new GameObject(name, layout.Split(' ').Select(t =>
        new[] { typeof(AI), typeof(GameObject), typeof(Stats) }.Select(a => a.Assembly.GetType(t) ?? a.Assembly.GetType("UnityEngine." + t)).First(x => x != null)).ToArray());
    static GameObjectProxy P(GameObject go) => new GameObjectProxy(go);
    static GameObjectProxy P(string name, string layout) => P(Go(name, layout));
    /// <summary>
    /// Goes through object to cast the stored proxy to its concrete type; for C10Layout, index 2 is
    /// AIProxy (Transform, CharacterController, AI).
    /// </summary>
    static T Of<T>(GameObjectProxy p, int i) => (T)(object)p.components[i].proxy;
    /// <summary>
    /// Wraps a single proxy in a group, places it with no parent name and returns the first child
    /// of the parent the placement reports.
    /// </summary>
    static GameObject Place(GameObjectProxy p) => new GameObjectProxyGroup { objects = new[] { p } }.PlaceInScene().parent.transform.GetChild(0).gameObject;

    // A C10 enemy, or with the bot's layout a C10 spider bot.
    GameObject C10(string name, string layout = C10Layout)
    {
        // Position (1, 2, 3), AI values, the growl clip and a radius of 0.5 are set on every C10
        // object; the other values are set only when that component is in the layout, so one
        // helper serves both enemies and bots.
        var go = Go(name, layout);
        go.transform.localPosition = new Vector3(1, 2, 3);
        var ai = go.GetComponent<AI>();
        (ai.skinMaterial, ai.attackRange, ai.runSpeed, ai.rotationSpeed, ai.Mine) = (skin, 30, 6, 90, true);
        (go.GetComponent<AudioSource>().clip, go.GetComponent<CharacterController>().radius) = (growl, 0.5f);
        if (go.GetComponent<NPCAttack>() is NPCAttack a)
        {
            (a.damage, a.range) = (25, 50);
        }
        if (go.GetComponent<ExplosiveObject>() is ExplosiveObject e)
        {
            e.explosionDamage = 70;
        }
        if (go.GetComponent<CharacterDamage>() is CharacterDamage d)
        {
            d.hitPoints = 80;
        }
        return go;
    }

    [Fact]
    public void Example_PlacesTheConvertedObjectsUnderEnemies_AsTheyWereConverted()
    {
        // Runs the example end to end; the placed children must be, in order, two C16 enemies and
        // a C17 ammo pickup.
        Exporter.Run();
        var placed = GameObject.Find("Enemies").transform;
        Assert.Equal(new[] { C16Enemy, C16Enemy, C17AmmoPickup }, Enumerable.Range(0, placed.childCount).Select(i => id.Identify(placed.GetChild(i).gameObject)));
        Assert.True(IntegrationTest.passed);
    }

    [Fact]
    public void Capture_KeepsNameComponentsInOrderAndTheirData()
    {
        var p = new GameObjectProxyGroup(new[] { C10("BlockNPC") }).objects[0];
        // Captured names start with Transform, followed by the layout in the order it was built.
        Assert.Equal("Transform " + C10Layout, string.Join(" ", p.GetComponentNames()));
        Assert.Equal(("BlockNPC", false, new Vector3(1, 2, 3)), (p.name, p.prefabDetails.hasPrefab, Of<TransformProxy>(p, 0).localPosition));
        // Index 3 is CharacterDamage and index 5 is AudioSource: the captured data is the value
        // set in C10, not a default.
        Assert.Equal((30f, 80f, growl), (Of<AIProxy>(p, 2).attackRange, Of<CharacterDamageProxy>(p, 3).hitPoints, Of<AudioSourceProxy>(p, 5).clip));
    }

    [Fact]
    public void Groups_DescribeTheirObjects_AndCompareByNamePrefabAndData()
    {
        var (a, b, c) = (Group(), Group(), Group());
        // Three groups built the same way are equal and hash the same; each is then changed in one
        // way to break equality.
        Assert.Equal((a, a.GetHashCode()), (b, b.GetHashCode()));
        // ToString starts with the object count and then lists each object with its component
        // names.
        Assert.Contains("2 enemies\n- A (Transform, CharacterController, AI,", a.ToString());
        Of<AIProxy>(b.objects[1], 2).runSpeed = 7;
        c.objects[0].prefabDetails.guid = "g";
        Assert.NotEqual(a, b);
        Assert.NotEqual(a, c);
    }

    GameObjectProxyGroup Group() => new GameObjectProxyGroup(new[] { C10("A"), C10("B") });

    [Fact]
    public void Identify_NamesTheTypeOfAnObjectOrNameList_InItsOrder()
    {
        Assert.Equal(C10Enemy, id.Identify(C10("E")));
        // Identify also takes a bare list of component names, not just a GameObject.
        Assert.Equal(RemoveBody, id.Identify(new[] { "Transform", "RemoveBody" }));
        // The test expects this pickup layout, with Rigidbody before WeaponPickup, to be
        // unrecognized.
        Assert.Equal(Unrecognized, id.Identify(Go("W", "BoxCollider Rigidbody WeaponPickup")));
    }

    [Fact]
    public void C10Enemies_ConvertToC16AndPlace_TheSniperWithFixedValues()
    {
        var template = Go("C16", C16);
        var soldier = C10toC16Enemy.ConvertC10ToC16Enemy(P(C10("BlockNPC")), P(template));
        var sniper = C10toC16Enemy.ConvertC10ToC16Enemy(P(C10("BlockNPC-Sniper (2)")), P(template));
        var e = Of<EnemyProxy>(soldier, 3);
        // Run speed 6 and follow distance 30 come from the AI's runSpeed and attackRange, and
        // maxHealth 80 from hitPoints, while rotation is 10, not the AI's 90.
        Assert.Equal((6f, 10f, true, 30f, 80f), (e._speed.run, e._speed.rotation, e._behaviour.explode, e._distance.follow, Of<StatsProxy>(soldier, 6).maxHealth));
        var (w, s) = (Of<EnemyWeaponProxy>(soldier, 5).properties, Of<EnemyWeaponProxy>(sniper, 5).properties);
        // The soldier keeps the NPCAttack range 50 and damage 25, while a name with "Sniper" gets
        // 160 and 10 whatever its source values.
        Assert.Equal((50f, 25f, 160f, 10f), (w.range, w.damage, s.range, s.damage));
        var placed = Place(sniper);
        // The placed copy runs at 6, while the template stays at 0, so conversion writes to new
        // proxies and not into the template.
        Assert.Equal((C16Enemy, 6f, 0f), (id.Identify(placed), placed.GetComponent<Enemy>()._speed.run, template.GetComponent<Enemy>()._speed.run));
    }

    // A C10 weapon pickup of the sniper rifle, or an ammo pickup of 12 shotgun shells.
    static GameObject Pickup(string name, string layout)
    {
        // Weapon number 3 becomes SniperRifle, and ammo weapon number 1 becomes Shotgun, as the
        // placed pickups show.
        var go = Go(name, layout);
        if (go.GetComponent<WeaponPickup>() is WeaponPickup w)
        {
            w.weaponNumber = 3;
        }
        if (go.GetComponent<AmmoPickup>() is AmmoPickup a)
        {
            (a.ammoToAdd, a.weaponNumber) = (12, 1);
        }
        return go;
    }

    [Fact]
    public void Pickups_ConvertToC17AndPlace_WithTheirWeaponAndAmmo()
    {
        // Each converter takes a source proxy and a template whose layout matches the target type.
        GameObjectProxy[] converted =
        {
            WeaponPickupConversion.ConvertC10ToC17WeaponPickup(P(Pickup("Gun", "BoxCollider WeaponPickup Rigidbody")), P("T", Box + "WeaponPickupC17")),
            AmmoPickupConversion.ConvertC10ToC17AmmoPickup(P(Pickup("Ammo", "BoxCollider AmmoPickup Rigidbody MeshFilter MeshRenderer")), P("T", Box + "AmmoPickupC17 MeshFilter MeshRenderer")),
            AmmoPickupC17Conversion.ConvertC10ToC17AmmoPickup1(P(Pickup("Ammo1", "BoxCollider AmmoPickup Rigidbody")), P("T", Box + "AmmoPickupC17")),
        };
        Assert.Equal(new[] { C17WeaponPickup, C17AmmoPickup, C17AmmoPickup1 }, converted.Select(id.Identify));
        var placed = converted.Select(Place).ToArray();
        Assert.Equal(WeaponID.SniperRifle, placed[0].GetComponent<WeaponPickupC17>().weaponID);
        // Skips the weapon pickup; both ammo conversions must carry 12 rounds for the shotgun.
        Assert.All(placed[1..].Select(go => go.GetComponent<AmmoPickupC17>()), a => Assert.Equal((12, WeaponID.Shotgun), (a.ammoToAdd, a.weaponID)));
    }

    [Fact]
    public void SpiderBots_ConvertFromC10ThenFromC16_3ToC16()
    {
        // The bot's layout lists its components in another order, so C10 identification here
        // doesn't rest on C10Layout.
        var bot = C10("Spider", "AudioSource ExplosiveObject CharacterController AI");
        var c16_3 = SpiderBotConversion.ConvertC10toC16SpiderBot(P(bot), P("T", Bot));
        (Of<StatsProxy>(c16_3, 6).health, Of<StatsProxy>(c16_3, 6).maxHealth) = (40, 40);
        // Placed and captured again, so the second conversion reads from a real scene object
        // rather than from the proxy.
        var c16 = C16_3toC16SpiderBot.ConvertC16_3toC16SpiderBot(P(Place(c16_3)), P("T", Bot));
        Assert.Equal((C10Bot, C16_3Bot, 70f), (id.Identify(bot), id.Identify(c16_3), Of<ExplosiveObjectProxy>(c16_3, 3).explosionDamage));
        // Name and position pass through both steps; rotation 90 comes from the AI's
        // rotationSpeed, and the agent radius from the CharacterController's 0.5.
        Assert.Equal(("Spider", new Vector3(1, 2, 3), 90f, 0.5f), (c16.name, Of<TransformProxy>(c16, 0).localPosition, Of<EnemyProxy>(c16, 4)._speed.rotation, Of<NavMeshAgentProxy>(c16, 1).radius));
        Assert.Equal((70f, 40f, 40f), (Of<ExplosiveObjectProxy>(c16, 3).explosionDamage, Of<StatsProxy>(c16, 6).health, Of<StatsProxy>(c16, 6).maxHealth));
    }

    [Fact]
    public void Place_UsesTheScenesEnemies_AndSkipsObjectsOfAnUnknownComponentType()
    {
        // An existing object named Enemies is used as the parent instead of a new one being made.
        var enemies = new GameObject("Enemies");
        var group = Group();
        // An unknown type name on one component makes only that object fail: one created, one not,
        // and a single child.
        group.objects[1].components[2].typeName = "AIv2";
        var r = group.PlaceInScene("Enemies");
        Assert.Equal((enemies, 1, 1, 1), (r.parent, r.objectsCreated, r.objectsNotCreated, enemies.transform.childCount));
        // Capturing the placed object again yields a proxy equal to the one placed.
        Assert.Equal(group.objects[0], P(enemies.transform.GetChild(0).gameObject));
    }

    [Fact]
    public void References_ListTheAssets_AndThePrefabsThatConvertedObjectsKeep()
    {
        var box = Go("Box", "MeshRenderer");
        box.GetComponent<MeshRenderer>().sharedMaterials = new[] { skin, null };
        var refs = new GameObjectProxyGroup(new[] { C10("A"), box }).GetAllAssetReferences().Select(a => a.name + " " + a.type);
        // References follow object and component order, duplicates are kept and the null material
        // slot is skipped: AI skin, audio clip, then the box's skin.
        Assert.Equal(new[] { "Skin Material", "Growl AudioClip", "Skin Material" }, refs);
        var old = new GameObjectProxy(C10("A")) { prefabDetails = new PrefabDetails { hasPrefab = true, guid = "abc" } };
        var converted = C10toC16Enemy.ConvertC10ToC16Enemy(old, P("T", C16));
        // The converted object keeps its source's prefab guid, and the box has no prefab, so only
        // "abc" is listed.
        Assert.Equal(new[] { "abc" }, new GameObjectProxyGroup { objects = new[] { converted, P(box) } }.GetPrefabReferences());
    }

    [Fact]
    public void ExtensionMethods_CompareListNameAndSetThePrimaryMaterial()
    {
        var d = new Dictionary<string, object> { ["hp"] = 80, ["n"] = "A" };
        // Equality ignores key order, and whitespace removal covers spaces, tabs and newlines.
        Assert.True(d.ContentEquals(new Dictionary<string, object> { ["n"] = "A", ["hp"] = 80 }) && " a b\tc\n".EqualsAfterRemovingWhitespace("abc"));
        // A missing key means the dictionaries differ; KeyValueString writes "key => value; " for
        // each entry, in insertion order.
        Assert.Equal((false, "hp => 80; n => A; "), (d.ContentEquals(new Dictionary<string, object> { ["hp"] = 80 }), d.KeyValueString()));
        // Null values equal null but not a value.
        Assert.Equal((true, false), (new Dictionary<string, object> { ["m"] = null }.ContentEquals(new Dictionary<string, object> { ["m"] = null }),
            new Dictionary<string, object> { ["m"] = null }.ContentEquals(new Dictionary<string, object> { ["m"] = 1 })));

        var go = Go("Bot", "MeshRenderer");
        Go("Body", "SkinnedMeshRenderer").transform.SetParent(go.transform);
        go.SetPrimaryMaterial(skin);
        // The material lands on the child SkinnedMeshRenderer, which FindPrimaryMaterial returns,
        // while the root MeshRenderer stays empty.
        Assert.Equal((skin, null), (go.FindPrimaryMaterial(), go.GetComponent<MeshRenderer>().sharedMaterial));
    }

    [Fact]
    public void IntegrationTestEx_PassesWithTheLog_OrFailsWithExpectedAndReceived()
    {
        var log = new List<string>();
        // Collects every log message from here on, so log[0] is the first message after
        // subscribing.
        Application.logMessageReceived += (text, _, _) => log.Add(text);
        IntegrationTestEx.PassIfEqual(3, 3);
        // A pass logs the same "Expected:/Received:" text that a failure stores in failReason.
        Assert.Equal((true, "Expected: 3\nReceived: 3\n"), (IntegrationTest.passed, log[0]));
        IntegrationTestEx.PassIfEqual("a", "b");
        Assert.Equal((false, "Expected: a\nReceived: b\n"), (IntegrationTest.passed, IntegrationTest.failReason));
    }
}
