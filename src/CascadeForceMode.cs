/*
 * Awake destroys this component's GameObject at startup. SetAdSource stops and deactivates any
 * LoadMonetizationSettings in the scene, then loads ad slots from an override JSON built for the
 * single given ad source.
 */
using Sylenex.CascadeAds;
using UnitSpligForce;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CascadeForceMode : MonoBehaviour
{
    public static CascadeForceMode instance;
    private void Awake()
    {
        DestroyObject(gameObject);

    }
    public void SetAdSource(string adSource)
    {
        LoadMonetizationSettings loadMonetizationSettings = FindObjectOfType(typeof(LoadMonetizationSettings)) as LoadMonetizationSettings;
        if (null != loadMonetizationSettings)
        {
            loadMonetizationSettings.stopAll();
            loadMonetizationSettings.gameObject.SetActive(false);
        }
        string json = AdCentralUtility.OverrideJsonForOneAdSource(adSource);
        AdCentral.LoadJsonAdSlots(AdCentral.JsonSource.Override, json);
    }
}
