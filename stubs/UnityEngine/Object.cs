// Stand-in for the Unity engine (not here): the base of every engine object, with Unity's rule
// that a destroyed object compares equal to null.
namespace UnityEngine
{
    public partial class Object
    {
        private string m_Name;

        internal bool IsDestroyed { get; set; }

        public HideFlags hideFlags { get; set; }

        public virtual string name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Destroys the object at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.DestroyAtEndOfFrame(obj);
            }
        }

        /// <summary>
        /// Keeps the object when a scene loads; the player holds one scene, so nothing changes.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
            {
                obj.DestroyNow();
            }
        }

        internal virtual void DestroyNow()
        {
            IsDestroyed = true;
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.IsDestroyed;
        }
    }
}
