namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's pets, pushed as "pet.list": they replace UserData.PetList, then
    /// PetListUpdateResponse is raised.
    /// </summary>
    public class PetListHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCPetList t = Deserialize<SCPetList>(data);
            GameEntry.Data.User.UpdatePetList(t);
            GameEntry.Event.Fire(EventId.PetListUpdateResponse, new CommonEventArgs((int)EventId.PetListUpdateResponse, t));
        }
    }
}
