using System;
using UnityEngine;

public class WeaponWorldSpacePage : MonoBehaviour
{
    public event Action<UIWeapon> onWeaponSelected;

    public UIWeapon Selected
    {
        get { throw new System.NotImplementedException(); }
    }
}
