// Stand-in for the Behavior Designer plug-in (not here): a task, with the lifecycle its tree drives.
using System;
using System.Reflection;

namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Task
    {
        private bool m_Awake;
        private TaskStatus m_Status = TaskStatus.Inactive;

        /// <summary>
        /// Called once, when a tree first takes the task, before its first OnStart.
        /// </summary>
        public virtual void OnAwake()
        {
        }

        /// <summary>
        /// Called each time the tree enters the task, just before its first OnUpdate.
        /// </summary>
        public virtual void OnStart()
        {
        }

        /// <summary>
        /// Called once a frame while the task runs; Running keeps it running, Success or Failure
        /// ends it.
        /// </summary>
        public virtual TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }

        /// <summary>
        /// Called when the task ends: after OnUpdate returned Success or Failure, or when its tree
        /// stops while it runs.
        /// </summary>
        public virtual void OnEnd()
        {
        }

        /// <summary>
        /// The first time only: gives each shared variable field left unset a variable of its own
        /// (as an asset does for a field bound to no shared variable), then calls OnAwake.
        /// </summary>
        internal void Awake()
        {
            if (m_Awake)
            {
                return;
            }

            m_Awake = true;
            const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = GetType(); type != typeof(Task); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(fields))
                {
                    Type fieldType = field.FieldType;
                    if (typeof(SharedVariable).IsAssignableFrom(fieldType) && !fieldType.IsAbstract && field.GetValue(this) == null)
                    {
                        field.SetValue(this, Activator.CreateInstance(fieldType));
                    }
                }
            }

            OnAwake();
        }

        /// <summary>
        /// Runs one frame of the task: OnStart if it is not running yet, then OnUpdate, then OnEnd
        /// if it finished. Returns Running until it finishes.
        /// </summary>
        internal TaskStatus Tick()
        {
            if (m_Status != TaskStatus.Running)
            {
                // Marked first, so a task whose OnStart ran always gets its OnEnd.
                m_Status = TaskStatus.Running;
                OnStart();
                if (m_Status != TaskStatus.Running)
                {
                    // The tree was stopped from inside OnStart, and OnEnd has been called.
                    return TaskStatus.Inactive;
                }
            }

            TaskStatus status = OnUpdate();
            if (m_Status != TaskStatus.Running)
            {
                return TaskStatus.Inactive;
            }

            if (status == TaskStatus.Success || status == TaskStatus.Failure)
            {
                m_Status = TaskStatus.Inactive;
                OnEnd();
                return status;
            }

            return TaskStatus.Running;
        }

        /// <summary>
        /// Ends the task with OnEnd if it is running.
        /// </summary>
        internal void Stop()
        {
            if (m_Status == TaskStatus.Running)
            {
                m_Status = TaskStatus.Inactive;
                OnEnd();
            }
        }
    }
}
