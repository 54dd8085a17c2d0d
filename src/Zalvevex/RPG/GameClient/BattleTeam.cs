using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One side of a battle worked out on this client: its cards by position and its crystal.
    /// How crystal is kept and gained differs between a player's team and an NPC team.
    /// </summary>
    public abstract class BattleTeam
    {
        /// <summary>
        /// The moment a buff's round is counted: at the end of an action.
        /// </summary>
        private const int ROUND_WHEN_ACTION_END = 2;

        protected string id;

        protected int crystal;

        /// <summary>
        /// Actions counted towards the next crystal resume.
        /// </summary>
        protected int engergy;

        protected int crystalResumeTimes;

        protected IDictionary<int, BattleCard> battleCards = new Dictionary<int, BattleCard>();

        /// <summary>
        /// The cards the team began the battle with, kept when a card leaves battleCards.
        /// </summary>
        protected IDictionary<int, BattleCard> startingBattleCards = new Dictionary<int, BattleCard>();

        public virtual void initCrystal()
        {
        }

        public virtual int getCrystal(BattleCard card)
        {
            return crystal;
        }

        public virtual void addCrystal(BattleCard card, int crystal)
        {
            this.crystal += crystal;
        }

        /// <summary>
        /// Gives the crystal the team has earned back, and returns how much.
        /// </summary>
        protected virtual int resumeCrystal()
        {
            return 0;
        }

        public virtual void battleActionStart(BattleCard card)
        {
        }

        /// <summary>
        /// At the end of card's action its skills cool down by a round, and the team's buffs that
        /// count their rounds at the end of that action lose one.
        /// </summary>
        public virtual void battleActionEnd(BattleCard card)
        {
            card.decSkillsCD();
            foreach (BattleCard battleCard in battleCards.Values)
            {
                battleCard.decBuffRound(card, ROUND_WHEN_ACTION_END);
            }
        }
    }
}
