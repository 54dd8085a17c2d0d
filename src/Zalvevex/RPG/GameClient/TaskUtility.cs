/*
 * Static helpers that decide which tasks to show, how to sort them, how many are completed, and
 * what their progress is. They read config rows through GameEntry.Model and player state through
 * GameEntry.Data. IsCurrentAction is the shared type filter for CanShow and
 * GetTaskComplementCount. CanShow additionally checks DOING tasks against level bounds and
 * prerequisite tasks. CalcTaskItemOrder builds one integer sort key from config index, status and
 * ID. GetTaskMaxProgress and GetTaskCurrentProgress switch over the same action types, so each
 * type gets its target and its current value by matching rules.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class TaskUtility
    {
        #region Static method
        /// <summary>
        /// Is the task of the given type
        /// </summary>
        public static bool IsCurrentAction(int taskID, eTaskType action)
        {
            // A missing config row yields false instead of an exception, so unknown IDs simply
            // never match a type.
            TaskModel model = GameEntry.Model.getModel<TaskModel>("task", taskID);
            if (model == null)
                return false;

            // Tasktype is stored as an int, so it is compared with the enum's numeric value.
            return (int)action == model.Tasktype;
        }

        /// <summary>
        /// CanShow
        /// </summary>
        public static bool CanShow(TaskItemData task, eTaskType action)
        {
            if (!IsCurrentAction(task.ID, action))
                return false;

            // Only DOING tasks go through the level and prerequisite checks; a matching task in
            // any other status is shown straight away.
            if (task.Status != eTaskStatus.DOING)
                return true;

            TaskModel model = GameEntry.Model.getModel<TaskModel>("task", task.ID);
            if (model == null)
                return false;

            // Both bounds are inclusive: a level equal to Minlv2 or Maxlv2 passes.
            if (GameEntry.Data.User.UserLevel < model.Minlv2)
                return false;

            if (GameEntry.Data.User.UserLevel > model.Maxlv2)
                return false;

            // The value "0" means no prerequisites; otherwise it is a semicolon-separated list of
            // task IDs. For example, "101;102;" splits into "101", "102" and an empty entry, and
            // the empty entry is skipped below. Int32.Parse throws on any non-numeric entry.
            if (!model.Fronttask2.Equals("0"))
            {
                string[] tasks = model.Fronttask2.Split(';');
                for (int i = 0; i < tasks.Length; i++)
                {
                    if (String.IsNullOrEmpty(tasks[i]))
                        continue;
                    // A prerequisite is satisfied only when it exists in the player's task data
                    // and is not DOING. An absent entry hides the task just as an unfinished one
                    // does.
                    TaskItemData data = GameEntry.Data.TaskData.GetItemData(Int32.Parse(tasks[i]));
                    if (data == null)
                        return false;

                    if (data.Status == eTaskStatus.DOING)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// CalcTaskItemOrder
        /// </summary>
        public static int CalcTaskItemOrder(TaskItemData data)
        {
            // Worked example: ID 5, COMPLETED, Index 2 gives -5 + 100000000 + 20000000 =
            // 119999995. Within the same status and index, lower IDs get larger keys. Status
            // outweighs index only while Index stays below 10 and IDs below 10000000.
            int order = -data.ID;
            switch (data.Status)
            {
                case eTaskStatus.COMPLETED:
                    order += 100000000;
                    break;
                // DOING, and any status not listed, leaves the key unchanged.
                case eTaskStatus.DOING:
                    break;
                case eTaskStatus.REWARDED:
                    order -= 100000000;
                    break;
            }
            TaskModel model = GameEntry.Model.getModel<TaskModel>("task", data.ID);
            // Without a config row no index weight is added, so the key rests on status and ID
            // alone.
            if (model != null)
                order += model.Index * 10000000;

            return order;
        }

        /// <summary>
        /// Get Task Complement Count
        /// </summary>
        public static int GetTaskComplementCount(eTaskType action)
        {
            List<TaskItemData> datas = GameEntry.Data.TaskData.Tasks;
            // With no task entries at all, the result ignores the requested type. It is 1 or 0
            // depending on whether the user's Tips collection contains 1016.
            if (datas.Count == 0)
                return GameEntry.Data.User.Tips.Contains(Int32.Parse("1016")) ? 1 : 0;

            int count = 0;
            for (int i = 0; i < datas.Count; i++)
            {
                if (!IsCurrentAction(datas[i].ID, action))
                    continue;

                // Only COMPLETED counts; REWARDED tasks of the same type are not included.
                if (datas[i].Status == eTaskStatus.COMPLETED)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Get Task Max Progress
        /// </summary>
        public static int GetTaskMaxProgress(TaskModel task)
        {
            // The value -1 stays when the action type matches no case, and that triggers the error
            // log below. Int32.Parse throws FormatException on a malformed para value rather than
            // reaching the log.
            int maxprogress = -1;
            switch ((eTaskActionType)task.Actions)
            {
                // CHOOSE, OPEN_FUNC and CONFIRM have no numeric target and use the fixed
                // eTaskProgress.CHOOSE value.
                case eTaskActionType.CHOOSE:
                    maxprogress = (int)eTaskProgress.CHOOSE;
                    break;
                case eTaskActionType.QUEST:
                    // QUEST and CHALLEGE_CAMP take their target from para2, while the other parsed
                    // types use para1.
                    maxprogress = Int32.Parse(task.para2);
                    break;
                case eTaskActionType.SHOP:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.CHALLEGE_CAMP:
                    maxprogress = Int32.Parse(task.para2);
                    break;
                case eTaskActionType.CHALLEGE_MONSTER:
                    // The target is the number of semicolon-separated entries: "3;7;9" gives 3,
                    // and an empty string still gives 1.
                    maxprogress = task.para1.Split(';').Length;
                    break;
                case eTaskActionType.OPEN_FUNC:
                    maxprogress = (int)eTaskProgress.CHOOSE;
                    break;
                case eTaskActionType.GOLDEN_SHOP:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.EQUIP_STRENG:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.ACUPOINTS:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.CONFIRM:
                    maxprogress = (int)eTaskProgress.CHOOSE;
                    break;
                case eTaskActionType.JADEMILL:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.RISERECORD:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.INSERTGEM:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.CATE:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.ARENA:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.SPACE:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.RIDEUP:
                    maxprogress = Int32.Parse(task.para1);
                    break;
                case eTaskActionType.MTASTAR:
                    maxprogress = Int32.Parse(task.para1);
                    break;
            }

            if (maxprogress < (int)eTaskProgress.CHOOSE)
                Debug.LogError("Fail To Get Task Max Progress : " + task.Actions);

            return maxprogress;
        }

        /// <summary>
        /// Get Task Current Progress
        /// </summary>
        public static int GetTaskCurrentProgress(TaskModel task, TaskItemData item)
        {
            // An empty Progress returns 0 before the switch, so even the fixed-value types report
            // 0 until Progress is set.
            if (String.IsNullOrEmpty(item.Progress))
                return 0;

            int currentprogress = -1;

            switch ((eTaskActionType)task.Actions)
            {
                case eTaskActionType.CHOOSE:
                    currentprogress = (int)eTaskProgress.CHOOSE;
                    break;
                case eTaskActionType.QUEST:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.SHOP:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.CHALLEGE_CAMP:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.CHALLEGE_MONSTER:
                    // This mirrors the max calculation by counting entries: a Progress of "3;7"
                    // against a para1 of "3;7;9" gives 2 of 3.
                    currentprogress = item.Progress.Split(';').Length;
                    break;
                case eTaskActionType.OPEN_FUNC:
                    currentprogress = (int)eTaskProgress.CHOOSE;
                    break;
                case eTaskActionType.GOLDEN_SHOP:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.EQUIP_STRENG:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.ACUPOINTS:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.CONFIRM:
                    currentprogress = (int)eTaskProgress.CHOOSE;
                    break;
                case eTaskActionType.JADEMILL:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.RISERECORD:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.INSERTGEM:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.CATE:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.ARENA:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.SPACE:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.RIDEUP:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
                case eTaskActionType.MTASTAR:
                    currentprogress = Int32.Parse(item.Progress);
                    break;
            }

            // Unmatched action types keep -1; this logs an error and returns -1 to the caller.
            if (currentprogress < (int)eTaskProgress.CHOOSE)
                Debug.LogError("Fail To Get Task Max Progress : " + task.Actions);

            return currentprogress;
        }
        #endregion
    }
}
