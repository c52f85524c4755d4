using UnityEngine;

public class PlayerWeaponSettings : ScriptableObject
{
    public WeaponID[] Unlockables;
}
