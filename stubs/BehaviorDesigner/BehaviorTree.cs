// Stand-in for the Behavior Designer plug-in (not here): runs a behaviour's tasks, then OnBehaviorEnd.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour
    {
        /// <summary>
        /// Serialized, so a prefab's tree gets its behaviour (a blank placeholder here) and runs
        /// it from Start.
        /// </summary>
        [SerializeField]
        private ExternalBehavior m_ExternalBehavior;

        private List<Task> m_Tasks;
        private int m_Index;
        private bool m_Begun;
        private bool m_Running;
        private int m_Run;

        /// <summary>
        /// Raised once when a run ends, whether the tasks succeeded or one failed; not when the
        /// tree is destroyed or given another behaviour first.
        /// </summary>
        public event System.Action OnBehaviorEnd;

        /// <summary>
        /// The behaviour to run. Setting it stops the current run (the running task gets OnEnd)
        /// and starts the new behaviour from its first task on the next Update.
        /// </summary>
        public ExternalBehavior ExternalBehavior
        {
            get
            {
                return m_ExternalBehavior;
            }
            set
            {
                m_ExternalBehavior = value;
                Begin();
            }
        }

        /// <summary>
        /// Sets the behaviour's shared variable of this name (see ExternalBehavior.Parse).
        /// </summary>
        public void SetVariableValue(string name, object value)
        {
            m_ExternalBehavior.SetVariableValue(name, value);
        }

        /// <summary>
        /// Runs a behaviour that was put in the field without the setter (by a prefab).
        /// </summary>
        private void Start()
        {
            if (!m_Begun)
            {
                Begin();
            }
        }

        /// <summary>
        /// Runs the current task for this frame; a task that succeeds hands over to the next one
        /// within the same frame.
        /// </summary>
        private void Update()
        {
            if (!m_Running)
            {
                return;
            }

            int run = m_Run;
            while (m_Index < m_Tasks.Count)
            {
                TaskStatus status = m_Tasks[m_Index].Tick();
                if (run != m_Run)
                {
                    // The task stopped or restarted this tree.
                    return;
                }

                if (status == TaskStatus.Running)
                {
                    return;
                }

                if (status == TaskStatus.Failure)
                {
                    break;
                }

                m_Index++;
            }

            m_Running = false;
            m_Run++;
            if (OnBehaviorEnd != null)
            {
                OnBehaviorEnd();
            }
        }

        private void OnDestroy()
        {
            Stop();
        }

        /// <summary>
        /// Stops the current run and readies a run of the external behaviour: its tasks are
        /// awoken now and started by Update.
        /// </summary>
        private void Begin()
        {
            Stop();
            m_Begun = true;
            m_Index = 0;
            m_Tasks = null;
            if (m_ExternalBehavior == null)
            {
                return;
            }

            int run = m_Run;
            m_Tasks = new List<Task>(m_ExternalBehavior.Tasks);
            foreach (Task task in m_Tasks)
            {
                task.Awake();
                if (run != m_Run)
                {
                    return;
                }
            }

            m_Running = true;
        }

        /// <summary>
        /// Ends the run without raising OnBehaviorEnd; the running task gets OnEnd.
        /// </summary>
        private void Stop()
        {
            m_Run++;
            if (m_Running)
            {
                m_Running = false;
                if (m_Index < m_Tasks.Count)
                {
                    m_Tasks[m_Index].Stop();
                }
            }
        }
    }
}
