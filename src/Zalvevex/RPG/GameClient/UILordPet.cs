namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The lord and pet screen (form 1066).
    /// </summary>
    public class UILordPet
    {
        /// <summary>
        /// The page the screen opens on.
        /// </summary>
        public enum PanelState
        {
            Pet,
        }
    }
}
