// Stand-in for the Unity Game Framework (not here): the localization component. The game's
// dictionaries are not here, so a key reads as itself.
namespace UnityGameFramework.Runtime
{
    public sealed class LocalizationComponent : GameFrameworkComponent
    {
        public string GetString(string key, params object[] args)
        {
            return key;
        }
    }
}
