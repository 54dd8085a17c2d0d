// Stand-in for the Unity Game Framework (not here): the Base component.
namespace UnityGameFramework.Runtime
{
    public sealed class BaseComponent : GameFrameworkComponent
    {
    }
}
