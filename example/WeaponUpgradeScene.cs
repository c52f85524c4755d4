// Builds the WeaponUpgrade scene: just the objects its scripts look up or are given.
using UnityEngine;

public static class WeaponUpgradeScene
{
    public static void Build()
    {
    }
}
