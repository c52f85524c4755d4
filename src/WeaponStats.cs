using UnityEngine;

/// <summary>
/// A weapon's shop data: its cost, the upgrades it offers and the weapon whose values they change.
/// </summary>
public class WeaponStats : ScriptableObject
{
    public Weapon weapon;
    public int WeaponCost;
    public WeaponUpgrade[] Upgrade;

    /// <summary>
    /// The upgrade of this id that the weapon offers, or null.
    /// </summary>
    public WeaponUpgrade GetUpgrade(WeaponUpgrade.ID id)
    {
        for (int i = 0; i < Upgrade.Length; i++)
        {
            if (Upgrade[i] != null && Upgrade[i].id == id)
            {
                return Upgrade[i];
            }
        }

        return null;
    }

    /// <summary>
    /// The values with the changes of the equipped upgrades applied.
    /// </summary>
    public Weapon.Values GetValues(Weapon.Values values, WeaponAttachmentManager attachments)
    {
        for (int i = 0; i < Upgrade.Length; i++)
        {
            if (Upgrade[i] == null)
            {
                continue;
            }

            WeaponAttachment[] attachs = attachments.Get(Upgrade[i].id);
            if (attachs.Length > 0 && attachs[0].equipped)
            {
                values.damage += Upgrade[i].change.damage;
                values.fireRate += Upgrade[i].change.fireRate;
                values.range += Upgrade[i].change.range;
            }
        }

        return values;
    }
}
