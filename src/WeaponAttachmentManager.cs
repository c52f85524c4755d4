using System;
using UnityEngine;

/// <summary>
/// A weapon's attachments by upgrade id. Bought and equipped ones are kept in PlayerPrefs under the
/// weapon's id and shown again on load.
/// </summary>
public class WeaponAttachmentManager : MonoBehaviour
{
    [SerializeField] private WeaponID weapon;
    [SerializeField] private WeaponAttachment[] attachments;

    private void Awake()
    {
        for (int i = 0; i < attachments.Length; i++)
        {
            // 0 locked, 1 bought, 2 bought and equipped.
            int state = PlayerPrefs.GetInt(Key(attachments[i].id));
            attachments[i].Set(state > 0, state > 1);
        }
    }

    public WeaponAttachment[] Get(WeaponUpgrade.ID id)
    {
        return Array.FindAll(attachments, a => a.id == id);
    }

    public void SetAttachment(WeaponUpgrade.ID id, bool unlocked, bool equipped)
    {
        WeaponAttachment[] attachs = Get(id);
        for (int i = 0; i < attachs.Length; i++)
        {
            attachs[i].Set(unlocked, equipped);
        }

        PlayerPrefs.SetInt(Key(id), unlocked ? (equipped ? 2 : 1) : 0);
        PlayerPrefs.Save();
    }

    private string Key(WeaponUpgrade.ID id)
    {
        return "Attachment_" + weapon + "_" + id;
    }
}
