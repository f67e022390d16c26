// Stand-in for Unity's core types (objects, components, behaviours, time, input, logging, math),
// written from what this game's scripts call; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj) => PlayerLoop.destroyed.Add(obj);

        // Components on active objects, enabled ones only.
        public static T[] FindObjectsOfType<T>() where T : Component => PlayerLoop.Live<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        // Like Unity, a new object belongs to the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
                foreach (Component component in components.Where(c => !c.awoken).ToList()) component.Wake();
        }

        // Awake runs at once when the object is active, else when it is first activated.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy) component.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject FindGameObjectWithTag(string tag) =>
            PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.CompareTag(tag));
    }

    public class Component : Object
    {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal void Wake()
        {
            awoken = true;
            PlayerLoop.Send(this, "Awake");
        }
    }

    // Position is kept relative to the parent, so a child moves with it.
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 kept = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = kept;
            }
        }

        public Vector3 position
        {
            // World position here is the parent's position plus the local offset, which ignores
            // the parent's scale and rotation, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position += translation;
    }

    public class Behaviour : Component
    {
        internal bool started;
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private class Routine
        {
            public IEnumerator steps;
            public float wait;
            public int frame;
        }

        private List<Routine> routines = new List<Routine>();

        // Runs to the first yield at once; the rest goes on from the next frame.
        public void StartCoroutine(IEnumerator routine) => Step(new Routine { steps = routine });

        public void Invoke(string methodName, float time) => StartCoroutine(Delayed(methodName, time));

        private IEnumerator Delayed(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            PlayerLoop.Send(this, methodName);
        }

        private void Step(Routine routine)
        {
            if (!routine.steps.MoveNext()) return;
            routine.wait = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0f;
            routine.frame = Time.frameCount;
            routines.Add(routine);
        }

        // Called by the player loop after Update: resumes what yielded null last frame or has waited out its time.
        internal void Tick()
        {
            List<Routine> due = routines;
            routines = new List<Routine>();
            foreach (Routine routine in due)
            {
                if (routine.frame == Time.frameCount || (routine.wait -= Time.deltaTime) > 0f) routines.Add(routine);
                else Step(routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// Only three keys exist, so Enum.IsDefined in Program rejects every other Unity key name.
    /// </summary>
    public enum KeyCode { Return, Escape, Space }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>(); // held by the host
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(); // set by the host for one frame

        /// <summary>
        /// An unset axis gives 0 here, unlike Unity, which throws for an axis that is not set up.
        /// The held value is returned as is, with no smoothing.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static bool quitRequested { get; private set; } // read by the host, which then stops

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitRequested = true;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float Sign(float f) => f >= 0f ? 1f : -1f;

        public static float Sqrt(float f) => MathF.Sqrt(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right => new Vector2(1f, 0f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f);

        public static Color Lerp(Color a, Color b, float t) =>
            new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }
}
