using UnityEngine;

public class GameObjectProxy
{
    public string name;
    public PrefabDetails prefabDetails;
    public ComponentDetails[] components;

    public GameObjectProxy(GameObject gameObject)
    {
        throw new System.NotImplementedException();
    }

    public string[] GetComponentNames()
    {
        throw new System.NotImplementedException();
    }

    public AssetReference[] GetAllAssetReferences()
    {
        throw new System.NotImplementedException();
    }

    public bool PlaceInScene(Transform parent, bool updatePrefab)
    {
        throw new System.NotImplementedException();
    }
}
