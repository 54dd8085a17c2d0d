// Stand-in for the Unity Game Framework (not here): the ObjectPool component.
namespace UnityGameFramework.Runtime
{
    public sealed class ObjectPoolComponent : GameFrameworkComponent
    {
    }
}
