public class PrefabDetails
{
    public bool hasPrefab;
    public string guid;
}
