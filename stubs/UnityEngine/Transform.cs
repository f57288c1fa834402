// Stand-in for the Unity engine: Transform and RectTransform. The world position is the parent's
// position plus the local position; rotation and scale are kept, not composed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPositionValue;
        private Vector3 localScaleValue = Vector3.one;
        private Quaternion localRotationValue = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPositionValue : parentTransform.position + localPositionValue; }
            set { localPositionValue = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        /// <summary>
        /// Moving an object under an inactive parent deactivates it, and under an active one
        /// activates it, with the lifecycle messages that follow.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                EngineHost.roots.Remove(gameObject);
            }
            parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else
            {
                EngineHost.roots.Add(gameObject);
            }
            // Only the world position is kept here; Unity with worldPositionStays keeps world
            // rotation and scale as well.
            if (worldPositionStays)
            {
                position = world;
            }
            EngineHost.HierarchyChanged(gameObject, wasActive);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// A plain property, unlinked to position, unlike Unity, where it moves the transform.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
    }
}
