using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A scene object as the exporter keeps it: its name, its prefab and its components with their data.
/// </summary>
public class GameObjectProxy
{
    public string name;
    public PrefabDetails prefabDetails;
    public ComponentDetails[] components;

    public GameObjectProxy(GameObject gameObject)
    {
        name = gameObject.name;
        // The stand-in engine has no prefab assets.
        prefabDetails = new PrefabDetails();
        components = gameObject.GetComponents<Component>().Select(c => new ComponentDetails(c)).ToArray();
    }

    public string[] GetComponentNames()
    {
        return components.Select(c => c.typeName).ToArray();
    }

    public AssetReference[] GetAllAssetReferences()
    {
        List<AssetReference> output = new List<AssetReference>();
        foreach (ComponentDetails details in components)
        {
            ComponentProxy.CollectAssets(details.proxy, output);
        }
        return output.ToArray();
    }

    /// <summary>
    /// Makes the object under the parent with its components and their data; makes nothing and
    /// gives false when a component type cannot be found. With no prefab assets, updatePrefab has
    /// nothing to update.
    /// </summary>
    public bool PlaceInScene(Transform parent, bool updatePrefab)
    {
        Type[] types = components.Select(c => FindComponentType(c.typeName)).ToArray();
        int missing = Array.IndexOf(types, null);
        if (missing >= 0)
        {
            Debug.LogWarning(name + " not placed: no component type " + components[missing].typeName);
            return false;
        }

        // Inactive while its data is set, so that Awake finds the data as in a loaded scene.
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        gameObject.transform.SetParent(parent, false);
        for (int i = 0; i < types.Length; i++)
        {
            Component component = types[i] == typeof(Transform) ? gameObject.transform : gameObject.AddComponent(types[i]);
            if (components[i].proxy != null)
            {
                components[i].proxy.ApplyTo(component);
            }
        }
        gameObject.SetActive(true);
        return true;
    }

    // An engine type is named without its "UnityEngine." prefix, a game type by its global name.
    private static Type FindComponentType(string typeName)
    {
        foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type type = assembly.GetType("UnityEngine." + typeName) ?? assembly.GetType(typeName);
            if (type != null && typeof(Component).IsAssignableFrom(type))
            {
                return type;
            }
        }
        return null;
    }

    public override bool Equals(object other)
    {
        return ComponentProxy.SameData(this, other);
    }

    public override int GetHashCode()
    {
        return ComponentProxy.Describe(this).GetHashCode();
    }

    public override string ToString()
    {
        return name + " (" + string.Join(", ", GetComponentNames()) + ")";
    }
}
