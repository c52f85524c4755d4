using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static RecognizedType;

// The converted game versions' components, as small as the exporter needs them.
namespace UnityEngine
{
    public class CharacterController : Component { public float radius; }
    public class NavMeshAgent : Behaviour { public float radius; }
    public class MeshFilter : Component { }
}
public class AI : MonoBehaviour { public float attackRange, shootRange, runSpeed, rotationSpeed; public bool Mine; public Material skinMaterial; }
public class NPCAttack : MonoBehaviour { public float damage, range; }
public class Enemy : MonoBehaviour { public EnemyProxy.Speed _speed = new EnemyProxy.Speed(); }
public class EnemyStateMachine : MonoBehaviour { }
public class EnemyWeapon : MonoBehaviour { }
public class WeaponPickup : MonoBehaviour { public int weaponNumber; }
public class WeaponPickupC17 : MonoBehaviour { public WeaponID weaponID; }
public class AmmoPickup : MonoBehaviour { public int ammoToAdd, weaponNumber; }
public class AmmoPickupC17 : MonoBehaviour { public int ammoToAdd; public WeaponID weaponID; }
public class ExplosiveObject : MonoBehaviour { public float explosionDamage; }

public class ExporterTests
{
    static readonly Type[] C16 = { typeof(NavMeshAgent), typeof(BoxCollider), typeof(Enemy), typeof(EnemyStateMachine), typeof(EnemyWeapon), typeof(Stats), typeof(AudioSource), typeof(Rigidbody) };
    static readonly Type[] Bot = C16.Take(2).Append(typeof(ExplosiveObject)).Concat(C16.Skip(2).Where(t => t != typeof(EnemyWeapon))).ToArray();
    static readonly Type[] Ammo = { typeof(BoxCollider), typeof(Rigidbody), typeof(AmmoPickupC17), typeof(MeshFilter), typeof(MeshRenderer) };
    readonly Material skin = new Material("Skin");
    readonly AudioClip growl = new AudioClip { name = "Growl" };
    readonly GameObjectIdentifier id = new GameObjectIdentifier();

    public ExporterTests() => Engine.Reset();

    static GameObjectProxy P(string name, params Type[] types) => new GameObjectProxy(new GameObject(name, types));
    static T Of<T>(GameObjectProxy p, int i) => (T)(object)p.components[i].proxy;

    static GameObject Place(GameObjectProxy p)
    {
        var r = new GameObjectProxyGroup { objects = new[] { p } }.PlaceInScene();
        Assert.Equal(1, r.objectsCreated);
        return r.parent.transform.GetChild(0).gameObject;
    }

    // A C10 enemy, or with the bot's layout a C10 spider bot, with its data set.
    GameObject C10(string name, params Type[] bot)
    {
        var go = new GameObject(name, bot.Length > 0 ? bot : new[] { typeof(CharacterController), typeof(AI), typeof(CharacterDamage), typeof(NPCAttack), typeof(AudioSource) });
        go.transform.localPosition = new Vector3(1, 2, 3);
        var ai = go.GetComponent<AI>();
        (ai.runSpeed, ai.rotationSpeed, ai.Mine, ai.skinMaterial, ai.shootRange, ai.attackRange) = (6, 90, true, skin, 20, 30);
        go.GetComponent<CharacterController>().radius = 0.5f;
        go.GetComponent<AudioSource>().clip = growl;
        if (go.GetComponent<NPCAttack>() is NPCAttack a)
        {
            (a.range, a.damage, go.GetComponent<CharacterDamage>().hitPoints) = (50, 25, 80);
        }
        return go;
    }

    [Fact]
    public void Capture_KeepsNameComponentsInOrderAndTheirData()
    {
        var p = new GameObjectProxyGroup(new[] { C10("BlockNPC") }).objects[0];
        Assert.Equal(new[] { "Transform", "CharacterController", "AI", "CharacterDamage", "NPCAttack", "AudioSource" }, p.GetComponentNames());
        Assert.Equal(("BlockNPC", false, new Vector3(1, 2, 3)), (p.name, p.prefabDetails.hasPrefab, Of<TransformProxy>(p, 0).localPosition));
        Assert.Equal((30f, 80f, growl), (Of<AIProxy>(p, 2).attackRange, Of<CharacterDamageProxy>(p, 3).hitPoints, Of<AudioSourceProxy>(p, 5).clip));
    }

    [Fact]
    public void Groups_DescribeTheirObjects_AndCompareByNamePrefabAndData()
    {
        Func<GameObjectProxyGroup> make = () => new GameObjectProxyGroup(new[] { C10("A"), C10("B") });
        GameObjectProxyGroup a = make(), b = make(), c = make();
        Assert.Equal((a, a.GetHashCode()), (b, b.GetHashCode()));
        Assert.StartsWith("EnemyHordeProxy containing 2 enemies\n- A (Transform, CharacterController, AI,", a.ToString());
        Of<AIProxy>(b.objects[1], 2).runSpeed = 7;
        c.objects[0].prefabDetails.guid = "g";
        Assert.NotEqual(a, b);
        Assert.NotEqual(a, c);
    }

    [Fact]
    public void Identify_NamesTheTypeOfANameListObjectOrProxy_InTheirOrder()
    {
        Assert.Equal(C10Enemy, id.Identify(C10("E")));
        Assert.Equal(C16Enemy, id.Identify(P("N", C16)));
        Assert.Equal(RemoveBody, id.Identify(new[] { "Transform", "RemoveBody" }));
        Assert.Equal(Unrecognized, id.Identify(new GameObject("W", typeof(BoxCollider), typeof(Rigidbody), typeof(WeaponPickup))));
    }

    [Fact]
    public void C10Enemies_ConvertToC16AndPlace_TheSniperWithItsFixedWeapon()
    {
        var template = new GameObject("C16", C16);
        var soldier = C10toC16Enemy.ConvertC10ToC16Enemy(new GameObjectProxy(C10("BlockNPC")), new GameObjectProxy(template));
        var sniper = C10toC16Enemy.ConvertC10ToC16Enemy(new GameObjectProxy(C10("BlockNPC-Sniper (2)")), new GameObjectProxy(template));
        var e = Of<EnemyProxy>(soldier, 3);
        Assert.Equal((6f, 10f, true, skin, 20f, 30f), (e._speed.run, e._speed.rotation, e._behaviour.explode, e.skinMaterial, e._distance.attack, e._distance.follow));
        Assert.Equal(new[] { 0.3f, 0.5f, 0.8f }, e._properties.attackRange.value);
        Assert.Equal((0.5f, 80f, 80f), (Of<NavMeshAgentProxy>(soldier, 1).radius, Of<StatsProxy>(soldier, 6).health, Of<StatsProxy>(soldier, 6).maxHealth));
        var w = Of<EnemyWeaponProxy>(soldier, 5).properties;
        var s = Of<EnemyWeaponProxy>(sniper, 5).properties;
        Assert.Equal((50f, 25f, 160f, 10f, new FloatRange(-0.9f, 0.9f)), (w.range, w.damage, s.range, s.damage, s.inaccuracy));
        Assert.Equal(0, template.GetComponent<Enemy>()._speed.run);

        var placed = Place(sniper);
        Assert.Equal((C16Enemy, "BlockNPC-Sniper (2)", new Vector3(1, 2, 3)), (id.Identify(placed), placed.name, placed.transform.localPosition));
        Assert.Equal((6f, growl), (placed.GetComponent<Enemy>()._speed.run, placed.GetComponent<AudioSource>().clip));
    }

    [Fact]
    public void Pickups_ConvertToC17AndPlace_WithTheirWeaponAndAmmo()
    {
        var gun = new GameObject("Gun", typeof(BoxCollider), typeof(WeaponPickup), typeof(Rigidbody));
        gun.GetComponent<WeaponPickup>().weaponNumber = 3;
        var c17 = WeaponPickupConversion.ConvertC10ToC17WeaponPickup(new GameObjectProxy(gun), P("T", Ammo.Take(2).Append(typeof(WeaponPickupC17)).ToArray()));
        Assert.Equal(C17WeaponPickup, id.Identify(c17));
        Assert.Equal(WeaponID.SniperRifle, Place(c17).GetComponent<WeaponPickupC17>().weaponID);

        Type[] c10 = { typeof(BoxCollider), typeof(AmmoPickup), typeof(Rigidbody), typeof(MeshFilter), typeof(MeshRenderer) };
        GameObject ammo = new GameObject("Ammo", c10), ammo1 = new GameObject("Ammo1", c10.Take(3).ToArray());
        foreach (var a in new[] { ammo, ammo1 }.Select(go => go.GetComponent<AmmoPickup>()))
        {
            (a.ammoToAdd, a.weaponNumber) = (12, 1);
        }
        GameObjectProxy[] converted =
        {
            AmmoPickupConversion.ConvertC10ToC17AmmoPickup(new GameObjectProxy(ammo), P("T", Ammo)),
            AmmoPickupC17Conversion.ConvertC10ToC17AmmoPickup1(new GameObjectProxy(ammo1), P("T", Ammo.Take(3).ToArray())),
        };
        Assert.Equal(new[] { C17AmmoPickup, C17AmmoPickup1 }, converted.Select(id.Identify));
        Assert.All(converted.Select(p => Place(p).GetComponent<AmmoPickupC17>()), a => Assert.Equal((12, WeaponID.Shotgun), (a.ammoToAdd, a.weaponID)));
    }

    [Fact]
    public void SpiderBots_ConvertFromC10AndFromC16_3ToC16()
    {
        var bot = C10("Spider", typeof(AudioSource), typeof(ExplosiveObject), typeof(CharacterController), typeof(AI));
        bot.GetComponent<ExplosiveObject>().explosionDamage = 70;
        Assert.Equal(C10Bot, id.Identify(bot));
        var c16_3 = SpiderBotConversion.ConvertC10toC16SpiderBot(new GameObjectProxy(bot), P("T", Bot));
        Assert.Equal(C16_3Bot, id.Identify(c16_3));
        Assert.Equal((70f, 90f, true), (Of<ExplosiveObjectProxy>(c16_3, 3).explosionDamage, Of<EnemyProxy>(c16_3, 4)._speed.rotation, Of<EnemyProxy>(c16_3, 4)._behaviour.explode));

        var c16 = C16_3toC16SpiderBot.ConvertC16_3toC16SpiderBot(new GameObjectProxy(Place(c16_3)), P("T", Bot));
        Assert.Equal((90f, 6f, 0.5f), (Of<EnemyProxy>(c16, 4)._speed.rotation, Of<EnemyProxy>(c16, 4)._speed.run, Of<NavMeshAgentProxy>(c16, 1).radius));
        Assert.Equal(("Spider", new Vector3(1, 2, 3)), (c16.name, Of<TransformProxy>(c16, 0).localPosition));
    }

    [Fact]
    public void PlaceInScene_UsesTheScenesEnemies_AndSkipsObjectsWithAnUnknownComponentType()
    {
        var enemies = new GameObject("Enemies");
        var group = new GameObjectProxyGroup(new[] { C10("A"), C10("B") });
        group.objects[1].components[2].typeName = "AIv2";
        var r = group.PlaceInScene("Enemies");
        Assert.Equal((enemies, 1, 1, 1), (r.parent, r.objectsCreated, r.objectsNotCreated, enemies.transform.childCount));
        Assert.Equal(group.objects[0], new GameObjectProxy(enemies.transform.GetChild(0).gameObject));
    }

    [Fact]
    public void References_ListTheAssetsAndThePrefabsThatConvertedObjectsKeep()
    {
        var box = new GameObject("Box", typeof(MeshRenderer));
        box.GetComponent<MeshRenderer>().sharedMaterials = new[] { skin, null };
        Assert.Equal(new[] { "Skin Material", "Growl AudioClip", "Skin Material" },
            new GameObjectProxyGroup(new[] { C10("A"), box }).GetAllAssetReferences().Select(a => a.name + " " + a.type));
        var old = new GameObjectProxy(C10("A")) { prefabDetails = new PrefabDetails { hasPrefab = true, guid = "abc" } };
        var converted = C10toC16Enemy.ConvertC10ToC16Enemy(old, P("T", C16));
        Assert.Equal(new[] { "abc" }, new GameObjectProxyGroup { objects = new[] { converted, P("N") } }.GetPrefabReferences());
    }

    [Fact]
    public void ExtensionMethods_CompareListNameAndFindThePrimaryMaterial()
    {
        Assert.True(" a b\tc\n".EqualsAfterRemovingWhitespace("abc"));
        var d = new Dictionary<string, object> { ["hp"] = 80, ["name"] = "A" };
        Assert.True(d.ContentEquals(new Dictionary<string, object> { ["name"] = "A", ["hp"] = 80 }));
        Assert.False(d.ContentEquals(new Dictionary<string, object> { ["name"] = "A", ["hp"] = 81 }));
        Assert.Equal("hp => 80; name => A; ", d.KeyValueString());

        var go = new GameObject("Bot", typeof(MeshRenderer));
        Assert.Equal(new[] { "Transform", "MeshRenderer" }, go.GetComponentNames());
        new GameObject("Body", typeof(SkinnedMeshRenderer)).transform.SetParent(go.transform);
        go.SetPrimaryMaterial(skin);
        go.SetPrimaryMaterial(null);
        Assert.IsType<SkinnedMeshRenderer>(go.FindPrimaryRenderer());
        Assert.Equal((skin, null), (go.FindPrimaryMaterial(), go.GetComponent<MeshRenderer>().sharedMaterial));
    }

    [Fact]
    public void IntegrationTestEx_PassesWithTheLog_OrFailsWithExpectedAndReceived()
    {
        var log = new List<string>();
        Application.logMessageReceived += (text, stack, type) => log.Add(text);
        IntegrationTestEx.PassIfEqual(3, 3);
        Assert.Equal((true, "Expected: 3\nReceived: 3\n"), (IntegrationTest.passed, log[0]));
        IntegrationTestEx.PassIfEqual("a", "b");
        Assert.Equal((false, "Expected: a\nReceived: b\n"), (IntegrationTest.passed, IntegrationTest.failReason));
    }
}
