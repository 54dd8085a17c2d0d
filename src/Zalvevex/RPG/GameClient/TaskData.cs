/*
 * Keeps the player's task list and refreshes it from server task records. Update(List) merges each
 * record into the TaskItemData with the same ID or appends a new one, re-sorts the whole list by
 * Order descending, then fires UpdateMainUITips. Init starts false and is set only through
 * InitFinish.
 */
using System;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class TaskData : IDataContainer
    {
        public TaskData()
        {
            Tasks = new List<TaskItemData>();

            Init = false;
        }

        public bool Init { get; private set; }

		public List<TaskItemData> Tasks { get; private set; }

        public void InitFinish() {

            Init = true;
        }

        /// <summary>
        /// Tasks absent from the incoming batch are kept; nothing here removes entries.
        /// </summary>
        private void Update(PBTaskInfo info)
        {
            // 寻找 task
            TaskItemData taskItemData = GetItemData(info.taskId);
            if(taskItemData == null) {

                taskItemData = new TaskItemData();
                Tasks.Add(taskItemData);
            }

            taskItemData.Update(info);
        }

        public TaskItemData GetItemData(int id)
        {
            for (var i = 0; i < Tasks.Count; ++i) {

                if(Tasks[i].ID == id) {

                    return Tasks[i];
                }
            }

            return null;
        }
        /// <summary>
        /// 更新的tasks
        /// </summary>
        /// <param name="infos"></param>
        public void Update(List<PBTaskInfo> infos)
        {
			for(var i = 0; i < infos.Count; i++)
            {
                Update(infos[i]);
            }

			//排序一下
            Tasks.Sort(delegate(TaskItemData item1, TaskItemData item2) {

                // Comparing item2 to item1 gives descending order: Orders 3, 7, 5 become 7, 5, 3.
                return item2.Order.CompareTo(item1.Order);
            });

			//抛出相应的数据变化
            GameEntry.Event.Fire(EventId.UpdateMainUITips, new CommonEventArgs((int)EventId.UpdateMainUITips));
        }
    }
}
