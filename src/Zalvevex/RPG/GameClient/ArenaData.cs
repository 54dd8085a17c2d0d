using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's arena: the rivals in slot order and the player's arena state, replaced in full
    /// on each list reply.
    /// </summary>
    public class ArenaData : IDataContainer
    {
        public ArenaData()
        {
            ArenaItems = new List<ArenaDataItem>();
        }

        public List<ArenaDataItem> ArenaItems { get; private set; }

        /// <summary>
        /// Arena attempts left.
        /// </summary>
        public int PvpPower { get; private set; }

        /// <summary>
        /// When the rivals may next be refreshed, in milliseconds on the clock of
        /// TimeData.currentGlobalTime; 0 until the first list arrives.
        /// </summary>
        public long Timestamp { get; private set; }

        public int Medal { get; private set; }

        public int Rank { get; private set; }

        public void Update(SCArenaList data)
        {
            PvpPower = data.pvpPower;
            Timestamp = data.timestamp;
            Medal = data.medal;
            Rank = data.rank;

            // New rows are made for every reply, so a row held from an older list no longer
            // receives the view-player update.
            ArenaItems.Clear();
            for (int i = 0; i < data.items.Count; i++)
            {
                ArenaDataItem item = new ArenaDataItem();
                item.Update(data.items[i]);
                ArenaItems.Add(item);
            }
        }

        /// <summary>
        /// Fills the leader and heroes of the listed rival whose Id equals data.id, in place, so a
        /// row already handed to the screen sees them. A reply for a rival not in the list, or
        /// without leaderHeroes, changes nothing.
        /// </summary>
        public void Update(SCArenaViewPlayer data)
        {
            if (data.leaderHeroes == null)
            {
                return;
            }
            ArenaDataItem item = ArenaItems.Find(l => l.Id == data.id);
            if (item != null)
            {
                item.Update(data.leaderHeroes);
            }
        }
    }

    /// <summary>
    /// One arena rival. Leader stays null and Heros empty until the rival is viewed.
    /// </summary>
    public class ArenaDataItem : IDataContainer
    {
        public ArenaDataItem()
        {
            Heros = new List<HeroData>();
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Country { get; private set; }

        public int Level { get; private set; }

        /// <summary>
        /// Avatar model id, the key of the "headshow" model.
        /// </summary>
        public int ModId { get; private set; }

        /// <summary>
        /// The rival's slot, used in the "PVP|1|" fight key.
        /// </summary>
        public int Pos { get; private set; }

        /// <summary>
        /// Extra medals for beating this rival.
        /// </summary>
        public int ExtrMedal { get; private set; }

        public bool Win { get; private set; }

        public bool Lose { get; private set; }

        public LeaderData Leader { get; private set; }

        public List<HeroData> Heros { get; private set; }

        public void Update(PBArenaItem data)
        {
            Id = data.id;
            Name = data.name;
            Country = data.country;
            Level = data.level;
            ModId = data.modId;
            Pos = data.pos;
            ExtrMedal = data.extrMedal;
            Win = data.win;
            Lose = data.lose;
        }

        /// <summary>
        /// Heros is replaced by the message's heroes; a message without a leader leaves Leader null.
        /// </summary>
        public void Update(PBLeaderHeroes data)
        {
            Heros.Clear();
            for (int i = 0; i < data.heroes.Count; i++)
            {
                HeroData hero = new HeroData();
                hero.Update(data.heroes[i]);
                Heros.Add(hero);
            }
            if (data.leader == null)
            {
                Leader = null;
                return;
            }
            LeaderData leader = new LeaderData();
            leader.Update(data.leader);
            Leader = leader;
        }
    }
}
