// Stand-in for the Unity engine (not here): Object.Instantiate, a deep copy of a GameObject tree
// and its components. Fields are copied; a reference to an object inside the copied tree points
// at its copy, as Unity does, and the copy's scripts wake when it is active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        /// <summary>
        /// The live objects of that type (and, with includeInactive, those on inactive objects).
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (includeInactive || gameObject.activeInHierarchy)
                {
                    found.AddRange(gameObject.GetComponents<T>());
                }
            }

            return found.ToArray();
        }

        public static Object Instantiate(Object original)
        {
            GameObject gameObject = original as GameObject;
            if (gameObject != null)
            {
                return Copy(gameObject, null);
            }

            Component component = original as Component;
            if (component != null)
            {
                return Copy(component.gameObject, null).GetComponents<Component>()[component.gameObject.Components.IndexOf(component)];
            }

            // Any other Object becomes a fresh instance with only its name carried over, unlike
            // Unity, which also copies its serialized data.
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            copy.name = original.name;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + (parent == null ? "(Clone)" : string.Empty);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }

            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }

            if (copy.activeInHierarchy)
            {
                copy.OnHierarchyActiveChanged(true);
            }

            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActiveSilently(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.Components)
            {
                if (component != original.transform)
                {
                    Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
                    copy.AttachAsleep(componentCopy);
                    map[component] = componentCopy;
                }
            }

            foreach (Transform child in original.transform.Children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }

            return copy;
        }

        private static void CopyFields(Object original, Object copy, Dictionary<Object, Object> map)
        {
            for (Type type = original.GetType(); type != typeof(Object); type = type.BaseType)
            {
                if (type == typeof(MonoBehaviour) || type == typeof(Component))
                {
                    continue;
                }

                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly && field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && type == typeof(Transform))
                    {
                        continue;
                    }

                    if (type == typeof(Transform) && field.FieldType == typeof(Transform))
                    {
                        continue;
                    }

                    // Every instance field is copied, private and non-serialized ones included,
                    // unlike Unity, which clones only serialized fields.
                    field.SetValue(copy, Remap(field.GetValue(original), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }

            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
                }

                return arrayCopy;
            }

            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    ICopyRemap remappable = item as ICopyRemap;
                    listCopy.Add(remappable != null ? remappable.Remap(o => (Object)Remap(o, map)) : Remap(item, map));
                }

                return listCopy;
            }

            // Any other reference, such as an instance of a plain class, is shared by the original
            // and the copy, whereas Unity duplicates serializable classes.
            return value;
        }
    }

    /// <summary>
    /// A value held in a component's list that refers to objects, copied with its references
    /// pointed at their copies.
    /// </summary>
    public interface ICopyRemap
    {
        object Remap(Func<Object, Object> remap);
    }
}
