using UnityEngine;

/// <summary>
/// An enemy's hit points; it dies when they run out or when it is sent Die.
/// </summary>
public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos)
    {
        hitPoints -= damage;
        if (hitPoints <= 0)
        {
            Die();
        }
    }

    /// <summary>
    /// Removes the enemy from the level.
    /// </summary>
    private void Die()
    {
        Debug.Log(name + " died");
        Destroy(gameObject);
    }
}
