namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The data sheets, by the names that ModelManager reads them under (ToString()).
    /// </summary>
    public static class ElementTable
    {
        public enum EElement
        {
            Lead,
        }
    }
}
