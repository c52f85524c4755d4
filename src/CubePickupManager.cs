using UnityEngine;

public class CubePickupManager : MonoBehaviour
{
    public void SpawnBlocks(Vector3 position, Material material)
    {
        throw new System.NotImplementedException();
    }
}
