namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The Actions column of the "task" sheet: what the player does to advance a task. Numbering
    /// starts at 1, so default(eTaskActionType) matches no action. CHOOSE, OPEN_FUNC and CONFIRM
    /// are choice-style and have the fixed target eTaskProgress.CHOOSE; QUEST and CHALLEGE_CAMP
    /// read their target from para2, CHALLEGE_MONSTER counts the ';'-separated entries of para1,
    /// and the others read it from para1.
    /// </summary>
    public enum eTaskActionType {
        CHOOSE = 1,
        QUEST = 2,
        SHOP = 3,
        CHALLEGE_CAMP = 4,
        CHALLEGE_MONSTER = 5,
        OPEN_FUNC = 6,
        GOLDEN_SHOP = 7,
        EQUIP_STRENG = 8,
        ACUPOINTS = 9,
        CONFIRM = 10,
        JADEMILL = 11,
        RISERECORD = 12,
        INSERTGEM = 13,
        CATE = 14,
        ARENA = 15,
        SPACE = 16,
        RIDEUP = 17,
        MTASTAR = 18,
    }
}
