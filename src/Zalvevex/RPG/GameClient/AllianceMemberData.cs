namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One member of the player's alliance.
    /// </summary>
    public class AllianceMemberData : IDataContainer
    {
        public AllianceMemberData()
        {
            ID = string.Empty;
            Name = string.Empty;
        }

        public string ID { get; private set; }

        public string Name { get; private set; }

        public int Level { get; private set; }

        public int ModID { get; private set; }

        /// <summary>
        /// The member's rank in the alliance, as the server numbers it (the SDK is given it as is).
        /// </summary>
        public int Job { get; private set; }

        public void Update(PBAllianceMember data)
        {
            ID = data.id;
            Name = data.name;
            Level = data.level;
            ModID = data.modId;
            Job = data.job;
        }
    }
}
