/// <summary>
/// Only the hit points, copied by name to and from a damage component.
/// </summary>
public class CharacterDamageProxy : ComponentProxy
{
    public float hitPoints;
}
