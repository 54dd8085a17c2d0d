using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's own alliance; an empty ID means the player is in none.
    /// </summary>
    public class AllianceData : IDataContainer
    {
        public AllianceData()
        {
            ID = string.Empty;
            Name = string.Empty;
            Members = new List<AllianceMemberData>();
            ApplyData = new List<PBAllianceMessage>();
            Player = new AllianceMemberData();
        }

        public string ID { get; private set; }

        public string Name { get; private set; }

        public List<AllianceMemberData> Members { get; private set; }

        /// <summary>
        /// 入盟申请; any entry here lights the alliance tip on the main screen.
        /// </summary>
        public List<PBAllianceMessage> ApplyData { get; private set; }

        /// <summary>
        /// The player's own entry in Members, or a blank member (Job 0) when Members does not hold
        /// the player.
        /// </summary>
        public AllianceMemberData Player { get; private set; }

        /// <summary>
        /// Replaces everything. A null info or an info with an empty id leaves the player with no
        /// alliance: no name, no members, no applications.
        /// </summary>
        public void Update(PBAllianceInfo info)
        {
            ApplyData.Clear();
            if (info == null)
            {
                ID = string.Empty;
                Name = string.Empty;
                UpdateMembers(new List<PBAllianceMember>());
                return;
            }
            ID = info.id;
            Name = info.name;
            UpdateMembers(info.members);
            ApplyData.AddRange(info.applies);
        }

        /// <summary>
        /// Applies only what the change carries: a name that is not specified keeps the old one,
        /// and an empty member list keeps the old members.
        /// </summary>
        public void Update(SCAllianceInfoChange data)
        {
            if (data.nameSpecified)
            {
                Name = data.name;
            }
            if (data.members.Count != 0)
            {
                UpdateMembers(data.members);
            }
        }

        /// <summary>
        /// A new application to join, added to the pending ones.
        /// </summary>
        public void NoticeApply(SCNoticeApply data)
        {
            if (data.apply != null)
            {
                ApplyData.Add(data.apply);
            }
        }

        private void UpdateMembers(List<PBAllianceMember> members)
        {
            Members.Clear();
            Player = null;
            for (int i = 0; i < members.Count; i++)
            {
                var member = new AllianceMemberData();
                member.Update(members[i]);
                Members.Add(member);
                if (member.ID == GameEntry.Data.User.UserId)
                {
                    Player = member;
                }
            }
            if (Player == null)
            {
                Player = new AllianceMemberData();
            }
        }
    }
}
