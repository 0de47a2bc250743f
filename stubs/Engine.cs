// Stand-in for the Unity engine's player loop, Time and Input: the frame that the host runs,
// written from what src/ calls. Engine is the host's side of it and has no Unity counterpart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every object of the loaded scenes, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What LoadLevel builds, by level name; the host registers them.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        internal static string level;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Starts, physics, updates, due invokes and coroutines, destroys, then a pending level load.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Physics2D.Step();
            foreach (var behaviour in Behaviours().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.gameObject.destroyed)
                    Send(invoke.owner, invoke.method);
            }
            foreach (var due in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(due);
                if (due.owner.gameObject.activeInHierarchy)
                    Resume(due.owner, due.routine);
            }
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(due);
                Remove(due.target);
            }
            Input.pressed.Clear();
            if (level != null)
            {
                string name = level;
                level = null;
                objects.Where(o => !o.kept).ToList().ForEach(Remove);
                Console.WriteLine("Loaded level " + name);
                scenes[name]();
            }
        }

        /// <summary>Empties the world and the services for a new start in the same process.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            routines.Clear();
            level = null;
            Time.time = 0;
            Input.pressed.Clear();
            Physics2D.contacts.Clear();
            Social.boards.Clear();
        }

        // Each call checks that the object is still active, since an earlier one may have changed it.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => b.gameObject.activeInHierarchy);

        /// <summary>Calls the named method if the behaviour has it; one returning IEnumerator runs as a coroutine.</summary>
        internal static void Send(MonoBehaviour behaviour, string method, object argument = null)
        {
            var key = (behaviour.GetType(), method);
            if (!methods.TryGetValue(key, out var info))
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
                return;
            var result = info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { argument });
            if (result is IEnumerator routine)
                behaviour.StartCoroutine(routine);
        }

        /// <summary>Sends the message to every behaviour of an active object.</summary>
        internal static void Broadcast(GameObject to, string message, object argument = null)
        {
            if (to.activeInHierarchy)
                foreach (var behaviour in to.components.OfType<MonoBehaviour>().ToList())
                    Send(behaviour, message, argument);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void Remove(Object target)
        {
            if (target is GameObject gameObject)
            {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            else if (target is Component component)
                component.gameObject.components.Remove(component);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static readonly float deltaTime = 1f / 60;
    }

    /// <summary>What the host pressed for this one frame: "key space", "button Fire1", "mouse 0".</summary>
    public static class Input
    {
        public static readonly HashSet<string> pressed = new HashSet<string>();
        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) => pressed.Contains("mouse " + button);

        public static bool GetKeyDown(string name) => pressed.Contains("key " + name);

        public static bool GetButtonDown(string buttonName) => pressed.Contains("button " + buttonName);
    }
}
