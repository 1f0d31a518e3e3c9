// Stand-in for the Unity engine, not Unity itself: the objects, messages, frames, scene loads, input and
// saved data that the game's scripts call, plus what the host (example/) and the tests need to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. The host registers a builder for each scene index, loads one and runs frames.
    /// </summary>
    public static class Engine
    {
        public static TextWriter output = Console.Out;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        /// <summary>Streaming progress of a scene, where the host sets one; a registered scene is otherwise streamed.</summary>
        public static readonly Dictionary<int, float> streamed = new Dictionary<int, float>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static int frame;
        internal static int? pendingLevel;

        public static void Load(int index)
        {
            pendingLevel = null;
            if (!scenes.TryGetValue(index, out var build))
            {
                output.WriteLine($"scene {index} is not in the build");
                return;
            }
            objects.RemoveAll(o => !Root(o).persistent);
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
            Application.loadedLevel = index;
            output.WriteLine($"load scene {index}");
            build();
        }

        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

        /// <summary>
        /// One frame: Awake and Start for newly active scripts, FixedUpdate, Update, coroutines, OnGUI, then the
        /// input is cleared and a requested scene is loaded.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Live().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in Live().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator routine)
                    Resume(b, routine);
            }
            Send("FixedUpdate");
            Send("Update");
            foreach (var r in routines.ToArray().Where(r => r.frame < frame && Time.time >= r.at))
            {
                routines.Remove(r);
                if (r.owner.gameObject.activeInHierarchy)
                    Resume(r.owner, r.routine);
            }
            Send("OnGUI");
            Input.mouseDown = false;
            Input.touches = new Touch[0];
            if (pendingLevel is int level)
                Load(level);
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.gameObject.activeInHierarchy);

        static void Send(string message)
        {
            foreach (var b in Live().Where(b => b.started))
                b.Call(message);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Takes only a GameObject and throws on a component, where Unity also accepts a component
        /// and keeps its whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        internal bool persistent;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// A message no script handles is silently ignored, while Unity's SendMessage reports an
        /// error by default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }

        /// <summary>
        /// Matches the whole name only, while Unity also takes a slash-separated path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => GetComponent<AudioSource>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Animation animation => GetComponent<Animation>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        /// <summary>Calls the script's message of that name, if it has one.</summary>
        internal object Call(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>A new parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }

        public Vector3 position
        {
            // Adds the parent's position only; unlike Unity, the parent's rotation and scale do
            // not turn or scale the child's offset.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static float GetStreamProgressForLevel(int levelIndex) =>
            Engine.streamed.TryGetValue(levelIndex, out var progress) ? progress : Engine.scenes.ContainsKey(levelIndex) ? 1 : 0;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Equals deltaTime, where Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 600;

        /// <summary>
        /// The fullscreen argument is ignored; Unity also switches fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The host sets a frame's mouse press and touches; the frame clears them.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled;
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        /// <summary>
        /// Only button 0 is ever reported as pressed, since the host sets a single mouse press per
        /// frame.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static Touch GetTouch(int index) => touches[index];
    }

    /// <summary>Saved values, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.output.WriteLine(message);
        }
    }
}
