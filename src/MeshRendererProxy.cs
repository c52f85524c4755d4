public class MeshRendererProxy : ComponentProxy
{
}
