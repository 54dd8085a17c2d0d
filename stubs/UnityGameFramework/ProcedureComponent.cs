// Stand-in for the Unity Game Framework (not here): the Procedure component.
namespace UnityGameFramework.Runtime
{
    public sealed class ProcedureComponent : GameFrameworkComponent
    {
    }
}
