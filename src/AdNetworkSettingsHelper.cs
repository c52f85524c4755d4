/*
 * Returns a ScriptableObject loaded from Resources by name, or a new in-memory instance when none
 * is found.
 */
using UnityEngine;

public static class AdNetworkSettingsHelper
{

    public static T GetResourceInstance<T>(string settingsPathExceptFinalFolder, string settingsFinalFolder, string resourceName, string extension) where T : ScriptableObject
    {
        // The as cast yields null both when nothing loads and when the asset is of another type,
        // so both cases fall through to a new instance.
        T resourceInstance = Resources.Load(resourceName) as T;

        if (resourceInstance == null)
        {
            resourceInstance = ScriptableObject.CreateInstance<T>();
        }

        return resourceInstance;
    }

}
