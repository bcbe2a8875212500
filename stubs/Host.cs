// The host's side of the engine stand-in, not a Unity API: level builders, frame steps, the pressed key and the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
        public static List<GameObject> scene = new List<GameObject>();
        public static KeyCode? key;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int next = -1;

        public static void Load(int level)
        {
            foreach (var g in scene.ToList())
                if (g) Object.Destroy(g);
            coroutines.Clear();
            levels[level]();
        }

        // Takes an object the builder made out of the scene, so that it is only ever copied.
        public static void Prefab(GameObject g)
        {
            foreach (var d in g.Tree())
                scene.Remove(d);
        }

        public static void Step(float frame)
        {
            Time.deltaTime = frame * Time.timeScale;
            Time.realtimeSinceStartup += frame;
            foreach (var m in Live())
                Awaken(m);
            foreach (var m in Live().Where(m => m.awoken && m.enabled && !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            foreach (var m in Live())
                if (m.enabled && m.started && m.gameObject.activeInHierarchy)
                    Call(m, "Update");
            // Each routine advances one yield per step whatever it yielded, unlike Unity, which
            // honours waits such as WaitForSeconds. A routine is dropped only when it ends or its
            // owner is destroyed, not when its object is deactivated as in Unity.
            foreach (var c in coroutines.ToList())
                if (!c.owner || !c.routine.MoveNext())
                    coroutines.Remove(c);
            key = null;
            if (next >= 0)
            {
                var level = next;
                next = -1;
                Load(level);
            }
        }

        static List<MonoBehaviour> Live() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        internal static void Awaken(MonoBehaviour m)
        {
            if (m.awoken) return;
            m.awoken = true;
            Call(m, "Awake");
        }

        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, m.GetParameters().Length == 0 ? null : args);
        }
    }
}
