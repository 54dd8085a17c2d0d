namespace Zalvevex.RPG.GameClient
{
    public enum UIFormId
    {
        /// <summary>
        /// Undefined equals default(UIFormId), so an unset form id reads as Undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The chat window (ChatController); function 1001 gates it.
        /// </summary>
        ChatForm = 1001,

        /// <summary>
        /// The summon screen (GashaponForm); function 1005 gates it.
        /// </summary>
        GashaponForm = 1005,

        /// <summary>
        /// The payment shop, "UI_Shop/UI_shop.prefab" in group "Window".
        /// </summary>
        GameShop = 1011,

        /// <summary>
        /// The daily notice (GameNotice); function 1025 gates it.
        /// </summary>
        GameNotice = 1025,

        Alliance_Main_Form = 2001,
        Alliance_Join_Form = 2002,

        /// <summary>
        /// An alliance member's details, closed after a kick or a job change.
        /// </summary>
        Alliance_Detail_Form = 2003,

        AllianceCreateNew_Form = 2004,
        AllianceEditName_Form = 2005,
        AllianceEditMessage_Form = 2006,
        AllianceMemberRecruit_Form = 2007,
        AllianceRequestJoin_Form = 2008,
        GameGradingForm = 2009,
        InviteFriendForm = 2010,

        /// <summary>
        /// The team lobby; also the atlas id of its hero heads and cards.
        /// </summary>
        OrganizeTeamForm = 2011,

        /// <summary>
        /// A chapter's stages, opened from the world map with the chapter id.
        /// </summary>
        UIChapter = 2012,

        UIAutoChallenge = 2013,

        /// <summary>
        /// The chapter-cleared screen; its userData is the System.Action run when it ends.
        /// </summary>
        UIChapterComplete = 2014,
    }
}
