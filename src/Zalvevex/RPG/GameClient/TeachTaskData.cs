/*
 * Tracks tutorial tasks: the raw server records keyed by task id, plus id lists grouped by state
 * for the UI. Update(SCTeachTaskInfo) merges records into TaskMap, subscribes once to the player's
 * level-change callback, and regroups everything through CollateTeskData, which filters by CanShow
 * and recomputes the counts. A level rise regroups again and fires UpdateMainUITeachTaskButton,
 * because CanShow depends on the player level. Completion holds reward ids from the server,
 * extended one at a time by Update(SCTeachTaskCompletion).
 */
using System;
using System.Collections.Generic;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 新手任务数据
    /// </summary>
    public class TeachTaskData : IDataContainer
    {
        /// <summary>
        /// Completion is left null here; Update(SCTeachTaskCompletion) relies on an earlier
        /// Update(SCTeachTaskInfo) having assigned it.
        /// </summary>
        public TeachTaskData()
        {
            UnAcceptable = new List<int>();
            Acceptable = new List<int>();
            Doing = new List<int>();
            Rewarded = new List<int>();
            Completed = new List<int>();

            TaskMap = new Dictionary<int, PBTaskInfo>();

            Init = false;
        }

        public bool Init { get; private set; }

        /// <summary>
        /// 任务列表
        /// </summary>
        public Dictionary<int, PBTaskInfo> TaskMap { get; private set; }

        /// <summary>
        /// 可接的
        /// </summary>
        /// <value>The acceptable.</value>
        public List<int> Acceptable { get; private set; }

        /// <summary>
        /// 不可接的
        /// </summary>
        /// <value>The acceptable.</value>
        public List<int> UnAcceptable { get; private set; }

        /// <summary>
        /// 已接正在做的
        /// </summary>
        /// <value>The acceptable.</value>
        public List<int> Doing { get; private set; }

        /// <summary>
        /// 已完成但是没有领取的
        /// </summary>
        /// <value>The acceptable.</value>
        public List<int> Completed { get; private set; }

        /// <summary>
        /// 已完成 且已领取奖励
        /// </summary>
        /// <value>The acceptable.</value>
        public List<int> Rewarded { get; private set; }

        /// <summary>
        /// Assigned as the server's list itself, then kept unique and ascending by
        /// Update(SCTeachTaskCompletion).
        /// </summary>
        public List<int> Completion { get; private set; }

        /// <summary>
        /// 新手任务总数
        /// </summary>
        /// <value>The totle count.</value>
        public int TotleCount { get; private set; }

        /// <summary>
        /// 完成数
        /// </summary>
        /// <value>The complete count.</value>
        public int CompleteCount { get; private set; }


        /// <summary>
        /// 玩家升级
        /// </summary>
        /// <param name="oldLevel"></param>
        /// <param name="newLevel"></param>
        private void OnLevelChanged(int oldLevel, int newLevel)
        {
            //如果功能的开启条件是玩家等级， 可以在这刷新一下
            //完成整个任务表的刷新
            CollateTeskData();

            //抛出数据变化吧，需要检测一下条件
            GameEntry.Event.Fire(EventId.UpdateMainUITeachTaskButton, new CommonEventArgs((int)EventId.UpdateMainUITeachTaskButton));
        }

        #region 数据更新

        /// <summary>
        /// 更新 task
        /// </summary>
        /// <param name="info"></param>
        public void Update(SCTeachTaskCompletion info)
        {
            // Adds the reward id only once and re-sorts, so the list stays ascending without
            // duplicates: [3, 7] plus 5 gives [3, 5, 7].
            if (!Completion.Contains(info.rewardId))
            {
                Completion.Add(info.rewardId);
            }
            Completion.Sort();
        }
        public void Update(SCTeachTaskInfo info)
        {
            // Init guards the subscription so repeated syncs do not attach OnLevelChanged more
            // than once.
            if (!Init)
            {
                GameEntry.Data.User.LevelChangedAction += OnLevelChanged;

                Init = true;
            }

            //先更新 server送过来的数据
            for (int i = 0; i < info.tasks.Count; i++)
            {
                var item = info.tasks[i];
                // Removing then adding replaces a record the server sent again, so the newest copy
                // of each task wins.
                if (TaskMap.ContainsKey(item.taskId))
                {
                    TaskMap.Remove(item.taskId);
                }
                TaskMap.Add(item.taskId, item);
            }

            //完成整个任务表的刷新
            CollateTeskData();

            //刷新完成
            Completion = info.completion;
        }

        /// <summary>
        /// Rebuilds the five state lists from scratch. A task hidden by CanShow, or whose status
        /// matches none of the five cases, lands in no list. TotleCount still counts every TaskMap
        /// entry while CompleteCount counts only shown Completed and Rewarded tasks: 10 records
        /// with 2 hidden completed tasks and 3 shown completed ones give 10 and 3.
        /// </summary>
        private void CollateTeskData()
        {
            UnAcceptable.Clear();
            Doing.Clear();
            Completed.Clear();
            Rewarded.Clear();
            Acceptable.Clear();
            // Key snapshot so the loop can index the tasks by position.
            List<int> Keys = new List<int>(TaskMap.Keys);
            for (int i = 0; i < Keys.Count; i++)
            {
                if(!CanShow(Keys[i]))
                {
                    continue;
                }
                //根据任务返回的属性， 分类 state
                switch ((GameEnum.TeachTaskState)TaskMap[Keys[i]].status)
                {
                    case GameEnum.TeachTaskState.Doing:
                        Doing.Add(Keys[i]);
                        break;
                    case GameEnum.TeachTaskState.Completed:
                        Completed.Add(Keys[i]);
                        break;
                    case GameEnum.TeachTaskState.Rewarded:
                        Rewarded.Add(Keys[i]);
                        break;
                    case GameEnum.TeachTaskState.Acceptable:
                        Acceptable.Add(Keys[i]);
                        break;
                    case GameEnum.TeachTaskState.UnAcceptable:
                        UnAcceptable.Add(Keys[i]);
                        break;
                }
            }
            //设置计数
            TotleCount = TaskMap.Count;
            CompleteCount = Completed.Count + Rewarded.Count;
            // UnAcceptable is not sorted and keeps the dictionary's enumeration order.
            SortByID();
        }

        /// <summary>
        /// Returns true only when the task has a config row, the player level lies within
        /// Minlv2..Maxlv2 inclusive, and every prerequisite listed in Fronttask2 has moved past
        /// Acceptable, UnAcceptable and None. With Minlv2 5 and Maxlv2 10, level 10 passes and
        /// level 11 fails.
        /// </summary>
        public bool CanShow(int taskId)
        {
            //给配表用的， 取得client端教程配置（现网Configs）
            TaskModel taskModel = GameEntry.Model.getModel<TaskModel>("task", taskId);
            if (taskModel == null)
            {
                return false;
            }

            if (GameEntry.Data.User.UserLevel < taskModel.Minlv2)
            {
                return false;
            }
            if (GameEntry.Data.User.UserLevel > taskModel.Maxlv2)
            {
                return false;
            }

            // A value of "0" skips the prerequisite check; otherwise ids are semicolon-separated,
            // and "101;102;" splits into 101, 102 and an empty piece that the loop skips.
            if (!taskModel.Fronttask2.Equals("0"))
            {
                string[] fkeys = taskModel.Fronttask2.Split(';');
                for (int i = 0; i < fkeys.Length; i++)
                {
                    if (string.IsNullOrEmpty(fkeys[i]))//几个推荐级字后面不跟数据 空""，但是没０
                    {
                        continue;
                    }
                    // Reads the shared GameEntry.Data.TeachTaskData rather than this instance;
                    // each listed id must parse as an int and be a key in that TaskMap.
                    GameEnum.TeachTaskState teachTaskState = (GameEnum.TeachTaskState)GameEntry.Data.TeachTaskData.TaskMap[int.Parse(fkeys[i])].status;
                    if (teachTaskState == GameEnum.TeachTaskState.Acceptable ||
                        teachTaskState == GameEnum.TeachTaskState.UnAcceptable ||
                        teachTaskState == GameEnum.TeachTaskState.None)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        private void SortByID()
        {
            Doing.Sort();
            Completed.Sort();
            Rewarded.Sort();
            Acceptable.Sort();
        }
        #endregion
    }
}
