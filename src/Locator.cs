using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds the game's services by type: the one added, while it lives, else the first loaded object
/// of that type, active or not.
/// </summary>
public static class Locator
{
    private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

    public static void Add<T>(T service, bool overwrite)
    {
        if (overwrite || Get<T>() == null)
        {
            services[typeof(T)] = service;
        }
    }

    public static T Get<T>()
    {
        object service;
        if (services.TryGetValue(typeof(T), out service) && (service as UnityEngine.Object || !(service is UnityEngine.Object)))
        {
            return (T)service;
        }
        foreach (GameObject go in Engine.Objects)
        {
            T found = go.GetComponent<T>();
            if (found != null)
            {
                services[typeof(T)] = found;
                return found;
            }
        }
        return default(T);
    }
}
