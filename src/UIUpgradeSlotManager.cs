using UnityEngine;

/// <summary>
/// Shows the upgrade slots of the upgrades the selected weapon offers and hides the others.
/// </summary>
public class UIUpgradeSlotManager : MonoBehaviour
{
    [SerializeField] private UIUpgradeSlot[] slots;

    public void CheckUnlockedSlots(UIWeapon weapon, WeaponStats stats)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].gameObject.SetActive(stats.GetUpgrade(slots[i].id) != null);
        }
    }
}
