// Stand-in for the Unity engine's player loop (not here): the host program calls Frame once a
// frame. It runs Start before a script's first Update, then FixedUpdate, Update, the coroutines,
// LateUpdate, the end-of-frame coroutines, and destroys what Destroy marked. The host gives it
// the launch scene's builder, for a restart, and ends when QuitRequested is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<Object> s_ToDestroy = new List<Object>();

        private static bool s_Reload;

        /// <summary>
        /// Builds the launch scene; the host sets it.
        /// </summary>
        public static Action LaunchScene { get; set; }

        /// <summary>
        /// Whether Application.Quit was called.
        /// </summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Destroys every object at the end of the frame and builds the launch scene again.
        /// </summary>
        internal static void ReloadLaunchScene()
        {
            s_Reload = true;
        }

        internal static IList<GameObject> Objects
        {
            get
            {
                return s_Objects.ToArray();
            }
        }

        internal static void AddObject(GameObject gameObject)
        {
            s_Objects.Add(gameObject);
        }

        internal static void RemoveObject(GameObject gameObject)
        {
            s_Objects.Remove(gameObject);
        }

        internal static void AddBehaviour(MonoBehaviour behaviour)
        {
            s_Behaviours.Add(behaviour);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            s_Coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in s_Coroutines)
            {
                if (coroutine.Owner == owner)
                {
                    coroutine.Stop();
                }
            }
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            s_ToDestroy.Add(obj);
        }

        /// <summary>
        /// Runs one frame that lasted deltaTime seconds.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            s_Behaviours.RemoveAll(b => b.IsDestroyed);
            MonoBehaviour[] behaviours = s_Behaviours.ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.IsStarted && behaviour.IsAwake && behaviour.isActiveAndEnabled && !behaviour.IsDestroyed)
                {
                    behaviour.IsStarted = true;
                    behaviour.Call("Start");
                }
            }

            Run(behaviours, "FixedUpdate");
            Run(behaviours, "Update");
            StepCoroutines(false);
            Run(behaviours, "LateUpdate");
            StepCoroutines(true);

            Object[] toDestroy = s_ToDestroy.ToArray();
            s_ToDestroy.Clear();
            foreach (Object obj in toDestroy)
            {
                Object.DestroyImmediate(obj);
            }

            if (s_Reload)
            {
                s_Reload = false;
                foreach (GameObject gameObject in Objects)
                {
                    if (gameObject.transform.parent == null)
                    {
                        Object.DestroyImmediate(gameObject);
                    }
                }

                s_Coroutines.Clear();
                LaunchScene();
            }
        }

        private static void Run(MonoBehaviour[] behaviours, string methodName)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.IsStarted && behaviour.isActiveAndEnabled && !behaviour.IsDestroyed)
                {
                    behaviour.Call(methodName);
                }
            }
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            s_Coroutines.RemoveAll(c => c.IsDone);
            foreach (Coroutine coroutine in s_Coroutines.ToArray())
            {
                if (!coroutine.IsDone && coroutine.IsReady(endOfFrame))
                {
                    coroutine.Step();
                }
            }
        }
    }
}
