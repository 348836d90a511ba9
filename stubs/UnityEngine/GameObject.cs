// Stand-in for Unity's GameObject: a named node holding components, with activation
// (Awake on first activation, OnEnable/OnDisable), tags, layers and lookups.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        Transform ownTransform;

        /// <summary>
        /// Any int is kept here; Unity reports an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is kept here; Unity rejects setting a tag that is not defined in its tag
        /// list.
        /// </summary>
        public string tag { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            isAsset = Engine.LoadingAsset;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (!isAsset)
                Engine.AddRoot(this);
        }

        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (Type t in types)
                AddComponent(t);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return selfActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!selfActive || isAsset || destroyed)
                    return false;
                Transform p = ownTransform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value)
                return;
            bool wasActive = activeInHierarchy;
            selfActive = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
                Engine.Activate(this);
            else if (wasActive && !isActive)
                Engine.Deactivate(this);
        }

        /// <summary>
        /// This is plain string equality; Unity reports an error when the tag is not defined.
        /// </summary>
        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent r = (RequireComponent)a;
                foreach (Type needed in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (needed != null && GetComponent(needed) == null)
                        AddComponent(needed);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            if (c is Transform)
            {
                if (type.IsInstanceOfType(ownTransform))
                    return ownTransform;
                ((Transform)c).TakeOver(ownTransform);
                components[0] = c;
                ownTransform.destroyed = true;
                ownTransform = (Transform)c;
                return c;
            }
            Attach(c);
            Serializer.FillDefaults(c);
            if (activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !isAsset)
                Engine.Register(mb);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    found.Add((T)(object)c);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            // The object's own component is returned even when the object is inactive; Unity, with
            // includeInactive false, returns components only from active objects.
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in ownTransform)
            {
                if (!includeInactive && !child.gameObject.activeInHierarchy)
                    continue;
                T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            found.AddRange(GetComponents<T>());
            foreach (Transform child in ownTransform)
                if (includeInactive || child.gameObject.activeInHierarchy)
                    child.gameObject.CollectInChildren(found, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too here; Unity's GetComponentInParent without
            // includeInactive skips components on inactive objects.
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour)
                    Engine.CallMessage((MonoBehaviour)c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.Roots())
            {
                if (!root.activeInHierarchy)
                    continue;
                GameObject found = name.Contains("/") ? FindPath(root, name) : FindName(root, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static GameObject FindPath(GameObject root, string path)
        {
            string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            if (root.name != parts[0])
                return null;
            if (parts.Length == 1)
                return root;
            Transform t = root.transform.Find(parts[1]);
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        static GameObject FindName(GameObject go, string name)
        {
            if (go.name == name)
                return go;
            foreach (Transform child in go.transform)
            {
                if (!child.gameObject.activeInHierarchy)
                    continue;
                GameObject found = FindName(child.gameObject, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
