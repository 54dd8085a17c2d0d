namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's leader card (主将) and its pet.
    /// </summary>
    public class LeaderData : IDataContainer
    {
        public LeaderData()
        {
        }

        public string Id { get; private set; }

        /// <summary>
        /// Leader table id, the key of the "Lead" model.
        /// </summary>
        public int Tid { get; private set; }

        /// <summary>
        /// Skin id, the key of the "Mod" model.
        /// </summary>
        public int SkinId { get; private set; }

        public int Level { get; private set; }

        public int Exp { get; private set; }

        /// <summary>
        /// The leader's pet, from the leader's card; null when the card carries none.
        /// </summary>
        public PBPetInfo Pet { get; private set; }

        public void Update(PBHeroInfo data)
        {
            Id = data.Id;
            Tid = data.Tid;
            SkinId = data.SkinId;
            Level = data.Level;
            Exp = data.Exp;
            Pet = data.Pet;
        }

        public void UpdatePetData(PBPetInfo data)
        {
            Pet = data;
        }
    }
}
