/*
 * Drives the main-scene HUD. On open it fills the leader's level, name, head, country and exp bar,
 * and sets many red dots and tip markers from player data. It also subscribes handlers that redo
 * these refreshes when player, mail, friend, alliance, home or challenge events arrive, and
 * OnClose removes the same subscriptions and the cloned NPC labels. Button handlers open other
 * forms, send network requests or fire scene-change events, mostly after a FunctionOn.FunOn check
 * that otherwise shows a closed-function message. Static flags limit the notice and barrage setup
 * to once per process.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework.Event;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class MainScene : NGUIForm
    {
        [SerializeField]
        private TweenTransform m_FunctionListDisplay;
        [SerializeField]
        private GameObject m_OpenDragonHead;
        [SerializeField]
        private GameObject m_CloseDragonHead;
        [SerializeField]
        private UIProgressBar m_ExpBar;
        [SerializeField]
        private UIButton m_ButtonPartner;
        [SerializeField]
        private GameObject m_FriendRedDot;
        [SerializeField]//家园红点
        private GameObject m_HomeRedDot;
        [SerializeField]
        private GameObject m_ButtonSummon;
        [SerializeField]
        private GameObject m_FunShop;
        [SerializeField]
        private GameObject m_MailMark;
        [SerializeField]
        private GameObject m_BarrageSwitch;
        [SerializeField]
        private GameObject m_TaskTips;
        [SerializeField]
        private GameObject m_ActivityTips;
        [SerializeField]
        private GameObject m_AllianceTips;
        [SerializeField]
        private GameObject m_ButtonTeam;
        [SerializeField]
        private GameObject m_ButtonAdventure;
        [SerializeField]
        private GameObject m_ActivityRechangeButton;
        [SerializeField]
        private GameObject m_AdventureTips;
        [SerializeField]
        private GameObject m_BattleTips;
        [SerializeField]
        private GameObject m_GashaponRedDot;
        [SerializeField]
        private GameObject m_QuestionnaireBtn;
        [SerializeField]
        private UILabel m_ARActivityCountLabel;
        [SerializeField]
        private GameObject m_ARActivityRedDot;
        [SerializeField]
        private GameObject m_PVPRedObj;

        /// <summary>
        /// Read by UpdateDots for the friend dot together with pending applications, and cleared
        /// when the friend form is opened from OnFunctionClick.
        /// </summary>
        public static bool NewFriendMessage = false;

        /// <summary>
        /// Static, so ShowNotice gets past its checks at most once per process even if this form is
        /// closed and reopened.
        /// </summary>
        private static bool NoticeShowed;
        private static bool BarrageGeted;

        private UIEventTrigger dragContainer;

        [SerializeField]
        private UILabel m_LeadLevel;
        [SerializeField]
        private UITexture m_LeadHead;
        [SerializeField]
        private UILabel m_LeadName;
        [SerializeField]
        private CountryIcon Country;
        [SerializeField]
        private PlayerAvator m_Avator;

        void Awake()
        {
            // Requires a child named DragContainer with a UIEventTrigger; its clicks are passed
            // through to what lies beneath and its drags move the scene camera.
            dragContainer = transform.Find("DragContainer").GetComponent<UIEventTrigger>();
            dragContainer.onClick.Add(new EventDelegate(OnDragContainerClick));
            dragContainer.onDrag.Add(new EventDelegate(OnDragContainer));
        }

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);

            // Fills the header and dots before any handler is attached; UpdateMainScene runs the
            // same method on later events.
            initMainScene();

            // Each Subscribe here has a matching Unsubscribe in OnClose, and the two lists must be
            // kept in step so no handler stays attached to a closed form.
            GameEntry.Event.Subscribe(EventId.PowerBuyResponse, UpdateMainScene);
            GameEntry.Event.Subscribe(EventId.UpdatePlayerData, UpdateMainScene);
            GameEntry.Event.Subscribe(EventId.MailUpdateResponse, UpdateMainScene);
            GameEntry.Event.Subscribe(EventId.ActivityRewardResponse, UpdateMainScene);
            GameEntry.Event.Subscribe(EventId.PlayerInfoUpdate, UpdateMainScene);
            // Friend and mail-list events only refresh the dots, not the header.
            GameEntry.Event.Subscribe(EventId.FriendApplyUpdate, UpdateDotsResponse);
            GameEntry.Event.Subscribe(EventId.FriendGetInfoResponse, UpdateDotsResponse);
            GameEntry.Event.Subscribe(EventId.MailAllResponse, UpdateDotsResponse);
            GameEntry.Event.Subscribe(EventId.TeamInvitePush, TeamInvitePush);

            GameEntry.Event.Subscribe(EventId.TutorialActionResponse, TutorialActionResponse);

            GameEntry.Event.Subscribe(EventId.AvatorChanged, OnAvatorChanged);
            GameEntry.Event.Subscribe(EventId.UpdateMainUITips, ShowTips);
            GameEntry.Event.Subscribe(EventId.HomeInfoResponse, ShowTips);
            GameEntry.Event.Subscribe(EventId.AllianceInfoUpdateResponse, ShowTips);
            GameEntry.Event.Subscribe(EventId.ChallengeTip, OnChallengeTipResponse);

			m_FunShop.SetActive(GameEntry.FunctionOn.FunOn("1002"));
            m_QuestionnaireBtn.SetActive(GameEntry.FunctionOn.FunOn("1029"));

            UpdatePower();

            // The daily notice is skipped while tutorial 1000 is running.
            if (!GameEntry.Tutorial.InTutorialing(1000))
            {
                ShowNotice();
            }
            ShowBarrage();
            m_BarrageSwitch.SetActive(GameEntry.FunctionOn.FunOn("1004"));

            // The as-cast is used without a null check, so OnOpen expects the current procedure to
            // be ProcedureMain.
            ProcedureMain proc = GameEntry.Procedure.CurrentProcedure as ProcedureMain;
            if (proc.HasShowTalk)
            {
                DealTutorial();
            }
            GameEntry.Event.Fire(EventId.UpdateTitleBar, new CommonEventArgs((int)EventId.UpdateTitleBar));
            // ShowTips is subscribed to this event above, so firing it here also refreshes this
            // form's task, activity and alliance markers.
            GameEntry.Event.Fire(EventId.UpdateMainUITips, new CommonEventArgs((int)EventId.UpdateMainUITips));

            // Hands the template label and sprite under NPCLabelContainer to MainSceneController;
            // DestoryNPCLabel later removes every non-template child there.
            BuildNPCLabel();

            ChapterModel chapter = UIFunction.GetNewestChapter();
            if (chapter != null)
            {
                // Both local keys include the user id, so separate accounts on one device keep
                // separate values; each is only written while nothing (-1) is stored yet.
                string StoryKey = "newest.chapter_" + GameEntry.Data.User.UserId;
                int chapterID = CommonUtils.GetLocalData(StoryKey, -1);
                if (chapterID == -1)
                {
                    //如果是新玩家，最新关卡就是当前关卡
                    CommonUtils.SetLocalData(StoryKey, chapter.getID());
                }

                StoryKey = "chapter.clear.story_" + GameEntry.Data.User.UserId;
                int clearChapterID = CommonUtils.GetLocalData(StoryKey, -1);
                // Seeds the cleared-chapter record. For example, if the newest chapter is 12 and
                // not yet cleared, 11 is stored; if it is cleared, 12 is stored.
                if (clearChapterID == -1)
                {
                    if (UIFunction.CheckChapterCleared(chapter.getID(), false))
                    {
                        clearChapterID = chapter.getID();
                    }
                    else
                    {
                        clearChapterID = chapter.getID() - 1;
                    }
                    CommonUtils.SetLocalData(StoryKey, clearChapterID);
                }
            }

            ProcessPvpRedDot();

            try
            {
                // Any exception from the home flag check is swallowed so the form still opens, and
                // the dot then keeps its current active state.
                m_HomeRedDot.SetActive(UIHomeRedFlag.checkAllHomeFlag());//设定红点是否显示 
            }
            catch (System.Exception)
            {
            }

            //功能开启的流程
            if (GameEntry.Data.User.OldUserLevel != 0 && GameEntry.Data.User.UserLevel > GameEntry.Data.User.OldUserLevel)
            {
                // Runs only when a previous level was recorded and the level has risen; the unlock
                // row looked up is the one for the new level.
                UnlockModel unLockModel = GameEntry.Model.getModel<UnlockModel>("unlock",GameEntry.Data.User.UserLevel);
                if(FunctionOn.CheckVersionOpen(unLockModel.Version, "-1", Application.version)&&unLockModel.UnlockType == 1)//客户端判断，1为打开功能开启页
                {
                    GameEntry.UI.OpenUIForm(1085, "Assets/Main/Prefabs/UI/UI_FunctionOpen.prefab", "Default");
                    // The level cache is updated only when the function-open page is actually
                    // opened.
                    GameEntry.Data.User.UpdateUserLevelCache();
                }
            }

            // Called again at the end, so when HasShowTalk is set DealTutorial runs twice during
            // one open.
            DealTutorial();
        }

        /// <summary>
        /// Shows the PVP dot when either reward flag is set or PvpPower has reached para1 of that
        /// system row. For example, with para1 of 10, PvpPower 10 shows it, and 9 shows it only if
        /// a reward is pending.
        /// </summary>
        private void ProcessPvpRedDot()
        {
            ChallengeTipData tips = GameEntry.Data.ChallengeTipData;
            SystemModel sysModel = GameEntry.Model.getModel<SystemModel>("system", 36/*pvp的功能id*/);
            int needPower = int.Parse(sysModel.getPara1());
            bool show = tips.Rankreward || tips.ScoreReward || GameEntry.Data.User.PvpPower >= needPower;
            m_PVPRedObj.SetActive(show);
        }

        private void OnChallengeTipResponse(object sender, GameEventArgs e)
        {
            ProcessPvpRedDot();
        }

        private void OnAvatorChanged(object sender, GameEventArgs e)
        {
            m_Avator.SetAvator(GameEntry.Data.User.ModId);
        }

        private void OnDragContainerClick()
        {
            // Lets the click fall through the drag surface to the object beneath it.
            UICamera.TouchPassToNext("OnClick");
        }

        private void OnDragContainer()
        {
            if (MainSceneController.instance != null)
            {
                // The drag delta is forwarded only while a MainSceneController instance exists;
                // otherwise the drag is ignored.
                MainSceneController.instance.DragCamera(UIEventTrigger.current.dragDelta);
            }
        }

        /// <summary>
        /// Outside tutorial 1000, the adventure tip shows until chapter 1 is cleared. After that
        /// the battle tip shows only when Power is above 20, so 21 shows it and 20 does not.
        /// </summary>
        private void DealTutorial()
        {
            if (GameEntry.Tutorial.InTutorialing(1000))
            {
                //如果是新手-->启动教学
                GameEntry.Tutorial.TutorialContinue("T_MainSceneOpen");
            }
            else
            {
                //如果是第一次战斗-->进入提示
                bool first = !UIFunction.CheckChapterCleared(1);
                m_AdventureTips.SetActive(first);
                m_BattleTips.SetActive(!first && GameEntry.Data.User.Power > 20);
            }
        }

        /// <summary>
        /// Only sets the static BarrageGeted flag on the first call in a process; later calls do
        /// nothing.
        /// </summary>
        private void ShowBarrage()
        {
            if (!BarrageGeted)
            {
                BarrageGeted = true;
            }
        }

        /// <summary>
        /// Both templates must exist under NPCLabelContainer; without a controller instance only an
        /// error is logged and no labels are linked.
        /// </summary>
        private void BuildNPCLabel()
        {
            if (MainSceneController.instance != null)
            {
                GameObject labelTempleteObj = transform.Find("NPCLabelContainer/TempleteLabel").gameObject;
                GameObject spriteTempleteObj = transform.Find("NPCLabelContainer/TempleteSprite").gameObject;
                MainSceneController.instance.LinkUILabelToNPC(labelTempleteObj, spriteTempleteObj);
            }
            else
            {
                Debug.LogError("what the fuck，MainSceneController.instance is null~~~~~~");
            }
        }

        /// <summary>
        /// Removes every child of NPCLabelContainer except the two templates, which BuildNPCLabel
        /// needs on the next open. Unity's Destroy takes effect at the end of the frame, so the
        /// stored child count and indices stay valid while looping.
        /// </summary>
        private void DestoryNPCLabel()
        {
            Transform labelParent = transform.Find("NPCLabelContainer");
            int count = labelParent.childCount;
            Transform child;
            for (int i = 0; i < count; i++)
            {
                child = labelParent.GetChild(i);
                if (child.name != "TempleteLabel" && child.name != "TempleteSprite")
                {
                    GameObject.Destroy(child.gameObject);
                }
            }
        }

        private void ShowNotice()
        {
            // The function and battle checks return before NoticeShowed is set, so a later open
            // can still show the notice. Once past them the flag is set, even if the stored choice
            // then hides the notice.
            if (!GameEntry.FunctionOn.FunOn("1025"))
            {
                return;
            }

            if (NoticeShowed)
            {
                return;
            }
            //战斗场景不载入公告
            if (GameEntry.Data.BattleData.BattleType == 3)
            {
                return;
            }
            NoticeShowed = true;

            // On the first check of a new server day the stored show flag is reset to true; within
            // the same day the stored value alone decides.
            string nowday = CommonUtils.TimeToYMD((long)GameEntry.Data.Time.serverTime);
            string oldday = CommonUtils.GetLocalData("psk.notice.day", string.Empty);
            if (nowday != oldday)
            {
                CommonUtils.SetLocalData("psk.notice.day", nowday);
                CommonUtils.SetLocalData("psk.notice.show", true);
            }

            bool show = CommonUtils.GetLocalData("psk.notice.show", true);
            if (show)
            {
                UIManager.OpenGameNotice();
            }
        }

        private void ShowTips(object sender, GameFrameworkEventArgs e)
        {
            // The task marker shows if any task or achievement has a completion count above zero.
            bool showTask = (TaskUtility.GetTaskComplementCount(eTaskType.Task) > 0 ||
                TaskUtility.GetTaskComplementCount(eTaskType.Achievement) > 0);
            m_TaskTips.SetActive(showTask);

            bool showActivityRechange = GameEntry.Data.User.Tips.Contains(int.Parse("1024"));//主界面是否显示活动_充值回馈的感叹号
            m_ActivityRechangeButton.SetActive(showActivityRechange);

            // The alliance marker starts from tip 1019 and may be overridden. Without an alliance
            // id, a non-empty search list makes it depend on pending invitations. With an alliance
            // id and loaded alliance data, it depends on pending applications.
            bool showAlliance = GameEntry.Data.User.Tips.Contains(int.Parse("1019"));
            if (string.IsNullOrEmpty(GameEntry.Data.User.AllianceId))
            {
                if (GameEntry.Data.AllianceSearchData.Alliances.Count > 0)
                {
                    showAlliance = (GameEntry.Data.AllianceSearchData.InvitorMessages.Count > 0);
                }
            }
            else if (!string.IsNullOrEmpty(GameEntry.Data.AllianceData.ID))
            {
                showAlliance = (GameEntry.Data.AllianceData.ApplyData.Count > 0);
            }
            m_AllianceTips.SetActive(showAlliance);

            bool showActivity = GameEntry.Data.User.Tips.Contains(int.Parse("1018"));
            m_ActivityTips.SetActive(showActivity);

            m_HomeRedDot.SetActive(UIHomeRedFlag.checkAllHomeFlag());
        }

        /// <summary>
        /// Does nothing at or above the cap from para1 of system row 7. Below it, if the renew time
        /// has passed by server time, it asks the server for fresh player info; the &gt; 0 checks
        /// skip the request while either time is unset.
        /// </summary>
        private void UpdatePower()
        {
            SystemModel model = GameEntry.Model.getModel<SystemModel>("System", 7);
            if (GameEntry.Data.User.Power >= int.Parse(model.getPara1()))
            {
                //超过上限 即可返回
                return;
            }
            long now = (long)GameEntry.Data.Time.serverTime;
            if (GameEntry.Data.User.PowerRenewTime > 0 && now > 0 && now >= GameEntry.Data.User.PowerRenewTime)
            {
                //可能重连后补时间错误，之前没有补
                CSPlayerInfo csp = new CSPlayerInfo();
                GameEntry.Network.Send("player.get.info", csp);
            }
        }

        protected internal override void OnUpdate(float elapseSeconds, float realElapseSeconds)
        {
            base.OnUpdate(elapseSeconds, realElapseSeconds);
		}

        /// <summary>
        /// Removes the same handlers OnOpen added, then clears the cloned NPC labels before the
        /// base close.
        /// </summary>
        protected internal override void OnClose(object userData)
        {
            GameEntry.Event.Unsubscribe(EventId.PowerBuyResponse, UpdateMainScene);
            GameEntry.Event.Unsubscribe(EventId.UpdatePlayerData, UpdateMainScene);
            GameEntry.Event.Unsubscribe(EventId.MailUpdateResponse, UpdateMainScene);
            GameEntry.Event.Unsubscribe(EventId.ActivityRewardResponse, UpdateMainScene);
            GameEntry.Event.Unsubscribe(EventId.PlayerInfoUpdate, UpdateMainScene);
            GameEntry.Event.Unsubscribe(EventId.FriendApplyUpdate, UpdateDotsResponse);
            GameEntry.Event.Unsubscribe(EventId.FriendGetInfoResponse, UpdateDotsResponse);
            GameEntry.Event.Unsubscribe(EventId.MailAllResponse, UpdateDotsResponse);

            GameEntry.Event.Unsubscribe(EventId.TutorialActionResponse, TutorialActionResponse);//新手教学监听事件取消

            GameEntry.Event.Unsubscribe(EventId.TeamInvitePush, TeamInvitePush);
            GameEntry.Event.Unsubscribe(EventId.UpdateMainUITips, ShowTips);
            GameEntry.Event.Unsubscribe(EventId.AvatorChanged, OnAvatorChanged);
            GameEntry.Event.Unsubscribe(EventId.HomeInfoResponse, ShowTips);//主界面显示家园红点~
            GameEntry.Event.Unsubscribe(EventId.AllianceInfoUpdateResponse, ShowTips);
            GameEntry.Event.Unsubscribe(EventId.ChallengeTip, OnChallengeTipResponse);


            DestoryNPCLabel();
            base.OnClose(userData);
        }

        /// <summary>
        /// Returns true at the first type-30 item whose held count reaches its needCount from
        /// ReverseMixtureModel, such as 30 held against a needCount of 30. Otherwise it falls back
        /// to the equipment red flag. Items without an ItemModel are logged and skipped.
        /// </summary>
        private bool CheckPartnerRedDot()
        {
            bool result = false;

            Dictionary<int, RecruitScrollViewItem.RecruitData> mixtureMap = UIBagPiece.ReverseMixtureModel();
            int itemCnt = GameEntry.Data.User.Items.Count;
            for (int i = 0; i < itemCnt; ++i)
            {
                ItemData data = GameEntry.Data.User.Items[i];
                ItemModel model = GameEntry.Model.getModel<ItemModel>("Item", data.Id);
                if (model == null)
                {
                    Log.Error(data.Id + " without ItemModel");
                    continue;
                }
                if (model.ItemType == 30)
                {
                    // The dictionary indexer throws KeyNotFoundException for a missing key, so
                    // every held type-30 item id needs an entry in the map.
                    RecruitScrollViewItem.RecruitData info = mixtureMap[data.Id];
                    // The held count is written into the looked-up record before the comparison.
                    info.count = data.Count;
                    if (info.count >= info.needCount)
                    {
                        result = true;
                        break;
                    }
                }
            }

            if (result == false)
            {
                if (GameEntry.Data.Equip.IsShowRed)
                {
                    result = true;
                }
            }
            return result;
        }

        private void UpdateGashaponDot()
        {
            // Skipped when the dot reference is not set; otherwise the dot shows while at least
            // one of the two items is held.
            if (m_GashaponRedDot != null)
            {
                int diceId = 1020001;
                int memoryId = 1020002;
                m_GashaponRedDot.SetActive(UIFunction.GetItemNumber(diceId) > 0 || UIFunction.GetItemNumber(memoryId) > 0);
            }
        }

        private void UpdateARActivity()
        {
            if (m_ARActivityRedDot != null)
            {
                bool show = false;
                SystemModel model = GameEntry.Model.getModel<SystemModel>("system", 44);
                int times = int.Parse(model.getPara1());
                // The dot shows only while runs remain and the hour falls in [para3, para4).
                System.DateTime stime = CommonUtils.TimeToDateTime((long)GameEntry.Data.Time.currentGlobalTime);
                if (GameEntry.Data.User.ARActivityTimes < times && stime.Hour >= int.Parse(model.getPara3()) && stime.Hour < int.Parse(model.getPara4()))
                {
                    show = true;
                }
                // Shows remaining over allowed runs, so 5 allowed and 2 used gives 3/5. The dot
                // also needs the hour check, so at hour 22 with para4 of 22 it stays hidden.
                m_ARActivityCountLabel.text = (times - GameEntry.Data.User.ARActivityTimes) + "/" + times;
                m_ARActivityRedDot.SetActive(show);
            }
        }

        public void OnAdventureClick()
        {
            // Fires ToWorldMap with 0 as its data; TutorialActionResponse reuses this method.
            GameEntry.Event.Fire(EventId.ToWorldMap, new CommonEventArgs((int)EventId.ToWorldMap, 0));
        }

        public void OnHomneClick()
        {
            if (GameEntry.FunctionOn.FunOn("1038"))
            {
                GameEntry.Event.Fire(EventId.ToHomeScene, new CommonEventArgs((int)EventId.ToHomeScene, 0));
            }
            else
            {
                UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Message_UnFunction"));
            }
        }

        public void OnPowerBuyClick()
        {
            UIManager.OpenBuyPower();
        }

        public void OnClickQuestionnaire()
        {
            // Without a URL the click does nothing. Otherwise a two-button message asks for
            // confirmation, and OnQuestionnaireConfirm opens the URL only on true.
            if (string.IsNullOrEmpty(GameEntry.Data.QuestionnaireURL))
            {
                return;
            }
            UIManager.ShowMessageTips(
                GameEntry.Localization.GetString("D_UI_CONFIRM_QUESTIONNAIRE"),
                2,
                OnQuestionnaireConfirm);
        }

        private void OnQuestionnaireConfirm(bool confirm)
        {
            if (confirm)
            {
                Application.OpenURL(GameEntry.Data.QuestionnaireURL);
            }
        }

        private void UpdateMainScene(object sender, GameFrameworkEventArgs e)
        {
            initMainScene();
        }

        private void initMainScene()
        {
            //主角等级
            m_LeadLevel.text = "Lv." + GameEntry.Data.User.UserLevel.ToString();

            //主角头像
            GameEntry.UI.SetIconTexture(m_LeadHead, GameEntry.Data.User.getLeaderMod().Icon + "_F");//头像
            //主角名字
            m_LeadName.text = GameEntry.Data.User.Nick;

            Country.SetCountry(GameEntry.Data.User.Country);

            LeaderData data = GameEntry.Data.User.getUserLeaderData();
            LeadModel model = GameEntry.Model.getModel<LeadModel>("Lead", data.Tid);
            // The ratio stays 0 when no LeadModel is found or its EXP is not positive, so no
            // division by zero occurs; for example, Exp 150 of 600 gives 0.25.
            float val = 0f;
            if (model != null && model.getEXP() > 0)
            {
                val = (float)(data.Exp) / (float)(model.getEXP());
            }

            m_Avator.SetAvator(GameEntry.Data.User.ModId);
            GameEntry.UI.makeAtlas(1000);
            m_ExpBar.value = val;//经验条

            // Ends by refreshing all dots, so every UpdateMainScene event also recomputes them.
            UpdateDots();
        }

        private void UpdateDotsResponse(object sender, GameFrameworkEventArgs e)
        {
            UpdateDots();
        }

        private void UpdateDots()
        {
            //伙伴RedDot
            bool check = CheckPartnerRedDot();
            // Requires a RedDot child under the partner button.
            m_ButtonPartner.transform.Find("RedDot").gameObject.SetActive(check);

            //邮件
            bool mailsmark = false;
            List<MailData> Mails = GameEntry.Data.User.Mails;
            for (int i = 0; i < Mails.Count; i++)
            {
                //只要有没看过的邮件红点~
                if (Mails[i].Status == 0)
                {
                    // Unread mail whose positive expire time is already past server time does not
                    // count; an expire time of 0 never skips a mail.
                    if (Mails[i].ExpireTime > 0 && Mails[i].ExpireTime < (long)GameEntry.Data.Time.serverTime)
                    {
                        continue;
                    }
                    mailsmark = true;
                    break;
                }
            }
            m_MailMark.SetActive(mailsmark);
            // UpdateBarrageSwitch also fires its switch event, so every dot refresh re-broadcasts
            // the stored barrage setting.
            UpdateBarrageSwitch();
            //好友RedDot
            m_FriendRedDot.SetActive(GameEntry.Data.Friends.ApplyFriends.Count > 0 || NewFriendMessage);
            UpdateGashaponDot();
            UpdateARActivity();

            m_HomeRedDot.SetActive(UIHomeRedFlag.checkAllHomeFlag());//设定红点是否显示 
        }

        /// <summary>
        /// The button's UIIntKey selects the action. Without one, type stays 0 and falls to the
        /// default unavailable message. Cases 3 and 4 close form 1000 before opening the next form.
        /// </summary>
        public void OnFunctionClick(GameObject obj)
        {
            GameFramework.Log.Info("OnFunctionClick");
            UIIntKey key = obj.GetComponent<UIIntKey>();
            int type = 0;
            if (key != null)
            {
                type = key.Key;
            }

            switch (type)
            {
                case 1://组队
                    if(GameEntry.FunctionOn.FunOn("1006"))
                    {
					    UIManager.OpenTeamMainForm();
                    }
                    else
                    {
                        UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1006"));
                    }
                    break;
                case 2://联盟
                    UIManager.OpenAllianceFormAuto();
                    break;
                case 3://宠物
					if(GameEntry.FunctionOn.FunOn("1035"))
					{
                        GameEntry.UI.CloseUIForm(1000, "Default", true);
						GameEntry.UI.OpenUIForm(1066, "Assets/Main/Prefabs/UI/UI_LordPet.prefab", "Default");
					}
					else 
					{
						UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1035"));
					}
					break;
                case 4://背包
                    GameEntry.UI.CloseUIForm(1000, "Default", true);
                    GameEntry.UI.OpenUIForm(1008, "Assets/Main/Prefabs/UI/UI_Bag.prefab", "Default");
                    break;
                case 5://扭蛋
                    if(GameEntry.FunctionOn.FunOn("1005"))
                    {
                        GameEntry.Event.Fire(EventId.ToGashapon, new CommonEventArgs((int)EventId.ToGashapon));
                    }
                    else
                    {
                        UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1005"));
                    }
                    break;
                case 6://好友
                    if(GameEntry.FunctionOn.FunOn("1007"))
                    {
                        // Clearing the static flag and recomputing from applications alone hides
                        // the dot when only the flag had set it.
                        NewFriendMessage = false;
                        m_FriendRedDot.SetActive(GameEntry.Data.Friends.ApplyFriends.Count > 0);
                        UIManager.OpenFriendForm(string.Empty);
                    }
                    else
                    {
                        UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1007"));
                    }
                    break;
                case 7://捕获
                    // With no heroes nothing happens. Otherwise Random.Range picks an index from 0
                    // to count-1, and that hero's SkinId is cached in free mode before
                    // ARCameraOpen fires.
                    int count = GameEntry.Data.User.Heroes.Count;
                    if (count == 0)
                    {
                        return;
                    }
                    int index = UnityEngine.Random.Range(0, count);
                    ARCameraManager.cacheData = new ARCameraManager.ARCacheData(GameEntry.Data.User.Heroes[index].SkinId, ARCameraManager.ARMode.Free);
                    GameEntry.Event.Fire(EventId.ARCameraOpen, new CommonEventArgs((int)EventId.ARCameraOpen));
                    break;
                case 8://邮件
                    UIManager.OpenMail();
                    break;
                case 9://商城
                    UIManager.OpenMallForm();
                    break;
                case 10://pvp
					if(GameEntry.FunctionOn.FunOn("1039"))
					{
						UIManager.OpenPVPMain();
					}
					else 
					{
						UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1039"));
					}
					break;
                default:
                    UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Message_UnFunction"));
                    break;
            }
        }

        public void OnPaymentBtnClick()
        {
            // Opens the shop in the Window group only if it is not already there, so repeated
            // clicks do not open it twice.
            if (!GameEntry.UI.HasUIForm(1011, "Window"))
            {
                GameEntry.UI.OpenUIForm(1011, "Assets/Main/Prefabs/UI/UI_Shop/UI_shop.prefab", "Window");
            }
        }

        public void OnDisplayFunctionListClick()
        {
            // Opening swaps the heads and plays the tween forward; closing only plays it in
            // reverse. OnDisplayFunctionListChange swaps the heads back once the list reaches its
            // from position.
            if (m_CloseDragonHead.activeSelf)
            {
                m_OpenDragonHead.SetActive(true);
                m_CloseDragonHead.SetActive(false);
                m_FunctionListDisplay.PlayForward();
            }
            else if (!m_CloseDragonHead.activeSelf)
            {
                m_FunctionListDisplay.PlayReverse();
            }
        }

        public void OnDisplayFunctionListChange()
        {
            // This is an exact position comparison with the tween's from transform; any other
            // position leaves the heads unchanged.
            if (m_FunctionListDisplay.transform.position == m_FunctionListDisplay.from.position)
            {
                m_OpenDragonHead.SetActive(false);
                m_CloseDragonHead.SetActive(true);
            }
        }

        public void OnSettingClick()
        {
            UIManager.OpenSetting();
        }

        public void OnQuestClick()
        {
            UIManager.OpenTaskForm();
        }

        public void OnActivityClick()
        {
            UIManager.OpenActivity();
        }

        public void OnActivityRechargeClick()
        {
            UIManager.OpenActivity(3);
        }

        public void OnExploreBtnClick()
        {
            if(GameEntry.FunctionOn.FunOn("1031"))
            {
                // Sends the request only when function 1031 is on; unlike most other handlers, no
                // message is shown otherwise.
                GameEntry.Network.Send<CSArActEvent>("aract.event", new CSArActEvent());
            }
        }

        public void OnChatClick()
        {
            if(GameEntry.FunctionOn.FunOn("1001"))
            {
                UIManager.OpenChat();
            }
            else
            {
                UIManager.ShowMessageTips(GameEntry.FunctionOn.FunCloseTips("1001"));
            }
        }

        public void OnBarrageSwitchClick()
        {
            // Toggles a locally stored flag that defaults to true, then applies it through
            // UpdateBarrageSwitch.
            bool show = CommonUtils.GetLocalData("pks.bilibili", true);
            CommonUtils.SetLocalData("pks.bilibili", !show);
            UpdateBarrageSwitch();
        }

        private void UpdateBarrageSwitch()
        {
            bool show = CommonUtils.GetLocalData("pks.bilibili", true);
            // The Off child is shown when the flag is false, and the event passes the current flag
            // to other listeners.
            m_BarrageSwitch.transform.FindChild("Back/Off").gameObject.SetActive(!show);
            GameEntry.Event.Fire(EventId.BiliBiliSwitchUpdate, new CommonEventArgs((int)EventId.BiliBiliSwitchUpdate, show));
        }

        private void TeamInvitePush(object sender, GameFrameworkEventArgs e)
        {
            // Casts without a check, so the event args must be CommonEventArgs.
            object data = (e as CommonEventArgs).objectData;
            UIManager.OpenPveInvitePanel(data);
        }
        private void TutorialActionResponse(object sender, GameFrameworkEventArgs e)
        {
            // Dispatches on the tutorial model's Complete string; values matching none of the
            // branches do nothing.
            CommonEventArgs _e = e as CommonEventArgs;
            TutorialModel model = _e.objectData as TutorialModel;
            if (model.Complete == "T_MS_GashaponPress")//点击扭蛋按钮
            {
                GameEntry.Event.Fire(EventId.ToGashapon, new CommonEventArgs((int)EventId.ToGashapon));
            }
            else if (model.Complete == "T_MS_EnterDemoFight")//开始DemoFight
            {
                GameEntry.Event.Fire(EventId.DemoFightStart, new CommonEventArgs((int)EventId.DemoFightStart, model.Param));
            }
            else if (model.Complete == "T_MS_TeachTaskPress")//点击指引按钮
            {
                UIManager.OpenTeachTaskForm();
            }
            else if (model.Complete == "T_MS_StartChangeName")//打开变更角色名
            {
                UIManager.OpenChangePlayerName();
            }
            else if (model.Complete == "T_MS_ToHeroBag")//打开背包
            {
                GameEntry.UI.CloseUIForm(1000, "Default", true);
                GameEntry.UI.OpenUIForm(1008, "Assets/Main/Prefabs/UI/UI_Bag.prefab", "Default");
            }
            else if (model.Complete == "T_MS_AdventurePress")
            {
                OnAdventureClick();
            }
        }
    }
}
