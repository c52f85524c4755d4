// The components of the old (C10) and new (C16, C17) game versions that the exporter converts
// between. They belong to the game projects that the exporter is dropped into, not to these
// scripts: minimal, with the fields that the proxies copy.
using UnityEngine;

public class AI : MonoBehaviour
{
    public float attackRange, dontComeCloserRange, listenRange, shootRange;
    public float runSpeed, walkSpeed, rotationSpeed;
    public bool Mine, targetPlayer;
    public Material skinMaterial;
}

public class NPCAttack : MonoBehaviour
{
    public int bulletsPerClip, burstShots, randomShots;
    public float damage, fireRate, flashTime, force, range;
}

public class Enemy : MonoBehaviour
{
    public Material skinMaterial;
    public EnemyProxy.Speed _speed = new EnemyProxy.Speed();
    public EnemyProxy.Behaviour _behaviour = new EnemyProxy.Behaviour();
    public EnemyProxy.Distance _distance = new EnemyProxy.Distance();
    public EnemyProxy.Properties _properties = new EnemyProxy.Properties();
}

public class EnemyStateMachine : MonoBehaviour
{
}

public class EnemyWeapon : MonoBehaviour
{
    public EnemyWeaponProxy.Properties properties = new EnemyWeaponProxy.Properties();
}

public class WeaponPickup : MonoBehaviour
{
    public int weaponNumber;
}

public class WeaponPickupC17 : MonoBehaviour
{
    public WeaponID weaponID;
}

public class AmmoPickup : MonoBehaviour
{
    public int ammoToAdd, weaponNumber;
}

public class AmmoPickupC17 : MonoBehaviour
{
    public int ammoToAdd;
    public WeaponID weaponID;
}

public class ExplosiveObject : MonoBehaviour
{
    public float blastForce, damageDelay, explosionDamage, explosionHeight, radius, shockwaveHeight;
}
