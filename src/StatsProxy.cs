/// <summary>
/// Holds a health value and its maximum as two plain public floats.
/// </summary>
public class StatsProxy : ComponentProxy
{
    public float health;
    public float maxHealth;
}
