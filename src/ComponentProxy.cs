public class ComponentProxy
{
}
