/*
 * Handles the flying enemy's gun: line-of-sight checks against the player, pitching the turret
 * toward the player, and firing pooled bullets, plus getters for the ranges and rates set in the
 * inspector. Sight and aim tests raycast against layerMask and count only a first hit tagged
 * Player. Shoot aims at a randomly offset point near the player, while Shoot2 fires along a fixed
 * turret angle. Start must run before AimToPlayer or either shot, since they use the animation and
 * pool components it fetches from the same GameObject.
 */
using UnityEngine;

public class FlyingObjectAttack : MonoBehaviour
{
    #region Inspector Variables
    [Header("Hearing trigger values")]
    [Tooltip("Maximum value in m for listening the player and start chasing him")]
    [SerializeField] private float listenerRange;
    [Tooltip("Maximum value in m for start attacking the player")]
    [SerializeField] private float attackRange;
    [Tooltip("When the player walks towards the helicopter, this distance indicates when the helicopter should start searching him (so the player can't hide below without beign noticed)")]
    [SerializeField] private float rangeToSearch;

    [Header("Shooting elements")]
    [Tooltip("Transform from the turret gun game object")]
    [SerializeField] private Transform turrenGunTransform;
    [Tooltip("Transform from the empty game object that shows where to instantiate the bullets")]
    [SerializeField] private Transform bulletInstantiationTransform;
    [SerializeField] private float heightOffset;
    [Tooltip("Layer mask that indicates which layer should be taken into account for the raycasts")]
    [SerializeField] private LayerMask layerMask;
    [Tooltip("The minimum rotation value (in degrees) that the turret can rotate while aiming the player")]
    [SerializeField] private float minmumTurretRotation;
    [Tooltip("The maximum rotation value (in degrees) that the turret can rotate while aiming the player")]
    [SerializeField] private float maximumTurretRotation;
    [Header("Normal attack")]
    [Tooltip("The number of bullets per each time the helicopter shoots towards the player")]
    [SerializeField] private float numberOfBulletsPerFire;
    [Tooltip("Time between shoots.")]
    [SerializeField] private float fireRate;
    [Tooltip("Time between bullets")]
    [SerializeField] private float bulletRate;
    [Tooltip("The inaccuracy degree value that the helicopter can get to fail while shooting directly the player")]
    [SerializeField] private float inaccuracyDegree;
    [Tooltip("The transform component from an empty game object that works as an auxiliar for the inaccuracy degrees")]
    [SerializeField] private Transform ghostObject;
    [Header("Eight movement attack")]
    [Tooltip("The number of bullets per each time the helicopter shoots towards the player (it should be higher than the normal attack)")]
    [SerializeField] private float numberOfBulletsPerFireForEight;
    [Tooltip("Time between shoots.")]
    [SerializeField] private float fireRateForEight;
    [Tooltip("Time between bullets (can be lower than normal attack)")]
    [SerializeField] private float bulletRateForEight;
    [Tooltip("The angle value (in degrees) to move the turret manually and aim to a certain direction")]
    [SerializeField] private float turretAngles;
    #endregion

    #region Private Variables
    /// <summary>
    /// Shared by both raycasts and overwritten by each.
    /// </summary>
    RaycastHit hit;
    FlyingObjectAnimations flyingObjectAnimations;
    float frontTiltDegrees;
    BulletPooling bulletPooling;
    #endregion

    #region For tests only
    [Header("For testing only")]
    bool startAiming;
    bool startShooting;
    #endregion

    #region Core Methods
    void Start()
    {
        flyingObjectAnimations = GetComponent<FlyingObjectAnimations>();
        bulletPooling = GetComponent<BulletPooling>();
    }

    /// <summary>
    /// Editor view of the hearing range (yellow) and attack range (red) around the helicopter.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, listenerRange);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, attackRange);
    }
    #endregion

    #region Attack Methods
    /// <summary>
    /// newDir turns the gun's current forward at most 10 * deltaTime radians toward the player, and
    /// LookAt then snaps the gun fully, so each call's ray uses the facing left by the previous
    /// call. Any collider on layerMask closer than the player blocks sight.
    /// </summary>
    public bool IsInSight(Vector3 playerPosition)
    {
        Vector3 singleTurretForwardDirection = playerPosition - turrenGunTransform.position;
        Vector3 newDir = Vector3.RotateTowards(turrenGunTransform.forward, singleTurretForwardDirection, 10 * Time.deltaTime, 0.5f);
        turrenGunTransform.LookAt(playerPosition);
        Debug.DrawRay(turrenGunTransform.transform.position, newDir * listenerRange, Color.red);

        if (Physics.Raycast(turrenGunTransform.transform.position, newDir, out hit, listenerRange, layerMask))
        {
            if (hit.collider.CompareTag("Player"))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Pitch is the angle below horizontal from helicopter to player: opp is the height above the
    /// player's aim point, adj the ground distance. Example: 20 m above and 20 m away gives 45
    /// degrees, and minus a 10 degree front tilt the turret is set to 35 before clamping. A zero
    /// ground distance makes opp/adj infinite and the angle plus or minus 90. The raycast runs
    /// straight at the player, not along the turret.
    /// </summary>
    public bool AimToPlayer(Vector3 playerPosition)
    {
        float opp = transform.position.y - (playerPosition.y + heightOffset); 
        float adj = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(playerPosition.x, 0, playerPosition.z));
        float angleRadians = Mathf.Atan(opp / adj);
        float angleDegrees = angleRadians * Mathf.Rad2Deg;
        frontTiltDegrees = flyingObjectAnimations.GetFrontTiltDegrees();
        float angleValue = angleDegrees - frontTiltDegrees;
        angleValue = Mathf.Clamp(angleValue, minmumTurretRotation, maximumTurretRotation);
        turrenGunTransform.localEulerAngles = new Vector3(angleValue, turrenGunTransform.localEulerAngles.y, turrenGunTransform.localEulerAngles.z);

        Vector3 singleTurretForwardDirection = playerPosition - turrenGunTransform.position;
        Debug.DrawRay(turrenGunTransform.transform.position, singleTurretForwardDirection * attackRange, Color.magenta);

        if (Physics.Raycast(turrenGunTransform.transform.position, singleTurretForwardDirection, out hit, attackRange, layerMask))
        {
            Debug.Log("RAYCAST TAG: " + hit.collider.tag);
            if (hit.collider.CompareTag("Player"))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Spread grows with distance, trueRange = distance * tan(inaccuracyDegree); 30 m at 5 degrees
    /// gives about 2.6 m.
    /// </summary>
    public void Shoot(Vector3 playerPosition)
    {
        float distFromPlayerToMe = Vector3.Distance(playerPosition, transform.position);
        float trueRangeAngle = inaccuracyDegree * Mathf.Deg2Rad;
        float trueRange = distFromPlayerToMe * Mathf.Tan(trueRangeAngle);
        Vector3 randomInaccuracy = playerPosition;

        // Integer Random.Range excludes its maximum, so each factor is -1, 0 or 1 and the aim
        // point is one of nine world-space x/y offsets, the centre being a direct hit.
        Vector3 inaccuracyVector = new Vector3(trueRange * Random.Range(-1, 2), trueRange * Random.Range(-1, 2), 0);
        randomInaccuracy += inaccuracyVector;
        ghostObject.position = randomInaccuracy;
        ghostObject.LookAt(transform);

        // The bullet takes this rotation, which is what aims it at the offset point.
        bulletInstantiationTransform.LookAt(ghostObject);
        Vector3 singleTurretForwardDirection2 = randomInaccuracy - bulletInstantiationTransform.position;
        Debug.DrawRay(bulletInstantiationTransform.transform.position, singleTurretForwardDirection2 * attackRange, Color.yellow);

        // The pool can return null, in which case the shot is skipped.
        GameObject bullet = bulletPooling.GetBullet();
        if (bullet != null)
        {
            bullet.transform.position = bulletInstantiationTransform.position;
            bullet.transform.rotation = bulletInstantiationTransform.rotation;
            bullet.SetActive(true);
        }
    }

    /// <summary>
    /// The turret pitch is forced to turretAngles, and the bullet leaves along the spawn point's
    /// current forward without looking at the player.
    /// </summary>
    public void Shoot2()
    {
        turrenGunTransform.localEulerAngles = new Vector3(turretAngles, turrenGunTransform.localEulerAngles.y, turrenGunTransform.localEulerAngles.z);

        Debug.DrawRay(bulletInstantiationTransform.transform.position, bulletInstantiationTransform.forward * attackRange, Color.yellow);
        
        GameObject bullet = bulletPooling.GetBullet();
        if (bullet != null)
        {
            bullet.transform.position = bulletInstantiationTransform.position;
            bullet.transform.rotation = bulletInstantiationTransform.rotation;
            bullet.SetActive(true);
        }
    }
    #endregion

    #region Get Methods
    /// <summary>
    /// Getters expose inspector tuning to other components; the bullet counts are floats.
    /// </summary>
    public float GetListenerRange()
    {
        return listenerRange;
    }

    public float GetAttackRange()
    {
        return attackRange;
    }

    public float GetNumberOfBulletsPerFire()
    {
        return numberOfBulletsPerFire;
    }

    public float GetRangeToSearch()
    {
        return rangeToSearch;
    }

    public float GetFireRate()
    {
        return fireRate;
    }

    public float GetBulletRate()
    {
        return bulletRate;
    }

    public float GetNumberOfBulletsPerFireEight()
    {
        return numberOfBulletsPerFireForEight;
    }

    public float GetFireRateForEight()
    {
        return fireRateForEight;
    }

    public float GetBulletRateForEight()
    {
        return bulletRateForEight;
    }
    #endregion
}
