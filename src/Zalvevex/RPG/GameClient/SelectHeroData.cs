namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One row of a hero picking list: the hero and its marks in that list.
    /// </summary>
    public class SelectHeroData
    {
        /// <summary>
        /// heroInfo may be null for an empty slot (a friend list row with no hero), which is then
        /// not effective.
        /// </summary>
        public SelectHeroData(HeroData heroInfo)
        {
            this.heroInfo = heroInfo;
            isEffective = heroInfo != null;
        }

        public HeroData heroInfo;

        /// <summary>
        /// Whether the hero is picked in this list (in the team, or in battle).
        /// </summary>
        public bool isSelected;

        /// <summary>
        /// Whether the row holds a hero; a row that does not shows a blank card.
        /// </summary>
        public bool isEffective;

        /// <summary>
        /// Whether the hero gets the recommend mark.
        /// </summary>
        public bool isRecommended;
    }
}
