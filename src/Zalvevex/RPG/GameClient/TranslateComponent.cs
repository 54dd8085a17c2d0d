using System.Collections.Generic;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Translates chat messages into the device's language through the translation service. The
    /// result comes as TranslateResponse, a Dictionary of message id to translated text.
    /// </summary>
    public class TranslateComponent : GameFrameworkComponent
    {
        /// <summary>
        /// The device's language; a chat message whose Language differs can be translated.
        /// </summary>
        public string getSystemLanguage()
        {
            return Application.systemLanguage.ToString();
        }

        public void TranslateMessage(string messageId, string message)
        {
            TranslateService.Translate(GameEntry.Data.User.TranslateToken, message, getSystemLanguage(), (text) =>
            {
                Dictionary<string, string> translated = new Dictionary<string, string>();
                translated.Add(messageId, text);
                GameEntry.Event.Fire(EventId.TranslateResponse, new CommonEventArgs((int)EventId.TranslateResponse, translated));
            });
        }
    }
}
