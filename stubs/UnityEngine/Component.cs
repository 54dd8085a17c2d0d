// Stand-in for the Unity engine (not here): a part attached to a GameObject.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Every lookup, name access and message is passed on to the owning GameObject, as in Unity's
    /// Component, and destroying a component detaches it from that object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get
            {
                return gameObject.transform;
            }
        }

        public override string name
        {
            get
            {
                return gameObject.name;
            }
            set
            {
                gameObject.name = value;
            }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed)
            {
                return;
            }

            gameObject.RemoveComponent(this);
            base.DestroyNow();
        }
    }
}
