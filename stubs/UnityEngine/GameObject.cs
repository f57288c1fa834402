// Stand-in for the Unity engine: GameObject, the holder of a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Attach(new Transform());
            EngineHost.roots.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            EngineHost.HierarchyChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// A UI component turns the Transform into a RectTransform, as Unity does. A behaviour added
        /// to an object that is active in the hierarchy gets Awake and OnEnable at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                EnsureRectTransform();
                return transform;
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (component.RequiresRectTransform)
            {
                EnsureRectTransform();
            }
            if (component is MonoBehaviour behaviour)
            {
                EngineHost.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T item)
                {
                    found.Add(item);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        /// <summary>
        /// Finds an object by name among the objects active in the hierarchy, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            // A name is matched whole against each object's name, and the first active match is
            // returned in root and depth-first order; Unity's Find reads a name containing '/' as
            // a path through parents.
            foreach (GameObject root in EngineHost.roots.ToArray())
            {
                foreach (Transform item in root.GetComponentsInChildren<Transform>())
                {
                    if (item.gameObject.name == name)
                    {
                        return item.gameObject;
                    }
                }
            }
            return null;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        private static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components)
            {
                if (component is T item)
                {
                    found.Add(item);
                }
            }
            foreach (Transform child in gameObject.transform.children)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        private void EnsureRectTransform()
        {
            if (transform is RectTransform)
            {
                return;
            }
            Transform old = transform;
            RectTransform rectTransform = new RectTransform();
            rectTransform.owner = this;
            rectTransform.parentTransform = old.parentTransform;
            rectTransform.children.AddRange(old.children);
            rectTransform.localPosition = old.localPosition;
            rectTransform.localScale = old.localScale;
            rectTransform.localRotation = old.localRotation;
            foreach (Transform child in rectTransform.children)
            {
                child.parentTransform = rectTransform;
            }
            if (old.parentTransform != null)
            {
                List<Transform> siblings = old.parentTransform.children;
                siblings[siblings.IndexOf(old)] = rectTransform;
            }
            components[0] = rectTransform;
        }
    }
}
