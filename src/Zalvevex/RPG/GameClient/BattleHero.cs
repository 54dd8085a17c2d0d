using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One fighter as the server last reported it: slot, table id, hit points, crystal, skills and
    /// buffs. Own fighters are shown as entity Pos, opposing ones as entity Pos + 10.
    /// </summary>
    public class BattleHero : IDataContainer
    {
        public BattleHero()
        {
            Skills = new List<SkillData>();
            Buffs = new List<ShowBuffData>();
        }

        public string Id { get; private set; }

        /// <summary>
        /// The key of the "Monster" model for a monster, of the "Hero" model for a hero.
        /// </summary>
        public int Tid { get; private set; }

        /// <summary>
        /// Slot 1 to 6 on its side.
        /// </summary>
        public int Pos { get; private set; }

        /// <summary>
        /// GameEnum.CharacterType as a number.
        /// </summary>
        public int Type { get; private set; }

        public int Hp { get; private set; }

        public int MaxHp { get; private set; }

        public int Crystal { get; private set; }

        public int ActProgress { get; private set; }

        public string Owner { get; private set; }

        /// <summary>
        /// The user whose client runs this fighter's turns.
        /// </summary>
        public string AiPlayer { get; private set; }

        public int SkinId { get; private set; }

        public PBPetInfo PetInfo { get; private set; }

        public List<SkillData> Skills { get; private set; }

        public List<ShowBuffData> Buffs { get; private set; }

        /// <summary>
        /// Skills and buffs are rebuilt from the message, so ones it leaves out are dropped.
        /// </summary>
        public void Update(PBBattleHero data)
        {
            Id = data.id;
            Tid = data.Tid;
            Pos = data.Pos;
            Type = data.Type;
            Hp = data.Hp;
            MaxHp = data.maxHp;
            Crystal = data.Crystal;
            ActProgress = data.ActProgress;
            Owner = data.owner;
            AiPlayer = data.aiPlayer;
            SkinId = data.skinId;
            PetInfo = data.pet;
            SkillData.UpdateSkillList(Skills, data.Skills);
            Buffs.Clear();
            for (int i = 0; i < data.Buffs.Count; i++)
            {
                ShowBuffData buff = new ShowBuffData();
                buff.Update(data.Buffs[i]);
                Buffs.Add(buff);
            }
        }

        /// <summary>
        /// Rebuilds heros from the message's list, in its order.
        /// </summary>
        public static void UpdateHeroList(List<BattleHero> heros, List<PBBattleHero> data)
        {
            heros.Clear();
            for (int i = 0; i < data.Count; i++)
            {
                BattleHero hero = new BattleHero();
                hero.Update(data[i]);
                heros.Add(hero);
            }
        }
    }
}
