// Stand-in engine loop: the host-side surface (Reset, RegisterScene, Boot, RunFrames, Click) and
// what Unity's player does between the scripts: life-cycle calls, coroutines, deferred destroys,
// scene loads and [RuntimeInitializeOnLoadMethod].
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static List<Component> loading;
        private static string pendingScene;
        internal static Scene activeScene;
        internal static GameObject drawing;

        /// <summary>Clears every object, scene, stored pref and SDK stand-in state, as at a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            scenes.Clear();
            pendingScene = null;
            activeScene = new Scene();
            Time.Reset();
            Physics.touching.Clear();
            Random.InitState(0);
            PlayerPrefs.DeleteAll();
            GUI.labels.Clear();
            Analytics.Analytics.events.Clear();
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            global::AppLovin.plugin = null;
            GooglePlayGames.PlayGamesPlatform.instance = null;
            IntegrationTest.Reset();
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Loads the first scene, then runs every [RuntimeInitializeOnLoadMethod] of the scripts once.</summary>
        public static void Boot(string firstScene, Assembly scripts)
        {
            Load(firstScene);
            foreach (MethodInfo m in scripts.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
            {
                if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                {
                    Invoke(m, null, null);
                }
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        /// <summary>A mouse click on the object: OnMouseDown, then OnMouseUp.</summary>
        public static void Click(GameObject go)
        {
            // Both messages go straight to the object in this stub, with no check for a collider
            // under the pointer and no OnMouseUpAsButton; Unity needs a collider for mouse
            // messages and also sends OnMouseUpAsButton on a click.
            go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            if (go)
            {
                go.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>Every GameObject that is not destroyed, inactive ones too.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.ToList(); }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (loading != null)
            {
                loading.Add(c);
            }
            else if (c.gameObject.activeInHierarchy)
            {
                Wake(c);
            }
        }

        private static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || c.destroyed)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
            {
                Call(b, "OnEnable", null);
            }
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Transform t in Hierarchy(go.transform).Where(t => t.gameObject.active).ToList())
            {
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (nowActive)
                    {
                        Wake(c);
                    }
                    else if (c is Behaviour b && b.awoken)
                    {
                        StopCoroutines(co => co.owner == b);
                        if (b.enabled)
                        {
                            Call(b, "OnDisable", null);
                        }
                    }
                }
            }
        }

        internal static IEnumerable<Transform> Hierarchy(Transform t)
        {
            yield return t;
            foreach (Transform child in t.children.ToList())
            {
                foreach (Transform d in Hierarchy(child))
                {
                    yield return d;
                }
            }
        }

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            return objects.Where(go => !go.destroyed && (includeInactive || go.activeInHierarchy))
                .SelectMany(go => go.components.Cast<Object>().Prepend(go))
                .Where(type.IsInstanceOfType).ToList();
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            MethodInfo found;
            if (!methods.TryGetValue((type, name, parameters), out found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[(type, name, parameters)] = found;
            }
            return found;
        }

        /// <summary>Calls a message method by name, with its argument when it takes one.</summary>
        internal static bool Call(Component target, string name, object value)
        {
            MethodInfo m = Method(target.GetType(), name, 1);
            if (m != null)
            {
                Invoke(m, target, new[] { value });
                return true;
            }
            m = Method(target.GetType(), name, 0);
            if (m != null)
            {
                Invoke(m, target, null);
                return true;
            }
            return false;
        }

        private static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which))
            {
                c.done = true;
            }
        }

        private static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
            }
            if (c.done)
            {
                return;
            }
            c.waitingFor = c.routine.Current;
            c.yieldFrame = Time.frameCount;
            if (c.waitingFor is WaitForSeconds w)
            {
                c.resumeAt = Time.now + w.seconds;
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || (c.waitingFor is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                // Only WaitForSeconds and WaitForEndOfFrame are told apart here; any other yielded
                // value, including another Coroutine or a nested IEnumerator, resumes on the next
                // frame in this stub, while Unity waits until a yielded coroutine or enumerator
                // has finished.
                bool ready = c.waitingFor is WaitForSeconds ? Time.now >= c.resumeAt - 1e-6
                    : endOfFrame || c.yieldFrame < Time.frameCount;
                if (ready)
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        private static List<MonoBehaviour> Running()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && b.awoken).ToList();
        }

        /// <summary>
        /// A frame in this stub calls only Start, Update and OnGUI, with OnGUI called once per
        /// frame and Physics.Step run once per frame; Unity also calls FixedUpdate and LateUpdate,
        /// steps physics at a fixed timestep zero or more times per frame, and calls OnGUI once per
        /// GUI event.
        /// </summary>
        private static void Frame()
        {
            Time.Advance();
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            Physics.Step();
            foreach (MonoBehaviour b in Running().Where(b => b.started && b.isActiveAndEnabled && !b.destroyed))
            {
                Call(b, "Update", null);
            }
            ResumeCoroutines(false);
            GUI.labels.Clear();
            foreach (MonoBehaviour b in Running().Where(b => b.started && b.isActiveAndEnabled && !b.destroyed))
            {
                drawing = b.gameObject;
                Call(b, "OnGUI", null);
            }
            drawing = null;
            ResumeCoroutines(true);
            FlushDestroys();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj)
            {
                toDestroy.Add(obj);
            }
        }

        private static void FlushDestroys()
        {
            List<Object> now = toDestroy.ToList();
            toDestroy.Clear();
            foreach (Object o in now)
            {
                DestroyNow(o);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                Retire(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
                return;
            }
            bool wasActive = go.activeInHierarchy;
            foreach (Transform t in Hierarchy(go.transform).ToList())
            {
                foreach (Component c in t.gameObject.components.ToList())
                {
                    Retire(c, wasActive && t.gameObject.activeInHierarchy);
                }
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            go.transform.SetParent(null, false);
        }

        private static void Retire(Component c, bool active)
        {
            if (c is Behaviour b && b.awoken)
            {
                StopCoroutines(co => co.owner == b);
                if (active && b.enabled)
                {
                    Call(b, "OnDisable", null);
                }
                Call(b, "OnDestroy", null);
            }
            c.destroyed = true;
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        private static void Load(string name)
        {
            List<string> names = scenes.Keys.ToList();
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.persistent).ToList())
            {
                DestroyNow(go);
            }
            activeScene = new Scene(name, names.IndexOf(name));
            loading = new List<Component>();
            try
            {
                scenes[name]();
            }
            finally
            {
                List<Component> built = loading;
                loading = null;
                foreach (Component c in built.Where(c => c.gameObject.activeInHierarchy))
                {
                    Wake(c);
                }
            }
            SceneManager.RaiseLoaded(activeScene);
            foreach (MonoBehaviour b in Running())
            {
                Call(b, "OnLevelWasLoaded", activeScene.buildIndex);
            }
        }

        internal static Object Instantiate(Object original)
        {
            if (original is ScriptableObject so)
            {
                ScriptableObject copy = ScriptableObject.CreateInstance(so.GetType());
                CopyFields(so, copy, typeof(ScriptableObject), new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> created = new List<Component>();
            GameObject clone = CloneTree(source.transform, null, map, created);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields(pair.Key, pair.Value, typeof(Component), map);
                if (pair.Key is Behaviour b)
                {
                    ((Behaviour)pair.Value).isEnabled = b.isEnabled;
                }
            }
            foreach (Component c in created)
            {
                Added(c);
            }
            return original is GameObject ? clone : map[original];
        }

        private static GameObject CloneTree(Transform source, Transform parent, Dictionary<Object, Object> map, List<Component> created)
        {
            GameObject copy = new GameObject(source.name, source is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.gameObject.tag;
            copy.layer = source.gameObject.layer;
            copy.active = source.gameObject.active;
            map[source.gameObject] = copy;
            map[source] = copy.transform;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.localPosition;
            copy.transform.localRotation = source.localRotation;
            copy.transform.localScale = source.localScale;
            foreach (Component c in source.gameObject.components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.owner = copy;
                copy.components.Add(cc);
                created.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.children.ToList())
            {
                CloneTree(child, copy.transform, map, created);
            }
            return copy;
        }

        /// <summary>
        /// Every instance field is copied, serialized or not, so private runtime state carries over
        /// to the clone in this stub; Unity's Instantiate copies only serialized fields and leaves
        /// the rest at their defaults.
        /// </summary>
        private static void CopyFields(object from, object to, Type stopAt, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != stopAt && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object o && map.TryGetValue(o, out mapped))
            {
                return mapped;
            }
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            // Any other value, including arrays and lists of plain values or of serializable
            // classes, is shared with the original in this stub; Unity's Instantiate gives the
            // clone its own copies of serialized arrays and lists.
            return value;
        }
    }
}
