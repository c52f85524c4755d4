using UnityEngine;

public class Stats : MonoBehaviour
{
    public float MaxHealth
    {
        get { throw new System.NotImplementedException(); }
    }

    public void Damage(float damage, Vector3 direction, Vector3 position)
    {
        throw new System.NotImplementedException();
    }
}
