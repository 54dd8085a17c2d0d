// Stand-in for the Unity engine (not here): an object in the scene with its components and its
// place in the hierarchy. Awake runs when a component is added to an active object (or when the
// object first becomes active), OnEnable and OnDisable follow the object's activity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Components are kept in the order they were added, with the Transform first, and each object
    /// and script is registered with Engine. When an object's activity changes, the change passes
    /// down to its active children. A script that becomes active gets Awake once and then OnEnable.
    /// A script that goes inactive has its coroutines stopped before OnDisable. Destroying an
    /// object first destroys its children and its other components, then detaches it from its
    /// parent and from Engine.
    /// </summary>
    public sealed class GameObject : Object
    {
        private readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            m_Components.Add(transform);
            Engine.AddObject(this);
        }

        public Transform transform { get; private set; }

        public int layer { get; set; }

        /// <summary>
        /// Each call returns a new default Scene, unlike Unity, which gives the scene the object
        /// belongs to.
        /// </summary>
        public UnityEngine.SceneManagement.Scene scene
        {
            get
            {
                return new UnityEngine.SceneManagement.Scene();
            }
        }

        public GameObject gameObject
        {
            get
            {
                return this;
            }
        }

        public bool activeSelf
        {
            get
            {
                return m_ActiveSelf;
            }
        }

        public bool activeInHierarchy
        {
            get
            {
                return m_ActiveSelf && !IsDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }

            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            if (wasActive != activeInHierarchy)
            {
                OnHierarchyActiveChanged(!wasActive);
            }
        }

        internal void OnHierarchyActiveChanged(bool active)
        {
            foreach (Component component in m_Components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null)
                {
                    continue;
                }

                if (active)
                {
                    Wake(behaviour);
                }
                else if (behaviour.IsAwake && behaviour.enabled)
                {
                    Engine.StopCoroutines(behaviour);
                    behaviour.Call("OnDisable");
                }
            }

            foreach (Transform child in transform.Children)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.OnHierarchyActiveChanged(active);
                }
            }
        }

        private static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.IsAwake)
            {
                behaviour.IsAwake = true;
                behaviour.Call("Awake");
            }

            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.IsDestroyed)
            {
                behaviour.Call("OnEnable");
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            return component;
        }

        internal void SetActiveSilently(bool value)
        {
            m_ActiveSelf = value;
        }

        /// <summary>
        /// Adds a copied component; it wakes with its object.
        /// </summary>
        internal void AttachAsleep(Component component)
        {
            component.gameObject = this;
            m_Components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.AddBehaviour(behaviour);
            }
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            m_Components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.AddBehaviour(behaviour);
                if (activeInHierarchy)
                {
                    Wake(behaviour);
                }
            }
        }

        internal void RemoveComponent(Component component)
        {
            m_Components.Remove(component);
        }

        internal IList<Component> Components
        {
            get
            {
                return m_Components;
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }

            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }

            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in m_Components)
            {
                if (component is T)
                {
                    result.Add((T)(object)component);
                }
            }

            return result.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] components = GetComponentsInChildren<T>(includeInactive);
            return components.Length > 0 ? components[0] : default(T);
        }

        /// <summary>
        /// The components of this object and of its descendants, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        private static void Collect<T>(GameObject gameObject, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
            {
                return;
            }

            result.AddRange(gameObject.GetComponents<T>());
            foreach (Transform child in gameObject.transform.Children)
            {
                Collect(child.gameObject, includeInactive, result);
            }
        }

        /// <summary>
        /// Calls the method of that name on every script of this object that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A component with no matching method is skipped silently, unlike Unity, whose default
            // logs an error when nothing receives the message. Any component can receive here, not
            // only scripts. The method invoked is the first one of that name with at most one
            // parameter, found by walking from the component's type up through its base types.
            foreach (Component component in m_Components.ToArray())
            {
                MethodInfo method = null;
                for (Type t = component.GetType(); t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == methodName && m.GetParameters().Length <= 1)
                        {
                            method = m;
                            break;
                        }
                    }
                }

                if (method != null)
                {
                    try
                    {
                        method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                    }
                }
            }
        }

        /// <summary>
        /// The active object of that name, or at that path ("Root/Child"), or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string rootName = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (!gameObject.activeInHierarchy)
                {
                    continue;
                }

                if (slash < 0)
                {
                    if (gameObject.name == path)
                    {
                        return gameObject;
                    }
                }
                else if (gameObject.transform.parent == null && gameObject.name == rootName)
                {
                    Transform found = gameObject.transform.Find(path.Substring(slash + 1));
                    if (found != null && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
            }

            return null;
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed)
            {
                return;
            }

            foreach (Transform child in transform.Children)
            {
                child.gameObject.DestroyNow();
            }

            foreach (Component component in m_Components.ToArray())
            {
                if (component != transform)
                {
                    component.DestroyNow();
                }
            }

            transform.SetParent(null);
            Engine.RemoveObject(this);
            transform.IsDestroyed = true;
            base.DestroyNow();
        }
    }
}
