/// <summary>
/// Height and radius, copied by name to and from a character controller.
/// </summary>
public class CharacterControllerProxy : ComponentProxy
{
    public float height;
    public float radius;
}
