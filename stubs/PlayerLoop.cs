// Stand-in for Unity's player loop, 2D physics and scene manager, written from what this game's scripts
// rely on; it is not Unity. The host registers the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every object in one shared list that Live filters down to active, enabled components;
    /// Frame drives that list and SceneManager empties and rebuilds it on a scene switch. Unlike
    /// Unity, whose 2D physics steps at a fixed interval, Simulate runs exactly once per frame with
    /// the frame's scaled delta time.
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly List<(GameObject, string)> sounds = new List<(GameObject, string)>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();

        // Unity's messages: found by name on the script, private or public; a script's exception is logged.
        internal static void Send(Component target, string message, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        // One frame: Start, physics, Update, coroutines and invokes, LateUpdate, then destroys, a scene load and sounds.
        public static void Frame(float seconds)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (Behaviour behaviour in Live<Behaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Simulate();
            foreach (Behaviour behaviour in Live<Behaviour>()) Send(behaviour, "Update");
            foreach (MonoBehaviour script in Live<MonoBehaviour>()) script.Tick();
            foreach (Behaviour behaviour in Live<Behaviour>()) Send(behaviour, "LateUpdate");
            objects.RemoveAll(destroyed.Contains);
            Input.keysDown.Clear();
            SceneManager.Switch();
            foreach ((GameObject source, string line) in sounds)
                if (source == null || !destroyed.Contains(source)) Console.WriteLine(line);
            sounds.Clear();
            destroyed.Clear();
        }

        // Bodies move by their velocity and fall onto the ground at y = 0; boxes that start to overlap are reported.
        private static void Simulate()
        {
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                body.velocity += Physics2D.gravity * Time.deltaTime;
                Vector3 position = body.transform.position + body.velocity * Time.deltaTime;
                if (position.y < 0f)
                {
                    position.y = 0f;
                    body.velocity.y = 0f;
                }
                body.transform.position = position;
            }

            List<Collider2D> colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Unity reports contacts only when at least one of the two objects has a
                    // Rigidbody2D; this stub reports any two overlapping boxes on different
                    // objects, static ones included.
                    if (a.gameObject == b.gameObject || !Overlap(a, b) || !now.Add((a, b)) || touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        SendToScripts(a.gameObject, "OnTriggerEnter2D", b);
                        SendToScripts(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        SendToScripts(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                        SendToScripts(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            touching = now;
        }

        private static void SendToScripts(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
                Send(script, message, argument);
        }

        private static bool Overlap(Collider2D a, Collider2D b)
        {
            var (ax0, ax1, ay0, ay1) = Box(a);
            var (bx0, bx1, by0, by1) = Box(b);
            return ax0 < bx1 && bx0 < ax1 && ay0 < by1 && by0 < ay1;
        }

        private static (float, float, float, float) Box(Collider2D box)
        {
            Vector3 position = box.transform.position, scale = box.transform.localScale;
            float x = position.x + box.offset.x * scale.x, y = position.y + box.offset.y * scale.y;
            float halfWidth = Math.Abs(box.size.x * scale.x) / 2f, halfHeight = Math.Abs(box.size.y * scale.y) / 2f;
            return (x - halfWidth, x + halfWidth, y - halfHeight, y + halfHeight);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        /// <summary>
        /// Unlike Unity, this returns every root object no matter which scene value it is called
        /// on.
        /// </summary>
        public GameObject[] GetRootGameObjects() => PlayerLoop.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        public static (string name, Action build)[] buildSettings = new (string, Action)[0]; // registered by the host, in build order
        private static Scene active = new Scene { buildIndex = -1 };
        private static int? pending;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Load(Array.FindIndex(buildSettings, s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, "with build index " + sceneBuildIndex);

        private static void Load(int index, string scene)
        {
            if (index >= 0 && index < buildSettings.Length) pending = index;
            else Debug.LogError("Scene " + scene + " couldn't be loaded because it has not been added to the build settings");
        }

        // At the frame's end: the old scene's objects go and the new one is built.
        internal static void Switch()
        {
            if (pending == null) return;
            int index = pending.Value;
            pending = null;
            // Unity sends OnDisable and OnDestroy to the old scene's scripts; this stub only drops
            // the objects and sends no message.
            PlayerLoop.objects.Clear();
            PlayerLoop.sounds.Clear(); // the old scene's sources are gone with it
            active = new Scene { name = buildSettings[index].name, buildIndex = index };
            buildSettings[index].build();
        }
    }
}
