using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The battle being prepared or fought: GameEntry.Data.BattleData.
    /// </summary>
    public class BattleData : IDataContainer
    {
        public BattleData()
        {
            SelfHeros = new List<BattleHero>();
            BattleHeros = new List<BattleHero>();
            OnPos = new List<int>();
        }

        /// <summary>
        /// The kind of battle (GameEnum.BATTLE).
        /// </summary>
        public int BattleType { get; set; }

        /// <summary>
        /// The chapter last chosen on the world map, or -1.
        /// </summary>
        public int LastChapterId { get; set; }

        /// <summary>
        /// This player's user id: fighters whose aiPlayer it is are run from this client.
        /// </summary>
        public string UserId
        {
            get
            {
                return GameEntry.Data.User.UserId;
            }
        }

        /// <summary>
        /// This side's fighters (entity id Pos) and their shared crystal pool.
        /// </summary>
        public List<BattleHero> SelfHeros { get; private set; }

        public int SelfCrystal { get; set; }

        /// <summary>
        /// The other side's fighters (entity id Pos + 10) and their crystal pool.
        /// </summary>
        public List<BattleHero> BattleHeros { get; private set; }

        public int oppoCrystal { get; set; }

        /// <summary>
        /// Entity ids of the slots taken in this battle.
        /// </summary>
        public List<int> OnPos { get; private set; }

        /// <summary>
        /// The battle worked out on this client, or null when the server works it out.
        /// </summary>
        public BattleLogic BattleRoom { get; set; }

        /// <summary>
        /// The user id of the leader of a team fight.
        /// </summary>
        public string TeamLeader { get; set; }

        /// <summary>
        /// The sides as the server reports them; a team left out of the message keeps its state.
        /// </summary>
        public void Update(PBBattleInfo data)
        {
            if (data.selfTeam != null)
            {
                SelfCrystal = data.selfTeam.crystal;
                BattleHero.UpdateHeroList(SelfHeros, data.selfTeam.heroes);
            }

            if (data.oppoTeam != null)
            {
                oppoCrystal = data.oppoTeam.crystal;
                BattleHero.UpdateHeroList(BattleHeros, data.oppoTeam.heroes);
            }

            if (data.leaderSpecified)
            {
                TeamLeader = data.leader;
            }
        }
    }
}
