namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Form ids of the screens that close themselves by this name.
    /// </summary>
    public enum UIViewDefine
    {
        /// <summary>
        /// The settings (SettingForm), opened by UIManager.OpenSetting.
        /// </summary>
        SettingForm = 2015,
    }
}
