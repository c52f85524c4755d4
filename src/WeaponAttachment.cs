using System;
using UnityEngine;

/// <summary>
/// A weapon's attachment for one upgrade; its model shows while it is equipped.
/// </summary>
[Serializable]
public class WeaponAttachment
{
    public WeaponUpgrade.ID id;
    public bool unlocked;
    public bool equipped;
    public GameObject model;

    public void Set(bool unlocked, bool equipped)
    {
        this.unlocked = unlocked;
        this.equipped = equipped;
        model.SetActive(equipped);
    }
}
