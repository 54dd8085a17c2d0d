/*
 * Picks targets by highest or lowest health, in points or percent; None is the default.
 */
namespace Zalvevex.RPG.GameClient.Behavior
{
    public enum PriorityHpTarget
    {
        None            = 0,  // 无打击
        MaxHp           = 1,  // 最多生命
        MinHp           = 2,  // 最少生命
        MaxHpRate       = 3,  // 最高百分比
        MinHpRate       = 4,  // 最低百分比
    }
}
