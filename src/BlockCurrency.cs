/*
 * Keeps the cube balance in PlayerPrefs, starting at zero, and saves to disk after every change.
 */
using UnityEngine;

/// <summary>
/// The player's block currency (cubes), kept in PlayerPrefs.
/// </summary>
public static class BlockCurrency
{
    private const string Key = "BlockCurrency";

    public static int Balance
    {
        get { return PlayerPrefs.GetInt(Key, 0); }
    }

    public static void Add(int amount)
    {
        // Balance is read again here, so adding 5 to a stored 20 writes 25.
        PlayerPrefs.SetInt(Key, Balance + amount);
        PlayerPrefs.Save();
    }

    public static void Remove(int amount)
    {
        PlayerPrefs.SetInt(Key, Balance - amount);
        PlayerPrefs.Save();
    }
}
