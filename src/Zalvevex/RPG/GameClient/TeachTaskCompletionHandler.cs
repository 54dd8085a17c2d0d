namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "task.teach.completion.reward" (SCTeachTaskCompletion): when the milestone
    /// reward was given (result 1) its id joins TeachTaskData.Completion, so the milestone shows
    /// as claimed; TeachTaskCompletionResponse is raised either way.
    /// </summary>
    public class TeachTaskCompletionHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCTeachTaskCompletion t = Deserialize<SCTeachTaskCompletion>(data);
            if (t.result == 1)
            {
                GameEntry.Data.TeachTaskData.Update(t);
            }
            GameEntry.Event.Fire(EventId.TeachTaskCompletionResponse, new CommonEventArgs((int)EventId.TeachTaskCompletionResponse, t));
        }
    }
}
