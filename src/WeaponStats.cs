using UnityEngine;

public class WeaponStats : ScriptableObject
{
    public Weapon weapon;
    public int WeaponCost;
    public WeaponUpgrade[] Upgrade;

    public WeaponUpgrade GetUpgrade(WeaponUpgrade.ID id)
    {
        throw new System.NotImplementedException();
    }

    public Weapon.Values GetValues(Weapon.Values values, WeaponAttachmentManager attachments)
    {
        throw new System.NotImplementedException();
    }
}
