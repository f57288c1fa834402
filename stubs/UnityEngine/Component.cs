// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        internal virtual bool RequiresRectTransform
        {
            get { return false; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool m_Enabled = true;

        /// <summary>
        /// Turning a script on or off on an active object calls its OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                if (this is MonoBehaviour behaviour)
                {
                    if (value)
                    {
                        EngineHost.Wake(behaviour);
                    }
                    else
                    {
                        EngineHost.Disable(behaviour);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool live;
        internal bool started;

        /// <summary>
        /// The returned Coroutine is a new object linked to no routine, so a coroutine that yields
        /// it only waits a frame here, whereas in Unity the yielding routine waits until this one
        /// finishes.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineHost.StopCoroutine(this, routine);
        }
    }
}
