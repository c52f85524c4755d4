using System;

/// <summary>
/// An upgrade a weapon offers: its cost and the change it brings to the weapon's values once equipped.
/// </summary>
[Serializable]
public class WeaponUpgrade
{
    public ID id;
    public int Cost;
    public Weapon.Values change;

    public enum ID
    {
        Scope,
        Silencer,
        ExtendedMagazine,
        Grip
    }
}
