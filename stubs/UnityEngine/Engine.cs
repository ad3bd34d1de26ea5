// Stand-in for the Unity engine's frame loop (the stand-in's own, not Unity API): the host registers
// the level builders and drives the frames, clicks and taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<string> names = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static double now;
        internal static int pending = -1;
        internal static bool tap;

        internal class Timer
        {
            public Object owner;
            public double due, rate = -1;
            public Action run;
        }

        // Levels in build order: the first registered is level 0.
        public static void Register(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static string level => names[Application.loadedLevel];

        // One frame of 0.02 s: Start for new scripts, FixedUpdate, triggers, Update, then what is due
        // in scaled time, then a pending level load (whose scripts start at once).
        public static void Frame()
        {
            StartNew();
            if (Time.timeScale > 0)
                foreach (var m in Scripts())
                    Call(m, "FixedUpdate");
            Triggers();
            foreach (var m in Scripts())
                Call(m, "Update");
            now += Time.deltaTime;
            foreach (var t in timers.Where(t => t.due <= now + 1e-4).ToList())
                if (timers.Remove(t) && !t.owner.destroyed)
                {
                    if (t.rate >= 0)
                    {
                        t.due += t.rate;
                        timers.Add(t);
                    }
                    t.run();
                }
            if (pending >= 0)
                Load();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++)
                Frame();
        }

        // Presses and releases the active object of that name, then runs a frame.
        public static bool Click(string name)
        {
            var g = GameObject.Find(name);
            if (g == null)
                return false;
            g.SendMessage("OnMouseDown");
            g.SendMessage("OnMouseUp");
            Frame();
            return true;
        }

        // A tap on the screen: the mouse button is down for one frame.
        public static void Tap()
        {
            tap = true;
            Frame();
            tap = false;
        }

        // Keeps an object out of the scene, as an original for Instantiate.
        public static GameObject Prefab(GameObject g)
        {
            scene.Remove(g);
            g.children.ForEach(c => Prefab(c));
            return g;
        }

        static void StartNew()
        {
            foreach (var m in Scripts().Where(m => !m.started).ToList())
                if (m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    Call(m, "Start");
                }
        }

        static List<MonoBehaviour> Scripts() =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();

        static void Triggers()
        {
            var colliders = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.destroyed || b.destroyed || !a.Overlaps(b))
                        continue;
                    overlapping.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Send(a.gameObject, "OnTriggerEnter", b);
                    if (!a.destroyed && !b.destroyed)
                        Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = overlapping;
        }

        // Calls the method, public or not, on each script of the object.
        internal static void Send(GameObject g, string method, object value)
        {
            foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                Call(m, method, value);
        }

        internal static void Call(MonoBehaviour m, string method, object value = null)
        {
            if (!m.started || !m.gameObject.activeInHierarchy)
                return;
            var f = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            f?.Invoke(m, f.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void Destroy(GameObject g, float seconds)
        {
            if (seconds > 0)
                timers.Add(new Timer { owner = g, due = now + seconds, run = () => Destroy(g, 0) });
            else
            {
                g.dead = true;
                scene.Remove(g);
                g.children.ForEach(c => Destroy(c, 0));
            }
        }

        static void Load()
        {
            scene.ForEach(g => g.dead = true);
            scene.Clear();
            timers.Clear();
            touching.Clear();
            Application.loadedLevel = pending;
            pending = -1;
            builders[Application.loadedLevel]();
            StartNew();
        }
    }
}
