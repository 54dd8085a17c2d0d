namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The bag (form 1008).
    /// </summary>
    public class UIBag
    {
        /// <summary>
        /// The page the bag opens on.
        /// </summary>
        public enum PanelState
        {
            Equip,
        }
    }
}
