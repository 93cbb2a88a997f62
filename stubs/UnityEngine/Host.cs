// Host side of the engine stand-in (not Unity's API): the running scene, frames, messages and
// coroutines, for the example and the tests. Host.Step runs frames; Host.Reset clears everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<Component> awake = new HashSet<Component>(), started = new HashSet<Component>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int frame;

        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void Reset()
        {
            Clear();
            doomed.Clear();
            awake.Clear();
            started.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.now = 0;
            Input.Release();
            SceneManager.Reset();
            Application.Reset();
            WnE.Plugins.WnEPlugin.started = WnE.Plugins.WnEPlugin.loading = false;
        }

        /// <summary>
        /// Physics steps exactly once in every frame here, whereas Unity runs its fixed step zero
        /// or more times per frame depending on elapsed time.
        /// </summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.now += Time.deltaTime;
                Input.NextFrame();
                WnE.Plugins.WnEPlugin.Answer();
                foreach (Behaviour b in Behaviours())
                    if (started.Add(b)) Send(b, "Start");
                Physics2D.Step();
                foreach (Behaviour b in Behaviours()) Send(b, "Update");
                RunCoroutines(false);
                foreach (Behaviour b in Behaviours()) Send(b, "LateUpdate");
                Camera.See();
                RunCoroutines(true);
                foreach (Object o in doomed.ToList()) Remove(o);
                doomed.Clear();
                SceneManager.EndOfFrame();
            }
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        static List<Behaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled && !b.destroyed).ToList();

        internal static bool IsLive(Component c) => c && c.gameObject.inScene && c.gameObject.activeInHierarchy;

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        internal static void Join(GameObject g)
        {
            foreach (GameObject o in Tree(g).Where(o => !o.inScene))
            {
                o.inScene = true;
                scene.Add(o);
            }
            if (g.activeInHierarchy) Activated(g, true);
        }

        internal static void Leave(GameObject g)
        {
            foreach (GameObject o in Tree(g))
            {
                o.inScene = false;
                scene.Remove(o);
            }
        }

        internal static void Wake(Component c)
        {
            if (awake.Add(c)) Send(c, "Awake");
            if (!(c is Behaviour b) || b.enabled) Send(c, "OnEnable");
        }

        /// <summary>
        /// Deactivation only stops the coroutines of the objects in the tree; unlike Unity, no
        /// OnDisable is sent.
        /// </summary>
        internal static void Activated(GameObject g, bool on)
        {
            foreach (GameObject o in Tree(g).Where(o => !on || o.active))
            {
                if (on)
                    foreach (Component c in o.components.ToList()) Wake(c);
                else
                    coroutines.RemoveAll(co => co.owner.gameObject == o);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj) doomed.Add(obj);
        }

        /// <summary>
        /// Removal sends neither OnDisable nor OnDestroy, unlike Unity.
        /// </summary>
        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (GameObject d in Tree(g))
                {
                    d.destroyed = true;
                    foreach (Component c in d.components) c.destroyed = true;
                }
                g.transform.SetParentLocal(null);
                Leave(g);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            coroutines.RemoveAll(co => co.owner.destroyed);
        }

        internal static void Clear()
        {
            foreach (GameObject g in scene.ToList()) Remove(g);
            coroutines.Clear();
            Physics2D.contacts.Clear();
            Camera.seen.Clear();
        }

        // Calls a message by name whatever its access; an exception is logged and the frame goes on.
        internal static object Send(Component target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return null;
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = top.Current;
                co.frame = frame;
                if (co.wait is WaitForSeconds w) co.until = Time.now + w.seconds - 1e-6;
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || !IsLive(co.owner) || !coroutines.Contains(co)) continue;
                bool ready = co.wait switch
                {
                    WaitForEndOfFrame _ => endOfFrame,
                    WaitForSeconds _ => !endOfFrame && Time.now >= co.until,
                    WWW www => !endOfFrame && www.isDone,
                    Coroutine other => !endOfFrame && other.done,
                    _ => !endOfFrame && frame > co.frame,
                };
                if (ready) Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
