using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The data of one component, kept in the public fields of a "&lt;TypeName&gt;Proxy" class;
/// proxies compare and describe themselves by that data.
/// </summary>
public class ComponentProxy
{
    private const BindingFlags memberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// A proxy of the component's type filled from its members, or null when there is no such proxy class.
    /// </summary>
    public static ComponentProxy Capture(Component component)
    {
        Type proxyType = Type.GetType(component.TypeName() + "Proxy");
        if (proxyType == null || !typeof(ComponentProxy).IsAssignableFrom(proxyType))
        {
            return null;
        }
        ComponentProxy proxy = (ComponentProxy)Activator.CreateInstance(proxyType);
        Copy(component, proxy, false);
        return proxy;
    }

    /// <summary>
    /// Sets the component's members of the same names as this proxy's fields.
    /// </summary>
    public void ApplyTo(Component component)
    {
        Copy(this, component, true);
    }

    public override bool Equals(object other)
    {
        return SameData(this, other);
    }

    public override int GetHashCode()
    {
        return Describe(this).GetHashCode();
    }

    public override string ToString()
    {
        return Describe(this);
    }

    // Copies the members that the proxy's fields name, where the types fit; nested data goes into
    // the target's own objects and arrays are copied, so that proxy and component share no data.
    private static void Copy(object from, object to, bool fromProxy)
    {
        foreach (FieldInfo field in (fromProxy ? from : to).GetType().GetFields())
        {
            MemberInfo other = Member(fromProxy ? to : from, field.Name);
            if (other == null)
            {
                continue;
            }
            MemberInfo source = fromProxy ? field : other;
            MemberInfo target = fromProxy ? other : field;
            Type targetType = target is FieldInfo f ? f.FieldType : ((PropertyInfo)target).PropertyType;
            object value = Get(source, from);
            if (IsData(value))
            {
                object into = Get(target, to);
                if (IsData(into))
                {
                    Copy(value, into, fromProxy);
                }
                continue;
            }
            if (value is Array array)
            {
                value = array.Clone();
            }
            if (value == null ? !targetType.IsValueType : targetType.IsInstanceOfType(value))
            {
                if (target is FieldInfo tf)
                {
                    tf.SetValue(to, value);
                }
                else
                {
                    ((PropertyInfo)target).SetValue(to, value);
                }
            }
        }
    }

    private static MemberInfo Member(object o, string name)
    {
        PropertyInfo property = o.GetType().GetProperty(name, memberFlags);
        if (property != null && property.CanRead && property.CanWrite)
        {
            return property;
        }
        return o.GetType().GetField(name, memberFlags);
    }

    private static object Get(MemberInfo member, object o)
    {
        return member is FieldInfo field ? field.GetValue(o) : ((PropertyInfo)member).GetValue(o);
    }

    // Nested data (the proxies' own classes and the like): compared, described and copied field by field.
    private static bool IsData(object value)
    {
        return value != null && value.GetType().IsClass && !(value is UnityEngine.Object) && !(value is string) && !(value is IList);
    }

    /// <summary>
    /// Whether two values hold the same data: lists item by item, data classes field by field.
    /// </summary>
    public static bool SameData(object a, object b)
    {
        if (a == null || b == null)
        {
            return a == b;
        }
        if (a is IList listA && b is IList listB)
        {
            return listA.Count == listB.Count && Enumerable.Range(0, listA.Count).All(i => SameData(listA[i], listB[i]));
        }
        if (!IsData(a))
        {
            return a.Equals(b);
        }
        return a.GetType() == b.GetType() && a.GetType().GetFields().All(f => SameData(f.GetValue(a), f.GetValue(b)));
    }

    public static string Describe(object value)
    {
        if (value is IList list)
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
        }
        if (!IsData(value))
        {
            return value == null ? "null" : value.ToString();
        }
        IEnumerable<string> fields = value.GetType().GetFields().Select(f => f.Name + ": " + Describe(f.GetValue(value)));
        return value.GetType().Name + " { " + string.Join(", ", fields) + " }";
    }

    /// <summary>
    /// Adds the assets (materials, audio clips and other non-scene objects) that the value points at.
    /// </summary>
    public static void CollectAssets(object value, List<AssetReference> output)
    {
        if (value is UnityEngine.Object asset)
        {
            if (asset && !(asset is GameObject) && !(asset is Component))
            {
                output.Add(new AssetReference(asset));
            }
        }
        else if (value is IList list)
        {
            foreach (object item in list)
            {
                CollectAssets(item, output);
            }
        }
        else if (IsData(value))
        {
            foreach (FieldInfo field in value.GetType().GetFields())
            {
                CollectAssets(field.GetValue(value), output);
            }
        }
    }
}
