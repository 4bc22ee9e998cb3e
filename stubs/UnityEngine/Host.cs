// Stand-in for the Unity engine: the host's side, which is not Unity API. It starts afresh,
// presses keys for the next frame and runs frames: Start, FixedUpdate and physics, Update,
// coroutines and Invokes, LateUpdate, then the frame's Destroys.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame lasts exactly this much game time, scaled by timeScale; in Unity the frame
        /// time follows the real clock.
        /// </summary>
        public const float FrameTime = 1f / 60;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public double due;
            public int frame = -1;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static double time, fixedTime;
        static int frameCount;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            time = fixedTime = 0;
            frameCount = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            pressed.Clear();
            Input.down.Clear();
            PlayerPrefs.values.Clear();
            Physics2D.contacts.Clear();
        }

        /// <summary>The keys go down in the next frame.</summary>
        public static void Press(params KeyCode[] keys) => pressed.UnionWith(keys);

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Input.down.UnionWith(pressed);
            pressed.Clear();
            frameCount++;
            float dt = FrameTime * Time.timeScale;
            time += dt;
            foreach (Component c in Live<Component>())
                if (c.awoken && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            for (fixedTime += dt; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02)
            {
                Time.deltaTime = 0.02f;
                Send("FixedUpdate");
                Physics2D.Step(0.02f);
            }
            Time.deltaTime = dt;
            Send("Update");
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (!r.owner || (r.body != null && !r.owner.gameObject.activeInHierarchy)) routines.Remove(r);
                else if (r.frame >= 0 ? frameCount > r.frame : time >= r.due - 1e-6)
                {
                    routines.Remove(r);
                    if (r.body != null) Step(r);
                    else Call(r.owner, r.method);
                }
            }
            Send("LateUpdate");
            foreach (Object obj in destroyQueue) obj.destroyed = true;
            destroyQueue.Clear();
            objects.RemoveAll(o => !o);
            routines.RemoveAll(r => !r.owner);
            Input.down.Clear();
        }

        /// <summary>The enabled components of type T on live, active objects.</summary>
        public static List<T> Live<T>() where T : class
        {
            var found = new List<T>();
            foreach (GameObject go in objects.ToList())
                if (go && go.activeInHierarchy)
                    foreach (Component c in go.components.ToList())
                        if (c is T t && !(c is Behaviour b && !b.enabled)) found.Add(t);
            return found;
        }

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext()) return;
            // Any yielded value but WaitForSeconds waits one frame here; Unity treats
            // WaitForFixedUpdate and WaitForEndOfFrame differently.
            r.frame = r.body.Current is WaitForSeconds ? -1 : frameCount;
            r.due = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        static void Send(string message)
        {
            foreach (Component c in Live<Component>())
                if (c.started && c && c.gameObject.activeInHierarchy) Call(c, message);
        }

        internal static void Call(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
        }
    }
}
