namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// What the equipment tips (EquipUpgradeTips) show: the equipment by id, and up to two buttons
    /// with their calls.
    /// </summary>
    public class EquipMessageData
    {
        public delegate void EquipTipsCallBack(string equipId, HeroData heroData);

        /// <summary>
        /// The equipment's id.
        /// </summary>
        public string Message;

        /// <summary>
        /// The hero the buttons act for (wearing or taking off), or null.
        /// </summary>
        public HeroData HeroData;

        /// <summary>
        /// How many buttons show: 0, 1 (the right one) or 2.
        /// </summary>
        public int BtnCount;

        public EquipTipsCallBack LeftButtonCallBack;

        public EquipTipsCallBack RightButtonCallBack;
    }
}
