/*
 * Holds freely settable details of one character to show in battle: identity, skin, camp,
 * positions, max HP, skills and ownership. Beyond starting with an empty skill list, it has no
 * behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ShowBattleCharacterData
    {
        public ShowBattleCharacterData()
        {
            Skills = new List<SkillData>();
        }

        /// <summary>
        /// This slot is untyped, so readers must cast it back to the type the writer stored.
        /// </summary>
        public object dataTabel { get; set; }

        /// <summary>
        /// GameEnum.CharacterType的枚举类型
        /// </summary>
        public GameEnum.CharacterType Type { get; set; }

        /// <summary>
        /// 战斗内ID
        /// </summary>
        public int Id { get; set; }

        public int Tid { get; set; }

        public int SkinId { get; set; }

        public Vector3 Position { get; set; }

        public int Camp { get; set; }

        public int MaxHp { get; set; }

        public Vector3 TargetPosition { get; set; }

        public List<SkillData> Skills { get; set; }

        public bool IsAuto { get; set; }

        public string Owner { get; set; }

        public string AiPlayer { get; set; }

        public PBPetInfo PetInfo { get; set; }
    }
}
