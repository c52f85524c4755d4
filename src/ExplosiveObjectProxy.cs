/// <summary>
/// Explosion force, damage, delay, radius and heights, copied by name to and from a component.
/// </summary>
public class ExplosiveObjectProxy : ComponentProxy
{
    public float blastForce;
    public float damageDelay;
    public float explosionDamage;
    public float explosionHeight;
    public float radius;
    public float shockwaveHeight;
}
