namespace Zalvevex.RPG.GameClient.Behavior
{
    /// <summary>
    /// Equal is 0, so a check left unset compares for equality.
    /// </summary>
    public enum CheckHpType
    {
        Equal        = 0, // 等于
        Less         = 1, // 小于
        LessEqual    = 2, // 小于等于
        Greater      = 3, // 大于
        GreaterEqual = 4, // 大于等于
    }
}
