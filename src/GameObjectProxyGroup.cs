/*
 * Holds an array of GameObjectProxy objects built from scene GameObjects and works on them as one
 * set. It can print them, compare two groups element by element, place every proxy under one
 * parent in the scene, and gather their asset references and prefab GUIDs.
 */
using UnityEngine;
using System.Text;
using LitJson;
using System.Collections.Generic;
using LitJson.Extensions;

public class GameObjectProxyGroup {
	/// <summary>
	/// The parameterless constructor leaves this null, so members that read it need it set first.
	/// </summary>
	public GameObjectProxy[] objects;

	public GameObjectProxyGroup() {

	}

	public GameObjectProxyGroup(GameObject[] gameObjects) {
		int count = gameObjects.Length;
		objects = new GameObjectProxy[count];
		for (int i = 0; i < count; i++) {
			objects[i] = new GameObjectProxy(gameObjects[i]);
		}
	}

	public override string ToString() {
		StringBuilder sb = new StringBuilder();
		int count = objects.Length;
		sb.AppendFormat("EnemyHordeProxy containing {0} enemies\n", count);
		for (int i = 0; i < count; i++) {
			sb.AppendFormat("- {0}\n", objects[i]);
		}
		return sb.ToString();
	}

	public override bool Equals(object other) {
		return Equals(other as GameObjectProxyGroup);
	}

	public bool Equals(GameObjectProxyGroup other) {
		if (other == null) {
			return false;
		}

		// Equality depends on order: the same proxies in a different order are unequal.
		if (objects.Length != other.objects.Length) {
			return false;
		}

		int count = objects.Length;

		for (int i = 0; i < count; i++) {
			if (!objects[i].Equals(other.objects[i])) {
				return false;
			}
		}

		return true;
	}

	public override int GetHashCode() {
		// The XOR of element hashes ignores order, which stays consistent with Equals, because
		// equal groups have equal elements in each slot.
		int output = objects.Length.GetHashCode();

		for (int i = 0; i < objects.Length; i++) {
			output ^= objects[i].GetHashCode();
		}

		return output;
	}



    public PlacedInSceneResults PlaceInScene(string parentName = "Horde", bool updatePrefab = false)
    {
        // place all contained GameObjectProxies as children of a parent gameObject,
        // reusing an existing "Enemies" object when that is the requested parent.
        PlacedInSceneResults results = new PlacedInSceneResults();
        GameObject parent = null;
        // Only the name "Enemies" reuses an existing scene object; any other name creates a new
        // GameObject, even if one with that name already exists.
        if (parentName == "Enemies")
            parent = GameObject.Find("Enemies");
        if (parent == null)
            parent = new GameObject(parentName);
        for (int i = 0; i < objects.Length; i++) {
            bool placedSucessfully = objects[i].PlaceInScene(parent.transform,updatePrefab);
            if (placedSucessfully)
                results.objectsCreated++;
            else
                results.objectsNotCreated++;
        }

        results.parent = parent;
        return results;
    }

	public virtual AssetReference[] GetAllAssetReferences() {
		List<AssetReference> output = new List<AssetReference>();
		foreach (GameObjectProxy gop in objects) {
			AssetReference[] gopAssetRefs = gop.GetAllAssetReferences();
			// References are concatenated as they come, so duplicates across proxies remain.
			output.AddRange(gopAssetRefs);
		}
		return output.ToArray();
	}

	public HashSet<string> GetPrefabReferences() {
		HashSet<string> output = new HashSet<string>();
		foreach (GameObjectProxy gop in objects) {
			if (gop.prefabDetails.hasPrefab) {
				// The set keeps each GUID once, and proxies without a prefab add nothing.
				output.Add(gop.prefabDetails.guid);
			}
		}
		return output;
	}

}
