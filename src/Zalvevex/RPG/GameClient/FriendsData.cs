using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's friend list and the friend requests waiting for an answer.
    /// </summary>
    public class FriendsData : IDataContainer
    {
        public FriendsData()
        {
            UserFriends = new List<FriendData>();
            ApplyFriends = new List<FriendData>();
        }

        /// <summary>
        /// 好友列表
        /// </summary>
        public List<FriendData> UserFriends { get; private set; }

        /// <summary>
        /// 好友申请列表; any entry here lights the friend red dot on the main screen.
        /// </summary>
        public List<FriendData> ApplyFriends { get; private set; }

        /// <summary>
        /// Looks in the friends first, then in the requests, so a result may be a non-friend:
        /// callers check IsFriend. Null when the id is in neither list.
        /// </summary>
        public FriendData GetFriendDataById(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }
            for (int i = 0; i < UserFriends.Count; i++)
            {
                if (UserFriends[i].Id == userId)
                {
                    return UserFriends[i];
                }
            }
            for (int i = 0; i < ApplyFriends.Count; i++)
            {
                if (ApplyFriends[i].Id == userId)
                {
                    return ApplyFriends[i];
                }
            }
            return null;
        }
    }
}
