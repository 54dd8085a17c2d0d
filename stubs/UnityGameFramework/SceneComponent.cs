// Stand-in for the Unity Game Framework (not here): the Scene component.
namespace UnityGameFramework.Runtime
{
    public sealed class SceneComponent : GameFrameworkComponent
    {
    }
}
