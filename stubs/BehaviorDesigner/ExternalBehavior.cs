// Stand-in for the Behavior Designer plug-in (not here): a behaviour asset: tasks run in sequence.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime
{
    public class ExternalBehavior : UnityEngine.Object
    {
        private readonly List<Task> m_Tasks = new List<Task>();

        /// <summary>
        /// The root tasks, run one after another; an empty list is a behaviour that ends at once.
        /// The task objects are the asset's own, so one tree at a time should run it.
        /// </summary>
        public List<Task> Tasks
        {
            get
            {
                return m_Tasks;
            }
        }
    }
}
