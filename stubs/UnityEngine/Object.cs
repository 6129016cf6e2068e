// Stand-in for the Unity engine's object model: objects, game objects, components and the message
// lifecycle (Awake, OnEnable, OnDisable, Start, Update, OnDestroy) that the engine drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        private string m_name;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_destroyed, bNull = b is null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.m_destroyed; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Destroyed at the end of the current frame.</summary>
        public static void Destroy(Object obj) { EngineHost.pendingDestroy.Add(obj); }

        public static void DestroyImmediate(Object obj) { if (obj) obj.DestroyNow(); }

        internal virtual void DestroyNow() { m_destroyed = true; }

        /// <summary>Clones a game object with its children and components under parent, keeping local values.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject original works here: a component original fails this cast, whereas
            // Unity clones that component's whole object and returns the copy of the component.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            // The walk up the type chain stops before Behaviour, so the enabled flag is not copied
            // and every cloned behaviour starts enabled, while Unity keeps a disabled component
            // disabled in the copy.
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        // Every instance field is copied here, private or readonly, serialized or
                        // not, and lists, arrays and plain class objects end up shared by
                        // reference; Unity copies only serialized fields, gives the clone its own
                        // copies of those collections and objects, and leaves the other fields as
                        // the constructor set them.
                        f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
                    }
            clone.transform.SetParent(parent, false);
            clone.SetActive(source.activeSelf);
            return (T)(Object)clone;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            clone.m_active = false;
            clone.tag = source.tag;
            clone.transform.CopyLocals(source.transform);
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParent(clone.transform, false);
                childClone.m_active = child.gameObject.activeSelf;
            }
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_active = true;
        public string tag = "Untagged";

        public Transform transform { get; }

        /// <summary>A RectTransform among the types makes it a UI object with a RectTransform as its transform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)Attach(types.Any(t => t == typeof(RectTransform)) ? new RectTransform() : new Transform());
            EngineHost.objects.Add(this);
            foreach (Type t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
        }

        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (activeInHierarchy)
                EngineHost.Activate(c);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_active = value;
            EngineHost.HierarchyChanged(this, was);
        }

        internal override void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray())
                c.DestroyNow();
            transform.SetParent(null, false);
            EngineHost.objects.Remove(this);
            base.DestroyNow();
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal override void DestroyNow()
        {
            if (m_destroyed)
                return;
            if (awoken && this is Behaviour b && b.enabled && gameObject.activeInHierarchy)
                EngineHost.Send(this, "OnDisable");
            if (awoken)
                EngineHost.Send(this, "OnDestroy");
            (this as MonoBehaviour)?.CancelInvoke();
            gameObject.components.Remove(this);
            base.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                    EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Calls the named method of this behaviour after delay seconds of frames.</summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.PendingInvoke { target = this, method = methodName, time = Time.time + time });
        }

        public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.target == this); }
    }

    /// <summary>The host's side of the engine: runs frames and delivers the lifecycle messages.</summary>
    public static class EngineHost
    {
        internal class PendingInvoke { public MonoBehaviour target; public string method; public float time; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs one frame: Start, Update, due Invokes, then the destroys asked for.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] live = Components<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in live.Where(b => IsRunning(b) && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in live.Where(b => IsRunning(b) && b.started))
                Send(b, "Update");
            foreach (PendingInvoke due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray())
            {
                if (invokes.Remove(due) && due.target)
                    Send(due.target, due.method);
            }
            foreach (Object o in pendingDestroy.ToArray())
                Object.DestroyImmediate(o);
            pendingDestroy.Clear();
        }

        /// <summary>Destroys every object and sets the clock back, for a fresh scene.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
                Object.DestroyImmediate(o);
            pendingDestroy.Clear();
            invokes.Clear();
            Time.time = Time.deltaTime = 0;
        }

        /// <summary>The first live component of the type on any object.</summary>
        public static T Find<T>() where T : Component { return Components<T>().FirstOrDefault(); }

        private static IEnumerable<T> Components<T>() { return objects.SelectMany(o => o.components).OfType<T>(); }

        private static bool IsRunning(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Activate(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && c)
                Send(c, "OnEnable");
        }

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool active = go.activeInHierarchy;
            if (active == wasActive)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (active)
                    Activate(c);
                else if (c is Behaviour b && b.enabled && c.awoken)
                    Send(c, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    HierarchyChanged(child.gameObject, wasActive);
        }

        /// <summary>Calls a message method by name, public or not, declared anywhere along the type chain.</summary>
        internal static void Send(Component c, string method)
        {
            Type type = c.GetType();
            if (!s_methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                s_methods[(type, method)] = m;
            }
            try
            {
                // The returned value is dropped, so a Start or other message written as an
                // IEnumerator never runs its body here, unlike Unity, which starts it as a
                // coroutine.
                m?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is rethrown with its own stack and ends the whole
                // RunFrame call, whereas Unity logs an exception thrown from a message and goes on
                // with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
