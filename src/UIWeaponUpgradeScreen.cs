/*
 * Drives the weapon upgrade screen. OnEnable subscribes button, toggle and page events and sets
 * slider maximums, and OnDisable removes the same handlers. UpdateSelectedWeapon redraws the name,
 * cost, upgrade slots, sliders and free cubes button from page.Selected. Every purchase, toggle,
 * cube grant and ad reward calls it again after changing BlockCurrency or attachments. Purchases
 * that the balance cannot cover open the popup found through Locator instead of spending. Closing
 * loads the Menu scene and shows UIMenu in its callback.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Analytics;

public class UIWeaponUpgradeScreen : MonoBehaviour
{
    /// <summary>
    /// This is the number of cubes added to BlockCurrency each time ShowAd runs.
    /// </summary>
    [SerializeField] private int rewardedCubes;
    [SerializeField] private Text weaponName;
    [SerializeField] private Text UICurrency;
    [SerializeField] private Text UIWeaponCost;
    [SerializeField] private UIButton closeButton;
    [SerializeField] private UIButton freeCubesButton;
    [SerializeField] private UIButton buyWeaponButton;
    [SerializeField] private UIButton plusButton;
    [SerializeField] private UIButton magicButton;
    [SerializeField] private UIUpgradeSlotManager upgradeSlotManager;
    [SerializeField] private WeaponWorldSpacePage page;
    [SerializeField] private Animator buyWeaponAnimator;
    [SerializeField] private Weapon.Values maxValues;

    [SerializeField] private UIUpgradeSlot[] toggleUpgrade;
    [SerializeField] private Slider[] statsSlider;
    [SerializeField] Animator currencyAnimator;

    public int RewardedCubes { get { return rewardedCubes; } }

    private void Awake()
    {
        // Registering in Awake lets other components find this screen through Locator before it is
        // enabled.
        Locator.Add(this, false);
    }

    private void OnEnable()
    {
        AnalyticsEnter();
        UpdateBlockCurrencyText();
        // Every subscription made here has a matching removal in OnDisable, so enabling the screen
        // again does not attach a handler twice.
        buyWeaponButton.up += BuyWeapon;
        page.onWeaponSelected += OnWeaponSelected;

        for (int i = 0; i < toggleUpgrade.Length; i++)
        {
            toggleUpgrade[i].onToggle += ToggleUpgrade;
        }

        closeButton.up += Close;
        freeCubesButton.up += FreeCubesAd;
        plusButton.up += PlusButtonAd;        
        magicButton.up += AddCubes;

        // Slider order is fixed: 0 is damage, 1 is fire rate and 2 is range. SetSliders writes
        // values in the same order, so at least three sliders are required.
        statsSlider[0].maxValue = maxValues.damage;
        statsSlider[1].maxValue = maxValues.fireRate;
        statsSlider[2].maxValue = maxValues.range;

        // This reads page.Selected, so the page must already have a selected weapon when the
        // screen is enabled.
        UpdateFreeCubesButton();
    }

    private void OnDisable()
    {
        for (int i = 0; i < toggleUpgrade.Length; i++)
        {
            toggleUpgrade[i].onToggle -= ToggleUpgrade;
        }

        closeButton.up -= Close;
        freeCubesButton.up -= FreeCubesAd;
        plusButton.up -= PlusButtonAd;
        magicButton.up -= AddCubes;
        buyWeaponButton.up -= BuyWeapon;
        page.onWeaponSelected -= OnWeaponSelected;
    }

    /// <summary>
    /// This handler is bound to the magic button. It adds 100 cubes and then redraws everything
    /// that depends on the balance.
    /// </summary>
    void AddCubes()
    {
        BlockCurrency.Add(100);
        UpdateBlockCurrencyText();
        UpdateFreeCubesButton();
        UpdateSelectedWeapon(page.Selected);
    }

    void RemoveCubes()
    {
        BlockCurrency.Add(100);
        UpdateBlockCurrencyText();
        UpdateFreeCubesButton();
        UpdateSelectedWeapon(page.Selected);

    }
    private void AnalyticsEnter()
    {
        Analytics.CustomEvent("EnterWeaponUpgradeSystem", new Dictionary<string, object>());
    }

    private void AnalyticsBuy()
    {
        Analytics.CustomEvent("BuyWeaponWeaponUpgradeSystem", new Dictionary<string, object>());
    }

    private void AnalyticsUpgrade()
    {
        Analytics.CustomEvent("BuyUpgradeWeaponUpgradeSystem", new Dictionary<string, object>());
    }

    private void AnalyticsFreeCubes()
    {
        Analytics.CustomEvent("WeaponUpgradesFreeCubes", new Dictionary<string, object>());
    }

    private void AnalyticsPlusButton()
    {
        Analytics.CustomEvent("WeaponUpgradesPlusButton", new Dictionary<string, object>());
    }


    public void Close()
    {
        UIManager uiManager = Locator.Get<UIManager>();
        uiManager.gameObject.SetActive(true);
        // InternalClose runs as the load callback, so UIMenu is activated only after the Menu
        // scene load reports back.
        UIManager.LoadScene("Menu", InternalClose);
    }

    private void InternalClose()
    {
        UIMenu menu = Locator.Get<UIMenu>();
        menu.gameObject.SetActive(true);
    }

    public void UpdateBlockCurrencyText()
    {
        UICurrency.text = BlockCurrency.Balance.ToString();
    }

    public void UpdateFreeCubesButton()
    {
        // The cost of the selected weapon decides whether the button is shown.
        int cubes = page.Selected.stats.WeaponCost;

        // If already have enough money or the try to buy a weapon already own
        if (page.Selected.Unlocked)
        {
            freeCubesButton.gameObject.SetActive(false);
        }
        else
        {
            // For example, with a cost of 500 and a balance of 300, the button shows; with a
            // balance of 500 or more, it hides.
            freeCubesButton.gameObject.SetActive(BlockCurrency.Balance < cubes);
        }
    }

    private void OnWeaponSelected(UIWeapon selected)
    {
        UpdateSelectedWeapon(selected);
    }

    public void UpdateSelectedWeapon(UIWeapon selected)
    {
        WeaponStats weaponStats = selected.stats;

        buyWeaponButton.gameObject.SetActive(!selected.Unlocked);
        // This inserts a space wherever a lowercase letter is followed by an uppercase one. For
        // example, LongRifle is shown as Long Rifle.
        weaponName.text = Regex.Replace(selected.id.ToString(), "([a-z])([A-Z])", "$1 $2");
        WeaponAttachment[] attachs = null;
        UIUpgradeSlot toggleUpgradeUI = null;

        WeaponUpgrade toggleUpgrade = null;
        // Null upgrades, and upgrades with no matching slot in toggleUpgrade, are skipped. Only
        // upgrades that have a slot get drawn.
        for (int i = 0; i < weaponStats.Upgrade.Length; i++)
        {
            toggleUpgrade = weaponStats.Upgrade[i];
            if (toggleUpgrade == null)
            {
                continue;
            }

            toggleUpgradeUI = GetToggleButton(toggleUpgrade.id);

            if (!toggleUpgradeUI)
            {
                continue;
            }

            toggleUpgradeUI.SetCost(toggleUpgrade.Cost);
            ToggleUpdatePrice(toggleUpgrade.id, selected.AttachmentManager);

            attachs = selected.AttachmentManager.Get(toggleUpgrade.id);
            // A slot is disabled when the weapon is locked or has no attachment of this type. An
            // attachment that is already owned is always usable. An unowned one is usable only
            // when affordable: with a cost of 200 and a balance of 150, it stays disabled.
            if (attachs == null || attachs.Length == 0 || !selected.Unlocked)
            {
                toggleUpgradeUI.interactable = false;
            }
            else
            {
                if (attachs[0].unlocked)
                {
                    toggleUpgradeUI.interactable = true;
                }
                else
                {
                    toggleUpgradeUI.interactable = (BlockCurrency.Balance >= toggleUpgrade.Cost);

                    if (toggleUpgradeUI.interactable)
                    {
                        toggleUpgradeUI.playBuyable = true;
                    }
                }

                toggleUpgradeUI.Set(attachs[0]);
            }

            // The buyable effect plays only for slots that can be clicked but are not yet
            // unlocked.
            if (toggleUpgradeUI.interactable && !toggleUpgradeUI.Unlocked)
            {
                toggleUpgradeUI.FXPlayBuyable();
            }
        }

        upgradeSlotManager.CheckUnlockedSlots(selected, selected.stats);

        UIWeaponCost.text = weaponStats.WeaponCost.ToString();
        SetSliders(weaponStats);

        UpdateFreeCubesButton();
    }

    private void BuyWeapon()
    {
        WeaponStats weaponStats = page.Selected.stats;

        if (!weaponStats || page.Selected.Unlocked)
        {
            return;
        }

        // A short balance opens the popup and changes nothing else.
        if (BlockCurrency.Balance < weaponStats.WeaponCost)
        {
            OpenPopup();
            return;
        }

        // The weapon is unlocked and paid for before the redraw, so UpdateSelectedWeapon sees the
        // new owner state and balance.
        page.Selected.Set(true);
        BlockCurrency.Remove(weaponStats.WeaponCost);
        UpdateBlockCurrencyText();
        UpdateSelectedWeapon(page.Selected);
        Data.LastWeapon(weaponStats.weapon.id);
        buyWeaponAnimator.SetTrigger("Play");

        AnalyticsBuy();
    }

    public void BuyUpgrade(WeaponUpgrade.ID id, WeaponStats stats)
    {
        UIWeapon selected = page.Selected;

        if (BlockCurrency.Balance < stats.GetUpgrade(id).Cost)
        {
            OpenPopup();
            return;
        }

        // The attachment is applied before SetSliders, so the sliders already include its effect
        // on the stats.
        selected.AttachmentManager.SetAttachment(id, true, true);
        SetSliders(stats);

        BlockCurrency.Remove(stats.GetUpgrade(id).Cost);
        UpdateBlockCurrencyText();
        ToggleUpdatePrice(id, selected.AttachmentManager);
        UIUpgradeSlot toggle = GetToggleButton(id);
        toggle.FXPlayEquippable();
        UpdateSelectedWeapon(selected);

        AnalyticsUpgrade();
    }

    /// <summary>
    /// A click on a slot does one of three things. It does nothing for a locked weapon, it buys a
    /// locked attachment, or it switches an owned attachment on or off.
    /// </summary>
    public void ToggleUpgrade(WeaponUpgrade.ID id, bool on)
    {
        WeaponStats stats = page.Selected.stats;
        UIWeapon selected = page.Selected;

        if (!stats || !selected.Unlocked)
        {
            return;
        }

        WeaponAttachment[] attachs = selected.AttachmentManager.Get(id);
        if (attachs == null || attachs.Length == 0)
        {
            return;
        }

        if (!attachs[0].unlocked)
        {
            BuyUpgrade(id, stats);
            return;
        }

        selected.SetAttachment(id, true, on);
        UpdateSelectedWeapon(selected);
    }

    /// <summary>
    /// This is a linear search that returns the first slot with a matching id, or null when there
    /// is none.
    /// </summary>
    private UIUpgradeSlot GetToggleButton(WeaponUpgrade.ID type)
    {
        for (int i = 0; i < toggleUpgrade.Length; i++)
        {
            if (toggleUpgrade[i].id == type)
            {
                return toggleUpgrade[i];
            }
        }

        return null;
    }

    public void SetSliders(WeaponStats weaponStats)
    {
        Weapon.Values v = weaponStats.GetValues(weaponStats.weapon.values, page.Selected.AttachmentManager);
        statsSlider[0].value = v.damage;
        // Fire rate is shown inverted: a value of 0.25 fills the slider to 0.75.
        statsSlider[1].value = 1 - v.fireRate;
        statsSlider[2].value = v.range;
    }

    public void ToggleUpdatePrice(WeaponUpgrade.ID type, WeaponAttachmentManager attachManager)
    {
        // This uses the first attachment's state only. Cost and icon show while it is not yet
        // unlocked, and stay hidden when the type has no attachment.
        WeaponAttachment[] attachs = attachManager.Get(type);
        bool on = false;

        if (attachs == null || attachs.Length == 0)
        {
            on = false;
        }
        else
        {
            on = !attachs[0].unlocked;
        }

        // The type must have a slot in toggleUpgrade. UpdateSelectedWeapon calls this only after
        // finding one.
        GetToggleButton(type).SetActiveCostAndIcon(on);
    }

    public void OpenPopup()
    {
        UIWeaponUpgradePopup go = Locator.Get<UIWeaponUpgradePopup>();
        go.gameObject.SetActive(true);
        // The free cubes button is hidden while the popup is open.
        freeCubesButton.gameObject.SetActive(false);
    }

    void FreeCubesAd()
    {
        AnalyticsFreeCubes();
        ShowAd();
    }

    void PlusButtonAd()
    {
        AnalyticsPlusButton();
        ShowAd();
    }

    void ShowAd()
    {
        // The reward is added right after the ad is requested. Nothing here checks whether the ad
        // played.
        AdCentral.ShowAd("Ad5Death");
        BlockCurrency.Add(rewardedCubes);
        UpdateBlockCurrencyText();
        UpdateSelectedWeapon(page.Selected);
        currencyAnimator.SetTrigger("Play");
    }
}
