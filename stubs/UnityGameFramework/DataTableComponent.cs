// Stand-in for the Unity Game Framework (not here): the DataTable component.
namespace UnityGameFramework.Runtime
{
    public sealed class DataTableComponent : GameFrameworkComponent
    {
    }
}
