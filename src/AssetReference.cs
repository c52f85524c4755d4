using UnityEngine;

/// <summary>
/// An asset (a material, an audio clip, ...) that an exported object points at.
/// </summary>
public class AssetReference
{
    public string name;
    public string type;

    public AssetReference(Object asset)
    {
        name = asset.name;
        type = asset.GetType().Name;
    }
}
