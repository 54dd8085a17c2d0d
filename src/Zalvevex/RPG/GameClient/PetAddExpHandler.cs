namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "pet.add.exp": the leader's pet takes its new level and exp, the equipment fed
    /// is removed, then PetUpgradeResponse is raised.
    /// </summary>
    public class PetAddExpHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCPetAddExp t = Deserialize<SCPetAddExp>(data);
            GameEntry.Data.User.UpdateLeaderPetInfo(t.pet);
            GameEntry.Data.User.RemoveEquip(t.equips);
            GameEntry.Event.Fire(EventId.PetUpgradeResponse, new CommonEventArgs((int)EventId.PetUpgradeResponse, t.pet));
        }
    }
}
