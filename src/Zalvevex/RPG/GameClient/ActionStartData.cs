using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The start of the turn being played, from the reply to "battle.action.start": what the
    /// turn start did (Resumes: recoveries and damage over time; Targets: other damage) and both
    /// sides as they stand afterwards. Replaced in full on each update.
    /// </summary>
    public class ActionStartData : IDataContainer
    {
        public ActionStartData()
        {
            Resumes = new List<PBDamage>();
            Targets = new List<PBDamage>();
            MyHeros = new List<BattleHero>();
            BattleHeros = new List<BattleHero>();
        }

        public int SkillId { get; private set; }

        public int SourceId { get; private set; }

        public int Sequence { get; private set; }

        public List<PBDamage> Resumes { get; private set; }

        public List<PBDamage> Targets { get; private set; }

        /// <summary>
        /// This side's fighters, entity id Pos.
        /// </summary>
        public List<BattleHero> MyHeros { get; private set; }

        /// <summary>
        /// The other side's fighters, entity id Pos + 10.
        /// </summary>
        public List<BattleHero> BattleHeros { get; private set; }

        public void Update(SCBattleActionStartV2 data)
        {
            SkillId = data.SkillId;
            SourceId = data.Source;
            Sequence = data.sequence;
            Resumes.Clear();
            Resumes.AddRange(data.Resumes);
            Targets.Clear();
            Targets.AddRange(data.Damages);
            MyHeros.Clear();
            BattleHeros.Clear();
            if (data.battleInfo != null)
            {
                if (data.battleInfo.selfTeam != null)
                {
                    BattleHero.UpdateHeroList(MyHeros, data.battleInfo.selfTeam.heroes);
                }

                if (data.battleInfo.oppoTeam != null)
                {
                    BattleHero.UpdateHeroList(BattleHeros, data.battleInfo.oppoTeam.heroes);
                }
            }
        }
    }
}
