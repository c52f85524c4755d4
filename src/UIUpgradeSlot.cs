using System;
using UnityEngine;

public class UIUpgradeSlot : MonoBehaviour
{
    public WeaponUpgrade.ID id;
    public bool interactable;
    public bool playBuyable;

    public event Action<WeaponUpgrade.ID, bool> onToggle;

    public bool Unlocked
    {
        get { throw new System.NotImplementedException(); }
    }

    public void FXPlayBuyable()
    {
        throw new System.NotImplementedException();
    }

    public void FXPlayEquippable()
    {
        throw new System.NotImplementedException();
    }

    public void Set(WeaponAttachment attachment)
    {
        throw new System.NotImplementedException();
    }

    public void SetActiveCostAndIcon(bool on)
    {
        throw new System.NotImplementedException();
    }

    public void SetCost(int cost)
    {
        throw new System.NotImplementedException();
    }
}
