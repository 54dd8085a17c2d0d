// Stand-in for the Unity Game Framework (not here): the framework's own entry, which knows its
// components and shuts the framework down: a restart loads the launch scene again, a quit ends the
// player.
using System;
using System.Collections.Generic;

namespace UnityGameFramework.Runtime
{
    public enum ShutdownType
    {
        None,
        Restart,
        Quit,
    }

    public static class GameEntry
    {
        private static readonly List<GameFrameworkComponent> s_Components = new List<GameFrameworkComponent>();

        /// <summary>
        /// The framework component of that type, or null.
        /// </summary>
        public static T GetComponent<T>() where T : GameFrameworkComponent
        {
            s_Components.RemoveAll(c => c == null);
            foreach (GameFrameworkComponent component in s_Components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }

            return null;
        }

        internal static void RegisterComponent(GameFrameworkComponent component)
        {
            s_Components.Add(component);
        }

        public static void Shutdown(ShutdownType shutdownType)
        {
            if (shutdownType == ShutdownType.Restart)
            {
                UnityEngine.Engine.ReloadLaunchScene();
            }
            else if (shutdownType == ShutdownType.Quit)
            {
                UnityEngine.Application.Quit();
            }
        }
    }
}
