/*
 * String, dictionary and Unity helper extensions: they remove and compare whitespace, print and
 * compare dictionaries, and look up component names and renderers on GameObjects.
 * GetComponentNames builds the ordered, prefix-stripped type names that GameObjectIdentifier
 * matches against its tables. FindPrimaryMaterial and SetPrimaryMaterial both choose their
 * renderer through FindPrimaryRenderer.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;
using System.Text;
using LitJson.Extensions;

public static class EnemyExporterExtensionMethods {
    private const string unityEnginePrefix = "UnityEngine.";
    /// <summary>
    /// The prefix length is cached so TypeName can cut the prefix without measuring it on each
    /// call.
    /// </summary>
    private static readonly int unityEnginePrefixLength = unityEnginePrefix.Length;

    public static string RemoveWhitespace(this string str) {
        // Splitting with a null separator splits on whitespace and drops empty pieces, so "a b\t
        // c" becomes "abc".
        return string.Join("", str.Split((string[])null, StringSplitOptions.RemoveEmptyEntries));
    }

    public static bool EqualsAfterRemovingWhitespace(this string str, string compareTo) {
        string sansPre = RemoveWhitespace(str);
        string sansPost = RemoveWhitespace(compareTo);
        return sansPre.Equals(sansPost);
    }

    public static string KeyValueString(this Dictionary<string, object> d) {
        StringBuilder sb = new StringBuilder();
        foreach (var kvp in d) {
            // Each pair adds "key => value; " with its trailing separator; an empty dictionary
            // yields "".
            sb.AppendFormat("{0} => {1}; ", kvp.Key, kvp.Value);
        }
        return sb.ToString();
    }

    public static bool ContentEquals<TKey,TValue>(this Dictionary<TKey, TValue> d1, Dictionary<TKey, TValue> d2) {
        // Two null dictionaries also count as unequal.
        if (d1 == null || d2 == null)
            return false;
        if (d1.Count != d2.Count)
            return false;
        foreach (var kvp in d1) {
            TValue second;
            bool secondContainsKey = d2.TryGetValue(kvp.Key, out second);
                
            if (!secondContainsKey)
                return false;
            // Static object.Equals is used, so two null values match and other values are compared
            // with their own Equals.
            bool secondContainsSameValue = Equals(kvp.Value, second);
            if (!secondContainsSameValue)
                return false;
        }
        return true;
    }


    public static string TypeName(this Component c) {
        if (null != c) {
            string typeStr = c.GetType().ToString();
            string retVal = typeStr;
            // "UnityEngine.BoxCollider" becomes "BoxCollider", while types outside that namespace
            // keep their full name; a null component gives "".
            if (typeStr.StartsWith(unityEnginePrefix)) {
                retVal = typeStr.Substring(unityEnginePrefixLength);
            }
            return retVal;
        }
        else {
            return string.Empty;
        }
    }

    public static string[] GetComponentNames(this GameObject obj) {
        Component[] components = obj.GetComponents<Component>();
        string[] outNames = new string[components.Length];
        for (int i = 0; i < components.Length; i++) {
            outNames[i] = TypeName(components[i]);
        }
        return outNames;
    }

    /// <summary>
    /// The search prefers a skinned mesh renderer, then a mesh renderer, then any renderer, on the
    /// object and its children. It returns null when none is found.
    /// </summary>
    public static Renderer FindPrimaryRenderer(this GameObject obj) {
        Renderer renderer = obj.GetComponentInChildren<SkinnedMeshRenderer>();
        if (renderer != null)
            return renderer;
        renderer = obj.GetComponentInChildren<MeshRenderer>();
        if (renderer != null)
            return renderer;
        renderer = obj.GetComponentInChildren<Renderer>();
        if (renderer != null)
            return renderer;
        return null;
    }

    public static Material FindPrimaryMaterial(this GameObject obj) {
        Renderer renderer = FindPrimaryRenderer(obj);
        if (renderer != null)
            return renderer.sharedMaterial;
        return null;
    }

    public static void SetPrimaryMaterial(this GameObject obj, Material material) {
        Renderer renderer = FindPrimaryRenderer(obj);
        // A null material is ignored, so it never clears the renderer's current material.
        if (renderer != null && material != null)
            renderer.sharedMaterial = material;
    }
}
