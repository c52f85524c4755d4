public class ComponentDetails
{
    public string typeName;
    public ComponentProxy proxy;
}
