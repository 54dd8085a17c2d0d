namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// What a CommonEventArgs reports. Each value is the EventId that the event is raised under,
    /// so its handlers receive it.
    /// </summary>
    public enum EventType
    {
        ChangeUserBasicInfo = EventId.PlayerInfoUpdate,
        ChatReceiveNotify = EventId.ChatNotifyResponse,
        BattleSkillChoosed = EventId.ChooseSkill,
        BattleTargetChoosed = EventId.ChooseTarget,
        ChangeCamera = EventId.LeaderChooseTarget,
        Common_Failed = EventId.GetNecessaryDataResponse,
        ChallengeBuy = EventId.ChallengeBuy,
    }
}
