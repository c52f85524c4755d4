using UnityEngine;

/// <summary>
/// A weapon on the shop's page. Ownership is kept through Data; clicking it selects it on the page.
/// </summary>
public class UIWeapon : MonoBehaviour
{
    public WeaponID id;
    public WeaponStats stats;

    [SerializeField] private WeaponAttachmentManager attachmentManager;
    [SerializeField] private WeaponWorldSpacePage page;

    public WeaponAttachmentManager AttachmentManager
    {
        get { return attachmentManager; }
    }

    public bool Unlocked
    {
        get { return Data.WeaponUnlocked(id); }
    }

    /// <summary>
    /// Ownership is only ever granted: Data keeps no way to take it back.
    /// </summary>
    public void Set(bool unlocked)
    {
        if (unlocked)
        {
            Data.UnlockWeapon(id);
        }
    }

    public void SetAttachment(WeaponUpgrade.ID id, bool unlocked, bool equipped)
    {
        attachmentManager.SetAttachment(id, unlocked, equipped);
    }

    private void OnMouseUp()
    {
        page.Select(this);
    }
}
