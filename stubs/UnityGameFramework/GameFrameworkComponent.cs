// Stand-in for the Unity Game Framework (not here): the base of every framework component; it
// makes itself known to the framework's entry when it wakes.
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public abstract class GameFrameworkComponent : MonoBehaviour
    {
        protected internal virtual void Awake()
        {
            GameEntry.RegisterComponent(this);
        }
    }
}
