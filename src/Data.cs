using UnityEngine;

/// <summary>
/// The player's weapon ownership and last bought weapon, kept in PlayerPrefs.
/// </summary>
public static class Data
{
    public static bool WeaponUnlocked(WeaponID id)
    {
        return PlayerPrefs.GetInt("WeaponUnlocked_" + id) == 1;
    }

    public static void UnlockWeapon(WeaponID id)
    {
        PlayerPrefs.SetInt("WeaponUnlocked_" + id, 1);
        PlayerPrefs.Save();
    }

    public static void LastWeapon(WeaponID id)
    {
        PlayerPrefs.SetInt("LastWeapon", (int)id);
        PlayerPrefs.Save();
    }
}
