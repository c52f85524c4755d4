using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public void ApplyDamage(int damage)
    {
        throw new System.NotImplementedException();
    }
}
