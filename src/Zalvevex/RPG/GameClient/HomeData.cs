using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's homestead: the castle with its taxes (building type 1), the quest building's
    /// level (building type 2) and its quests. Every level is 0, meaning locked, until the server
    /// sends the buildings.
    /// </summary>
    public class HomeData : IDataContainer
    {
        public HomeData()
        {
            HomeCastles = new HomeCastle();
            HomeQuestBuildingLevel = 0;
            HomeQuests = new List<HomeQuest>();
        }

        /// <summary>
        /// The castle: its level, the three taxes and the users already traded with.
        /// </summary>
        public HomeCastle HomeCastles { get; private set; }

        /// <summary>
        /// Level of the quest building (the assembly); below 1 it is still locked.
        /// </summary>
        public int HomeQuestBuildingLevel { get; private set; }

        /// <summary>
        /// The quest building's quests; any New one, or any started one that is done, lights the
        /// homestead red dot.
        /// </summary>
        public List<HomeQuest> HomeQuests { get; private set; }

        /// <summary>
        /// The castle as SCCastle gives it.
        /// </summary>
        public void Update(SCCastle data)
        {
            HomeCastles.Update(data);
        }

        /// <summary>
        /// The quest building's level as SCAssembly gives it. Its requests carry no fields yet, so
        /// HomeQuests is left as it is.
        /// </summary>
        public void Update(SCAssembly data)
        {
            HomeQuestBuildingLevel = data.level;
        }

        /// <summary>
        /// The castle of the homestead. A tax kind can be collected once its time has passed and
        /// its count is below the hometax row of the castle's level.
        /// </summary>
        public class HomeCastle : IDataContainer
        {
            public HomeCastle()
            {
                UserList = new List<string>();
            }

            /// <summary>
            /// The castle's level, also the id of its hometax row; below 1 the castle is locked.
            /// </summary>
            public int Level { get; private set; }

            /// <summary>
            /// How many times the basic tax has been collected.
            /// </summary>
            public int baseCount { get; private set; }

            /// <summary>
            /// How many times the luxury tax has been collected.
            /// </summary>
            public int luxuriesCount { get; private set; }

            /// <summary>
            /// How many trades have been made.
            /// </summary>
            public int tradeCount { get; private set; }

            /// <summary>
            /// When the basic tax can next be collected, on the clock of
            /// TimeData.currentGlobalTime (milliseconds).
            /// </summary>
            public long baseTime { get; private set; }

            /// <summary>
            /// When the luxury tax can next be collected; SCCastle's luxuriesTime.
            /// </summary>
            public long luxuriesTim { get; private set; }

            /// <summary>
            /// When the next trade can be made.
            /// </summary>
            public long tradeTime { get; private set; }

            /// <summary>
            /// Ids of the users already traded with; the trading list leaves them out.
            /// </summary>
            public List<string> UserList { get; private set; }

            /// <summary>
            /// The level is always taken; a count or time is taken only when the reply carries
            /// it, so an absent one keeps its old value. The traded users are always replaced,
            /// since an empty list cannot be told from an absent one.
            /// </summary>
            public void Update(SCCastle data)
            {
                Level = data.level;
                if (data.baseSpecified)
                {
                    baseCount = data.@base;
                }
                if (data.luxuriesSpecified)
                {
                    luxuriesCount = data.luxuries;
                }
                if (data.tradeSpecified)
                {
                    tradeCount = data.trade;
                }
                if (data.baseTimeSpecified)
                {
                    baseTime = data.baseTime;
                }
                if (data.luxuriesTimeSpecified)
                {
                    luxuriesTim = data.luxuriesTime;
                }
                if (data.tradeTimeSpecified)
                {
                    tradeTime = data.tradeTime;
                }
                UserList.Clear();
                UserList.AddRange(data.tradeFriends);
            }
        }

        /// <summary>
        /// One user the player can trade with, a friend or an alliance member, as a row of the
        /// trading list shows it.
        /// </summary>
        public class HomeTradingData
        {
            public string userId { get; set; }

            public string name { get; set; }

            public int Level { get; set; }

            /// <summary>
            /// The user's avatar model.
            /// </summary>
            public int modId { get; set; }

            /// <summary>
            /// The user's country flag; null for an alliance member, whose data has none.
            /// </summary>
            public string Country { get; set; }
        }
    }
}
