// Stand-in for the Unity engine, which can't be had here: a plain replacement holding the members that
// the scripts in src/ call, and the Engine class through which the example loads scenes and runs frames.
// No rendering, physics or audio: colliders are spheres for trigger checks, sounds only say they play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This stub never sends OnEnable or OnDisable, unlike Unity, which sends them when
        /// activation changes whether a script is active.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.AwakeAll();
        }

        public void SetActiveRecursively(bool value)
        {
            foreach (var o in Engine.objects.Where(o => o.IsUnder(this))) o.activeSelf = value;
            Engine.AwakeAll();
        }

        bool IsUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.AwakeAll();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Matches the whole name only, whereas Unity's Find also accepts a hierarchy path such as
        /// Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Any tag string is accepted, and one that no object carries gives null. Unity throws for
        /// a tag not defined in its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>
        /// Here this is false only for null. In Unity, an Object also converts to false once it has
        /// been destroyed.
        /// </summary>
        public static implicit operator bool(GameObject o) => o != null;
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    public class Collider : Component
    {
        /// <summary>
        /// Every Collider here is a sphere of this radius. In Unity the base Collider has no
        /// radius; that belongs to SphereCollider.
        /// </summary>
        public float radius = 0.5f;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A world position that ignores parent: moving a parent leaves its children where they
        /// are, whereas in Unity children move with their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Transform parent;

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
        }

        internal System.Numerics.Vector3 n => new System.Numerics.Vector3(x, y, z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    /// <summary>
    /// Rotations on Unity's conventions: Euler turns about z, then x, then y; a positive y angle turns
    /// forward toward +x and a positive x angle tilts it downward.
    /// </summary>
    public struct Quaternion
    {
        System.Numerics.Quaternion q;

        static float Rad(float degrees) => degrees * (float)Math.PI / 180;
        static float Deg(double radians) => (float)((radians * 180 / Math.PI % 360 + 360) % 360);

        public static Quaternion Euler(float x, float y, float z) => new Quaternion
        {
            q = System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitY, Rad(y))
              * System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitX, Rad(x))
              * System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitZ, Rad(z))
        };

        public static Quaternion LookRotation(Vector3 f) =>
            Euler(Deg(Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z))), Deg(Math.Atan2(f.x, f.z)), 0);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { q = System.Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

        public static Vector3 operator *(Quaternion r, Vector3 v)
        {
            var w = System.Numerics.Vector3.Transform(v.n, r.q);
            return new Vector3(w.X, w.Y, w.Z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                var f = this * Vector3.forward;
                float x = Deg(Math.Asin(Math.Clamp(-f.y, -1, 1))), y = Deg(Math.Atan2(f.x, f.z));
                var roll = System.Numerics.Quaternion.Inverse(Euler(x, y, 0).q) * q;
                var r = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitX, roll);
                return new Vector3(x, y, Deg(Math.Atan2(r.Y, r.X)));
            }
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }

        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed step from targetFrameRate, or 1/60 when none is set. Unity measures the real
        /// duration of the last frame.
        /// </summary>
        public static float unscaledDeltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in a plain text file, a "key=value" line each, or in memory where no file is set.</summary>
    public static class PlayerPrefs
    {
        internal static string file;
        internal static Dictionary<string, string> values = new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void LoadLevel(string name) => Engine.next = name;

        public static void Quit()
        {
            foreach (var b in Engine.Scripts()) Engine.Send(b, "OnApplicationQuit");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.key == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red => new Color { r = 1, a = 1 };
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) =>
            Console.WriteLine("Gizmos: sphere at " + center + ", radius " + radius.ToString(CultureInfo.InvariantCulture) + ", " + color);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;

        public bool isPlaying => playing && enabled && gameObject.activeInHierarchy;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public void Pause() => playing = false;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    /// <summary>
    /// The engine's part that the example drives: the scene builders, the loaded scene's objects, and the frame
    /// loop that sends the scripts their messages.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene, next;
        public static KeyCode? key;
        public static bool quit;
        static bool building;
        static int frame;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        /// <summary>A new launch: engine settings as at start-up, PlayerPrefs read from the file, the first scene.</summary>
        public static void Launch(string prefsFile, string firstScene)
        {
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            QualitySettings.vSyncCount = 1;
            quit = false;
            PlayerPrefs.file = prefsFile;
            PlayerPrefs.values = prefsFile != null && File.Exists(prefsFile)
                ? File.ReadAllLines(prefsFile).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
            Load(firstScene);
        }

        public static void Load(string name)
        {
            // The old scene's objects are dropped without any OnDestroy message, unlike Unity,
            // which sends OnDestroy to the scripts of the scene it unloads.
            objects.Clear();
            routines.Clear();
            touching.Clear();
            scene = name;
            next = null;
            building = true;
            scenes[name]();
            building = false;
            AwakeAll();
        }

        internal static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        internal static void AwakeAll()
        {
            if (building) return;
            foreach (var b in Scripts().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        /// <summary>Calls the script's own method of that name, private ones too; an exception is logged, as the engine does.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(b, args); }
            catch (TargetInvocationException e) { Log(e.InnerException, b, message); }
        }

        static void Log(Exception e, MonoBehaviour b, string where) =>
            Console.WriteLine(e.GetType().Name + " in " + b.GetType().Name + "." + where + ": " + e.Message);

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Step(Routine r)
        {
            routines.Remove(r);
            try { if (!r.body.MoveNext()) return; }
            catch (Exception e) { Log(e, r.owner, "coroutine"); return; }
            r.wait = (r.body.Current as WaitForSeconds)?.seconds ?? 0;
            r.frame = frame;
            routines.Add(r);
        }

        /// <summary>One frame; input, such as a click, acts after the pending Starts and before Update.</summary>
        public static void Frame(Action input = null)
        {
            frame++;
            var colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], c = colliders[j];
                    // Any two active colliders whose spheres overlap count as touching, with no
                    // Rigidbody or isTrigger required as in Unity. Only OnTriggerEnter is sent:
                    // never OnTriggerStay or OnTriggerExit.
                    if (Vector3.Distance(a.transform.position, c.transform.position) >= a.radius + c.radius) continue;
                    now.Add((a, c));
                    if (touching.Contains((a, c))) continue;
                    foreach (var b in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter", c);
                    foreach (var b in c.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter", a);
                }
            touching = now;

            foreach (var b in Scripts().Where(b => Live(b) && b.awoken && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            try { input?.Invoke(); }
            catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
            foreach (var b in Scripts().Where(b => Live(b) && b.started)) Send(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.frame == frame || !routines.Contains(r)) continue;
                if (!r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                r.wait -= Time.deltaTime;
                if (r.wait <= 0) Step(r);
            }
            foreach (var b in Scripts().Where(b => Live(b) && b.started)) Send(b, "LateUpdate");
            if (next != null) Load(next);
        }

        /// <summary>What the editor's Scene view does: OnDrawGizmos on every enabled script of an active object.</summary>
        public static void DrawGizmos()
        {
            foreach (var b in Scripts().Where(Live)) Send(b, "OnDrawGizmos");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }

    /// <summary>Keeps value within minValue..maxValue, as Unity's does.</summary>
    public class Slider : Behaviour
    {
        float min, max = 1, v;

        public float minValue { get => min; set { min = value; this.value = v; } }
        public float maxValue { get => max; set { max = value; this.value = v; } }
        public float value { get => v; set => v = value < min ? min : value > max ? max : value; }
    }

    public class Toggle : Behaviour
    {
        bool on;
        public Action<bool> onValueChanged;

        /// <summary>A change runs the onValueChanged listeners with the new value.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged?.Invoke(value);
            }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
}
