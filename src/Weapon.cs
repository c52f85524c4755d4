using System;
using UnityEngine;

/// <summary>
/// A weapon the player can carry: its id and base values (fireRate is the time between shots).
/// </summary>
public class Weapon : MonoBehaviour
{
    public WeaponID id;
    public Values values;

    [Serializable]
    public struct Values
    {
        public float damage;
        public float fireRate;
        public float range;
    }
}
