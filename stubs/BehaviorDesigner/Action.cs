// Stand-in for the Behavior Designer plug-in (not here): the base of tasks that do something.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Action : Task
    {
    }
}
