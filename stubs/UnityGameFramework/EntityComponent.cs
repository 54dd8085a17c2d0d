// Stand-in for the Unity Game Framework (not here): the Entity component.
namespace UnityGameFramework.Runtime
{
    public sealed class EntityComponent : GameFrameworkComponent
    {
    }
}
