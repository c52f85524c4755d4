/// <summary>
/// Ammo amount and weapon id, copied by name between a pickup component and this proxy.
/// </summary>
public class AmmoPickupC17Proxy : ComponentProxy
{
    public int ammoToAdd;
    public WeaponID weaponID;
}
