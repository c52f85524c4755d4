/// <summary>
/// The player's weapons; the values are the weapon numbers of the older game version.
/// </summary>
public enum WeaponID
{
    Pistol,
    Shotgun,
    AssaultRifle,
    SniperRifle,
    SubmachineGun,
    GrenadeLauncher,
    RocketLauncher,
    Minigun
}
