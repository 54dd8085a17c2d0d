// Stand-in for the Unity engine (not here): a script component. The engine calls its Awake,
// OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable and OnDestroy methods by name,
// whatever their access, and runs its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal bool IsAwake { get; set; }

        internal bool IsStarted { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.AddCoroutine(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }

        /// <summary>
        /// Calls the most derived parameterless method of that name, if the script has one.
        /// </summary>
        internal void Call(string methodName)
        {
            MethodInfo method = Find(GetType(), methodName);
            if (method != null)
            {
                try
                {
                    // A message that returns an IEnumerator (IEnumerator Start) runs as a coroutine.
                    IEnumerator routine = method.Invoke(this, null) as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(routine);
                    }
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }

        internal static MethodInfo Find(Type type, string methodName)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, methodName);
            MethodInfo method;
            if (!s_Methods.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }

                s_Methods[key] = method;
            }

            return method;
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed)
            {
                return;
            }

            if (IsAwake)
            {
                if (isActiveAndEnabled)
                {
                    Call("OnDisable");
                }

                Call("OnDestroy");
            }

            StopAllCoroutines();
            base.DestroyNow();
        }
    }
}
