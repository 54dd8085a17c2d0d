namespace GameEnum
{
    /// <summary>
    /// The kinds of team dungeon chapters that TeamChapterForm lists: awaken chapters (ids in
    /// para2 of System row 1), rune chapters (para3) and hard chapters (para1). Only awaken and
    /// rune chapters can also be played alone.
    /// </summary>
    public enum TeamChapterType
    {
        AwakenChapter = 1,
        RuneChapter = 2,
        HardChapter = 3,
    }
}
