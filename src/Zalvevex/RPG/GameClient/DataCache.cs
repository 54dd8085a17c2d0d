using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Other players' data by user id, for the rows and tips that show another player.
    /// </summary>
    public class DataCache : IDataContainer
    {
        private readonly Dictionary<string, UserData> m_Users = new Dictionary<string, UserData>();

        public DataCache()
        {
        }

        /// <summary>
        /// Null when the user is not cached yet; callers then wait for GetPlayerInfosResponse.
        /// </summary>
        public UserData GetUserDataById(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }
            UserData userData;
            if (m_Users.TryGetValue(userId, out userData))
            {
                return userData;
            }
            return null;
        }

        /// <summary>
        /// Keeps another player's data under their user id, in place of what was kept before.
        /// </summary>
        public void UpdateUserData(PBPlayerInfo data)
        {
            UserData userData = new UserData();
            userData.Update(data);
            m_Users[data.UserId] = userData;
        }
    }
}
