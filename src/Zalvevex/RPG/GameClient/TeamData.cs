/*
 * Holds hero formations from the server. TeamData keeps one formation's type and its heroes, and
 * its Update discards the previous hero list and rebuilds it in message order. TeamHeroData holds
 * one hero's id and slot position.
 */
using System;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
	public class TeamData : IDataContainer
    {
		public TeamData()
		{	
			Heros = new List<TeamHeroData>();
		}

        public int Type { get; private set; }

        public List<TeamHeroData> Heros { get; private set; }

        /// <summary>
        /// Heros is cleared rather than merged, so a hero missing from data.Team disappears from
        /// the formation.
        /// </summary>
        public void Update(PBHeroTeam data)
        {
            Type = data.type;
            //初始化
            Heros.Clear();

            for (var i = 0; i < data.Team.Count; ++i)
            {
                TeamHeroData hero = new TeamHeroData();
                hero.Update(data.Team[i]);

                //找到符合的英雄
                Heros.Add(hero);
            }
        }
	}

    public class TeamHeroData : IDataContainer
    {
        public TeamHeroData()
        {
        }

        public string Id { get; private set; }

        public int Pos { get; private set; }

        public void Update(HeroTeam data)
        {
            Id = data.id;
            Pos = data.pos;
        }
    }
}
