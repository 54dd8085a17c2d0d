// Stand-in for the Unity Game Framework (not here): the Setting component.
namespace UnityGameFramework.Runtime
{
    public sealed class SettingComponent : GameFrameworkComponent
    {
    }
}
