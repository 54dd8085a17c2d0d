namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One user in a friend list, a friend request or an invite list.
    /// </summary>
    public class FriendData : IDataContainer
    {
        public FriendData()
        {
            Id = string.Empty;
            Name = string.Empty;
            Country = string.Empty;
            ApplyInfo = string.Empty;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public int Level { get; private set; }

        /// <summary>
        /// Avatar model id; 0 or less means unset, and the rows show model 1.
        /// </summary>
        public int Mod { get; private set; }

        public string Country { get; private set; }

        /// <summary>
        /// The message sent with a friend request.
        /// </summary>
        public string ApplyInfo { get; private set; }

        public bool IsFriend { get; private set; }

        public bool Online { get; private set; }

        /// <summary>
        /// Server time of the last login, shown as time elapsed while the user is offline.
        /// </summary>
        public long LoginDate { get; private set; }

        /// <summary>
        /// Takes every field of the message; a field it leaves out reads as empty, 0 or false.
        /// </summary>
        public void Update(PBFriendInfo data)
        {
            Id = data.id;
            Name = data.name;
            Level = data.level;
            Mod = data.modId;
            Country = data.country;
            ApplyInfo = data.applyInfo;
            IsFriend = data.isFriend;
            Online = data.online;
            LoginDate = data.loginDate;
        }
    }
}
