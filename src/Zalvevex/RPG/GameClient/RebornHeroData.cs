/*
 * Copies an SCImpactHero message into the skill id, damage phase and source id. On every Update it
 * rebuilds the hero list with one new BattleHero per incoming entry. It has the same shape as the
 * progress container but is filled from a different message type.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class RebornHeroData : IDataContainer
    {
        public RebornHeroData()
        {
            Heros = new List<BattleHero>();
        }

        public int SkillId { get; private set; }

        public int DamagePhase { get; private set; }

        public int SourceId { get; private set; }

        public List<BattleHero> Heros { get; private set; }

        public void Update(SCImpactHero data)
        {
            SkillId = data.SkillId;
            DamagePhase = data.DamagePhase;
            SourceId = data.Source;
            Heros.Clear();
            for (int i = 0; i < data.Heros.Count; i++)
            {
                var hero = new BattleHero();
                hero.Update(data.Heros[i]);
                Heros.Add(hero);
            }
        }
    }
}
