// Stand-in for the Unity Game Framework (not here): the Sound component.
namespace UnityGameFramework.Runtime
{
    public sealed class SoundComponent : GameFrameworkComponent
    {
    }
}
