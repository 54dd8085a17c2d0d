/*
 * Selects whether a health check uses raw points or a percentage.
 */
namespace Zalvevex.RPG.GameClient.Behavior
{
    public enum CheckValueType
    {
        HpInt  = 0, // 血量
        HpRate = 1, // 百分比
    }
}
