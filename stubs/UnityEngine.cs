// Stand-in for the game engine's scripting API: only the members the scripts call, doing the part of the
// engine's work they rely on (objects, components, messages, screen, a GUI click). It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static int RoundToInt(float f) => (int) Math.Round(f);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Object
    {
        public static Object FindObjectOfType(Type type) =>
            GameObject.all.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Only a null reference tests false here; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        /// <summary>Every object made so far: the loaded scene.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        /// <summary>Adds required components first; fills null string and array fields as the loader does.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(require.type.IsInstanceOfType))
                    AddComponent(require.type);
            // Unity runs Awake on a new component of an active object during AddComponent; this
            // stub calls nothing here.
            var component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(component) == null))
                if (field.FieldType == typeof(string))
                    field.SetValue(component, "");
                else if (field.FieldType.IsArray)
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();

        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // Only public methods are found and options is ignored; Unity's messages also
                // reach private methods and log an error for RequireReceiver when nothing
                // receives.
                var method = behaviour.GetType().GetMethod(methodName);
                method?.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            foreach (var child in transform.children.ToList())
                child.gameObject.BroadcastMessage(methodName, value, options);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Transform : Component
    {
        public Vector3 position, localScale;
        public Transform parent;
        internal IEnumerable<Transform> children => GameObject.all.Select(o => o.transform).Where(t => t.parent == this);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main =>
            GameObject.all.Where(o => o.tag == "MainCamera").SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class GUISkin : Object { }

    public class GUIStyle
    {
        /// <summary>
        /// Gives a blank style, unlike Unity, which looks the name up in the current skin.
        /// </summary>
        public static implicit operator GUIStyle(string name) => new GUIStyle();
    }

    public class GUIContent
    {
        public GUIContent(string text) { }
        public GUIContent(Texture image) { }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;
        /// <summary>A click to come, in GUI coordinates (origin top left).</summary>
        public static Vector2? click;

        /// <summary>True once, for the first button drawn whose rect holds the click.</summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            // Draws nothing and ignores content and style; Unity responds to mouse events rather
            // than a pending click.
            if (click is not Vector2 p || p.x < position.x || p.y < position.y || p.x >= position.x + position.width || p.y >= position.y + position.height)
                return false;
            click = null;
            return true;
        }
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array array) => array.Length;
    }
}
