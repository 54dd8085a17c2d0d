// Stand-in for the Unity Game Framework (not here): the Setting component.
namespace UnityGameFramework.Runtime
{
    public sealed class SettingComponent : GameFrameworkComponent
    {
        /// <summary>
        /// A switch setting, kept in PlayerPrefs as 1 or 0; defaultValue when it was never set.
        /// </summary>
        public bool GetBool(string settingName, bool defaultValue)
        {
            return UnityEngine.PlayerPrefs.GetInt(settingName, defaultValue ? 1 : 0) != 0;
        }
    }
}
