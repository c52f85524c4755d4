/// <summary>
/// The prefab an exported object was made from, if any.
/// </summary>
public class PrefabDetails
{
    public bool hasPrefab;
    public string guid;
}
