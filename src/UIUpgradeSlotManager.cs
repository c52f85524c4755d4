using UnityEngine;

public class UIUpgradeSlotManager : MonoBehaviour
{
    public void CheckUnlockedSlots(UIWeapon weapon, WeaponStats stats)
    {
        throw new System.NotImplementedException();
    }
}
