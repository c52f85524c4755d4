// Stand-in for Unity's UnityEngine.Object: names, the destroyed-object null test, Destroy,
// Instantiate, FindObjectOfType and DontDestroyOnLoad, kept by the stand-in Engine.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static Object Instantiate(Object original)
        {
            return Engine.Instantiate(original);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.FindAll(type, false).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go)
            {
                go.transform.root.gameObject.persistent = true;
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            // Names the instance after its type; in Unity a newly created ScriptableObject has an
            // empty name.
            so.name = type.Name;
            return so;
        }
    }

    public class TextAsset : Object
    {
        /// <summary>
        /// A plain settable field here; Unity's TextAsset.text is a read-only property that holds
        /// the asset's contents.
        /// </summary>
        public string text;
    }
}
