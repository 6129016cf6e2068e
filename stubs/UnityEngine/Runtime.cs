// Stand-in for the Unity engine's runtime services: Debug, Time, Screen, Application, Resources and
// assets, and the script attributes.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 unless assigned, while Unity's are read-only and report the actual
        /// screen or window size.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum SystemLanguage { Chinese, English }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistent");
        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
        /// <summary>
        /// English unless assigned, unlike Unity, which reports the language of the operating
        /// system.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class ScriptableObject : Object
    {
    }

    public static class Resources
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Finds path.json or path.txt under any folder named Resources below Application.dataPath:
        /// a TextAsset of its text, or a ScriptableObject filled from its JSON. Null when none is there.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!Directory.Exists(Application.dataPath))
                return null;
            string file = Directory.EnumerateDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories)
                .SelectMany(dir => new[] { ".json", ".txt" }.Select(ext => Path.Combine(dir, path + ext)))
                .FirstOrDefault(File.Exists);
            if (file == null)
                return null;
            string text = File.ReadAllText(file);
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = text } : (Object)JsonSerializer.Deserialize(text, typeof(T), Options);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return (T)asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, while Unity keeps it to draw above the field in the
        /// Inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
