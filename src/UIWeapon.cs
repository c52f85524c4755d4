using UnityEngine;

public class UIWeapon : MonoBehaviour
{
    public WeaponID id;
    public WeaponStats stats;

    public WeaponAttachmentManager AttachmentManager
    {
        get { throw new System.NotImplementedException(); }
    }

    public bool Unlocked
    {
        get { throw new System.NotImplementedException(); }
    }

    public void Set(bool unlocked)
    {
        throw new System.NotImplementedException();
    }

    public void SetAttachment(WeaponUpgrade.ID id, bool unlocked, bool equipped)
    {
        throw new System.NotImplementedException();
    }
}
