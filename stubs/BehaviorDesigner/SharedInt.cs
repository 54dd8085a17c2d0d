// Stand-in for the Behavior Designer plug-in (not here): a shared int variable.
namespace BehaviorDesigner.Runtime
{
    public class SharedInt : SharedVariable<int>
    {
    }
}
