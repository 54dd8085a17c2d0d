namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The training trial's tasks (SCTeachTaskInfo, pushed on "task.teach.info", also after an
    /// accept or a claim): it fills GameEntry.Data.TeachTaskData and raises
    /// TeachTaskInfoResponse, from which the trial form rebuilds its list and progress.
    /// </summary>
    public class TeachTaskInfoHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCTeachTaskInfo t = Deserialize<SCTeachTaskInfo>(data);
            GameEntry.Data.TeachTaskData.Update(t);
            GameEntry.Event.Fire(EventId.TeachTaskInfoResponse, new CommonEventArgs((int)EventId.TeachTaskInfoResponse, t));
        }
    }
}
