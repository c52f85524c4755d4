using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's page of weapons. The first one is selected at start; clicking a weapon selects it.
/// </summary>
public class WeaponWorldSpacePage : MonoBehaviour
{
    [SerializeField] private List<UIWeapon> weapons;

    private int selected;

    public event Action<UIWeapon> onWeaponSelected;

    public UIWeapon Selected
    {
        get { return weapons[selected]; }
    }

    private void Start()
    {
        Select(Selected);
    }

    public void Select(UIWeapon weapon)
    {
        selected = weapons.IndexOf(weapon);

        if (onWeaponSelected != null)
        {
            onWeaponSelected(weapon);
        }
    }
}
