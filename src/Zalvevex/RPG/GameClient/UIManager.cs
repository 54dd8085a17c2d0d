namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Opens the game's screens and dialogs.
    /// </summary>
    public static class UIManager
    {
        /// <summary>
        /// The message box, with one or two buttons; callBack gets true for the confirm button.
        /// </summary>
        public static void ShowMessageTips(string message, int btnCount = 1, MessageTips.TipsCallBack callBack = null)
        {
            GameEntry.UI.OpenUIForm(9999, "Assets/Main/Prefabs/UI/UI_Tips.prefab", "Window", new MessageTips.MessageData
            {
                Message = message,
                BtnCount = btnCount,
                CallBack = callBack,
            });
        }
    }
}
