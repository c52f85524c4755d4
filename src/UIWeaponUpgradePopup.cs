using UnityEngine;

public class UIWeaponUpgradePopup : MonoBehaviour
{
}
