/*
 * Says whether an effect applies to the target or to self.
 */
namespace Zalvevex.RPG.GameClient.Behavior
{
    public enum EffectSide
    {
        Target          = 0, // 目标
        Self            = 1, // 自己
    }
}
