using UnityEngine;

/// <summary>
/// The "not enough cubes" popup: the shop opens it, a click closes it.
/// </summary>
public class UIWeaponUpgradePopup : MonoBehaviour
{
    private void OnMouseUp()
    {
        gameObject.SetActive(false);
    }
}
