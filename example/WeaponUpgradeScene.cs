// Builds the WeaponUpgrade scene: the shop screen with its texts, buttons, sliders and upgrade slots,
// the page of weapons (each with its stats asset, weapon prefab and attachments), the "not enough"
// popup (inactive) and the UI prefab, hidden as the menu leaves it on opening the shop.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class WeaponUpgradeScene
{
    private static readonly WeaponUpgrade.ID[] Ids = { WeaponUpgrade.ID.Scope, WeaponUpgrade.ID.Silencer, WeaponUpgrade.ID.ExtendedMagazine, WeaponUpgrade.ID.Grip };
    private static readonly int[] Costs = { 100, 150, 120, 80 };
    // Scope: longer range; Silencer and ExtendedMagazine: more damage; Grip: less time between shots.
    private static readonly Weapon.Values[] Changes = { Values(0, 0, 20), Values(5, 0, 0), Values(10, 0, 0), Values(0, -0.125f, 0) };

    public static void Build()
    {
        UIManager ui = UIRoot.Build();
        ui.GetComponentInChildren<UIMenu>().gameObject.SetActive(false);
        ui.gameObject.SetActive(false);
        Host.Make("MonetizationSettings", null, typeof(UnitSpligForce.LoadMonetizationSettings));

        GameObject pageGo = Host.Make("WeaponPage", null, typeof(WeaponWorldSpacePage));
        WeaponWorldSpacePage page = pageGo.GetComponent<WeaponWorldSpacePage>();
        Host.Set(page, "weapons", new List<UIWeapon>
        {
            MakeWeapon(page, WeaponID.Pistol, 100, Values(20, 0.5f, 30), 1, 3),
            MakeWeapon(page, WeaponID.AssaultRifle, 300, Values(35, 0.25f, 50), 0, 1, 2, 3),
            MakeWeapon(page, WeaponID.SniperRifle, 800, Values(80, 0.75f, 80), 0, 1)
        });

        GameObject popup = Host.Make("Popup", null, typeof(UIWeaponUpgradePopup), typeof(Text));
        popup.GetComponent<Text>().text = "Not enough cubes";
        popup.SetActive(false);

        GameObject go = Host.Make("UIWeaponUpgradeScreen", null, typeof(UIWeaponUpgradeScreen));
        UIWeaponUpgradeScreen screen = go.GetComponent<UIWeaponUpgradeScreen>();
        Host.Set(screen, "page", page);
        Host.Set(screen, "rewardedCubes", 50);
        Host.Set(screen, "maxValues", Values(100, 1, 100));
        Host.Set(screen, "weaponName", Make<Text>("WeaponName", go));
        Host.Set(screen, "UIWeaponCost", Make<Text>("WeaponCost", go));
        Text currency = Make<Text>("Currency", go);
        Host.Set(screen, "UICurrency", currency);
        Host.Set(screen, "currencyAnimator", currency.gameObject.AddComponent<Animator>());
        Host.Set(screen, "buyWeaponAnimator", Make<Animator>("BuyWeaponFX", go));
        foreach (string button in new[] { "close", "freeCubes", "buyWeapon", "plus", "magic" })
        {
            Host.Set(screen, button + "Button", Make<UIButton>(char.ToUpper(button[0]) + button.Substring(1), go));
        }

        GameObject stats = Host.Make("Stats", go);
        Host.Set(screen, "statsSlider", new[] { Make<Slider>("Damage", stats), Make<Slider>("FireRate", stats), Make<Slider>("Range", stats) });

        UIUpgradeSlot[] slots = new UIUpgradeSlot[Ids.Length];
        GameObject slotsGo = Host.Make("UpgradeSlots", go, typeof(UIUpgradeSlotManager));
        for (int i = 0; i < Ids.Length; i++)
        {
            slots[i] = Make<UIUpgradeSlot>(Ids[i] + "Slot", slotsGo);
            slots[i].id = Ids[i];
            Host.Set(slots[i], "cost", Make<Text>(Ids[i] + "Cost", slots[i].gameObject));
            Host.Set(slots[i], "icon", Make<Image>(Ids[i] + "Icon", slots[i].gameObject));
            Host.Set(slots[i], "fx", slots[i].gameObject.AddComponent<Animator>());
        }
        Host.Set(slotsGo.GetComponent<UIUpgradeSlotManager>(), "slots", slots);
        Host.Set(screen, "toggleUpgrade", slots);
        Host.Set(screen, "upgradeSlotManager", slotsGo.GetComponent<UIUpgradeSlotManager>());
    }

    /// <summary>A weapon on the page offering the upgrades of those indexes into Ids.</summary>
    private static UIWeapon MakeWeapon(WeaponWorldSpacePage page, WeaponID id, int cost, Weapon.Values values, params int[] upgrades)
    {
        Weapon prefab = Make<Weapon>(id + "Prefab", null);
        prefab.id = id;
        prefab.values = values;
        prefab.gameObject.SetActive(false);

        WeaponStats stats = ScriptableObject.CreateInstance<WeaponStats>();
        stats.name = id + "Stats";
        stats.weapon = prefab;
        stats.WeaponCost = cost;
        stats.Upgrade = new WeaponUpgrade[upgrades.Length];

        GameObject go = Host.Make(id.ToString(), page.gameObject, typeof(UIWeapon), typeof(WeaponAttachmentManager));
        WeaponAttachment[] attachments = new WeaponAttachment[upgrades.Length];
        for (int i = 0; i < upgrades.Length; i++)
        {
            WeaponUpgrade.ID upgrade = Ids[upgrades[i]];
            stats.Upgrade[i] = new WeaponUpgrade { id = upgrade, Cost = Costs[upgrades[i]], change = Changes[upgrades[i]] };
            attachments[i] = new WeaponAttachment { id = upgrade, model = Host.Make(id.ToString() + upgrade, go) };
        }

        WeaponAttachmentManager manager = go.GetComponent<WeaponAttachmentManager>();
        Host.Set(manager, "weapon", id);
        Host.Set(manager, "attachments", attachments);
        UIWeapon weapon = go.GetComponent<UIWeapon>();
        weapon.id = id;
        weapon.stats = stats;
        Host.Set(weapon, "attachmentManager", manager);
        Host.Set(weapon, "page", page);
        return weapon;
    }

    private static Weapon.Values Values(float damage, float fireRate, float range)
    {
        return new Weapon.Values { damage = damage, fireRate = fireRate, range = range };
    }

    private static T Make<T>(string name, GameObject parent) where T : Component
    {
        return Host.Make(name, parent, typeof(T)).GetComponent<T>();
    }
}
