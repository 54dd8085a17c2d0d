/*
 * Shows one player's chat message as a table row. UpdateItem copies name, text, level, avatar and
 * flag from a JSON entry and resets the translation state. If the entry has no positive level and
 * the player is not cached, the row subscribes once to the player-infos event and fills itself
 * from the cache when that event fires. It drops the subscription in OnDestroy. The translate
 * button moves between requesting a translation, showing the cached one and returning to the
 * original text.
 */
using System;
using System.Text;
using UnityEngine;
using NiceJson;
using GameFramework;
using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    public class ChatItem : MonoBehaviour
    {
        public UILabel nameLabel;
        public UILabel msgLabel;
        public UILabel levelLabel;
        public GameObject m_Translate;
        public PlayerAvator Avator;
        public CountryIcon m_CountryIcon;
        public string UserId { get; private set; }
        /// <summary>
        /// translated is true while the label shows translated text. m_TransEnable means the
        /// entry's language differs from the system language, which is the only case where the
        /// button is offered.
        /// </summary>
        private bool translated = false;
        private bool m_TransEnable;
        private bool listenerAdded = false;

        private string m_MessageId;

        /// <summary>
        /// m_ChatMsg follows what the label shows and m_OriginalText keeps the received text.
        /// m_TranslateText caches the translation, so switching back to it sends no new request.
        /// </summary>
        private string m_ChatMsg = string.Empty;
        private string m_OriginalText = string.Empty;
        private string m_TranslateText = string.Empty;

        private ChatItemDelegate m_Delegate;

        public delegate void ChatItemDelegate(ChatItem chatItem);

        public void SetDelegate(ChatItemDelegate chatItemDelegate)
        {
            m_Delegate = chatItemDelegate;
        }

        public void setMsg(string msg)
        {
            msgLabel.text = msg;
            m_ChatMsg = msg;
        }

        public void setName(string name)
        {
            nameLabel.text = name;
        }

        public string getMessageId()
        {
            return m_MessageId;
        }

        public string getChatMessage()
        {
            return this.m_ChatMsg;
        }

        /// <summary>
        /// Returns true when the player data is complete, meaning the entry's level is above zero
        /// or the player is already cached. False means name and level come from the entry for now
        /// while the row waits for the player-infos event. Level must be an integer string or
        /// int.Parse throws.
        /// </summary>
        public bool UpdateItem(UIAtlas atlas,JsonObject chatData)
        {
            this.m_TransEnable = chatData["Language"].ToString() != GameEntry.Translate.getSystemLanguage();
            translated = false;
            m_MessageId = chatData["MessageId"];
            msgLabel.text = string.Empty;
            nameLabel.text = string.Empty;
            levelLabel.text = string.Empty;
            this.UserId = chatData["ID"];
            nameLabel.text = chatData["Name"];
            msgLabel.text = chatData["Message"];
            levelLabel.text = chatData["Level"];
            m_ChatMsg = chatData["Message"];
            int uLevel = int.Parse(chatData["Level"]);

            m_OriginalText = m_ChatMsg;
            m_TranslateText = string.Empty;

            if (m_CountryIcon != null)
            {
                var flag = chatData["CountryFlag"];
                m_CountryIcon.SetCountry(flag);
            }

            int modId = 1;
            // TryParse writes 0 when it fails, so this reset is what makes model 1 the fallback
            // avatar.
            if (int.TryParse(chatData["ModId"], out modId) == false)
            {
                modId = 1;
            }
            Avator.SetAvator(modId, UserId, autoPlayer: false,rotation:false);

            if (m_Translate != null)
            {
                // Hiding the button and then calling OnMessageClick leaves it visible only when
                // the language differs.
                m_Translate.SetActive(false);
                OnMessageClick();
            }

            UserData userData = null;
            // A level of zero or below marks missing player data. If the player is cached, that
            // data replaces name, level and avatar at once.
            if (uLevel <= 0)
            {
                userData = GameEntry.Data.DataCache.GetUserDataById(UserId);
                if (userData != null)
                {
                    UpdateItem(userData);
                }
                else
                {
                    // listenerAdded makes sure the row subscribes once, and OnDestroy unsubscribes
                    // only when this row actually subscribed.
                    if (!this.listenerAdded)
                    {
                        GameEntry.Event.Subscribe(EventId.GetPlayerInfosResponse, this.getPlayerInfosResponse);
                        this.listenerAdded = true;
                    }
                }
            }

            return (uLevel > 0 || userData != null);
        }

        /// <summary>
        /// Does the same binding without the level check, cache lookup, subscription or return
        /// value.
        /// </summary>
        public void UpdateItem(int uiFormType, JsonObject chatData)
        {
            this.m_TransEnable = chatData["Language"].ToString() != GameEntry.Translate.getSystemLanguage();
            translated = false;

            m_MessageId = chatData["MessageId"];
            msgLabel.text = string.Empty;
            nameLabel.text = string.Empty;
            levelLabel.text = string.Empty;
            this.UserId = chatData["ID"];
            nameLabel.text = chatData["Name"];
            msgLabel.text = chatData["Message"];
            levelLabel.text = chatData["Level"];
            m_ChatMsg = chatData["Message"];

            m_OriginalText = m_ChatMsg;
            m_TranslateText = string.Empty;

            //头像
            int modId = 1;
            if (int.TryParse(chatData["ModId"], out modId) == false)
            {
                modId = 1;
            }

            Avator.SetAvator(modId, UserId, autoPlayer: false, rotation: false);

            //国家国旗
            if (m_CountryIcon != null)
            {
                var flag = chatData["CountryFlag"];
                m_CountryIcon.SetCountry(flag);
            }

            if (m_Translate != null)
            {
                this.m_Translate.SetActive(false);
                OnMessageClick();
            }
        }

        /// <summary>
        /// Unsubscribing in OnDestroy stops rows that were destroyed with the table from getting
        /// player-info events, while a hidden row shown again still gets them.
        /// </summary>
        void OnDestroy()
        {
            if(this.listenerAdded)
                GameEntry.Event.Unsubscribe(EventId.GetPlayerInfosResponse, this.getPlayerInfosResponse);
        }

        /// <summary>
        /// 聊天item更新
        /// </summary>
        /// <param name="userData"></param>
        private void UpdateItem(UserData userData)
        {
            // Overwrites only name, level and avatar. A null argument, such as a cache miss in
            // getPlayerInfosResponse, leaves the row unchanged.
            if (userData == null)
            {
                return;
            }

            nameLabel.text = userData.Nick;
            levelLabel.text = userData.UserLevel.ToString();
            Avator.SetAvator(userData.ModId, userData.UserId, autoPlayer: false, rotation: false);
        }

        /// <summary>
        /// 测试用聊天更新数据
        /// </summary>
        public void TestUpdate(string msg,string msgId)
        {
            if (m_Translate != null)
            {
                this.m_Translate.SetActive(false);
            }
            // Fills the row with fixed sample values and always offers translation. It also
            // subscribes, so OnDestroy will unsubscribe.
            this.UserId = GameEntry.Data.User.UserId;
            nameLabel.text = "test";
            msgLabel.text = msg;
            levelLabel.text = "555";
            m_ChatMsg = msg;

            m_OriginalText = msg;

            this.m_TransEnable = true;
            string flag = "AE";
            int modId = 1;
            Avator.SetAvator(modId, UserId, autoPlayer: false, rotation: false);
            m_MessageId = msgId;
            if (m_Translate != null)
            {
                this.m_Translate.SetActive(false);
                OnMessageClick();
            }

            //国旗
            if (m_CountryIcon != null)
            {
                m_CountryIcon.SetCountry(flag);
            }

            if (!this.listenerAdded)
            {
                GameEntry.Event.Subscribe(EventId.GetPlayerInfosResponse, this.getPlayerInfosResponse);
                this.listenerAdded = true;
            }
        }

        /// <summary>
        /// 聊天翻译设置为翻译内容
        /// </summary>
        /// <param name="message"></param>
        public void ChatMessageTranslate(string message)
        {
            // Called by ChatController with the result for this row's message ID, and by
            // OnTranslateClick with the cached text. It relabels the button to offer the original
            // and re-enables the button that was disabled while waiting.
            translated = true;
            m_Translate.SetActive(true);
            this.msgLabel.text = message;
            this.m_ChatMsg = message;

            m_TranslateText = message;
            UpdateTranslateState(GameEntry.Localization.GetString("D_UI_Originaltext"));
            m_Translate.GetComponent<UIButton>().enabled = true;
        }

        /// <summary>
        /// 设置聊天信息为原文状态
        /// </summary>
        private void ChatMessageToOriginal()
        {
            // Keeps m_TranslateText, so the next translate click reuses it without a request.
            translated = false;
            m_Translate.SetActive(true);
            this.msgLabel.text = m_OriginalText;
            this.m_ChatMsg = m_OriginalText;

            UpdateTranslateState(GameEntry.Localization.GetString("D_UI_Translate"));
        }

        /// <summary>
        /// 聊天头像点击
        /// </summary>
        public void OnHeadClick()
        {
            // Does nothing until SetDelegate has been called. ChatController sets it for every
            // normal row.
            if (this.m_Delegate != null)
            {
                this.m_Delegate(this);
            }
        }

        /// <summary>
        /// 触发翻译UI的显示
        /// </summary>
        public void OnMessageClick()
        {
            //系统语言和聊天语言一致时不显示翻译
            if (!m_TransEnable)
            {
                return;
            }
            // Shows the button only when it is hidden and the row is untranslated, so its current
            // label is not overwritten.
            if (!translated && !m_Translate.activeSelf)
            {
                m_Translate.SetActive(true);
                m_Translate.GetComponent<UIButton>().enabled = true;
                UpdateTranslateState(GameEntry.Localization.GetString("D_UI_Translate"));
            }
        }

        /// <summary>
        /// 更新聊天Item的翻译状态
        /// </summary>
        /// <param name="textShow"></param>
        private void UpdateTranslateState(string textShow)
        {
            m_Translate.transform.FindChild("Label").GetComponent<UILabel>().text = textShow;
        }

        /// <summary>
        /// 发送翻译请求或者变化为原文
        /// </summary>
        public void OnTranslateClick()
        {
            // Translated text returns to the original, and a cached translation is shown again.
            // Otherwise a request is sent.
            if (translated)
            {
                ChatMessageToOriginal();
                return;
            }
            //发送翻译
            if (this.m_TranslateText != string.Empty)
            {
                ChatMessageTranslate(this.m_TranslateText);
                return;
            }
            // The button stays disabled with the translating label until ChatMessageTranslate
            // re-enables it. m_ChatMsg holds the original text here because translated is false.
            m_Translate.GetComponent<UIButton>().enabled = false;
            UpdateTranslateState(GameEntry.Localization.GetString("D_UI_Translating"));
            GameEntry.Translate.TranslateMessage(m_MessageId, m_ChatMsg);
        }

        private void getPlayerInfosResponse(object sender, GameEventArgs e)
        {
            // Runs on every player-infos response, not only for this player, and re-reads the
            // cache for UserId. If the player is still missing, the row stays unchanged.
            var userData = GameEntry.Data.DataCache.GetUserDataById(UserId);

            UpdateItem(userData);
        }
    }
}
