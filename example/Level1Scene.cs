// Builds the Level1 scene: just the objects its scripts look up or are given.
// The helicopter takes off at the origin and patrols a square of waypoints at 10 m, climbing over
// a tower on its first leg, and hears the player on its second. The player walks slowly along -z
// into the pit's kill zone (no gravity here: the walk ends in it); one enemy is dropped into it
// from above at the start, another stands far off. There is no player weapon in this code base.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Level1Scene
{
    // Layers: 0 Default (ground, pit), 2 Ignore Raycast (projectiles), 8 Player, 9 Obstacles, 10 Enemies.
    private const int PlayerLayer = 8, ObstacleLayer = 9;

    public static void Build()
    {
        Box("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(300, 1, 200));
        Box("Tower", null, new Vector3(0, 7.5f, 30), new Vector3(10, 15, 10)).layer = ObstacleLayer;

        GameObject player = Box("FPS Player", null, new Vector3(40, 1, 85), new Vector3(1, 2, 1));
        player.tag = "Player";
        player.layer = PlayerLayer;
        player.AddComponent<FPSPlayer>();
        player.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -0.5f);

        GameObject killZone = Box("KillZone", null, new Vector3(40, -20, 55), new Vector3(20, 40.5f, 30));
        killZone.GetComponent<BoxCollider>().isTrigger = true;
        killZone.AddComponent<Death>();

        GameObject enemies = Host.Make("EnemyManager", null, typeof(EnemyManager));
        Enemy("Enemy-Falling", enemies, new Vector3(40, 20, 55), typeof(Stats)).AddComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
        Enemy("Enemy-Guard", enemies, new Vector3(-30, 0, 60), typeof(CharacterDamage));

        GameObject cube = Box("Cube", null, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        cube.AddComponent<MeshRenderer>();
        cube.SetActive(false);
        CubePickupManager cubes = Host.Make("CubePickupManager", null, typeof(CubePickupManager)).GetComponent<CubePickupManager>();
        Host.Set(cubes, "cube", cube);

        Helicopter(player.transform, cubes);

        GameObject hud = Host.Make("HUD", null);
        GameObject radar = Host.Make("Radar", hud, typeof(Image), typeof(NewRadarScript));
        NewRadarScript radarScript = radar.GetComponent<NewRadarScript>();
        Host.Set(radarScript, "navRadar", radar.GetComponent<Image>());
        Host.Set(radarScript, "navCompass", Host.Make("Compass", hud, typeof(Image)).GetComponent<Image>());
        Host.Set(radarScript, "distance", 80);
        Host.Set(radarScript, "navSprites", new Sprite { name = "Blip" });
        Host.Set(radarScript, "timeForChecking", 1f);
        Host.Set(radarScript, "heightToCheck", 5f);
        Host.Set(radarScript, "upArrow", new Sprite { name = "UpArrow" });
        Host.Set(radarScript, "downArrow", new Sprite { name = "DownArrow" });
        Host.Set(radarScript, "upArrowColor", Color.yellow);
        Host.Set(radarScript, "downArrowColor", Color.blue);
        Host.Set(radarScript, "arrowsSize", 1f);
        radarScript.hasSpecialEnemy = true;
        Host.Set(radarScript, "specialEnemyColor", Color.red);
        Host.Set(radarScript, "specialUpArrowColor", Color.magenta);
        Host.Set(radarScript, "specialDownArrowColor", Color.magenta);
        Host.Set(radarScript, "specialArrowSize", 2f);

        GameObject zFix = Host.Make("ZbufferFix", null, typeof(MeshRenderer));
        Material[] materials = new Material[13];
        for (int i = 0; i < materials.Length; i++)
        {
            materials[i] = new Material("Level" + i);
        }
        zFix.GetComponent<MeshRenderer>().sharedMaterials = materials;
        zFix.AddComponent<ZbufferFix>();

        UIRoot.Build();
    }

    private static void Helicopter(Transform player, CubePickupManager cubes)
    {
        GameObject vehicles = Host.Make("NPCVehicles", null);
        GameObject heli = Host.Make("NPC-Helicopter", vehicles, typeof(FlyingMovementController), typeof(FlyingObjectStatesController),
            typeof(FlyingObjectAttack), typeof(FlyingObjectDamaged), typeof(FlyingObjectAnimations), typeof(BulletPooling),
            typeof(AudioSource), typeof(HelicopterSoundManager), typeof(BoxCollider));
        heli.GetComponent<BoxCollider>().size = new Vector3(3, 2, 6);
        GameObject body = Host.Make("Helicopter_anim", heli, typeof(MeshRenderer));
        body.GetComponent<MeshRenderer>().sharedMaterial = new Material("HelicopterPaint") { color = new Color(0.2f, 0.4f, 0.2f, 1) };
        GameObject turret = Host.Make("Turret", heli);
        turret.transform.localPosition = new Vector3(0, -2, 2);
        GameObject spawn = Host.Make("BulletSpawn", turret);
        spawn.transform.localPosition = new Vector3(0, 0, 0.5f);
        GameObject nose = Host.Make("Nose", heli);
        nose.transform.localPosition = new Vector3(0, 0, 3);
        GameObject follow = Host.Make("FollowObject", heli);
        GameObject ghost = Host.Make("GhostObject", heli);
        List<GameObject> searching = new List<GameObject>();
        foreach (Vector3 p in new[] { new Vector3(20, 0, 0), new Vector3(0, 0, 20), new Vector3(-20, 0, 0), new Vector3(0, 0, -20) })
        {
            searching.Add(Host.Make("SearchPoint", heli));
            searching[searching.Count - 1].transform.localPosition = p;
        }
        GameObject wayPoints = Host.Make("WayPoints", vehicles);
        List<GameObject> waypoints = new List<GameObject>();
        foreach (Vector3 p in new[] { new Vector3(0, 10, 60), new Vector3(40, 10, 60), new Vector3(40, 10, 0), new Vector3(0, 10, 0) })
        {
            waypoints.Add(Host.Make("WayPoint", wayPoints));
            waypoints[waypoints.Count - 1].transform.position = p;
        }

        FlyingMovementController move = heli.GetComponent<FlyingMovementController>();
        Set(move, "takeOffSpeed", 5f, "takeOffDistanceLimit", 10f, "landingSpeed", 5f, "movementSpeed", 10f, "rotationSpeed", 3f,
            "waypointsList", waypoints, "searchingWaypointsList", searching, "searchingWaypointsParent", wayPoints.transform,
            "pointToStartDetection", nose.transform, "rangeToDetect", 8f, "obstaclesLayerMask", (LayerMask)(1 << ObstacleLayer),
            "playerTransform", player, "followObject", follow.transform, "minorXValueForShoot", 0.25f, "size", 15f);
        Set(heli.GetComponent<FlyingObjectStatesController>(), "numberOfCubes", 4, "secondsToWaitForChase", 1f,
            "secondsToWaitForSearching", 1f, "secondsToStopSearching", 5f, "secondsToChangeAttack", 4f);
        Host.Set(heli.GetComponent<FlyingObjectStatesController>(), "cubeManager", cubes);
        Set(heli.GetComponent<FlyingObjectAttack>(), "listenerRange", 40f, "attackRange", 30f, "rangeToSearch", 5f,
            "turrenGunTransform", turret.transform, "bulletInstantiationTransform", spawn.transform,
            "layerMask", (LayerMask)((1 << PlayerLayer) | (1 << ObstacleLayer)), "minmumTurretRotation", -10f, "maximumTurretRotation", 60f,
            "numberOfBulletsPerFire", 3f, "fireRate", 1f, "bulletRate", 0.2f, "inaccuracyDegree", 2f, "ghostObject", ghost.transform,
            "numberOfBulletsPerFireForEight", 5f, "fireRateForEight", 0.5f, "bulletRateForEight", 0.1f, "turretAngles", 30f);
        Set(heli.GetComponent<FlyingObjectDamaged>(), "health", 100f, "damageValue", 10,
            "vehicleRenderers", new List<MeshRenderer> { body.GetComponent<MeshRenderer>() }, "vehicleSkinRenderers", new List<SkinnedMeshRenderer>());
        Set(heli.GetComponent<FlyingObjectAnimations>(), "helicopterTransform", body.transform, "frontTiltDegrees", 10f,
            "backTiltDegrees", 12f, "sidesTiltDegrees", 12f);
        Set(heli.GetComponent<HelicopterSoundManager>(), "bulletExplosionSound", new AudioClip { name = "BulletExplosion" },
            "helicopterExplosionSound", new AudioClip { name = "HelicopterExplosion" });

        GameObject explosion = Host.Make("Explosion", null, typeof(ExplosionDestroy));
        Host.Set(explosion.GetComponent<ExplosionDestroy>(), "secondsToDestroy", 1f);
        Set(heli.GetComponent<BulletPooling>(), "helicopterBullet", Projectile("HelicopterBullet", false, 2), "bulletPoolNumber", 10,
            "helicopterBomb", Projectile("HelicopterBomb", true, 30), "bombPoolNumber", 2, "explosionPrefab", explosion, "explosionPoolNumber", 10);
        explosion.SetActive(false);
    }

    private static GameObject Projectile(string name, bool isBomb, int damage)
    {
        GameObject go = Box(name, null, Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
        go.layer = 2;
        go.AddComponent<Rigidbody>();
        Set(go.AddComponent<HelicopterBullet>(), "damage", damage, "secondsForDestroy", 3f, "speed", 20f,
            "radiusForAreaDamage", 4f, "areaDamage", damage / 2f, "isBomb", isBomb);
        go.SetActive(false);
        return go;
    }

    private static GameObject Enemy(string name, GameObject manager, Vector3 position, System.Type health)
    {
        GameObject go = Box(name, manager, position, new Vector3(1, 2, 1));
        go.tag = "Enemy";
        go.layer = 10;
        go.GetComponent<BoxCollider>().isTrigger = true;
        go.AddComponent(health);
        return go;
    }

    private static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size)
    {
        GameObject go = Host.Make(name, parent, typeof(BoxCollider));
        go.transform.position = position;
        go.GetComponent<BoxCollider>().size = size;
        return go;
    }

    private static void Set(object target, params object[] fieldsAndValues)
    {
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
        {
            Host.Set(target, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
        }
    }
}
