using UnityEngine;

public class WeaponAttachmentManager : MonoBehaviour
{
    public WeaponAttachment[] Get(WeaponUpgrade.ID id)
    {
        throw new System.NotImplementedException();
    }

    public void SetAttachment(WeaponUpgrade.ID id, bool unlocked, bool equipped)
    {
        throw new System.NotImplementedException();
    }
}
