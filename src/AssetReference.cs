public class AssetReference
{
}
