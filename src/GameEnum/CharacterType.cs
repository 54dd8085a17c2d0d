namespace GameEnum
{
    /// <summary>
    /// The kind of a character shown in battle, cast from the battle hero's Type; the numbers are
    /// BattleCard's CARD_TYPE_* ones.
    /// </summary>
    public enum CharacterType
    {
        MONSTER_TYPE = 3,
    }
}
