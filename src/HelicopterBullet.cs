using UnityEngine;
using System.Collections;

public class HelicopterBullet : MonoBehaviour {
    [SerializeField]
    private int damage;
    [SerializeField]
    private float secondsForDestroy;
    [SerializeField]
    private float speed;
    [SerializeField]
    private GameObject explosionPrefab;
    [SerializeField]
    private float radiusForAreaDamage;
    [SerializeField]
    private float areaDamage;
    [SerializeField]
    private bool isBomb;
    
    private bool startMoving;
    private BulletPooling bulletPooling;
    private GameObject playerObject;
    private HelicopterSoundManager helicopterSoundManager;
    private GameObject helicopterObject;

    /// <summary>
    /// Draws a sphere of the size of the radius for area damage when the bullet hits something
    /// </summary>
    void OnDrawGizmos(){
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, radiusForAreaDamage);
    }
    
    /// <summary>
    /// Obtains the helicopter object for getting access to get the bullet pooling component
    /// To avoid errors when deactivating the object while bullet pooling is null.
    /// </summary>
    void Awake(){
        helicopterObject = GameObject.Find("NPC-Helicopter");
        bulletPooling = helicopterObject.GetComponent<BulletPooling>();
    }

    /// <summary>
    /// Obtains the player object and the helicopter sound manager, 
    /// and starts the coroutine for destroying the bullet after being a time indicated by
    /// the secondsForDestroy variable.
    /// </summary>
    void Start () {
        playerObject = GameObject.Find("FPS Player");
        helicopterSoundManager = helicopterObject.GetComponent<HelicopterSoundManager>();
        StartCoroutine("DestroyBullet");
    }
    
    /// <summary>
    /// Starts the coroutine for destroying the bullet after being a time indicated by
    /// the secondsForDestroy variable and moves the bullet to the position of the player
    /// using its velocity.
    /// </summary>
    void OnEnable () {
        StartCoroutine("DestroyBullet");
        startMoving = true;
        GetComponent<BoxCollider>().enabled = true;
        GetComponent<Rigidbody>().velocity = transform.forward * speed;
    }
    
    /// <summary>
    /// If an object is into the range of radius of the bullet area damage, it sends a message
    /// of applying damage to that object. At this moment only check for the player and applies
    /// the damage to it.
    /// </summary>
    private void CheckForAreaDamage(){
        float squaredDistance = (playerObject.transform.position - transform.position).sqrMagnitude;
        if(squaredDistance <= radiusForAreaDamage * radiusForAreaDamage){
            FPSPlayer theFPSPlayer = playerObject.GetComponent<FPSPlayer>();
            if(theFPSPlayer){
                theFPSPlayer.ApplyDamage((int)areaDamage);
            }
            
        }
    }
    
    /// <summary>
    /// If the bullet collides with someobject that contains the tag player, check if it is the player and
    /// applies the damage to it. Otherwise, checks for area damage and shows a hit explosion.
    /// After deactivate the gameobject, till now is handled by the pooling object manager.
    /// </summary>
    /// <param name="coll">The collision where the bullet hit. This contains the limit points for the intersecting mash.</param>
    private void OnCollisionEnter(Collision coll){
        if(coll.gameObject.CompareTag("Player")){
            FPSPlayer fpsPlayer = coll.gameObject.GetComponent<FPSPlayer>();
            if (fpsPlayer) {
                fpsPlayer.ApplyDamage(damage);
            }
            Debug.Log("Player Hit!!");
        }else{
            CheckForAreaDamage();
            HitExplosion();
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks if the bullets collides with a gameobject that contains the Enemy tag and 
    /// applies damage, shows a hit explosion and disables the box collider.
    /// </summary>
    /// <param name="other">This contains the limit points for the intersecting mash.</param>
    void OnTriggerEnter(Collider other){
        Debug.Log("Projectile trigger with: " + other.gameObject.tag);
        if(other.gameObject.tag == "Enemy"){
            Debug.Log("NPC Hit!!");
            Stats stats = other.gameObject.GetComponent<Stats>();
            CharacterDamage characterDamage = other.gameObject.GetComponent<CharacterDamage>();
            if (stats) {
                stats.Damage(stats.MaxHealth, Vector3.zero, Vector3.zero);
            }
            if(characterDamage) {
                characterDamage.ApplyDamage(characterDamage.hitPoints, Vector3.zero, Vector3.zero);
            }
            HitExplosion();
            GetComponent<BoxCollider>().enabled = false;
        }
    }
    
    /// <summary>
    /// Plays the bomb or bullet explosion sound and takes a free explosion from the pool,
    /// activating it at the position and rotation where the bullet hit.
    /// </summary>
    private void HitExplosion () {
        if (isBomb) {
            helicopterSoundManager.PlayHelicopterExplosionSound ();
        } else {
            helicopterSoundManager.PlayBulletExplosionSound();
        }
            
        GameObject explosion = bulletPooling.GetExplosion ();
        if (explosion != null) {
            explosion.SetActive (true);
            explosion.transform.position = transform.position;
            explosion.transform.rotation = transform.rotation;
        }
    }

    /// <summary>
    /// Waits a specific amount of time and destroy the gameobject.
    /// </summary>
    IEnumerator DestroyBullet(){
        yield return new WaitForSeconds(secondsForDestroy);
        gameObject.SetActive(false);
    }
}
