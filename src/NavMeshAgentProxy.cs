/// <summary>
/// Height and radius, copied by name to and from a navigation agent.
/// </summary>
public class NavMeshAgentProxy : ComponentProxy
{
    public float height;
    public float radius;
}
