/// <summary>
/// Ammo amount and weapon number, copied by name to and from a pickup component.
/// </summary>
public class AmmoPickupProxy : ComponentProxy
{
    public int ammoToAdd;
    public int weaponNumber;
}
