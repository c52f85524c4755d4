public class BoxColliderProxy : ComponentProxy
{
}
