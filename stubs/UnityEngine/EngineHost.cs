// Stand-in for the Unity engine: the host surface and player loop. The program that stands in for the
// player calls RunFrame, SendApplicationPause, ReleaseKey and Click; tests call Reset for a fresh scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator enumerator;
            public int readyFrame;
            public float readyTime;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private static KeyCode pendingKey;
        private static int frameCount;

        public static bool QuitRequested { get; internal set; }

        public static IList<GameObject> Roots
        {
            get { return roots.AsReadOnly(); }
        }

        /// <summary>
        /// One frame: time moves on by deltaTime, pending Starts run, then Updates, then the
        /// coroutines that are due.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.releasedKey = pendingKey;
            pendingKey = KeyCode.None;

            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.live)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && frameCount >= routine.readyFrame && Time.time >= routine.readyTime)
                {
                    Step(routine);
                }
            }
            Input.releasedKey = KeyCode.None;
        }

        /// <summary>
        /// As a device does, a pause sends OnApplicationFocus(false) then OnApplicationPause(true);
        /// a resume sends OnApplicationPause(false) then OnApplicationFocus(true).
        /// </summary>
        public static void SendApplicationPause(bool paused)
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours())
            {
                if (paused)
                {
                    Send(behaviour, "OnApplicationFocus", false);
                    Send(behaviour, "OnApplicationPause", true);
                }
                else
                {
                    Send(behaviour, "OnApplicationPause", false);
                    Send(behaviour, "OnApplicationFocus", true);
                }
            }
        }

        /// <summary>
        /// The key counts as released during the next frame.
        /// </summary>
        public static void ReleaseKey(KeyCode key)
        {
            pendingKey = key;
        }

        /// <summary>
        /// Delivers a pointer click to every IPointerClickHandler on the active object of that name.
        /// Returns false when there is no such object.
        /// </summary>
        public static bool Click(string objectName)
        {
            GameObject target = GameObject.Find(objectName);
            if (target == null)
            {
                return false;
            }
            // Only the named object's own handlers get the click, with an empty PointerEventData;
            // Unity's event system finds the object by raycast and, when it has no click handler,
            // passes the click up to the nearest parent that has one.
            foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
            {
                try
                {
                    handler.OnPointerClick(new PointerEventData());
                }
                catch (Exception exception)
                {
                    Application.Report(exception);
                }
            }
            return true;
        }

        /// <summary>
        /// A fresh scene: every object is disabled and destroyed, coroutines dropped, time at zero.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                if (root.activeInHierarchy)
                {
                    Deactivate(root);
                }
                // Objects are only marked destroyed: OnDisable is sent through Deactivate, but
                // OnDestroy is never sent, unlike Unity when a scene unloads.
                foreach (Transform item in root.GetComponentsInChildren<Transform>(true))
                {
                    item.gameObject.destroyed = true;
                    item.gameObject.components.ForEach(component => component.destroyed = true);
                }
            }
            roots.Clear();
            routines.Clear();
            pendingKey = KeyCode.None;
            Input.releasedKey = KeyCode.None;
            frameCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            QuitRequested = false;
        }

        internal static void HierarchyChanged(GameObject gameObject, bool wasActive)
        {
            bool isActive = gameObject.activeInHierarchy;
            if (isActive && !wasActive)
            {
                Activate(gameObject);
            }
            else if (!isActive && wasActive)
            {
                Deactivate(gameObject);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable, for a behaviour whose object is active in the hierarchy.
        /// </summary>
        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.live && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour behaviour)
        {
            if (behaviour.live)
            {
                behaviour.live = false;
                Send(behaviour, "OnDisable");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Application.Report("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!", string.Empty, LogType.Error);
                return null;
            }
            Routine routine = new Routine { owner = owner, enumerator = enumerator };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        /// <summary>
        /// Stops the owner's routine running that enumerator, or all of the owner's routines for null.
        /// </summary>
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            routines.RemoveAll(routine => ReferenceEquals(routine.owner, owner) && (enumerator == null || ReferenceEquals(routine.enumerator, enumerator)));
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.active = false;
            copies[original] = copy;
            if (original.transform is RectTransform rect)
            {
                // Of a RectTransform only anchoredPosition and the local position, scale and
                // rotation carry over, while Unity's Instantiate copies the whole RectTransform,
                // anchors, pivot and size included.
                copy.AddComponent<RectTransform>().anchoredPosition = rect.anchoredPosition;
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    Component added = (Component)Activator.CreateInstance(component.GetType(), true);
                    copy.Attach(added);
                    copies[component] = added;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, copies);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.active = child.gameObject.activeSelf;
            }
            return copy;
        }

        /// <summary>
        /// Copies what Unity serializes: public and [SerializeField] fields, not delegates.
        /// </summary>
        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> copies)
        {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        // Unity skips readonly, [NonSerialized] and dictionary fields and gives
                        // the clone its own copy of a [Serializable] class held in a field; here
                        // all of these are copied by reference, so original and clone share one
                        // instance, and only references into the copied tree, alone or in arrays
                        // and lists, are remapped.
                        field.SetValue(target, Remap(field.GetValue(source), copies));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object reference = value as Object;
            if ((object)reference != null && copies.ContainsKey(reference))
            {
                return copies[reference];
            }
            IList list = value as IList;
            if (list != null && !(value is string))
            {
                IList copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType(), list);
                for (int i = 0; i < copy.Count; i++)
                {
                    copy[i] = Remap(copy[i], copies);
                }
                return copy;
            }
            return value;
        }

        private static void Activate(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Wake(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        private static void Deactivate(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Disable(behaviour);
                    StopCoroutine(behaviour, null);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>())
                {
                    if (behaviour.live)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        private static void Step(Routine routine)
        {
            bool running;
            try
            {
                running = routine.enumerator.MoveNext();
            }
            catch (Exception exception)
            {
                Application.Report(exception);
                running = false;
            }
            if (!running)
            {
                routines.Remove(routine);
                return;
            }
            // Only WaitForSeconds is understood: null or any other yielded value, a nested
            // Coroutine or WaitForEndOfFrame included, resumes the routine in the next frame after
            // Update, whereas Unity waits for the nested routine to end and resumes
            // WaitForEndOfFrame late in the same frame.
            WaitForSeconds wait = routine.enumerator.Current as WaitForSeconds;
            routine.readyFrame = frameCount + 1;
            routine.readyTime = wait == null ? 0f : Time.time + wait.seconds;
        }

        /// <summary>
        /// Calls a message method found by name, private or protected, in the class or its bases.
        /// An exception is reported as LogType.Exception and the caller goes on.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            Type type = behaviour.GetType();
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type level = type; method == null && level != typeof(MonoBehaviour); level = level.BaseType)
                {
                    method = Array.Find(level.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        item => item.Name == message && item.GetParameters().Length == args.Length);
                }
                messages[key] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // A Start or other message that returns IEnumerator is invoked and its enumerator
                // dropped, so its body never runs, while Unity runs such a Start as a coroutine.
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException exception)
            {
                Application.Report(exception.InnerException);
            }
        }
    }
}
