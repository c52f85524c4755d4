// The UI prefab each scene holds: the UIManager with its menu, power-up canvas and save popup.
// A copy loaded while one lives removes itself.
using UnityEngine;

public static class UIRoot
{
    public static UIManager Build()
    {
        GameObject root = Host.Make("UIManager", null, typeof(UIManager));
        UIManager ui = root.GetComponent<UIManager>();
        Host.Make("UIMenu", root, typeof(UIMenu));
        ui.m_PowerUpCanvas = Host.Make("PowerUpCanvas", root);
        ui.m_PowerUpCanvas.SetActive(false);
        ui.saveMe = Host.Make("SaveMe", root, typeof(SaveLifeButton));
        ui.m_SaveLifeButton = ui.saveMe.GetComponent<SaveLifeButton>();
        ui.saveMe.SetActive(false);
        return ui;
    }
}
