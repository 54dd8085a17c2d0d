/*
 * Applies a full PBBattleInfo message to BattleData, then fires AiChange with the constant payload
 * 1 after the update.
 */
using ProtoBuf;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class AiChangeHandler : BasePacketHandler
    {
        public AiChangeHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Log.Info("AI  ChangeHandler");
            var t = Deserialize<PBBattleInfo>(data);
            GameEntry.Data.BattleData.Update(t);
            GameEntry.Event.Fire(EventId.AiChange, new CommonEventArgs((int)EventId.AiChange, 1));
        }
    }

}
