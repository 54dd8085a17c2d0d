/*
 * Drives the settings screen, which shows the player's profile, sound switches, level progress,
 * screen-quality choice and an agreement panel. OnOpen fills every widget from GameEntry data and
 * local preferences, and subscribes to three events that refresh the nickname, avatar and country
 * while the form is open. OnClose removes those same subscriptions. The public handlers toggle
 * panels, persist the sound choices and apply the chosen quality level. The agreement labels are
 * filled only once per form instance. Opening the agreement more than four times in one session
 * can instead prompt for a "player.bundled" request.
 */
using GameFramework;
using GameFramework.Event;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.RPG.GameClient
{
    public class SettingForm : NGUIForm
    {
        //User info
        [SerializeField] private UILabel m_UserId;

        [SerializeField] private UILabel m_NickName;

        [SerializeField] private CountryIcon Country;

        [SerializeField] private UILabel m_Level;

        //Agreement Setting
        [SerializeField] private GameObject m_AgreementPanel;

        [SerializeField] private UITable m_AgreementTabel;

        [SerializeField] private UILabel m_FaceBookLink;

        //Function Setting
        [SerializeField] private GameObject[] m_SoundSwitches;

        [SerializeField] private UILabel m_Version;

        [SerializeField] private GameObject m_LevelBar;

        [SerializeField] private GameObject PhotoMenuObj;

        [SerializeField] private PlayerAvator Avator;

        [SerializeField] private UIToggle[] m_ScreenSetting;

        [SerializeField] private GameObject m_ScreenPanel;

        [SerializeField] private UILabel m_ScreenTitleLabel;

        [SerializeField] private UILabel m_ScreenButtonLabel;

        /// <summary>
        /// Localization keys for the quality toggles, matched to m_ScreenSetting by index, so both
        /// arrays need the same order and at least as many keys as toggles.
        /// </summary>
        private string[] screenLabelText = new string[]
                                               {
                                                   "D_UI_Setting_Qualitylow", "D_UI_Setting_Qualitymid",
                                                   "D_UI_Setting_Qualityhig"
                                               };

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        private bool m_InputChanged;

        /// <summary>
        /// Reads data straight from GameEntry each time the form opens, so reopening always shows
        /// current values rather than cached ones.
        /// </summary>
        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            UIUtils.HideSceneCamera();
            m_AgreementPanel.SetActive(false);

            //userdata
            m_UserId.text = GameEntry.Data.User.UserId;
            // Resets the agreement-click counter so the new-game prompt needs fresh clicks in each
            // opening of the form.
            bundledCount = 0;
            Country.SetCountry(GameEntry.Data.User.Country);
            m_NickName.text = GameEntry.Data.User.Nick;

            // Each Subscribe here is paired with an Unsubscribe in OnClose; adding an event in one
            // place without the other would leave a handler bound to a closed form.
            GameEntry.Event.Subscribe(EventId.ChangeNameResponse, OnChangeNameResponse);
            GameEntry.Event.Subscribe(EventId.AvatorChanged, OnAvatorChanged);
            GameEntry.Event.Subscribe(EventId.UpdatePlayerData, OnPlayerDataChanged);

            Avator.SetAvator(GameEntry.Data.User.ModId, string.Empty, false, false);
            m_Level.text = GameEntry.Data.User.UserLevel.ToString();
            m_FaceBookLink.text = "[u]" + GameEntry.Localization.GetString("D_UI_Common_FBPublic") + "[/u]";

            //functionsetting
            m_SoundSwitches[0].SetActive(CommonUtils.GetLocalData("psk.music", true));
            m_SoundSwitches[1].SetActive(CommonUtils.GetLocalData("psk.effect", true));
            m_Version.text = Application.version;

            bundledCount = 0;

            LeaderData leaderData = GameEntry.Data.User.getUserLeaderData();
            m_LevelBar.transform.FindChild("LevelLabel").GetComponent<UILabel>().text = "Lv." + leaderData.Level;
            LeadModel leadModel = GameEntry.Model.getModel<LeadModel>(
                ElementTable.EElement.Lead.ToString(),
                leaderData.Tid);
            // Progress stays 0 when the model is missing or its EXP threshold is not positive,
            // which also avoids dividing by zero. For example, Exp 150 against a threshold of 600
            // gives 0.25.
            float probar = 0;
            if (leadModel != null)
            {
                if (leadModel.getEXP() > 0)
                {
                    probar = (float)leaderData.Exp / (float)leadModel.getEXP();
                }
            }
            m_LevelBar.transform.FindChild("progress_BG").GetComponent<UIProgressBar>().value = probar;
            // The same check picks the label text: "150/600" in the example above, otherwise the
            // localized max-level string.
            if (leadModel != null && leadModel.getEXP() > 0)
            {
                m_LevelBar.transform.FindChild("ExpLabel").GetComponent<UILabel>().text = leaderData.Exp + "/" + leadModel.getEXP();
            }
            else
            {
                m_LevelBar.transform.FindChild("ExpLabel")
                          .GetComponent<UILabel>()
                          .text = GameEntry.Localization.GetString("D_UI_Common_MaxLevelA");
            }

            // The stored level indexes m_ScreenSetting directly, so with no stored value the third
            // toggle is selected, and any stored value must be within the toggle array's bounds.
            int currentMode = PlayerPrefs.GetInt("QualityLevel", 2);
            m_ScreenSetting[currentMode].value = true;

            PhotoMenuObj.SetActive(false);
            for (int i = 0; i < m_ScreenSetting.Length; i++)
            {
                m_ScreenSetting[i].transform.GetComponentInChildren<UILabel>().text =
                    GameEntry.Localization.GetString(screenLabelText[i]);
            }
            m_ScreenTitleLabel.text = GameEntry.Localization.GetString("D_UI_Setting_Qualitytitle");
            m_ScreenButtonLabel.text = GameEntry.Localization.GetString("D_UI_Common_Ensure");
        }

        /// <summary>
        /// Only the country is refreshed on a player data update; the other profile fields keep the
        /// values set in OnOpen.
        /// </summary>
        private void OnPlayerDataChanged(object sender, GameEventArgs e)
        {
            Country.SetCountry(GameEntry.Data.User.Country);
        }

        /// <summary>
        /// Shows a success tip, redraws the avatar from the current ModId, and then pushes the
        /// updated user info through the SDK controller.
        /// </summary>
        private void OnAvatorChanged(object sender, GameEventArgs e)
        {
            string tips = GameEntry.Localization.GetString("D_UI_Avatar_ChangeSuccess");
            UIManager.OpenShowTips(tips);
            Avator.SetAvator(GameEntry.Data.User.ModId, string.Empty, false, false);

            SDKController.GetInstance().UpdateUserInfo();
        }

        private void OnChangeNameResponse(object sender, GameFrameworkEventArgs e)
        {
            m_NickName.text = GameEntry.Data.User.Nick;
        }

        /// <summary>
        /// The photo menu only toggles when function "1030" is on; otherwise the function's
        /// closed-tips text is shown.
        /// </summary>
        public void OnPhotoClick()
        {
            if (GameEntry.FunctionOn.FunOn("1030"))
            {
                PhotoMenuObj.SetActive(!PhotoMenuObj.activeSelf);
            }
            else
            {
                UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1030"));
            }
        }

        /// <summary>
        /// 0 closes the photo menu and opens the hero-icon chooser. 1 and 2 hand off to the SDK to
        /// choose or capture a photo. Any other value does nothing.
        /// </summary>
        public void ChangeAvator(int param)
        {
            if (param == 0)
            {
                PhotoMenuObj.SetActive(false);
                UIManager.OpenChooseHeroIcon();
            }
            else if (param == 1)
            {
                ChangeAvatorSdk.ChoosePhoto();
            }
            else if (param == 2)
            {
                ChangeAvatorSdk.CapturePhoto();
            }
        }

        /// <summary>
        /// Restores the scene camera hidden in OnOpen before unsubscribing and handing off to the
        /// base close.
        /// </summary>
        protected internal override void OnClose(object userData)
        {
            UIUtils.ShowSceneCamera();
            GameEntry.Event.Unsubscribe(EventId.ChangeNameResponse, OnChangeNameResponse);
            GameEntry.Event.Unsubscribe(EventId.AvatorChanged, OnAvatorChanged);
            GameEntry.Event.Unsubscribe(EventId.UpdatePlayerData, OnPlayerDataChanged);
            base.OnClose(userData);
        }

        /// <summary>
        /// The exit button first closes an open agreement panel, and only closes the whole form
        /// when no agreement panel is showing.
        /// </summary>
        public void OnExitClick()
        {
            if (m_AgreementPanel.activeSelf)
            {
                m_AgreementPanel.SetActive(false);
            }
            else
            {
                GameEntry.UI.CloseUIForm((int)UIViewDefine.SettingForm, "Default", true);
            }
        }

        public void OpenChangeNamePanel()
        {
            UIManager.OpenChangePlayerName();
        }

        /// <summary>
        /// Key 1 opens the agreement (and counts toward the new-game prompt), key 3 shows the
        /// quality panel, and other keys do nothing.
        /// </summary>
        public void OnFunctionClick(UIIntKey key)
        {
            switch (key.Key)
            {
                case 1:
                    OpenAgreementPanel();
                    break;
                case 2:
                    break;
                case 3:
                    m_ScreenPanel.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        public void ToFaceBookHomePage()
        {
            Application.OpenURL(GameEntry.Localization.GetString("D_UI_Setting_FacebookURL"));

        }

        /// <summary>
        /// Each call increments bundledCount. On the fifth call since opening (count 5 &gt; 4), if
        /// function "1011" is on, the new-game prompt replaces the panel; otherwise the panel is
        /// shown and filled on first use.
        /// </summary>
        public void OpenAgreementPanel()
        {
            bundledCount++;
            if (bundledCount > 4 && GameEntry.FunctionOn.FunOn("1011"))
            {
                NewGame();
            }
            else
            {
                m_AgreementPanel.SetActive(true);
                if (!AgreementInited)
                {
                    InitAgreement();
                }
            }
        }

        public void CloseAgreementPanel()
        {
            m_AgreementPanel.SetActive(false);
        }

        /// <summary>
        /// Flips the stored music flag, persists it, mirrors it on the switch object, and mutes
        /// both the loading sound and the Music group when off.
        /// </summary>
        public void OnMusicClick(GameObject chooseon)
        {
            bool switchOn = CommonUtils.GetLocalData("psk.music", true);
            switchOn = !switchOn;
            CommonUtils.SetLocalData("psk.music", switchOn);
            chooseon.SetActive(switchOn);
            GameEntry.Loading.SetMute(!switchOn);
            GameEntry.Sound.GetSoundGroup(ESoundGroup.Music.ToString()).Mute = !switchOn;
        }

        /// <summary>
        /// Like OnMusicClick but for the SoundEffect group, and it also fires a SoundSwitch event
        /// carrying the new state so other listeners can react.
        /// </summary>
        public void OnSoundClick(GameObject chooseon)
        {
            bool switchOn = CommonUtils.GetLocalData("psk.effect", true);
            switchOn = !switchOn;
            CommonUtils.SetLocalData("psk.effect", switchOn);
            chooseon.SetActive(switchOn);
            GameEntry.Sound.GetSoundGroup(ESoundGroup.SoundEffect.ToString()).Mute = !switchOn;
            GameEntry.Event.Fire(this, new CommonEventArgs((int)EventId.SoundSwitch, switchOn));
        }

        /// <summary>
        /// Applies the first toggle that is on, using its index as the quality level. If none is
        /// on, the panel simply closes with no change.
        /// </summary>
        public void OnCloseScreenClick()
        {
            m_ScreenPanel.SetActive(false);
            for (int i = 0; i < m_ScreenSetting.Length; i++)
            {
                if (m_ScreenSetting[i].value)
                {
                    GameEntry.Quality.setQualityLevel(i, true, true);
                    break;
                }
            }
        }

        /// <summary>
        /// Closes the quality panel without applying the toggles.
        /// </summary>
        public void OnCloseScreenWindowClick()
        {
            m_ScreenPanel.SetActive(false);
        }

        public void OnHelpClick()
        {
            SDKController.GetInstance().ShowElva();
        }

        private void InitAgreement()
        {
            // Fills labels Content1, Content2, … from keys D_Agreement1, D_Agreement2, …, stopping
            // at the first missing child or after 50 labels.
            for (int i = 0; i < 50; i++)
            {
                string childName = "Content" + (i + 1);
                Transform tran = m_AgreementTabel.transform.FindChild(childName);
                if (tran != null)
                {
                    string key = "D_Agreement" + (i + 1);
                    string str = GameEntry.Localization.GetString(key);
                    string strTemp = str.Replace("//n", "/n");
                    tran.GetComponent<UILabel>().text = str;
                }
                else
                {
                    break;
                }
            }
            // Marks the table for repositioning so the rows are laid out again after their text
            // changes.
            m_AgreementTabel.repositionNow = true;
            // Prevents refilling on later openings of the agreement panel while this form instance
            // lives.
            AgreementInited = true;
        }

        /// <summary>
        /// Expects the loaded asset to be a TextAsset and puts its whole text into a single
        /// "Content" label.
        /// </summary>
        private void OnLoadDataSuccess(string assetName, object asset, float duration, object userData)
        {
            TextAsset text = asset as TextAsset;
            m_AgreementTabel.transform.FindChild("Content").GetComponent<UILabel>().text = text.text;
            m_AgreementTabel.repositionNow = true;
            AgreementInited = true;
        }

        private int bundledCount;

        private void NewGame()
        {
            UIManager.ShowMessageTips("New Game?", 2, TipsCallBack);
        }

        /// <summary>
        /// Clears the counter whatever the answer, so another prompt needs five more agreement
        /// clicks; only a confirmed answer sends an empty CSBundled message on "player.bundled".
        /// </summary>
        private void TipsCallBack(bool result)
        {
            bundledCount = 0;
            if (result)
            {
                CSBundled msg = new CSBundled();
                GameEntry.Network.Send("player.bundled", msg);
            }
        }

        private bool AgreementInited;
        
        public void SetDebugEnable()
        {
            // Toggles Unity's global logger, which affects logging everywhere, not just this form.
            Debug.logger.logEnabled = !Debug.logger.logEnabled;
            Debug.Log("[UISetting] > SetDebugEnable > Enable: " + Debug.logger.logEnabled);
        }

        public void ChangeCountry()
        {
            UIManager.OpenChooseCountry();
        }
    }
}
