// Stand-in for the Unity engine (not here): an object's place in the hierarchy and in space.
// World values are the parent's plus the local ones (no rotation or scale of the frame).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> m_Children = new List<Transform>();
        private Transform m_Parent;

        internal Transform()
        {
            localScale = Vector3.one;
        }

        internal List<Transform> Children
        {
            get
            {
                return new List<Transform>(m_Children);
            }
        }

        public Transform parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                SetParent(value);
            }
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (m_Parent == parent)
            {
                return;
            }

            bool wasActive = gameObject.activeInHierarchy;
            Vector3 worldPosition = position;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }

            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }

            // Only the world position is kept here; Unity also keeps the world rotation, while
            // here eulerAngles shifts by the change in the parent's angles.
            if (worldPositionStays)
            {
                position = worldPosition;
            }

            if (wasActive != gameObject.activeInHierarchy)
            {
                gameObject.OnHierarchyActiveChanged(!wasActive);
            }
        }

        public int childCount
        {
            get
            {
                return m_Children.Count;
            }
        }

        /// <summary>
        /// Moves this transform to that place among its parent's children.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Insert(index, this);
            }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>
        /// The descendant at this path of child names ("A/B/C"), active or not, or null.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }

                if (next == null)
                {
                    return null;
                }

                current = next;
            }

            return current;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        public IEnumerator GetEnumerator()
        {
            return Children.GetEnumerator();
        }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; }

        public Vector3 localEulerAngles { get; set; }

        public void Rotate(Vector3 eulers)
        {
            // Angles add per component and never wrap; Unity composes the rotation and reports
            // angles within 0 to 360, which matches these sums only in simple cases.
            localEulerAngles = localEulerAngles + eulers;
        }

        public Vector3 position
        {
            get
            {
                return m_Parent == null ? localPosition : m_Parent.position + localPosition;
            }
            set
            {
                localPosition = m_Parent == null ? value : value - m_Parent.position;
            }
        }

        /// <summary>
        /// A world position in this transform's space.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            // Only the position is subtracted here; Unity also undoes the transform's rotation and
            // scale.
            return position - this.position;
        }

        public Vector3 eulerAngles
        {
            get
            {
                return m_Parent == null ? localEulerAngles : m_Parent.eulerAngles + localEulerAngles;
            }
            set
            {
                localEulerAngles = m_Parent == null ? value : value - m_Parent.eulerAngles;
            }
        }
    }
}
