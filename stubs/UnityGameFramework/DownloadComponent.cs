// Stand-in for the Unity Game Framework (not here): the Download component.
namespace UnityGameFramework.Runtime
{
    public sealed class DownloadComponent : GameFrameworkComponent
    {
    }
}
