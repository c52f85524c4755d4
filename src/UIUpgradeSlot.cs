using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shop slot for one upgrade. Pressed while interactable it raises onToggle with its id and the
/// new equipped state; it shows the upgrade's cost and plays its effects.
/// </summary>
public class UIUpgradeSlot : MonoBehaviour
{
    public WeaponUpgrade.ID id;
    public bool interactable;
    public bool playBuyable;

    [SerializeField] private Text cost;
    [SerializeField] private Image icon;
    [SerializeField] private Animator fx;

    private WeaponAttachment attachment;

    public event Action<WeaponUpgrade.ID, bool> onToggle;

    public bool Unlocked
    {
        get { return attachment != null && attachment.unlocked; }
    }

    private void OnMouseUp()
    {
        if (interactable && onToggle != null)
        {
            onToggle(id, !(attachment != null && attachment.equipped));
        }
    }

    /// <summary>
    /// Plays the buyable effect once each time playBuyable is set.
    /// </summary>
    public void FXPlayBuyable()
    {
        if (playBuyable)
        {
            fx.SetTrigger("Buyable");
            playBuyable = false;
        }
    }

    public void FXPlayEquippable()
    {
        fx.SetTrigger("Equippable");
    }

    public void Set(WeaponAttachment attachment)
    {
        this.attachment = attachment;
    }

    public void SetActiveCostAndIcon(bool on)
    {
        cost.gameObject.SetActive(on);
        icon.gameObject.SetActive(on);
    }

    public void SetCost(int cost)
    {
        this.cost.text = cost.ToString();
    }
}
