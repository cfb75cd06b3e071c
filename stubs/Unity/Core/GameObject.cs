// Stand-in for UnityEngine.GameObject (Unity engine): components, active state, Find, scene membership.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds its component list with the transform first and tracks its own active flag. It derives
    /// activeInHierarchy from the parent chain and tells World when that changes. It routes
    /// children, parent and Find queries through Hierarchy.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_IsTemplate;        // prefab template: kept out of the scene, never awakened
        internal int m_SceneHandle;        // scene of the root (children follow their root)
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            Init(name, false);
        }

        internal GameObject(string name, bool template)
        {
            Init(name, template);
        }

        void Init(string n, bool template)
        {
            base.name = n;
            m_IsTemplate = template;
            // Every object gets a RectTransform here, where Unity gives a plain Transform unless a
            // UI component needs a RectTransform.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            World.AddRoot(this);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return m_Transform; } }

        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public string tag
        {
            get { return m_Tag; }
            // Any string is taken as a tag and null becomes Untagged; Unity rejects a tag not
            // defined in the project's tag list.
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    var g = t.m_GameObject;
                    if (!g.m_ActiveSelf || g.m_IsTemplate) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value) return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool nowActive = activeInHierarchy;
            if (wasActive == nowActive) return;
            if (nowActive) World.Activate(this);
            else World.Deactivate(this);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("AddComponent: not a component type: " + componentType);
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform))
                return m_Transform;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in req.m_Types)
                    if (rt != null && GetComponent(rt) == null && !rt.IsAbstract) AddComponent(rt);
            var c = World.CreateComponent(componentType);
            c.m_GameObject = this;
            m_Components.Add(c);
            World.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components)
                if (c is T t && !c.m_Destroyed) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components)
                if (c is T t && !c.m_Destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var c in Hierarchy.ComponentsInChildren(this, typeof(T), includeInactive))
                return (T)(object)c;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (var c in Hierarchy.ComponentsInChildren(this, typeof(T), includeInactive))
                list.Add((T)(object)c);
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            foreach (var c in Hierarchy.ComponentsInParent(this, typeof(T), false))
                return (T)(object)c;
            return default(T);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (var c in Hierarchy.ComponentsInParent(this, typeof(T), includeInactive))
                list.Add((T)(object)c);
            return list.ToArray();
        }

        // ---- messages ----
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    found |= Messages.SendWithArgument(mb, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            return Hierarchy.FindActive(name);
        }

    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
