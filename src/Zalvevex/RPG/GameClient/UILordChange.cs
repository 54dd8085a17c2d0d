namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The lord picker, whose portrait list (LordPortraitScrollViewItem) shows one LordData a row.
    /// </summary>
    public class UILordChange
    {
        /// <summary>
        /// One lord of the "Mod" sheet and whether the player has it yet.
        /// </summary>
        public class LordData
        {
            public ModModel model;

            public bool isLock;
        }
    }
}
