namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The orders that the game's lists are sorted in, as comparisons for List.Sort.
    /// </summary>
    public static class SortTools
    {
        /// <summary>
        /// Heroes by level, the highest first.
        /// </summary>
        public static int CompareHeroDataByLevel(HeroData a, HeroData b)
        {
            return b.Level.CompareTo(a.Level);
        }

        /// <summary>
        /// Equipment by level, the highest first, then by stars, the most first.
        /// </summary>
        public static int CompareEquipDataByLevelDesc(EquipData a, EquipData b)
        {
            return a.Level != b.Level ? b.Level.CompareTo(a.Level) : b.Star.CompareTo(a.Star);
        }

        /// <summary>
        /// Equipment by level, the lowest first, then by stars, the fewest first.
        /// </summary>
        public static int CompareEquipDataByLevelAsc(EquipData a, EquipData b)
        {
            return a.Level != b.Level ? a.Level.CompareTo(b.Level) : a.Star.CompareTo(b.Star);
        }

        /// <summary>
        /// Equipment by stars, the most first, then by level, the highest first.
        /// </summary>
        public static int CompareEquipDataByStarDesc(EquipData a, EquipData b)
        {
            return a.Star != b.Star ? b.Star.CompareTo(a.Star) : b.Level.CompareTo(a.Level);
        }

        /// <summary>
        /// Equipment by stars, the fewest first, then by level, the lowest first.
        /// </summary>
        public static int CompareEquipDataByStarAsc(EquipData a, EquipData b)
        {
            return a.Star != b.Star ? a.Star.CompareTo(b.Star) : a.Level.CompareTo(b.Level);
        }

        /// <summary>
        /// Equipment by slot (its "Equipment" row's Parts, 1 to 6), then by level, the highest
        /// first.
        /// </summary>
        public static int CompareEquipDataByPosition(EquipData a, EquipData b)
        {
            int parts = a.getEquipModel().Parts.CompareTo(b.getEquipModel().Parts);
            return parts != 0 ? parts : CompareEquipDataByLevelDesc(a, b);
        }

        /// <summary>
        /// Equipment by type (its "Equipment" row's Group, the set it belongs to), then by level,
        /// the highest first.
        /// </summary>
        public static int CompareEquipDataByType(EquipData a, EquipData b)
        {
            int group = a.getEquipModel().Group.CompareTo(b.getEquipModel().Group);
            return group != 0 ? group : CompareEquipDataByLevelDesc(a, b);
        }
    
        /// <summary>
        /// A hero's skills by slot order, the plain attack (order 1) first.
        /// </summary>
        public static int SortHeroSkill(SkillData a, SkillData b)
        {
            return a.Order.CompareTo(b.Order);
        }
    }
}
