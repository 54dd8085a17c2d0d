/*
 * Shows the training-task list together with a staged reward track. OnOpen subscribes to
 * TeachTaskInfoResponse and then fires that event itself, so one handler builds the view both on
 * open and whenever later responses arrive. Each refresh returns the item rows to a pool and
 * re-adds them by state: Completed, then Acceptable, Doing and Rewarded. Surplus pooled rows are
 * hidden, and the reward buttons are laid out along the progress bar. A reward button either sends
 * a claim request or opens the TrialRewardInfo popup, depending on progress. OnClose unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework.Event;
using System;

namespace Zalvevex.RPG.GameClient
{
    public class TeachTaskForm : NGUIForm
    {

        #region Member Variables
        //游戏对象
        [SerializeField]
        private GameObject m_TaskItem;
        [SerializeField]
        private UIGrid m_Grid;
        [SerializeField]
        private UIScrollView m_ScrollView;
        [SerializeField]
        private UILabel m_Reward;
        [SerializeField]
        private UIProgressBar m_ProgressBar;
        [SerializeField]
        private GameObject m_StartPoint;
        [SerializeField]
        private GameObject m_EndPoint;
        [SerializeField]
        private GameObject[] m_RewardButtons;
        [SerializeField]
        private GameObject[] m_RewardButtonsEffects;
        [SerializeField]
        private TrialRewardInfo m_TrialRewardInfo;
        /// <summary>
        /// m_UsingList holds the rows shown in insertion order, and m_UnUsePool holds inactive rows
        /// kept for reuse. Both are created by PrepareTaskItemList, which must run before
        /// CreateItem or UpdateItems.
        /// </summary>
        private List<TeachTaskItem> m_UsingList;
        private List<TeachTaskItem> m_UnUsePool;
        private bool m_CheckDefaultType;
        #endregion

        #region UI Callback
        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            // The subscription comes before the Fire below so that the handler receives the form's
            // own event.
            GameEntry.Event.Subscribe(EventId.TeachTaskInfoResponse, OnUpdateTaskListResponse);
            m_CheckDefaultType = false;
            if (m_TrialRewardInfo != null)
            {
                m_TrialRewardInfo.gameObject.SetActive(false);
            }
            // Fires the response event locally so the view is built from the data TeachTaskData
            // already holds.
            GameEntry.Event.Fire(EventId.TeachTaskInfoResponse, new CommonEventArgs((int)EventId.TeachTaskInfoResponse));

            GameEntry.Tutorial.TutorialContinue("T_TeachTaskOpen");
        }

        protected internal override void OnClose(object userData)
        {
            // Unsubscribes before the base close so later responses no longer refresh a closed
            // form.
            GameEntry.Event.Unsubscribe(EventId.TeachTaskInfoResponse, OnUpdateTaskListResponse);
            GameEntry.Tutorial.TutorialContinue("T_TeachTaskClose");
            base.OnClose(userData);
        }
        private void OnUpdateTaskListResponse(object sender, GameEventArgs e)
        {
            PrepareTaskItemList();
            UpdateItems();
            UpdateProgress();
            base.OnOpen(null);

            GameEntry.UI.makeAtlas(1054);
        }

        private void UpdateProgress()
        {
            //更新数值
            int max = GameEntry.Data.TeachTaskData.TotleCount;
            int cur = GameEntry.Data.TeachTaskData.CompleteCount;
            //更新位置
            float deltaX = m_EndPoint.transform.localPosition.x - m_StartPoint.transform.localPosition.x;

            // Each reward model is paired by enumeration order with m_RewardButtons[i] and
            // m_RewardButtonsEffects[i], so both arrays need at least as many entries as there are
            // models.
            Dictionary<int, TrialRewardModel> rewardDict = GameEntry.Model.getModels<TrialRewardModel>("trialreward");
            int i = 0;
            foreach (var item in rewardDict)
            {

                // Places the button at Stage/max along the track. With deltaX 400, Stage 5 and max
                // 20 it sits 100 units right of the start point.
                m_RewardButtons[i].transform.localPosition = m_StartPoint.transform.localPosition + Vector3.right * (deltaX * item.Value.Stage / max);
                #region 根据完成情况初始化进度按钮
                Collider collider = m_RewardButtons[i].GetComponent<Collider>();
                UISprite sprite = m_RewardButtons[i].GetComponent<UISprite>();
                GameObject effects = m_RewardButtonsEffects[i];

                m_RewardButtons[i].transform.FindChild("num").GetComponent<UILabel>().text = item.Value.Stage.ToString();
                UnityGameFramework.Runtime.UIIntKey intKey = m_RewardButtons[i].GetComponent<UnityGameFramework.Runtime.UIIntKey>();
                intKey.Key = item.Value.RewardID;

                UIButton button = m_RewardButtons[i].GetComponent<UIButton>();
                // The handler runs on every refresh, so old delegates are cleared here to stop
                // them piling up on the button.
                button.onClick.Clear();

                // A reached stage is greyed out and disabled if its reward id is already in
                // Completion, and is otherwise made claimable with its effect shown. An unreached
                // stage only previews its reward.
                if (item.Value.Stage <= cur)
                {
                    if (GameEntry.Data.TeachTaskData.Completion.Contains(item.Value.RewardID) == true)
                    {
                        collider.enabled = false;
                        sprite.effectType = UIBasicSprite.EffectType.Grayscale;
                        effects.SetActive(false);
                    }
                    else
                    {
                        // NGUI binds the delegate to the method by its name string, so renaming
                        // TeachTaskCompletion breaks the button. The first parameter reads the
                        // UIIntKey's Key field when the button is clicked.
                        EventDelegate bd = new EventDelegate(this, "TeachTaskCompletion");
                        bd.parameters[0] = new EventDelegate.Parameter(intKey, "Key");
                        bd.parameters[1] = new EventDelegate.Parameter(effects);
                        bd.parameters[2] = new EventDelegate.Parameter(sprite);
                        button.onClick.Add(bd);
                        effects.SetActive(true);
                    }
                }
                else
                {

                    // Binds by name to OnShowTrialRewardInfo, which receives the reward id read
                    // from the button's UIIntKey.
                    EventDelegate bd = new EventDelegate(this, "OnShowTrialRewardInfo");
                    bd.parameters[0] = new EventDelegate.Parameter(intKey, "Key");
                    button.onClick.Add(bd);
                    effects.SetActive(false);

                }
                #endregion
                ++i;
            }

            // Casts to float before dividing, so 7 of 20 gives 0.35 instead of integer 0.
            m_ProgressBar.value = (cur / (float)max);
            m_Reward.text = GameEntry.Localization.GetString("D_Trial_Subtitle") + cur;
        }

        private void PrepareTaskItemList()
        {
            if (m_UsingList == null)
            {
                m_UsingList = new List<TeachTaskItem>();
                m_UnUsePool = new List<TeachTaskItem>();
            }
            else if (m_UsingList.Count > 0)
            {
                // Returns all shown rows to the pool and sorts them by y, highest first.
                // CreateItem takes from index 0, so the top rows are reused first.
                m_UnUsePool.AddRange(m_UsingList);
                m_UsingList.Clear();
                m_UnUsePool.Sort((TeachTaskItem t1, TeachTaskItem t2) =>
                {

                    return t2.transform.localPosition.y.CompareTo(t1.transform.localPosition.y);

                });
            }
        }

        private void UpdateItems()
        {
            int i = 0;
            // Rows are added to m_UsingList in this state order: Completed, Acceptable, Doing,
            // Rewarded.
            for (i = 0; i < GameEntry.Data.TeachTaskData.Completed.Count; i++)
            {

                AddItem(GameEntry.Data.TeachTaskData.Completed[i], GameEnum.TeachTaskState.Completed);
            }
            for (i = 0; i < GameEntry.Data.TeachTaskData.Acceptable.Count; i++)
            {
                AddItem(GameEntry.Data.TeachTaskData.Acceptable[i], GameEnum.TeachTaskState.Acceptable);
            }
            for (i = 0; i < GameEntry.Data.TeachTaskData.Doing.Count; i++)
            {
                AddItem(GameEntry.Data.TeachTaskData.Doing[i], GameEnum.TeachTaskState.Doing);
            }
            for (i = 0; i < GameEntry.Data.TeachTaskData.Rewarded.Count; i++)
            {
                AddItem(GameEntry.Data.TeachTaskData.Rewarded[i], GameEnum.TeachTaskState.Rewarded);
            }

            // Rows left in the pool after all adds are surplus and are hidden before the grid lays
            // out.
            for (i = 0; i < m_UnUsePool.Count; i++)
            {
                m_UnUsePool[i].gameObject.SetActive(false);
            }


            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
        }

        private void AddItem(int taskId, GameEnum.TeachTaskState state)
        {
            TeachTaskItem item = CreateItem();

            item.InitData(taskId, state);

            m_UsingList.Add(item);
        }
        #endregion
        /// <summary>
        /// A task passes if the user level lies in [Minlv2, Maxlv2] inclusive. Fronttask2 "0" means
        /// the task has no prerequisites. Otherwise it is a ';' list in which empty entries are
        /// skipped, so "12;15;" checks tasks 12 and 15, and each must be past Acceptable,
        /// UnAcceptable and None. A non-numeric entry makes int.Parse throw, and an id missing from
        /// TaskMap makes the lookup throw.
        /// </summary>
        public bool CanShow(int taskId)
        {
            TaskModel model = GameEntry.Model.getModel<TaskModel>("task", taskId);
            if (GameEntry.Data.User.UserLevel < model.Minlv2)
            {
                return false;
            }
            if (GameEntry.Data.User.UserLevel > model.Maxlv2)
            {
                //过期任务不显示
                return false;
            }
            if (!model.Fronttask2.Equals("0"))
            {
                string[] pretasks = model.Fronttask2.Split(new char[] { ';' });
                for (int index = 0; index < pretasks.Length; index++)
                {

                    if (string.IsNullOrEmpty(pretasks[index]))
                    {
                        continue;
                    }

                    GameEnum.TeachTaskState state = (GameEnum.TeachTaskState)GameEntry.Data.TeachTaskData.TaskMap[int.Parse(pretasks[index])].status;
                    if (state == GameEnum.TeachTaskState.Acceptable
                        || state == GameEnum.TeachTaskState.UnAcceptable
                        || state == GameEnum.TeachTaskState.None)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private TeachTaskItem CreateItem()
        {

            // Pooled rows come first and are reactivated before reuse.
            if (m_UnUsePool.Count > 0)
            {
                TeachTaskItem ret = m_UnUsePool[0];
                m_UnUsePool.RemoveAt(0);
                ret.gameObject.SetActive(true);
                return ret;
            }
            else
            {
                // m_TaskItem is replaced by each new clone, so later rows copy the last clone.
                // Only the first row gets InitDefault, and later rows inherit the PropItem child
                // it creates.
                if (m_Grid.transform.childCount == 0)
                {
                    m_TaskItem = NGUITools.AddChild(m_Grid.gameObject, m_TaskItem);
                    m_TaskItem.GetComponent<TeachTaskItem>().InitDefault();

                }
                else
                {
                    m_TaskItem = NGUITools.AddChild(m_Grid.gameObject, m_TaskItem);
                }

                return m_TaskItem.GetComponent<TeachTaskItem>();
            }

        }

        public void TeachTaskCompletion(int key, object effectObj, object buttonSprite)
        {
            // Ignores a reward that is already claimed.
            if (GameEntry.Data.TeachTaskData.Completion.Contains(key) == true)
            {
                return;
            }

            CSTeachTaskCompletion p = new CSTeachTaskCompletion();
            p.rewardId = key;
            // The parameters arrive typed as object from the EventDelegate. The effect is hidden
            // and the sprite greyed at once, without waiting for the server reply.
            GameObject effects = effectObj as GameObject;
            if (effects != null)
            {
                effects.SetActive(false);
            }
            UISprite sprite = buttonSprite as UISprite;
            if (sprite != null)
            {
                sprite.effectType = UIBasicSprite.EffectType.Grayscale;
            }
            GameEntry.Network.Send("task.teach.completion.reward", p);
        }

        /// <summary>
        /// Shows the popup first and then fills it; InitData also activates it.
        /// </summary>
        public void OnShowTrialRewardInfo(int key)
        {
            m_TrialRewardInfo.gameObject.SetActive(true);
            m_TrialRewardInfo.InitData(key);
        }

    }
}
