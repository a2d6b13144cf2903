// Stand-in for the Unity engine: no engine runs here. The host (the example or a test) builds
// GameObjects, sets Screen and sends FixedUpdate itself; AndroidJavaClass only writes its calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.Components.OfType<T>().FirstOrDefault();

        /// <summary>This object's own component first, then its children's at any depth.</summary>
        public T GetComponentInChildren<T>() where T : class
        {
            var found = GetComponent<T>();
            // Unlike Unity, whose default skips inactive children, this walks every child whatever
            // its active state.
            foreach (Transform child in transform)
                found = found ?? child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Unlike Unity, this only appends to the new parent's list: the old parent keeps the child
        /// and nothing records the parent.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class GameObject
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal readonly List<Component> Components = new List<Component>();
        private readonly List<Component> notAwake = new List<Component>();
        private bool active = true;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here; in Unity a plain new GameObject has only a
            // Transform.
            transform = AddComponent<RectTransform>();
        }

        public Transform transform { get; }

        /// <summary>Runs the new component's Awake at once on an active object, else on SetActive(true).</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            notAwake.Add(component);
            if (active)
                SetActive(true);
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
                return;
            var waking = notAwake.ToList();
            notAwake.Clear();
            waking.ForEach(component => Call(component, "Awake"));
        }

        /// <summary>
        /// A component without a matching parameterless method is skipped silently, where Unity's
        /// default logs an error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName) => Components.ForEach(component => Call(component, methodName));

        private static void Call(Component component, string methodName) =>
            component.GetType().GetMethod(methodName, AnyInstance, Type.EmptyTypes)?.Invoke(component, null);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    /// <summary>The screen's size in pixels and its density, as the host sets them.</summary>
    public static class Screen
    {
        public static int width;
        public static int height;
        public static float dpi;
    }

    public enum ScreenOrientation
    {
        Unknown,
        Portrait,
        LandscapeLeft
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    /// <summary>No Java side runs here: each call is written to standard output and answers default(T).</summary>
    public class AndroidJavaClass : IDisposable
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args) =>
            Console.WriteLine("AndroidJavaClass {0}.{1}({2})", className, methodName, string.Join(", ", args));

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default(T);
        }

        public void Dispose()
        {
        }
    }
}
