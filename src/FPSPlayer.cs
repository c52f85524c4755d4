using UnityEngine;

/// <summary>
/// The player's body: the hit points that enemy attacks lower.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
    public int hitPoints = 100;

    /// <summary>
    /// Lowers the hit points by the damage, never below zero.
    /// </summary>
    public void ApplyDamage(int damage)
    {
        hitPoints -= damage;
        if (hitPoints < 0)
        {
            hitPoints = 0;
        }
        Debug.Log("Player hit points: " + hitPoints);
    }
}
