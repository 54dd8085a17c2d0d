using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// What a player without an alliance sees: the alliances found and the invitations received.
    /// Both are emptied once the player joins or creates an alliance.
    /// </summary>
    public class AllianceSearchData : IDataContainer
    {
        public AllianceSearchData()
        {
            Alliances = new List<PBAllianceInfo>();
            InvitorMessages = new List<PBAllianceMessage>();
        }

        /// <summary>
        /// 联盟列表 (search results)
        /// </summary>
        public List<PBAllianceInfo> Alliances { get; private set; }

        /// <summary>
        /// 邀请信息
        /// </summary>
        public List<PBAllianceMessage> InvitorMessages { get; private set; }

        /// <summary>
        /// New search results replace the old ones; the invitations are kept.
        /// </summary>
        public void Update(List<PBAllianceInfo> list)
        {
            Alliances.Clear();
            Alliances.AddRange(list);
        }

        /// <summary>
        /// New invitations replace the old ones; the search results are kept.
        /// </summary>
        public void Update(List<PBAllianceMessage> invitees)
        {
            InvitorMessages.Clear();
            InvitorMessages.AddRange(invitees);
        }

        public void Clear()
        {
            Alliances.Clear();
            InvitorMessages.Clear();
        }
    }
}
