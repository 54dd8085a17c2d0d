namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One hero card of the player, of a friend or of a team member.
    /// </summary>
    public class HeroData : IDataContainer
    {
        public HeroData()
        {
        }

        public string Id { get; private set; }

        /// <summary>
        /// Hero table id, the key of the "Hero" model.
        /// </summary>
        public int Tid { get; private set; }

        public int Level { get; private set; }

        public int Star { get; private set; }

        /// <summary>
        /// Skin table id, the key of the "Skin" model.
        /// </summary>
        public int SkinId { get; private set; }

        /// <summary>
        /// 是否觉醒
        /// </summary>
        public bool Awake { get; private set; }

        /// <summary>
        /// 1-based position in a team.
        /// </summary>
        public int Pos { get; private set; }

        public bool IsFriend { get; private set; }

        public bool IsNPC { get; private set; }

        /// <summary>
        /// The owner's name for a friend hero, a localization key for an NPC hero.
        /// </summary>
        public string OwnerName { get; private set; }

        /// <summary>
        /// How many times a friend or NPC hero has been used.
        /// </summary>
        public int Times { get; private set; }

        public void Update(PBHeroInfo data)
        {
            Id = data.Id;
            Tid = data.Tid;
            Level = data.Level;
            Star = data.Star;
            SkinId = data.SkinId;
            Awake = data.Awake;
            Pos = data.Pos;
            IsFriend = data.IsFriend;
            IsNPC = data.IsNPC;
            OwnerName = data.OwnerName;
            Times = data.Times;
        }
    }
}
