// Stand-in for the Unity engine (not Unity): the objects, components and hierarchy that the game's
// scripts call, each doing the plain thing. Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal virtual bool destroyed => false;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || a is null && b.destroyed || b is null && a.destroyed;
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Copies a GameObject with its components and children into the scene; fields that point at
        // parts of the original's hierarchy are pointed at the copy's parts.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy((GameObject)original, null, map);
            copy.name += "(Clone)";
            foreach (var c in map.Values.OfType<Component>())
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var part))
                        f.SetValue(c, part);
            // The rotation argument is ignored and only the position is set, while Unity applies
            // both.
            copy.tr.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, GameObject parent, Dictionary<object, object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, active = original.active };
            if (parent != null)
                g.tr.parent = parent.tr;
            g.tr.localPosition = original.tr.localPosition;
            map[original] = g;
            map[original.tr] = g.tr;
            foreach (var c in original.components.Skip(1))
            {
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // while Unity's Instantiate copies only serialized fields.
                var n = (Component)c.MemberwiseClone();
                n.gameObject = g;
                if (n is MonoBehaviour m)
                    m.started = false;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in original.children)
                Copy(child, g, map);
            return g;
        }

        /// <summary>
        /// With a zero delay the object is destroyed at once, while Unity waits until the current
        /// frame's updates end. Only a GameObject is accepted, so passing a component throws here,
        /// whereas Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.Destroy((GameObject)obj, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, dead;
        internal GameObject parent;
        internal readonly List<GameObject> children = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal readonly Transform tr;

        public GameObject(string name)
        {
            this.name = name;
            tr = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        internal override bool destroyed => dead;
        public Transform transform => dead ? throw new System.InvalidOperationException(name + " has been destroyed") : tr;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !dead && (parent == null || parent.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name && g.activeInHierarchy);
        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool destroyed => gameObject.destroyed;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.now + time, rate = repeatRate, run = () => Engine.Call(this, methodName) });
        public void CancelInvoke() => Engine.timers.RemoveAll(t => t.owner == this && t.rate >= 0);

        // Runs the routine to its first yield; a WaitForSeconds resumes it that many scaled seconds later.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.timers.Add(new Engine.Timer { owner = this, due = Engine.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), run = () => StartCoroutine(routine) });
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }

        public Transform parent
        {
            // localPosition is kept as it was, so the world position moves, while Unity keeps the
            // world position. A null value throws here instead of detaching.
            set
            {
                gameObject.parent = value.gameObject;
                value.gameObject.children.Add(gameObject);
            }
        }

        // World position: the parent's position plus the local one.
        public Vector3 position
        {
            get => gameObject.parent == null ? localPosition : localPosition + gameObject.parent.tr.position;
            set => localPosition = gameObject.parent == null ? value : value - gameObject.parent.tr.position;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
