namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The pet picker, whose portrait list (PetPortraitScrollViewItem) shows one PetData a row.
    /// </summary>
    public class UIPetChange
    {
        /// <summary>
        /// One pet of the "PetMod" sheet, whether the player has it yet, and the player's pet of
        /// it (null when the player has none).
        /// </summary>
        public class PetData
        {
            public PetModel model;

            public bool isLock;

            public PBPetInfo data;
        }
    }
}
