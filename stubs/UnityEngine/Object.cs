// Stand-in for the game engine's scene objects (UnityEngine): game objects, their components and
// behaviours. Only the members that the game's scripts, the tests and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only null gives false here; Unity's conversion also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is accepted as a tag, unlike Unity, which throws when a tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                // A RectTransform takes the place of the plain Transform.
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            if (component is Behaviour b)
            {
                // Awake runs even on an inactive object, unlike Unity, which delays Awake until
                // the object first becomes active.
                b.Message("Awake");
                if (b.isActiveAndEnabled)
                    b.Message("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : class =>
            GetComponent<T>() ?? (transform.parent ? transform.parent.gameObject.GetComponentInParent<T>() : null);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            var before = Behaviours().Where(b => b.isActiveAndEnabled).ToList();
            activeSelf = value;
            foreach (var b in Behaviours())
                if (b.isActiveAndEnabled != before.Contains(b))
                    b.Message(b.isActiveAndEnabled ? "OnEnable" : "OnDisable");
        }

        IEnumerable<Behaviour> Behaviours() =>
            components.OfType<Behaviour>().Concat(transform.children.SelectMany(c => c.gameObject.Behaviours()));

        public static GameObject FindGameObjectWithTag(string tag) =>
            Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag));

        /// <summary>Calls the named method, private ones too, on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A behaviour without the method is skipped silently, unlike Unity's SendMessage,
            // which by default logs an error when no receiver has the method.
            foreach (var b in components.OfType<Behaviour>().ToList())
                b.Message(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal void Message(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Behaviour : Component
    {
        public bool enabled
        {
            get;
            set
            {
                bool before = isActiveAndEnabled;
                field = value;
                if (before != isActiveAndEnabled)
                    Message(value ? "OnEnable" : "OnDisable");
            }
        } = true;

        internal bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the named method of this behaviour after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        /// <summary>Shown only in the editor's scene view: nothing is drawn here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

        /// <summary>The engine's built-in layers; a project's own layer takes the next free one from 8.</summary>
        public static int NameToLayer(string layerName)
        {
            // An unknown name is added to the list instead of being rejected; Unity returns -1 for
            // a layer name the project does not define.
            if (!layers.Contains(layerName))
                layers.Add(layerName);
            return layers.IndexOf(layerName);
        }
    }

    public static class Time
    {
        public static float deltaTime => Host.frameTime;
        public static float fixedDeltaTime => Host.frame;
        public static float smoothDeltaTime => Host.frameTime;
        public static float time { get; internal set; }
    }
}
