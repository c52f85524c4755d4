using UnityEngine;

/// <summary>
/// Drops the cubes a destroyed vehicle leaves behind.
/// </summary>
public class CubePickupManager : MonoBehaviour
{
    [Tooltip("The cube prefab to spawn")]
    [SerializeField] private GameObject cube;

    /// <summary>
    /// Spawns one cube at the position, in the given material.
    /// </summary>
    public void SpawnBlocks(Vector3 position, Material material)
    {
        GameObject block = Instantiate(cube) as GameObject;
        block.transform.position = position;
        block.GetComponent<Renderer>().sharedMaterial = material;
        block.SetActive(true);
    }
}
