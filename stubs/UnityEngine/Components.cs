// Stand-in for the Unity engine's components, GUI, PlayerPrefs, JsonUtility and inspector attributes that the
// game uses. Nothing is drawn or played: GUI.Label keeps the labels of the last OnGUI round for the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // How far the walk animation carries a person in a second at Forward 1.
        const float walkSpeed = 2;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool applyRootMotion;

        // Damping aside: the value is kept as it is given.
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => floats[name] = value;

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;

        public void SetBool(string name, bool value) => bools[name] = value;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = Time.time };

        void Update()
        {
            if (applyRootMotion) transform.position += transform.forward * (GetFloat("Forward") * walkSpeed * Time.deltaTime);
        }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class AudioSource : Behaviour { }

    public class Renderer : Component
    {
        public Bounds bounds => new Bounds(transform.position, Vector3.one);
    }

    public class Mesh
    {
        public Vector3[] vertices;

        public int vertexCount => vertices.Length;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public static class GUI
    {
        internal static Behaviour drawing;
        internal static readonly List<(Behaviour by, Rect rect, string text, GUIStyle style)> labels = new List<(Behaviour, Rect, string, GUIStyle)>();

        public static void Label(Rect position, string text, GUIStyle style) => labels.Add((drawing, position, text, style));
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    // Kept in a plain file in the working directory, written on each SetInt.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Where(l => l.Contains('=')).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    // Public fields only; references to engine objects are left out.
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { info =>
            {
                for (int i = info.Properties.Count - 1; info.Kind == JsonTypeInfoKind.Object && i >= 0; i--)
                    if (!(info.Properties[i].AttributeProvider is FieldInfo) || typeof(Object).IsAssignableFrom(info.Properties[i].PropertyType))
                        info.Properties.RemoveAt(i);
            } } }
        };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }

    public class HideInInspector : Attribute { }

    public class Header : Attribute
    {
        public Header(string header) { }
    }

    public class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName) => menuItem = itemName;
    }
}
