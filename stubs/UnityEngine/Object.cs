// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform): only
// the members this project calls. Unity cannot be had here; this keeps the scene as plain objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string _name = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        /// <summary>Clones a GameObject tree into the scene's root.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            if (source == null)
            {
                // Only a GameObject can be cloned in this stub; Unity's Instantiate also clones a
                // component, along with its object, or an asset.
                throw new ArgumentException("Instantiate takes a GameObject");
            }
            GameObject clone = source.Clone(null);
            clone.name = source.name + "(Clone)";
            Host.roots.Add(clone);
            clone.AwakeTree();
            return clone as T;
        }

        /// <summary>The object goes at the end of the frame, or once the given seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null)
            {
                return;
            }
            Host.ScheduleDestroy(obj, t);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool _active = true;
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool scene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (scene)
            {
                Host.roots.Add(this);
            }
        }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get
            {
                return _active && !destroyed && (transform.parent == null ? Host.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is called here, unlike Unity, which calls them when
            // SetActive changes the object's state in the hierarchy.
            _active = value;
            AwakeTree();
        }

        /// <summary>Finds an active object by its path from a root of the scene, e.g. "UIRoot_uipkg/Camera".</summary>
        public static GameObject Find(string path)
        {
            // The first part must name a root object here, so a bare name finds only a root, while
            // Unity's Find searches the whole scene by name.
            string[] parts = path.Split('/');
            foreach (GameObject root in Host.roots.ToArray())
            {
                if (root.destroyed || !root.activeSelf || root.name != parts[0])
                {
                    continue;
                }
                Transform cur = root.transform;
                for (int i = 1; i < parts.Length && cur != null; i++)
                {
                    cur = cur.Child(parts[i]);
                    if (cur != null && !cur.gameObject.activeSelf)
                    {
                        cur = null;
                    }
                }
                if (cur != null)
                {
                    return cur.gameObject;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(System.Type type)
        {
            Component comp = (Component)Activator.CreateInstance(type);
            comp.gameObject = this;
            components.Add(comp);
            if (activeInHierarchy && comp is MonoBehaviour)
            {
                ((MonoBehaviour)comp).CallAwake();
            }
            return comp;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponent(typeof(T)) as T;
        }

        internal Component GetComponent(System.Type type)
        {
            foreach (Component comp in components)
            {
                if (type.IsInstanceOfType(comp))
                {
                    return comp;
                }
            }
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name, false);
            copy._active = _active;
            copy.layer = layer;
            copy.transform.localScale = transform.localScale;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.SetParentQuiet(parent);
            foreach (Component comp in components)
            {
                if (!(comp is Transform))
                {
                    copy.components.Add(comp.CloneFor(copy));
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }

        // The engine wakes the behaviours of an object once it is active in the scene.
        internal void AwakeTree()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component comp in components.ToArray())
            {
                if (comp is MonoBehaviour)
                {
                    ((MonoBehaviour)comp).CallAwake();
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.AwakeTree();
            }
        }

        internal void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component comp in components)
            {
                if (comp is MonoBehaviour)
                {
                    ((MonoBehaviour)comp).CallDestroy();
                }
            }
            transform.SetParentQuiet(null);
            Host.roots.Remove(this);
            foreach (Component comp in components)
            {
                comp.destroyed = true;
            }
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            // Every field is copied shallowly here, so a clone shares lists and other objects with
            // its source, unlike Unity, which copies serialized fields and gives the clone its own
            // serialized lists.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition = Vector3.zero;

        public Transform parent
        {
            get { return _parent; }
            // Setting the parent keeps the local position and scale in this stub, while Unity's
            // parent setter keeps the world position and changes the local values.
            set
            {
                SetParentQuiet(value);
                if (value == null && !Host.roots.Contains(gameObject))
                {
                    Host.roots.Add(gameObject);
                }
                else if (value != null)
                {
                    Host.roots.Remove(gameObject);
                }
                gameObject.AwakeTree();
            }
        }

        internal void SetParentQuiet(Transform value)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
            }
            _parent = value;
            if (value != null)
            {
                value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Finds a child by its path below this one, inactive children included.</summary>
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                cur = cur.Child(part);
                if (cur == null)
                {
                    return null;
                }
            }
            return cur;
        }

        internal Transform Child(string childName)
        {
            foreach (Transform child in children)
            {
                if (child.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        internal override Component CloneFor(GameObject owner)
        {
            return owner.transform;
        }
    }
}
