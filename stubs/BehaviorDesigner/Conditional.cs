// Stand-in for the Behavior Designer plug-in (not here): the base of tasks that test something.
namespace BehaviorDesigner.Runtime.Tasks
{
    public abstract class Conditional : Task
    {
    }
}
