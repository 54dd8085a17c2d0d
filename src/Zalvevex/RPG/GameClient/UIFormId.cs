namespace Zalvevex.RPG.GameClient
{
    public enum UIFormId
    {
        /// <summary>
        /// Undefined equals default(UIFormId), so an unset form id reads as Undefined.
        /// </summary>
        Undefined = 0,
    }
}
