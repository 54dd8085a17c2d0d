using System;
using System.Collections.Generic;
using System.Linq;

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

        public static void ShowMessageTips(string message, MessageTips.TipsType tipsType, MessageTips.TipsCallBack callBack = null)
        {
            ShowMessageTips(message, (int)tipsType, callBack);
        }

        /// <summary>
        /// The message box with the buttons of that style.
        /// </summary>
        public static void ShowMessageTips(string message, MessageTips.MessageStyle style, MessageTips.TipsCallBack callBack = null)
        {
            ShowMessageTips(message, (int)style, callBack);
        }

        /// <summary>
        /// A short notice in the one-button message popup (MessageShownTips).
        /// </summary>
        public static void OpenShowTips(string message)
        {
            GameEntry.UI.OpenUIForm(1035, "Assets/Main/Prefabs/UI/UI_ShownTips.prefab", "Default", new MessageShownTips.MessageData
            {
                Message = message,
            });
        }

        /// <summary>
        /// Another player's card; callBack gets the action picked (1 friends, 2 friend request,
        /// 4 alliance) and the player's id.
        /// </summary>
        public static void ShowPlayerMessageTips(string playerInfo, Action<int, string> callBack)
        {
            GameEntry.UI.OpenUIForm(2023, "Assets/Main/Prefabs/UI/UI_PlayerMessageTips.prefab", "Window", (playerInfo, callBack));
        }

        /// <summary>
        /// The friend request box; callBack gets whether it was sent, the player's id and the
        /// message typed.
        /// </summary>
        public static void ShowApplyFriendTips(string userId, Action<bool, string, string> callBack)
        {
            GameEntry.UI.OpenUIForm(2024, "Assets/Main/Prefabs/UI/UI_ApplyFriendTips.prefab", "Window", (userId, callBack));
        }

        /// <summary>
        /// The tooltip of one row of the "item" sheet.
        /// </summary>
        public static void OpenItemTips(int itemId)
        {
            GameEntry.UI.OpenUIForm(1013, "Assets/Main/Prefabs/UI/UI_ItemMessageTips.prefab", "Default", itemId);
        }

        /// <summary>
        /// The rewards window, each item listed with its count.
        /// </summary>
        public static void OpenItemReward(IEnumerable<PBItemInfo> rewards)
        {
            GameEntry.UI.OpenUIForm(1010, "Assets/Main/Prefabs/UI/UI_ItemReward.prefab", "Window",
                string.Join("|", rewards.Select(reward => reward.Tid + ";" + reward.Count)));
        }

        /// <summary>
        /// The daily notice.
        /// </summary>
        public static void OpenGameNotice()
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.GameNotice, "Assets/Main/Prefabs/UI/UI_GameNotice.prefab", "Default");
        }

        /// <summary>
        /// Asks the player to rate the game.
        /// </summary>
        public static void OpenGameGradingForm()
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.GameGradingForm, "Assets/Main/Prefabs/UI/UI_GameGrading.prefab", "Window");
        }

        /// <summary>
        /// The settings.
        /// </summary>
        public static void OpenSetting()
        {
            GameEntry.UI.OpenUIForm(2015, "Assets/Main/Prefabs/UI/UI_Setting.prefab", "Default");
        }

        /// <summary>
        /// The avatar picker.
        /// </summary>
        public static void OpenChooseHeroIcon()
        {
            GameEntry.UI.OpenUIForm(1059, "Assets/Main/Prefabs/UI/UI_ChooseHeroIcon.prefab", "Window");
        }

        /// <summary>
        /// The box to change the player's name.
        /// </summary>
        public static void OpenChangePlayerName()
        {
            GameEntry.UI.OpenUIForm(2016, "Assets/Main/Prefabs/UI/UI_ChangePlayerName.prefab", "Window");
        }

        /// <summary>
        /// The country flag picker.
        /// </summary>
        public static void OpenChooseCountry()
        {
            GameEntry.UI.OpenUIForm(2017, "Assets/Main/Prefabs/UI/UI_ChooseCountry.prefab", "Window");
        }

        /// <summary>
        /// The energy purchase box.
        /// </summary>
        public static void OpenBuyPower()
        {
            GameEntry.UI.OpenUIForm(2018, "Assets/Main/Prefabs/UI/UI_BuyPower.prefab", "Window");
        }

        /// <summary>
        /// The mailbox.
        /// </summary>
        public static void OpenMail()
        {
            GameEntry.UI.OpenUIForm(2019, "Assets/Main/Prefabs/UI/UI_Mail.prefab", "Default");
        }

        /// <summary>
        /// The item mall.
        /// </summary>
        public static void OpenMallForm()
        {
            GameEntry.UI.OpenUIForm(2020, "Assets/Main/Prefabs/UI/UI_Mall.prefab", "Default");
        }

        /// <summary>
        /// Tasks and achievements.
        /// </summary>
        public static void OpenTaskForm()
        {
            GameEntry.UI.OpenUIForm(2021, "Assets/Main/Prefabs/UI/UI_Task.prefab", "Default");
        }

        /// <summary>
        /// The activities screen at a tab: 0 its default tab, 3 the recharge rewards.
        /// </summary>
        public static void OpenActivity(int tab = 0)
        {
            GameEntry.UI.OpenUIForm(2022, "Assets/Main/Prefabs/UI/UI_Activity.prefab", "Default", tab);
        }

        /// <summary>
        /// The training trial tasks.
        /// </summary>
        public static void OpenTeachTaskForm()
        {
            GameEntry.UI.OpenUIForm(1054, "Assets/Main/Prefabs/UI/UI_TeachTask.prefab", "Default");
        }

        /// <summary>
        /// The world chat.
        /// </summary>
        public static void OpenChat()
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.ChatForm, "Assets/Main/Prefabs/UI/UI_Chat.prefab", "Default", new ChatController.ChatData());
        }

        /// <summary>
        /// The chat on the team's channel.
        /// </summary>
        public static void OpenTeamChat(string teamId)
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.ChatForm, "Assets/Main/Prefabs/UI/UI_Chat.prefab", "Default", new ChatController.ChatData { ChatType = GameEnum.ChatType.Team, TeamId = teamId });
        }

        /// <summary>
        /// The friends screen; userId picks a player in it, or is empty.
        /// </summary>
        public static void OpenFriendForm(string userId)
        {
            GameEntry.UI.OpenUIForm(1007, "Assets/Main/Prefabs/UI/UI_Friend.prefab", "Default", userId);
        }

        /// <summary>
        /// The alliance screen: the player's alliance, or the list to join one when they have none.
        /// </summary>
        public static void OpenAllianceFormAuto()
        {
            if (string.IsNullOrEmpty(GameEntry.Data.User.AllianceId))
            {
                GameEntry.UI.OpenUIForm((int)UIFormId.Alliance_Join_Form, "Assets/Main/Prefabs/UI/UI_AllianceJoin.prefab", "Default");
            }
            else
            {
                OpenAllianceForm();
            }
        }

        /// <summary>
        /// The player's own alliance.
        /// </summary>
        public static void OpenAllianceForm()
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.Alliance_Main_Form, "Assets/Main/Prefabs/UI/UI_AllianceMain.prefab", "Default");
        }

        /// <summary>
        /// Another alliance's page.
        /// </summary>
        public static void OpenFriendAllianceForm(string allianceId)
        {
            GameEntry.UI.OpenUIForm(2025, "Assets/Main/Prefabs/UI/UI_FriendAlliance.prefab", "Default", allianceId);
        }

        /// <summary>
        /// The homestead's collection.
        /// </summary>
        public static void OpenHomeCollectionForm()
        {
            GameEntry.UI.OpenUIForm(2026, "Assets/Main/Prefabs/UI/UI_HomeCollection.prefab", "Default");
        }

        /// <summary>
        /// The arena.
        /// </summary>
        public static void OpenArenaForm()
        {
            GameEntry.UI.OpenUIForm(1052, "Assets/Main/Prefabs/UI/UI_Arena.prefab", "Default");
        }

        /// <summary>
        /// The PVP main screen.
        /// </summary>
        public static void OpenPVPMain()
        {
            GameEntry.UI.OpenUIForm(1039, "Assets/Main/Prefabs/UI/UI_PVPMain.prefab", "Default");
        }

        /// <summary>
        /// The result of a battle; result says which (an EBattleResult).
        /// </summary>
        public static void OpenBattleResult(Enum result)
        {
            GameEntry.UI.OpenUIForm(2027, "Assets/Main/Prefabs/UI/UI_BattleResult.prefab", "Window", result);
        }

        /// <summary>
        /// The chapter last chosen on the world map.
        /// </summary>
        public static void OpenLastChanllegeChapterForm()
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.UIChapter, "Assets/Main/Prefabs/UI/UI_Chapter.prefab", "Default");
        }

        /// <summary>
        /// The team dungeon's main screen.
        /// </summary>
        public static void OpenTeamMainForm()
        {
            GameEntry.UI.OpenUIForm(1006, "Assets/Main/Prefabs/UI/UI_TeamMain.prefab", "Default");
        }

        /// <summary>
        /// The team chapters of a type, in team mode.
        /// </summary>
        public static void OpenTeamChapterForm(GameEnum.TeamChapterType chapterType)
        {
            GameEntry.UI.OpenUIForm(1063, "Assets/Main/Prefabs/UI/UI_TeamChapter.prefab", "Default", new TeamChapterForm.TeamChapterData
            {
                ChapterType = chapterType,
                TeamBattle = true,
            });
        }

        /// <summary>
        /// The open teams of a chapter, or of every chapter of the type when chapterId is -1.
        /// </summary>
        public static void OpenTeamListForm(int chapterId, Enum chapterType)
        {
            GameEntry.UI.OpenUIForm(2028, "Assets/Main/Prefabs/UI/UI_TeamList.prefab", "Default", (chapterId, chapterType));
        }

        /// <summary>
        /// An awaken chapter played alone.
        /// </summary>
        public static void OpenAwakenChapter(int chapterId)
        {
            GameEntry.UI.OpenUIForm(2029, "Assets/Main/Prefabs/UI/UI_AwakenChapter.prefab", "Default", chapterId);
        }

        /// <summary>
        /// A rune (equipment) chapter played alone.
        /// </summary>
        public static void OpenEquipChapter(int chapterId)
        {
            GameEntry.UI.OpenUIForm(2030, "Assets/Main/Prefabs/UI/UI_EquipChapter.prefab", "Default", chapterId);
        }

        /// <summary>
        /// The lobby of the player's team (GameEntry.Data.PVETeam).
        /// </summary>
        public static void OpenOrganizeTeamForm()
        {
            GameEntry.UI.OpenUIForm(UIFormId.OrganizeTeamForm, "Assets/Main/Prefabs/UI/UI_OrganizeTeam.prefab", "Default");
        }

        /// <summary>
        /// The online friends and alliance members to invite to the team.
        /// </summary>
        public static void OpenFriendInvite()
        {
            GameEntry.UI.OpenUIForm((int)UIFormId.InviteFriendForm, "Assets/Main/Prefabs/UI/UI_InviteFriend.prefab", "Window");
        }

        /// <summary>
        /// A team invitation; invite is the SCPveTeamInvitePush pushed.
        /// </summary>
        public static void OpenPveInvitePanel(object invite)
        {
            GameEntry.UI.OpenUIForm(1029, "Assets/Main/Prefabs/UI/UI_PveInvitePanel.prefab", "Default", invite);
        }
    }
}
