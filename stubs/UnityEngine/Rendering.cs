// Stand-ins for Unity's rendering, GUI, audio and animation surface: materials (per-renderer
// copies on first access), renderers, mesh filters (no mesh), sprites, the camera's projection,
// the screen, GUI labels kept per frame, and audio sources and animators that keep what they
// played or triggered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            color = source.color;
            ints = new Dictionary<string, int>(source.ints);
        }

        public void SetInt(string property, int value)
        {
            ints[property] = value;
        }

        public int GetInt(string property)
        {
            int v;
            return ints.TryGetValue(property, out v) ? v : 0;
        }
    }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        private bool instanced;

        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set
            {
                if (sharedMaterials.Length == 0)
                {
                    sharedMaterials = new Material[1];
                }
                sharedMaterials[0] = value;
            }
        }

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
        }

        /// <summary>This renderer's own copies, made on first access.</summary>
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    instanced = true;
                    sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray();
                }
                return sharedMaterials.ToArray();
            }
        }
    }

    public class MeshFilter : Component
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// Only records the clip, even a null one, and makes no sound, unlike Unity, which plays
        /// the clip.
        /// </summary>
        public void Play()
        {
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot);
        }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggered = new List<string>();

        /// <summary>
        /// Only records the name; no animator state changes, unlike Unity.
        /// </summary>
        public void SetTrigger(string name)
        {
            triggered.Add(name);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.FindAll(typeof(Camera), false).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float scale = Screen.height * 0.5f / (Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z);
            return new Vector3(Screen.width * 0.5f + local.x * scale, Screen.height * 0.5f + local.y * scale, local.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, settable sizes; in Unity, Screen.width and Screen.height are read-only and follow
        /// the real display.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    /// <summary>GUI.Label keeps the frame's labels, each with the object whose OnGUI drew it.</summary>
    public static class GUI
    {
        internal static readonly List<(GameObject owner, Rect rect, string text)> labels = new List<(GameObject, Rect, string)>();
        public static Color backgroundColor = Color.white;
        public static int depth;

        /// <summary>
        /// Only records the label with the object being drawn and ignores style; Unity draws it on
        /// screen.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add((Engine.drawing, position, text));
        }

        public static IEnumerable<string> LabelsOf(GameObject owner)
        {
            return labels.Where(l => l.owner == owner).Select(l => l.text);
        }
    }

    /// <summary>Editor-only drawing: draws nothing here.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
