/// <summary>
/// Attack settings such as damage, fire rate, range and shots per burst, copied by matching names.
/// </summary>
public class NPCAttackProxy : ComponentProxy
{
    public int bulletsPerClip;
    public int burstShots;
    public float damage;
    public float fireRate;
    public float flashTime;
    public float force;
    public int randomShots;
    public float range;
}
