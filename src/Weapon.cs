using System;
using UnityEngine;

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
