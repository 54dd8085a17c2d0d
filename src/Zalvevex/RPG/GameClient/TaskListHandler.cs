namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's tasks and achievements (SCTaskList, pushed on "task.list"): it updates
    /// GameEntry.Data.TaskData, which orders the list and raises UpdateMainUITips for the main
    /// screen's red dot, marks the task data as arrived and raises TaskListResponse.
    /// </summary>
    public class TaskListHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCTaskList t = Deserialize<SCTaskList>(data);
            GameEntry.Data.TaskData.Update(t.tasks);
            GameEntry.Data.TaskData.InitFinish();
            GameEntry.Event.Fire(EventId.TaskListResponse, new CommonEventArgs((int)EventId.TaskListResponse, t));
        }
    }
}
