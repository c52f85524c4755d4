/// <summary>
/// Holds the chosen weapon as a plain integer number.
/// </summary>
public class WeaponPickupProxy : ComponentProxy
{
    public int weaponNumber;
}
