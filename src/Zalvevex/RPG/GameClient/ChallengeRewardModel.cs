/*
 * Holds one challenge reward row and turns its Show text into a map from item ID to count.
 * initModel fills the ID, Type, Stage, Loot and Pos as ints and Show as a string, so it must run
 * before Rewards is called.
 */
using System.Collections.Generic;
using System;

namespace Zalvevex.RPG.GameClient
{

    public class ChallengeRewardModel : BaseModel
    {
        /**
        * 数据转换过滤器
         * @param data
        */
        public override void initModel(string[] data)
        {
            base.initModel(data);
            int i = 1;

            m_Id = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Stage = int.Parse(data[i++]);
            Loot = int.Parse(data[i++]);
            Show = data[i++];
            Pos = int.Parse(data[i++]);
        }

        public int Type { get; private set; }
        public int Stage { get; private set; }
        public int Loot { get; private set; }
        public String Show { get; private set; }
        public int Pos { get; private set; }
        /// <summary>
        /// Show is split on '|' into entries and each entry on ';' into an ID and a count, so
        /// "1001;5|1002;3" gives {1001: 5, 1002: 3}. A repeated ID keeps its last count, and an
        /// empty Show or an entry with no ';' throws.
        /// </summary>
        public Dictionary<int, int> Rewards()
        {
            string[] entries = Show.Split('|');
            Dictionary<int, int> rewards = new Dictionary<int, int>();
            for (int i = 0; i < entries.Length; i++)
            {
                string[] fields = entries[i].Split(';');
                int itemId = int.Parse(fields[0]);
                int itemCount = int.Parse(fields[1]);
                rewards[itemId] = itemCount;
            }
            return rewards;
        }

    }
}
