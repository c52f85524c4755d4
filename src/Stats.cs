using UnityEngine;

/// <summary>
/// An enemy's health; it dies when the health runs out or when it is sent Die.
/// </summary>
public class Stats : MonoBehaviour
{
    [SerializeField] private float maxHealth = 100;
    private float health;

    public float MaxHealth
    {
        get { return maxHealth; }
    }

    void Awake()
    {
        health = maxHealth;
    }

    public void Damage(float damage, Vector3 direction, Vector3 position)
    {
        health -= damage;
        if (health <= 0)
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
