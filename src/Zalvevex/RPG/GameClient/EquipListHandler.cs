namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's equipment, pushed as "equip.list": each piece is added to or updated in
    /// UserData.Equips, then EquipListResponse is raised.
    /// </summary>
    public class EquipListHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCEquipList t = Deserialize<SCEquipList>(data);
            GameEntry.Data.User.UpdateEquips(t.equips);
            GameEntry.Event.Fire(EventId.EquipListResponse, new CommonEventArgs((int)EventId.EquipListResponse, t));
        }
    }
}
