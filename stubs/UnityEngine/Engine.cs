// A plain stand-in for the game engine, not a rebuild. It holds only the members that the game's
// scripts, the stand-ins in stubs/ and the example call, under the engine's names, with the
// behaviour that the scripts rely on. Left out: drawing, sound, physics (collisions and triggers
// are messages that the host sends), parent rotation and scale (a child's position is its
// parent's plus its own offset; rotations are kept as Euler angles), and saving PlayerPrefs to
// disk (they live in memory). Engine holds the host's own calls, which the engine has no public
// form for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's calls: scene builders by name, frames, and input axes.</summary>
    public static class Engine
    {
        const float Step = 0.02f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
        internal static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static string Scene = "", PendingScene;
        internal static double Clock;
        static double fixedTime;

        public static void RegisterScene(string name, Action build) { Scenes[name] = build; }

        public static void SetAxis(string name, float value) { Axes[name] = value; }

        /// <summary>Runs frames of 0.02 s for that span of time, one frame at least; game time
        /// passes at Time.timeScale.</summary>
        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Ceiling(seconds / Step - 1e-4)); i > 0; i--)
            {
                fixedTime += Step * Time.timeScale;
                for (; fixedTime >= Step - 1e-6; fixedTime -= Step)
                {
                    Time.deltaTime = Step;
                    Call("FixedUpdate");
                }
                Time.deltaTime = Step * Time.timeScale;
                Call("Update");
                Clock += Time.deltaTime;
                foreach (var b in Behaviours()) b.RunInvokes();
                if (PendingScene != null) Load();
            }
        }

        static void Load()
        {
            string name = PendingScene;
            PendingScene = null;
            if (!Scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder has that name");
                return;
            }
            foreach (var go in Objects.ToArray())
                if (go.transform.parent == null && !Kept.Contains(go)) go.Kill();
            Scene = name;
            RenderSettings.skybox = null;
            build();
            StartAll();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static void Call(string message)
        {
            StartAll();
            foreach (var b in Behaviours())
                if (b.started && b.Live) Send(b, message);
        }

        /// <summary>Start, once, for each live behaviour that has not had it, also for those that
        /// another Start made.</summary>
        static void StartAll()
        {
            List<MonoBehaviour> due;
            while ((due = Behaviours().Where(b => !b.started && b.awoken && b.Live).ToList()).Count > 0)
                foreach (var b in due)
                    if (b.Live)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
        }

        internal static void Send(object target, string method, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            target.GetType().GetMethod(method, flags)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null or destroyed objects.</summary>
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        /// <summary>Copies a GameObject with its children and components; active copies wake.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here; a component passed in ends in a
            // NullReferenceException, unlike Unity, which copies the component's GameObject.
            var copy = (original as GameObject).CopyTree(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Wake();
            return copy as T;
        }

        /// <summary>
        /// Destruction is immediate here and a component passed in is ignored; Unity removes the
        /// object after the current frame's updates and removes a single component on its own.
        /// </summary>
        public static void Destroy(Object obj) { (obj as GameObject)?.Kill(); }

        public static void DontDestroyOnLoad(Object target) { Engine.Kept.Add(target as GameObject); }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag, unlike Unity, which throws when a tag that isn't defined
        /// in the project is set.
        /// </summary>
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        /// <summary>Calls the named method, private ones too, on each behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        public static GameObject Find(string name) { return Active().FirstOrDefault(o => o.name == name); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that no object carries gives null here, with no check that the tag is defined,
        /// unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Active().FirstOrDefault(o => o.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(o => o.tag == tag).ToArray(); }
        static IEnumerable<GameObject> Active() { return Engine.Objects.Where(o => o.activeInHierarchy); }

        /// <summary>Awake, once, for the behaviours of this object and its children while they are
        /// active in the hierarchy.</summary>
        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Engine.Send(b, "Awake");
                }
            foreach (var child in transform.children.ToList()) child.gameObject.Wake();
        }

        internal GameObject CopyTree(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var c in components.Skip(1))
            {
                var clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in transform.children.ToList()) child.gameObject.CopyTree(copy.transform);
            return copy;
        }

        internal void Kill()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.Objects.Remove(this);
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        List<(string method, double due)> invokes = new List<(string, double)>();

        /// <summary>Calls the named method after that much scaled game time.</summary>
        public void Invoke(string methodName, float time) { invokes.Add((methodName, Engine.Clock + time)); }

        internal void RunInvokes()
        {
            foreach (var call in invokes.Where(c => c.due <= Engine.Clock + 1e-6).ToList())
            {
                invokes.Remove(call);
                if (!destroyed) Engine.Send(this, call.method);
            }
        }

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = false;
            copy.invokes = new List<(string, double)>();
            return copy;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation.eulerAngles = value; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color32 { }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        /// <summary>
        /// A material can be made with no shader here, unlike Unity, whose Material needs a shader
        /// or another material.
        /// </summary>
        public Material() { }
        public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
    }

    public class MeshRenderer : Component
    {
        Material[] slots = new Material[0];
        bool ownMaterial;

        /// <summary>The first read gives this renderer its own copy of its first material.</summary>
        public Material material
        {
            get
            {
                // The copy keeps the source's name, unlike Unity, which adds " (Instance)" to it.
                if (!ownMaterial) material = new Material(slots[0]);
                ownMaterial = true;
                return slots[0];
            }
            set
            {
                var copy = slots.Length == 0 ? new Material[1] : materials;
                copy[0] = value;
                slots = copy;
                ownMaterial = false;
            }
        }

        public Material[] materials
        {
            get { return (Material[])slots.Clone(); }
            set { slots = (Material[])value.Clone(); }
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>A device: it returns what the host set.</summary>
        public static float GetAxis(string axisName)
        {
            Engine.Axes.TryGetValue(axisName, out float value);
            return value;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Errors go to standard output like any log line, without Unity's error level.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) { Engine.PendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.Scene }; }
    }
}
