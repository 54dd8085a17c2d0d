namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One piece of the player's equipment.
    /// </summary>
    public class EquipData : IDataContainer
    {
        public EquipData()
        {
        }

        public string Id { get; private set; }

        /// <summary>
        /// Equipment table id, the key of the "Equipment" model.
        /// </summary>
        public int Tid { get; private set; }

        /// <summary>
        /// The hero wearing it; "0" when it is not worn.
        /// </summary>
        public string HeroId { get; private set; }

        public int Level { get; private set; }

        public int Star { get; private set; }

        public void Update(PBEquipInfo data)
        {
            Id = data.id;
            Tid = data.tid;
            HeroId = data.heroId;
            Level = data.level;
            Star = data.star;
        }

        /// <summary>
        /// Null when the "Equipment" table has no row for Tid.
        /// </summary>
        public EquipmentModel getEquipModel()
        {
            return GameEntry.Model.getModel<EquipmentModel>("Equipment", Tid);
        }
    }
}
