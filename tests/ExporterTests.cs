using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The old and new game versions' components, as small as the exporter needs them.
namespace UnityEngine
{
    public class CharacterController : Component { public float height, radius; }
    public class NavMeshAgent : Behaviour { public float height, radius; }
    public class MeshFilter : Component { }
}
public class AI : MonoBehaviour { public float attackRange, dontComeCloserRange, listenRange, runSpeed, shootRange, walkSpeed, rotationSpeed; public bool Mine, targetPlayer; public Material skinMaterial; }
public class NPCAttack : MonoBehaviour { public int bulletsPerClip, burstShots, randomShots; public float damage, fireRate, flashTime, force, range; }
public class Enemy : MonoBehaviour { public EnemyProxy.Speed _speed = new EnemyProxy.Speed(); public EnemyProxy.Behaviour _behaviour = new EnemyProxy.Behaviour(); }
public class EnemyStateMachine : MonoBehaviour { }
public class EnemyWeapon : MonoBehaviour { }
public class WeaponPickup : MonoBehaviour { public int weaponNumber; }
public class WeaponPickupC17 : MonoBehaviour { public WeaponID weaponID; }
public class AmmoPickup : MonoBehaviour { public int ammoToAdd, weaponNumber; }
public class AmmoPickupC17 : MonoBehaviour { public int ammoToAdd; public WeaponID weaponID; }
public class ExplosiveObject : MonoBehaviour { public float blastForce, damageDelay, explosionDamage, explosionHeight, radius, shockwaveHeight; }

public class ExporterTests
{
    static readonly Type[] C16Enemy = { typeof(NavMeshAgent), typeof(BoxCollider), typeof(Enemy), typeof(EnemyStateMachine), typeof(EnemyWeapon), typeof(Stats), typeof(AudioSource), typeof(Rigidbody) };
    static readonly Type[] C16Bot = { typeof(NavMeshAgent), typeof(BoxCollider), typeof(ExplosiveObject), typeof(Enemy), typeof(EnemyStateMachine), typeof(Stats), typeof(AudioSource), typeof(Rigidbody) };
    readonly Material skin = new Material("Skin");
    readonly AudioClip growl = new AudioClip { name = "Growl" };
    readonly GameObjectIdentifier id = new GameObjectIdentifier();

    public ExporterTests()
    {
        Engine.Reset();
    }

    static GameObjectProxy P(string name, params Type[] types) => new GameObjectProxy(new GameObject(name, types));

    static T Of<T>(GameObjectProxy p, int i) where T : ComponentProxy => (T)p.components[i].proxy;

    static GameObject Place(GameObjectProxy p)
    {
        PlacedInSceneResults r = new GameObjectProxyGroup { objects = new[] { p } }.PlaceInScene();
        Assert.Equal(1, r.objectsCreated);
        return r.parent.transform.GetChild(0).gameObject;
    }

    // A C10 enemy (or, given its bot layout, a C10 spider bot) with its data set.
    GameObject C10(string name, params Type[] layout)
    {
        GameObject go = new GameObject(name, layout.Length > 0 ? layout : new[] { typeof(CharacterController), typeof(AI), typeof(CharacterDamage), typeof(NPCAttack), typeof(AudioSource) });
        go.transform.localPosition = new Vector3(1, 2, 3);
        AI ai = go.GetComponent<AI>();
        (ai.runSpeed, ai.walkSpeed, ai.rotationSpeed, ai.targetPlayer, ai.Mine, ai.skinMaterial) = (6, 2, 90, true, true, skin);
        (ai.dontComeCloserRange, ai.shootRange, ai.attackRange, ai.listenRange) = (5, 20, 30, 40);
        (go.GetComponent<CharacterController>().radius, go.GetComponent<CharacterController>().height) = (0.5f, 2);
        go.GetComponent<AudioSource>().clip = growl;
        if (go.GetComponent<NPCAttack>() is NPCAttack a)
        {
            (a.range, a.damage, a.burstShots, a.bulletsPerClip, a.fireRate) = (50, 25, 3, 30, 0.2f);
            go.GetComponent<CharacterDamage>().hitPoints = 80;
        }
        return go;
    }

    [Fact]
    public void Capture_KeepsNameComponentsInOrderAndTheirData()
    {
        GameObjectProxy p = new GameObjectProxyGroup(new[] { C10("BlockNPC") }).objects[0];
        Assert.Equal(new[] { "Transform", "CharacterController", "AI", "CharacterDamage", "NPCAttack", "AudioSource" }, p.GetComponentNames());
        Assert.Equal(("BlockNPC", false), (p.name, p.prefabDetails.hasPrefab));
        Assert.Equal(new Vector3(1, 2, 3), Of<TransformProxy>(p, 0).localPosition);
        Assert.Equal((6f, 30f), (Of<AIProxy>(p, 2).runSpeed, Of<AIProxy>(p, 2).attackRange));
        Assert.Equal(80, Of<CharacterDamageProxy>(p, 3).hitPoints);
        Assert.Same(growl, Of<AudioSourceProxy>(p, 5).clip);
    }

    [Fact]
    public void Groups_DescribeTheirObjects_AndCompareByNamePrefabAndData()
    {
        GameObjectProxyGroup a = new GameObjectProxyGroup(new[] { C10("A"), C10("B") });
        GameObjectProxyGroup b = new GameObjectProxyGroup(new[] { C10("A"), C10("B") });
        Assert.Equal(a, b);
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        Assert.StartsWith("EnemyHordeProxy containing 2 enemies\n- A (Transform, CharacterController, AI,", a.ToString());
        Of<AIProxy>(b.objects[1], 2).runSpeed = 7;
        Assert.NotEqual(a, b);
        b = new GameObjectProxyGroup(new[] { C10("A"), C10("B") });
        b.objects[0].prefabDetails.guid = "g";
        Assert.NotEqual(a, b);
    }

    [Fact]
    public void Identify_NamesTheTypeOfANameListObjectOrProxy_InTheirOrder()
    {
        Assert.Equal(RecognizedType.C10Enemy, id.Identify(C10("E")));
        Assert.Equal(RecognizedType.C16Enemy, id.Identify(P("N", C16Enemy)));
        Assert.Equal(RecognizedType.RemoveBody, id.Identify(new[] { "Transform", "RemoveBody" }));
        Assert.Equal(RecognizedType.C10WeaponPickup, id.Identify(new GameObject("W", typeof(BoxCollider), typeof(WeaponPickup), typeof(Rigidbody))));
        Assert.Equal(RecognizedType.Unrecognized, id.Identify(new GameObject("W", typeof(BoxCollider), typeof(Rigidbody), typeof(WeaponPickup))));
    }

    [Fact]
    public void C10Enemies_ConvertToC16AndPlace_TheSniperWithItsFixedWeapon()
    {
        GameObject template = new GameObject("C16", C16Enemy);
        GameObjectProxy soldier = C10toC16Enemy.ConvertC10ToC16Enemy(new GameObjectProxy(C10("BlockNPC")), new GameObjectProxy(template));
        GameObjectProxy sniper = C10toC16Enemy.ConvertC10ToC16Enemy(new GameObjectProxy(C10("BlockNPC-Sniper (2)")), new GameObjectProxy(template));
        EnemyProxy e = Of<EnemyProxy>(soldier, 3);
        Assert.Equal((6f, 2f, 10f, true, true), (e._speed.run, e._speed.walk, e._speed.rotation, e._behaviour.attack, e._behaviour.explode));
        Assert.Equal((5f, 20f, 30f, 40f), (e._distance.stop, e._distance.attack, e._distance.follow, e._distance.listen));
        Assert.Equal(new[] { 0.3f, 0.5f, 0.8f }, e._properties.attackRange.value);
        Assert.Same(skin, e.skinMaterial);
        Assert.Equal((0.5f, 2f), (Of<NavMeshAgentProxy>(soldier, 1).radius, Of<NavMeshAgentProxy>(soldier, 1).height));
        Assert.Equal((80f, 80f), (Of<StatsProxy>(soldier, 6).health, Of<StatsProxy>(soldier, 6).maxHealth));
        EnemyWeaponProxy.Properties w = Of<EnemyWeaponProxy>(soldier, 5).properties, s = Of<EnemyWeaponProxy>(sniper, 5).properties;
        Assert.Equal((50f, 25f, 3, 30, 0.2f), (w.range, w.damage, w.burstShots, w.maxBullets, w.fireRate));
        Assert.Equal((160f, 10f, 0, 30, 3f), (s.range, s.damage, s.burstShots, s.maxBullets, s.fireRate));
        Assert.Equal(new FloatRange(-0.9f, 0.9f), s.inaccuracy);
        Assert.Equal(0, template.GetComponent<Enemy>()._speed.run);

        GameObject placed = Place(sniper);
        Assert.Equal((RecognizedType.C16Enemy, "BlockNPC-Sniper (2)"), (id.Identify(placed), placed.name));
        Assert.Equal(new Vector3(1, 2, 3), placed.transform.localPosition);
        Assert.Equal(6, placed.GetComponent<Enemy>()._speed.run);
        Assert.Same(growl, placed.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void Pickups_ConvertToC17AndPlace_WithTheirWeaponAndAmmo()
    {
        GameObject gun = new GameObject("Gun", typeof(BoxCollider), typeof(WeaponPickup), typeof(Rigidbody));
        gun.GetComponent<WeaponPickup>().weaponNumber = 3;
        GameObjectProxy c17 = WeaponPickupConversion.ConvertC10ToC17WeaponPickup(new GameObjectProxy(gun), P("T", typeof(BoxCollider), typeof(Rigidbody), typeof(WeaponPickupC17)));
        Assert.Equal(RecognizedType.C17WeaponPickup, id.Identify(c17));
        Assert.Equal(WeaponID.SniperRifle, Place(c17).GetComponent<WeaponPickupC17>().weaponID);

        Type[] c10 = { typeof(BoxCollider), typeof(AmmoPickup), typeof(Rigidbody), typeof(MeshFilter), typeof(MeshRenderer) };
        Type[] c17Ammo = { typeof(BoxCollider), typeof(Rigidbody), typeof(AmmoPickupC17), typeof(MeshFilter), typeof(MeshRenderer) };
        GameObject ammo = new GameObject("Ammo", c10), ammo1 = new GameObject("Ammo1", c10.Take(3).ToArray());
        foreach (AmmoPickup a in new[] { ammo, ammo1 }.Select(go => go.GetComponent<AmmoPickup>()))
        {
            (a.ammoToAdd, a.weaponNumber) = (12, 1);
        }
        GameObjectProxy[] converted =
        {
            AmmoPickupConversion.ConvertC10ToC17AmmoPickup(new GameObjectProxy(ammo), P("T", c17Ammo)),
            AmmoPickupC17Conversion.ConvertC10ToC17AmmoPickup1(new GameObjectProxy(ammo1), P("T", c17Ammo.Take(3).ToArray())),
        };
        Assert.Equal(new[] { RecognizedType.C17AmmoPickup, RecognizedType.C17AmmoPickup1 }, converted.Select(id.Identify));
        foreach (AmmoPickupC17 placed in converted.Select(p => Place(p).GetComponent<AmmoPickupC17>()))
        {
            Assert.Equal((12, WeaponID.Shotgun), (placed.ammoToAdd, placed.weaponID));
        }
    }

    [Fact]
    public void SpiderBots_ConvertFromC10AndFromC16_3ToC16()
    {
        GameObject bot = C10("Spider", typeof(AudioSource), typeof(ExplosiveObject), typeof(CharacterController), typeof(AI));
        (bot.GetComponent<ExplosiveObject>().explosionDamage, bot.GetComponent<ExplosiveObject>().radius) = (70, 4);
        Assert.Equal(RecognizedType.C10Bot, id.Identify(bot));
        GameObjectProxy c16_3 = SpiderBotConversion.ConvertC10toC16SpiderBot(new GameObjectProxy(bot), P("T", C16Bot));
        Assert.Equal(RecognizedType.C16_3Bot, id.Identify(c16_3));
        Assert.Equal((70f, 4f), (Of<ExplosiveObjectProxy>(c16_3, 3).explosionDamage, Of<ExplosiveObjectProxy>(c16_3, 3).radius));
        Assert.Equal((90f, 0.5f), (Of<EnemyProxy>(c16_3, 4)._speed.rotation, Of<NavMeshAgentProxy>(c16_3, 1).radius));

        GameObjectProxy c16 = C16_3toC16SpiderBot.ConvertC16_3toC16SpiderBot(new GameObjectProxy(Place(c16_3)), P("T", C16Bot));
        EnemyProxy e = Of<EnemyProxy>(c16, 4);
        Assert.Equal((90f, 6f, true, 0.5f), (e._speed.rotation, e._speed.run, e._behaviour.explode, Of<NavMeshAgentProxy>(c16, 1).radius));
        Assert.Equal(("Spider", new Vector3(1, 2, 3)), (c16.name, Of<TransformProxy>(c16, 0).localPosition));
    }

    [Fact]
    public void PlaceInScene_UsesTheScenesEnemies_AndSkipsObjectsWithAnUnknownComponentType()
    {
        GameObject enemies = new GameObject("Enemies");
        GameObjectProxyGroup group = new GameObjectProxyGroup(new[] { C10("A"), C10("B") });
        group.objects[1].components[2].typeName = "AIv2";
        PlacedInSceneResults r = group.PlaceInScene("Enemies");
        Assert.Equal((enemies, 1, 1, 1), (r.parent, r.objectsCreated, r.objectsNotCreated, enemies.transform.childCount));
        GameObject placed = enemies.transform.GetChild(0).gameObject;
        Assert.Equal(group.objects[0], new GameObjectProxy(placed));
        Assert.Equal(80, placed.GetComponent<CharacterDamage>().hitPoints);
    }

    [Fact]
    public void References_ListTheAssetsAndThePrefabsThatConvertedObjectsKeep()
    {
        GameObject box = new GameObject("Box", typeof(MeshRenderer));
        box.GetComponent<MeshRenderer>().sharedMaterials = new[] { skin, null };
        Assert.Equal(new[] { "Skin Material", "Growl AudioClip", "Skin Material" },
            new GameObjectProxyGroup(new[] { C10("A"), box }).GetAllAssetReferences().Select(a => a.name + " " + a.type));

        GameObjectProxy old = new GameObjectProxy(C10("A"));
        old.prefabDetails = new PrefabDetails { hasPrefab = true, guid = "abc" };
        GameObjectProxy converted = C10toC16Enemy.ConvertC10ToC16Enemy(old, P("T", C16Enemy));
        Assert.Equal(new[] { "abc" }, new GameObjectProxyGroup { objects = new[] { converted, P("N") } }.GetPrefabReferences());
    }

    [Fact]
    public void ExtensionMethods_CompareListNameAndFindThePrimaryMaterial()
    {
        Assert.True(" a b\tc\n".EqualsAfterRemovingWhitespace("abc"));
        Assert.False("ab".EqualsAfterRemovingWhitespace("abc"));
        var d = new Dictionary<string, object> { ["hp"] = 80, ["name"] = "A" };
        Assert.True(d.ContentEquals(new Dictionary<string, object> { ["name"] = "A", ["hp"] = 80 }));
        Assert.False(d.ContentEquals(new Dictionary<string, object> { ["name"] = "A", ["hp"] = 81 }));
        Assert.False(d.ContentEquals(null));
        Assert.Equal("hp => 80; name => A; ", d.KeyValueString());

        GameObject go = new GameObject("Bot", typeof(MeshRenderer));
        Assert.Equal(new[] { "Transform", "MeshRenderer" }, go.GetComponentNames());
        new GameObject("Body", typeof(SkinnedMeshRenderer)).transform.SetParent(go.transform);
        go.SetPrimaryMaterial(skin);
        go.SetPrimaryMaterial(null);
        Assert.IsType<SkinnedMeshRenderer>(go.FindPrimaryRenderer());
        Assert.Same(skin, go.FindPrimaryMaterial());
        Assert.Null(go.GetComponent<MeshRenderer>().sharedMaterial);
    }

    [Fact]
    public void IntegrationTestEx_PassesWithTheLog_OrFailsWithExpectedAndReceived()
    {
        List<string> log = new List<string>();
        Application.LogCallback watch = (text, stack, type) => log.Add(text);
        Application.logMessageReceived += watch;
        IntegrationTestEx.PassIfEqual(3, 3);
        Application.logMessageReceived -= watch;
        Assert.True(IntegrationTest.passed);
        Assert.Contains("Expected: 3\nReceived: 3\n", log);
        IntegrationTestEx.PassIfEqual("a", "b");
        Assert.Equal((false, "Expected: a\nReceived: b\n"), (IntegrationTest.passed, IntegrationTest.failReason));
    }
}
