// Stand-in for the Unity Game Framework (not here): the UI component.
namespace UnityGameFramework.Runtime
{
    public sealed class UIComponent : GameFrameworkComponent
    {
    }
}
