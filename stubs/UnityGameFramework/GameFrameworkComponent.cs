// Stand-in for the Unity Game Framework (not here): the base of every framework component.
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public abstract class GameFrameworkComponent : MonoBehaviour
    {
        protected internal virtual void Awake()
        {
        }
    }
}
