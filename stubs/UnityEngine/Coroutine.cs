// Stand-in for the Unity engine (not here): a running coroutine and what it may wait for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>
    /// An instruction that holds the coroutine while keepWaiting is true.
    /// </summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get
            {
                return null;
            }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> m_Routines = new Stack<IEnumerator>();
        private object m_Waiting;
        private float m_ResumeTime;

        /// <summary>
        /// The frame it last ran in: what it waits for (but the end of the frame) comes in a
        /// later frame at the earliest.
        /// </summary>
        private int m_StepFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            m_Routines.Push(routine);
        }

        internal MonoBehaviour Owner { get; private set; }

        internal bool IsDone { get; private set; }

        internal bool WaitsForEndOfFrame
        {
            get
            {
                return m_Waiting is WaitForEndOfFrame;
            }
        }

        internal void Stop()
        {
            IsDone = true;
        }

        /// <summary>
        /// Whether what the coroutine waits for has come, at this point of the frame.
        /// </summary>
        internal bool IsReady(bool endOfFrame)
        {
            if (m_Waiting is WaitForEndOfFrame)
            {
                return endOfFrame;
            }

            if (endOfFrame || m_StepFrame == Time.frameCount)
            {
                return false;
            }

            if (m_Waiting is WaitForSeconds)
            {
                return Time.time >= m_ResumeTime;
            }

            Coroutine other = m_Waiting as Coroutine;
            if (other != null)
            {
                return other.IsDone;
            }

            IEnumerator custom = m_Waiting as IEnumerator;
            if (custom != null)
            {
                return !custom.MoveNext();
            }

            return true;
        }

        /// <summary>
        /// Runs the coroutine to its next yield.
        /// </summary>
        internal void Step()
        {
            m_StepFrame = Time.frameCount;
            m_Waiting = null;
            while (!IsDone && m_Routines.Count > 0)
            {
                IEnumerator routine = m_Routines.Peek();
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    IsDone = true;
                    return;
                }

                if (!more)
                {
                    m_Routines.Pop();
                    continue;
                }

                object current = routine.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null && !(current is CustomYieldInstruction))
                {
                    m_Routines.Push(nested);
                    continue;
                }

                m_Waiting = current;
                WaitForSeconds wait = current as WaitForSeconds;
                if (wait != null)
                {
                    m_ResumeTime = Time.time + wait.Seconds;
                }

                return;
            }

            IsDone = true;
        }
    }
}
