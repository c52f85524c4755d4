using UnityEngine;

/// <summary>
/// The permanent weapon each level unlocks, indexed by level - 1.
/// </summary>
public class PlayerWeaponSettings : ScriptableObject
{
    public WeaponID[] Unlockables;
}
