/*
 * Says whether a skill aims at friends or enemies; Friend is the default.
 */
namespace Zalvevex.RPG.GameClient.Behavior
{
    public enum SkillTarget
    {
        Friend  = 0,
        Enemy   = 1,
    }
}
