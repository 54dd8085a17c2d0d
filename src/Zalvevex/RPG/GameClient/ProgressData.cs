/*
 * Captures one impact progress step of a battle from an SCImpactActProgress message. The skill,
 * damage phase and source id are copied directly. On each Update the hero list is rebuilt as fresh
 * BattleHero objects, and the previous ones are discarded.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class ProgressData : IDataContainer
    {
        public ProgressData()
        {
            Heros = new List<BattleHero>();
        }

        public int SkillId { get; private set; }

        public int DamagePhase { get; private set; }

        public int SourceId { get; private set; }

        public List<BattleHero> Heros { get; private set; }

        public void Update(SCImpactActProgress data)
        {
            SkillId = data.SkillId;
            DamagePhase = data.DamagePhase;
            SourceId = data.Source;
            Heros.Clear();
            foreach (var item in data.Heros)
            {
                var hero = new BattleHero();
                hero.Update(item);
                Heros.Add(hero);
            }
        }
    }
}
