// Builds the AdTest scene: just the objects its scripts look up or are given.
using UnitSpligForce;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class AdTestScene
{
    public static void Build()
    {
        UIRoot.Build();
        // The scene's own loader, so the tester has slots when started directly.
        Host.Make("MonetizationSettings", null, typeof(LoadMonetizationSettings));

        GameObject canvas = Host.Make("AdTester", null, typeof(RectTransform), typeof(CascadeTesterManager));
        CascadeTesterManager tester = canvas.GetComponent<CascadeTesterManager>();
        GameObject column = Host.Make("LeftColumn", canvas, typeof(RectTransform));
        RectTransform columnRect = column.GetComponent<RectTransform>();
        columnRect.anchorMax = new Vector2(0.3f, 1f);
        GameObject debugging = Host.Make("DebuggingRect", canvas, typeof(RectTransform));
        debugging.GetComponent<RectTransform>().offsetMin = new Vector2(20f, 0f);
        Host.Set(tester, "debuggingRect", debugging.GetComponent<RectTransform>());
        Host.Set(tester, "leftColumnRect", columnRect);
        Host.Set(tester, "leftColumn", column);

        // The force buttons call a CascadeForceMode that never wakes, as on a prefab asset.
        GameObject forcePrefab = Host.Make("CascadeForceMode", null, typeof(CascadeForceMode));
        forcePrefab.SetActive(false);
        CascadeForceMode force = forcePrefab.GetComponent<CascadeForceMode>();

        foreach (string placement in new[] { "Ad1Launch", "Ad2FreeGame", "Ad3MoreGame", "Ad4Trailers", "Ad5Death", "Ad9Unknown" })
        {
            Button("Play " + placement, canvas, () => tester.PlayAd(placement));
        }
        Button("Force AdMob", canvas, () => force.SetAdSource("AdMob"));
        Button("Force AppLovin", canvas, () => force.SetAdSource("AppLovin"));
        Button("Toggle Column", canvas, tester.ToggleLeftColumn);
    }

    private static void Button(string name, GameObject parent, UnityAction onClick)
    {
        Host.Make(name, parent, typeof(RectTransform), typeof(Button)).GetComponent<Button>().onClick.AddListener(onClick);
    }
}
