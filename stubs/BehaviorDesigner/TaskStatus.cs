// Stand-in for the Behavior Designer plug-in (not here): the state a task reports to its tree.
namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus
    {
        /// <summary>
        /// Not started, or ended and not started again.
        /// </summary>
        Inactive,

        Failure,

        Success,

        /// <summary>
        /// Still working: the tree updates the task again on the next frame.
        /// </summary>
        Running,
    }
}
