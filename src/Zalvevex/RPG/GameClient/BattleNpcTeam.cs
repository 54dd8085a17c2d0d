/*
 * Builds an AI team from server data: each hero becomes a card that points back to this team and
 * is stored by position in both battleCards and startingBattleCards, where a duplicate position
 * throws. Crystal lives on each card rather than in a team pool: reads and adds go to the given
 * card, and a null card gives 0 or is ignored. Each action start gives the acting card 1 crystal.
 */
namespace Zalvevex.RPG.GameClient
{
    public class BattleNpcTeam : BattleTeam
    {
        public BattleNpcTeam(PBBattleTeam team)
        {
            this.id = team.id;
            this.crystal = team.crystal;
            this.engergy = team.crystalProgress;
            foreach (PBBattleHero pbCard in team.heroes)
            {
                BattleCard card = BattleCard.create(pbCard);
                card.setTeam(this);
                this.battleCards.Add(card.getPos(), card);
                this.startingBattleCards.Add(card.getPos(), card);
            }
        }

        /// <summary>
        /// Does nothing, because the crystal each card holds comes from server data.
        /// </summary>
        public override void initCrystal()
        {
        }

        public override int getCrystal(BattleCard card)
        {
            if (card == null)
                return 0;

            return card.getCrystal();
        }

        public override void addCrystal(BattleCard card, int crystal)
        {
            if (card != null)
            {
                card.addCrystal(crystal);
            }
        }

        /// <summary>
        /// Always returns 0, because this team gains crystal per card at action start instead.
        /// </summary>
        protected override int resumeCrystal()
        {
            return 0;
        }

        public override void battleActionStart(BattleCard card)
        {
            addCrystal(card, 1);
        }
    }
}
