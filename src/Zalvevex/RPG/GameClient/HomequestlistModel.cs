/*
 * Parses one home quest entry from a CSV row and turns its packed cells into collections: a
 * ';'-separated list of recommended hero ids and two maps packed with '|' and ';'. These cells use
 * other separators because the loader splits whole rows on commas. The collections are created in
 * the constructor and initModel only adds to them, so initModel runs once per instance. A second
 * call would append to the list again and throw on the repeated dictionary keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class HomequestlistModel : BaseModel
    {
        public HomequestlistModel()
        {
            // Created here and not in initModel, because initModel only adds entries.
            RecommendHero = new List<int>();
            BasicShow = new Dictionary<int, int>();
            SuccessShow = new Dictionary<int, int>();
        }

        //@InheritDoc
        public override void initModel(string[] data)
        {
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            Level = int.Parse(data[index++]);
            Name = data[index++];
            Desc = data[index++];
            Icon = data[index++];
            HeroNum = int.Parse(data[index++]);
            // Column 7: "101;102;103" gives RecommendHero [101, 102, 103]. An empty cell splits
            // into one empty string, and int.Parse then throws.
            string[] HeroStr = data[index++].Split(';');
            for (int i = 0; i < HeroStr.Length; i++)
            {
                RecommendHero.Add(int.Parse(HeroStr[i]));
            }
            Time = int.Parse(data[index++]);
            BasicValue = int.Parse(data[index++]);
            // Column 10 holds id;value pairs separated by '|'. For example, "1;100|2;50" gives {1:
            // 100, 2: 50}. A pair without ';' throws IndexOutOfRangeException, parts after the
            // second are ignored, and a repeated key throws ArgumentException.
            string[] ShowStr = data[index++].Split('|');
            for(int i = 0;i < ShowStr.Length;i++)
            {
                string[] show = ShowStr[i].Split(';');
                BasicShow.Add(int.Parse(show[0]), int.Parse(show[1]));
            }
            // Column 11 uses the same pair format and rules as column 10.
            string[] ShowStr2 = data[index++].Split('|');
            for (int i = 0; i < ShowStr2.Length; i++)
            {
                string[] show = ShowStr2[i].Split(';');
                SuccessShow.Add(int.Parse(show[0]), int.Parse(show[1]));
            }
            // The reward cells (columns 12 to 14) are kept as raw text. The row needs at least 15
            // cells.
            BasicReward = data[index++];
            SuccessReward = data[index++];
            PerfectReward = data[index++];
        }

        public int Level { get; private set; }
        public string Name { get; private set; }
        public string Desc { get; private set; }
        public string Icon { get; private set; }
        public int HeroNum { get; private set; }
        public List<int> RecommendHero { get; private set; }
        public int Time { get; private set; }
        public int BasicValue { get; private set; }
        public Dictionary<int, int> BasicShow { get; private set; }
        public Dictionary<int, int> SuccessShow { get; private set; }
        public string BasicReward { get; private set; }
        public string SuccessReward { get; private set; }
        public string PerfectReward { get; private set; }

    }
}
