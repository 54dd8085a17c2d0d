using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "battle.enter.phase" and "battle.enter.team.fight": the sides of the stage and
    /// the hero who acts first. The battle data is updated at once; the reply is parked in
    /// BattleProtos for ProcedureChangeStage, which plays it once the screen is black, even when
    /// it comes before the procedure asked for it (as to the members of a team). Only a team
    /// fight's reply names its leader: it fires EnterTeamBattleMember, which takes the team from
    /// the city into the battle.
    /// </summary>
    public class EnterBattleHandler : BasePacketHandler
    {
        public EnterBattleHandler()
            : base()
        {
        }

        public override void Handle(byte[] data)
        {
            Log.Info("EnterBattleHandler");
            PBBattleInfo res = Deserialize<PBBattleInfo>(data);
            GameEntry.Data.BattleData.Update(res);
            GameEntry.Data.BattleProtos[EventId.EnterBattleResponse.ToString()] = new CommonEventArgs((int)EventId.EnterBattleResponse, res.nextActHero);
            if (res.leaderSpecified)
            {
                GameEntry.Event.Fire(EventId.EnterTeamBattleMember, new CommonEventArgs((int)EventId.EnterTeamBattleMember, res.leader));
            }
        }
    }
}
