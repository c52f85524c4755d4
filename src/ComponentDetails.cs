using UnityEngine;

/// <summary>
/// One component of a GameObjectProxy: its type name and, where a proxy class exists for it, its data.
/// </summary>
public class ComponentDetails
{
    public string typeName;
    public ComponentProxy proxy;

    public ComponentDetails(Component component)
    {
        typeName = component.TypeName();
        proxy = ComponentProxy.Capture(component);
    }

    public override bool Equals(object other)
    {
        return ComponentProxy.SameData(this, other);
    }

    public override int GetHashCode()
    {
        return ToString().GetHashCode();
    }

    public override string ToString()
    {
        return typeName + " " + ComponentProxy.Describe(proxy);
    }
}
