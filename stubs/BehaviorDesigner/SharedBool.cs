// Stand-in for the Behavior Designer plug-in (not here): a shared bool variable.
namespace BehaviorDesigner.Runtime
{
    public class SharedBool : SharedVariable<bool>
    {
    }
}
