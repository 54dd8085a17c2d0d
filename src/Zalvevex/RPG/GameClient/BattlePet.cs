/*
 * Holds a pet's id, tid, level and skills, built from server data and written back by toProtoBuf.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class BattlePet
    {
        private long id;
        private int tid;
        private int level;
        /// <summary>
        /// Keyed by skill tid, so a duplicate tid throws in the constructor.
        /// </summary>
        private IDictionary<int, BattleSkill> skills = new Dictionary<int, BattleSkill>();

        public BattlePet(long id, int tid, int level, List<PBSkillInfo> skills)
        {
            this.id = id;
            this.tid = tid;
            this.level = level;
            foreach (PBSkillInfo skill in skills)
            {
                // Skill ids arrive as text and are parsed with long.Parse, which throws on bad
                // input.
                this.skills.Add(skill.Tid,
                    new BattleSkill(long.Parse(skill.Id), skill.Tid, skill.Level, skill.order));
            }
        }

        public long getId()
        {
            return this.id;
        }

        public int getTid()
        {
            return this.tid;
        }

        public int getLevel()
        {
            return this.level;
        }

        public IDictionary<int, BattleSkill> getSkills()
        {
            // Returns the live dictionary, so any change a caller makes affects this pet.
            return this.skills;
        }

        public PBPetInfo toProtoBuf()
        {
            PBPetInfo proteoPet = new PBPetInfo();
            proteoPet.id = this.id.ToString();
            proteoPet.tid = this.tid;
            proteoPet.level = this.level;
            foreach (BattleSkill skill in skills.Values)
            {
                proteoPet.Skills.Add(skill.toProtoBuf());
            }
            return proteoPet;
        }
    }
}
