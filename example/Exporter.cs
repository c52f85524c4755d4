// The editor's part for the exporter, which nothing in these scripts calls: builds objects of the
// old game version in a scene, captures them, converts each onto a captured template of the new
// version, places the converted ones under the scene's "Enemies" and checks that recapturing a
// placed object gives its converted proxy.
using System;
using System.Linq;
using UnityEngine;

public static class Exporter
{
    public static void Run()
    {
        Engine.Reset();
        GameObject enemies = new GameObject("Enemies");
        Material skin = new Material("Skin");
        AudioClip growl = new AudioClip { name = "Growl" };
        GameObjectProxyGroup old = new GameObjectProxyGroup(new[]
        {
            C10Enemy("BlockNPC", new Vector3(10, 0, 5), skin, growl),
            C10Enemy("BlockNPC-Sniper (1)", new Vector3(-20, 8, 40), skin, growl),
            C10AmmoPickup("Ammo", new Vector3(3, 0.5f, -2)),
        });
        Console.Write(old);

        // The new version's prefabs, as the editor would capture them.
        GameObject c16Enemy = new GameObject("C16Enemy", typeof(NavMeshAgent), typeof(BoxCollider), typeof(Enemy), typeof(EnemyStateMachine),
            typeof(EnemyWeapon), typeof(Stats), typeof(AudioSource), typeof(Rigidbody));
        GameObject c17AmmoPickup = new GameObject("C17AmmoPickup", typeof(BoxCollider), typeof(Rigidbody), typeof(AmmoPickupC17), typeof(MeshFilter), typeof(MeshRenderer));
        GameObjectIdentifier identifier = new GameObjectIdentifier();
        GameObjectProxy Convert(GameObjectProxy c10)
        {
            switch (identifier.Identify(c10))
            {
                case RecognizedType.C10Enemy:
                    return C10toC16Enemy.ConvertC10ToC16Enemy(c10, new GameObjectProxy(c16Enemy));
                case RecognizedType.C10AmmoPickup:
                    return AmmoPickupConversion.ConvertC10ToC17AmmoPickup(c10, new GameObjectProxy(c17AmmoPickup));
                default:
                    return c10;
            }
        }
        GameObjectProxyGroup converted = new GameObjectProxyGroup { objects = old.objects.Select(Convert).ToArray() };
        for (int i = 0; i < old.objects.Length; i++)
        {
            Console.WriteLine("{0}: {1} -> {2}", old.objects[i].name, identifier.Identify(old.objects[i]), identifier.Identify(converted.objects[i]));
        }

        PlacedInSceneResults results = converted.PlaceInScene("Enemies");
        Console.WriteLine("Placed under {0}: {1}, not placed: {2}", results.parent.name, results.objectsCreated, results.objectsNotCreated);
        Console.WriteLine("Asset references: " + string.Join(", ", converted.GetAllAssetReferences().Select(a => a.name + " (" + a.type + ")")));
        IntegrationTestEx.PassIfEqual(converted.objects[0], new GameObjectProxy(enemies.transform.GetChild(0).gameObject));
    }

    private static GameObject C10Enemy(string name, Vector3 position, Material skin, AudioClip clip)
    {
        GameObject go = new GameObject(name, typeof(CharacterController), typeof(AI), typeof(CharacterDamage), typeof(NPCAttack), typeof(AudioSource));
        go.transform.localPosition = position;
        CharacterController body = go.GetComponent<CharacterController>();
        body.radius = 0.4f;
        body.height = 1.8f;
        AI ai = go.GetComponent<AI>();
        ai.attackRange = 30;
        ai.shootRange = 25;
        ai.listenRange = 40;
        ai.dontComeCloserRange = 5;
        ai.runSpeed = 6;
        ai.walkSpeed = 2;
        ai.targetPlayer = true;
        ai.skinMaterial = skin;
        go.GetComponent<CharacterDamage>().hitPoints = 80;
        NPCAttack attack = go.GetComponent<NPCAttack>();
        attack.range = 50;
        attack.damage = 25;
        attack.fireRate = 0.5f;
        attack.burstShots = 3;
        attack.bulletsPerClip = 30;
        attack.force = 10;
        go.GetComponent<AudioSource>().clip = clip;
        return go;
    }

    private static GameObject C10AmmoPickup(string name, Vector3 position)
    {
        GameObject go = new GameObject(name, typeof(BoxCollider), typeof(AmmoPickup), typeof(Rigidbody), typeof(MeshFilter), typeof(MeshRenderer));
        go.transform.localPosition = position;
        AmmoPickup ammo = go.GetComponent<AmmoPickup>();
        ammo.ammoToAdd = 12;
        ammo.weaponNumber = (int)WeaponID.Shotgun;
        return go;
    }
}
