// Stand-in for the Unity engine (not rebuilt here): objects and components, the scripts' life cycle
// by reflection, coroutines, trigger boxes, scene loads and the Android side of the ad SDK, with one
// call (Engine.Frame) through which the host advances a frame. No rendering, audio or physics beyond that.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        static Object Live(Object o) => o is null || o.destroyed ? null : o;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here; Unity waits until the end of the current
            // frame.
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                go.components.ForEach(c => c.destroyed = true);
                go.transform.parent?.children.Remove(go.transform);
                Engine.objects.Remove(go);
            }
        }

        /// <summary>
        /// Only a GameObject can be passed here, as a component fails the cast; Unity also accepts
        /// a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Only an exact name matches here; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!Engine.loading && component is MonoBehaviour script)
                Engine.Awake(script);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently here, whereas Unity by default logs
            // an error.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal object Call(string methodName, object arg = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { arg });
        }

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, due = Engine.clock + time, rate = repeatRate });

        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // There is no time scale here, so real time is game time.
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    // The host's side of the engine.
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; public int frame; }
        internal class Repeat { public MonoBehaviour owner; public string method; public double due; public float rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        internal static bool loading;
        internal static double clock;
        static int frameCount;

        // Removes every object, kept ones too, and what they were running.
        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            routines.Clear();
            invokes.Clear();
            clock = 0;
        }

        internal static void Load(Action build)
        {
            loading = true;
            build();
            loading = false;
            // Scripts on inactive objects are awoken too, unlike Unity, which waits until the
            // object becomes active.
            foreach (MonoBehaviour script in objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (!script.awoken)
                    Awake(script);
        }

        internal static void Awake(MonoBehaviour script)
        {
            script.awoken = true;
            script.Call("Awake");
        }

        static List<T> Live<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        static bool Runs(MonoBehaviour script) => !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;

        public static void Frame(float deltaTime)
        {
            frameCount++;
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            EnterTriggers();
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (script.started && Runs(script))
                    script.Call("Update");
            foreach (Rigidbody body in Live<Rigidbody>())
                if (!body.isKinematic)
                    body.transform.position += body.velocity * deltaTime;
            foreach (Routine routine in routines.ToList())
                if (routine.frame < frameCount && routine.due <= clock && routines.Remove(routine) && !routine.owner.destroyed)
                    Resume(routine);
            foreach (Repeat repeat in invokes.ToList())
                for (; repeat.due <= clock && !repeat.owner.destroyed; repeat.due += repeat.rate)
                    repeat.owner.Call(repeat.method);
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
        }

        static void EnterTriggers()
        {
            List<BoxCollider> triggers = Live<BoxCollider>().Where(t => t.isTrigger && t.enabled).ToList();
            foreach (Rigidbody body in Live<Rigidbody>())
                foreach (BoxCollider trigger in triggers)
                {
                    Collider own = body.GetComponent<Collider>();
                    if (own == null || !own.enabled)
                        break;
                    Vector3 d = body.transform.position - trigger.transform.position;
                    // The body is treated as a point and the box ignores rotation; Unity tests the
                    // shapes of both colliders.
                    if (Math.Abs(d.x) > trigger.size.x / 2 || Math.Abs(d.y) > trigger.size.y / 2 || Math.Abs(d.z) > trigger.size.z / 2)
                        body.inside.Remove(trigger);
                    else if (body.inside.Add(trigger))
                        body.gameObject.SendMessage("OnTriggerEnter", trigger);
                }
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return;
            routine.frame = frameCount;
            routine.due = clock + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Transform GetChild(int index) => children[index];

        // The old overload: the angle in radians, about an axis through this transform's position.
        public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        internal readonly HashSet<Collider> inside = new HashSet<Collider>();

        // One physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
                velocity += force * 0.02f;
        }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Disabled cameras count here; Unity returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
        public Color color;

        public Material() { }

        public Material(Material source) => color = source.color;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;

        public void Pause() => isPlaying = false;
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string text) => this.text = text;
    }

    public static class Resources
    {
        // Text assets are Resources/<path>.txt beside the program.
        public static T Load<T>(string path) where T : Object =>
            (T)(Object)new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")));
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public enum KeyCode { Escape }

    // Set by the host for one frame.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();
        public static int touchCount => touches.Length;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this run only; Unity keeps them between runs.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static event Action quitting;

        /// <summary>
        /// This only raises quitting; on a device Unity also ends the player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    // The Android side of the ad SDK (ad services are not rebuilt): each call is printed and kept in calls.
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> calls = new List<string>();
        // What the activity's UChannel reports.
        public static string channel = "";

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public T Call<T>(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("Java: " + call);
            return methodName == "UChannel" ? (T)(object)channel : default;
        }

        /// <summary>
        /// The field name is ignored and a new object is returned; Unity reads the Java static
        /// field.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();

        public override string ToString() => "currentActivity";

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // The host builds each scene in code under its name.
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Engine.objects.ToList())
                if (!go.kept && go.transform.parent is null)
                    Object.Destroy(go);
            // The new scene is built at once; Unity finishes a load in a later frame.
            Engine.Load(scenes[sceneName]);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
    public class EventSystem { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
