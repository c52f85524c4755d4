public class TransformProxy : ComponentProxy
{
}
