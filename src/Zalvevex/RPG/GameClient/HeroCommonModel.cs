/*
 * Fills one hero definition from a split CSV row, reading columns 1 to 27 in a fixed order and
 * never looking at column 0. The id, quality and awaken level become ints. Every stat, behaviour,
 * skin and skill cell stays as raw text, so callers parse those themselves. The four skill cells
 * are held privately and are reached only through getSkillId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class HeroCommonModel : BaseModel
    {
        /// <summary>
        /// Skill ids from columns 22 to 25. Only initModel sets them, and only getSkillId reads
        /// them.
        /// </summary>
        private string m_Skill1;
        private string m_Skill2;
        private string m_Skill3;
        private string m_Skill4;

        public HeroCommonModel()
        {


        }

        /// <summary>
        /// Reads data[1] to data[27], so the row needs at least 28 cells or an
        /// IndexOutOfRangeException is thrown; extra cells are ignored. The read order, not the
        /// order the properties are declared in, decides the columns: AwakeBehavior comes from
        /// column 15, before AwakeType (16) and SkillId (17). An empty or non-numeric id, quality
        /// or awaken cell makes int.Parse throw.
        /// </summary>
        public override void initModel(string[] data)
        {
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            this.Name = data[index++];
            this.Quality = int.Parse(data[index++]);
            this.Awaken = int.Parse(data[index++]);
            this.ATKint = data[index++];
            this.DEFint = data[index++];
            this.HPint = data[index++];
            this.SPD = data[index++];
            this.CRI = data[index++];
            this.CritDamage = data[index++];
            this.CritReduce = data[index++];
            this.Accuracy = data[index++];
            this.Resistance = data[index++];
            this.Behavior = data[index++];
            this.AwakeBehavior = data[index++];
            this.AwakeType = data[index++];
            this.SkillId = data[index++];


            this.SkinDefault = data[index++];
            this.SkinAwake = data[index++];
            this.SkinOther = data[index++];
            this.AwakeMaterial = data[index++];

            m_Skill1 = data[index++];
            m_Skill2 = data[index++];
            m_Skill3 = data[index++];
            m_Skill4 = data[index++];
            AIBehavior = data[index++];
            // The last column is read without advancing index, so nothing after column 27 is
            // consumed.
            Voice = data[index];

        }

        public string Name { get; private set; }

        public int Quality { get; private set; }

        public int Awaken { get; private set; }

        public string ATKint { get; private set; }

        public string DEFint { get; private set; }

        public string HPint { get; private set; }

        public string SPD { get; private set; }

        public string CRI { get; private set; }

        public string CritDamage { get; private set; }

        public string CritReduce { get; private set; }

        public string Accuracy { get; private set; }

        public string Resistance { get; private set; }

        public string Behavior { get; private set; }

        public string AwakeType { get; private set; }

        public string SkillId { get; private set; }

        public string AwakeBehavior { get; private set; }

        public string SkinDefault { get; private set; }

        public string SkinAwake { get; private set; }

        public string SkinOther { get; private set; }

        public string AwakeMaterial { get; private set; }

        /// <summary>
        /// Slots 1 to 4 return the matching skill id. Any other index, such as 0 or 5, falls back
        /// to slot 1 instead of failing.
        /// </summary>
        public string getSkillId(int index)
        {
            switch (index)
            {
                case 1:
                    return m_Skill1;
                case 2:
                    return m_Skill2;
                case 3:
                    return m_Skill3;
                case 4:
                    return m_Skill4;

            }
            return m_Skill1;
        }

        public string AIBehavior { get; private set; }

        public string Voice { get; private set; }
    }
}
