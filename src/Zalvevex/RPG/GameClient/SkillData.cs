/*
 * Turns server skill records into SkillData objects for a hero's skill list. UpdateSkillList
 * empties the caller's list, builds one fresh SkillData per PBSkillInfo through the private
 * Update, then sorts the result with SortTools.SortHeroSkill.
 */
using System;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class SkillData : IDataContainer
    {
        public SkillData()
        {
        }

        public string Id { get; private set; }

        public int Tid { get; set; }

        public int CD { get; private set; }

        public int Level { get; private set; }

        public int Order { get; private set; }

        /// <summary>
        /// Id and CD are always copied; Order, Tid and Level only when flagged, so on a freshly
        /// built instance an unflagged field stays at 0.
        /// </summary>
        private void Update(PBSkillInfo data)
        {
            Id = data.Id;
            CD = data.CD;
            if (data.orderSpecified)
                Order = data.order;
            if (data.TidSpecified)
                Tid = data.Tid;
            if (data.LevelSpecified)
                Level = data.Level;
        }

        /// <summary>
        /// 刷新英雄技能列表，创建SkillData
        /// </summary>
        /// <param name="Skills"></param>
        /// <param name="newSkills"></param>
        public static void UpdateSkillList(List<SkillData> Skills, List<PBSkillInfo> newSkills)
        {
            Skills.Clear();
            for (var i = 0; i < newSkills.Count; ++i)
            {
                SkillData data = new SkillData();
                data.Update(newSkills[i]);
                Skills.Add(data);
            }

            Skills.Sort(SortTools.SortHeroSkill);
        }
    }
}
