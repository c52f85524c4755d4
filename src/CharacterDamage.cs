using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints;

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos)
    {
        throw new System.NotImplementedException();
    }
}
