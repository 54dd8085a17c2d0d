// Stand-in for the Unity Game Framework (not here): its extension methods on Unity's types.
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public static class UnityExtension
    {
        /// <summary>
        /// Sets the x of the local position, keeping y and z.
        /// </summary>
        public static void SetLocalPositionX(this Transform transform, float newValue)
        {
            Vector3 v = transform.localPosition;
            v.x = newValue;
            transform.localPosition = v;
        }
    }
}
