/// <summary>
/// Holds the chosen weapon as a WeaponID value, as a plain public field.
/// </summary>
public class WeaponPickupC17Proxy : ComponentProxy
{
    public WeaponID weaponID;
}
