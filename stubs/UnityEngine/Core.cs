// Stand-ins for Unity's Time, Debug, Application log events, PlayerPrefs, Resources and the
// script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        /// <summary>
        /// A fixed step of 1/30 second per frame in this stub, unlike Unity, where deltaTime is the
        /// measured length of the previous frame.
        /// </summary>
        public static float deltaTime = 1f / 30f;
        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)now; }
        }

        internal static void Advance()
        {
            frameCount++;
            now += deltaTime;
        }

        internal static void Reset()
        {
            now = 0;
            frameCount = 0;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            logMessageReceived?.Invoke(text, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Write(message, LogType.Log);
        }

        /// <summary>
        /// The context is ignored in this stub; Unity uses it to link the console entry to that
        /// object.
        /// </summary>
        public static void Log(object message, Object context)
        {
            Application.Write(message, LogType.Log);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Application.Write(string.Format(format, args), LogType.Log);
        }

        public static void LogFormat(Object context, string format, params object[] args)
        {
            Application.Write(string.Format(format, args), LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Write(message, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Write(message, LogType.Error);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Application.Write(string.Format(format, args), LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Write(exception, LogType.Exception);
        }

        /// <summary>Editor-only drawing: draws nothing here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Prefs live only in memory in this stub and Save writes nothing, unlike Unity, which
        /// keeps them on disk between runs.
        /// </summary>
        public static void Save()
        {
        }
    }

    /// <summary>
    /// Reads Resources/&lt;path&gt;.json next to the game: an object whose m_Script names a
    /// ScriptableObject class becomes that object with its fields set; any other file is a TextAsset.
    /// </summary>
    public static class Resources
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            string text = File.ReadAllText(file);
            using (JsonDocument doc = JsonDocument.Parse(text))
            {
                JsonElement script;
                if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty("m_Script", out script))
                {
                    return new TextAsset { name = Path.GetFileName(path), text = text };
                }
                Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .First(t => t.FullName == script.GetString() && typeof(ScriptableObject).IsAssignableFrom(t));
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                so.name = Path.GetFileName(path);
                foreach (JsonProperty p in doc.RootElement.EnumerateObject().Where(p => p.Name != "m_Script"))
                {
                    FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    f.SetValue(so, p.Value.Deserialize(f.FieldType, options));
                }
                return so;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    /// <summary>
    /// This stub takes no load type; Unity's attribute also has a constructor that takes a
    /// RuntimeInitializeLoadType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }
}
