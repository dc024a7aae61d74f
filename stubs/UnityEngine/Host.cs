// Stand-in for the Unity engine: (host) the player loop that loads scenes, runs frames and sends messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> receivers = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;

        /// <summary>The code that builds each scene, by name, as a scene file would.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>A new start: every object goes, the clock restarts and the scene loads.</summary>
        public static void Boot(string scene)
        {
            foreach (GameObject gameObject in objects.ToArray()) Object.Destroy(gameObject);
            started.Clear();
            touching.Clear();
            pendingScene = null;
            Time.time = 0;
            Input.EndFrame();
            Load(scene);
        }

        static void Load(string scene)
        {
            foreach (GameObject gameObject in objects.ToArray())
                if (!Kept(gameObject)) Object.Destroy(gameObject);
            SceneName = scene;
            Scenes[scene]();
        }

        static bool Kept(GameObject gameObject)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
                if (t.gameObject.keep) return true;
            return false;
        }

        /// <summary>One frame: Start where due, Update, trigger messages, then a pending scene load.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts)
                if (!script.destroyed && script.enabled && started.Add(script)) Send(script, "Start", null);
            foreach (MonoBehaviour script in scripts)
                if (!script.destroyed && script.enabled && started.Contains(script)) Send(script, "Update", null);
            Triggers();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        // Pairs of boxes, one of them at least a trigger, that begin or stop overlapping.
        static void Triggers()
        {
            List<BoxCollider> boxes = objects.SelectMany(o => o.components).OfType<BoxCollider>().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach ((BoxCollider a, BoxCollider b) in now.Except(touching).ToList())
                Pair(a, b, "OnTriggerEnter");
            foreach ((BoxCollider a, BoxCollider b) in touching.Except(now).ToList())
                if (!a.destroyed && !b.destroyed) Pair(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Pair(BoxCollider a, BoxCollider b, string message)
        {
            SendToObject(a.gameObject, message, b);
            SendToObject(b.gameObject, message, a);
        }

        internal static bool SendToObject(GameObject gameObject, string message, object value)
        {
            bool received = false;
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                received |= Send(script, message, value);
            return received;
        }

        /// <summary>Calls the method of that name, found on the most derived class first, public or not, taking no parameter or one; an exception is logged and the frame goes on.</summary>
        internal static bool Send(MonoBehaviour script, string message, object value)
        {
            Type type = script.GetType();
            if (!receivers.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                receivers[(type, message)] = method;
            }
            if (method == null) return false;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }
    }
}
