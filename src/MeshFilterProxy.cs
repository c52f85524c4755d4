/// <summary>
/// No fields, so capture and apply copy nothing for a mesh filter.
/// </summary>
public class MeshFilterProxy : ComponentProxy
{
}
