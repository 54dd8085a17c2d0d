// Stand-in for the Unity Game Framework (not here): the WebRequest component.
namespace UnityGameFramework.Runtime
{
    public sealed class WebRequestComponent : GameFrameworkComponent
    {
    }
}
