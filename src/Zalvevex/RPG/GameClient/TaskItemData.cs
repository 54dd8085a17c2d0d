/*
 * Mirrors one PBTaskInfo record as a task entry whose sort key Order is derived by
 * TaskUtility.CalcTaskItemOrder.
 */
using System;

namespace Zalvevex.RPG.GameClient
{
    public class TaskItemData : IDataContainer
    {
        public TaskItemData()
        {
        }

        public int ID { get; private set; }

        public string Progress { get; private set; }

        public eTaskStatus Status { get; private set; }

        public int Order { get; private set; }

        // 更新 taskItemdata
        public void Update(PBTaskInfo info)
        {
            this.ID = info.taskId;
            this.Progress = info.progress;
            this.Status = (eTaskStatus)info.status;

            // Runs last because CalcTaskItemOrder receives this object and must see the ID,
            // Progress and Status just assigned.
            this.Order = TaskUtility.CalcTaskItemOrder(this);
        }
    }
}
