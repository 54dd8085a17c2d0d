/*
 * Holds one player's entry in a team, filled from a PBTeamPlayer message. Scalar fields and the
 * ready flag change only when the message flags them as specified. When a leader card is present,
 * it is applied in place to the existing LeaderData. The hero list is rebuilt from the message on
 * every call.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class PlayerTeamData : IDataContainer
    {
        public PlayerTeamData()
        {
            // The leader and the hero list exist from construction, so callers can read them
            // before any Update, and Update can refresh Leader in place.
            Leader = new LeaderData();
            Heroes = new List<HeroData>();
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Country { get; private set; }

        public int Level { get; private set; }

        public int ModId { get; private set; }

        public bool IsLeader { get; private set; }

        public int Sid { get; private set; }

        public LeaderData Leader { get; private set; }

        public List<HeroData> Heroes { get; private set; }

        public bool Ready { get; private set; }

        public void Update(PBTeamPlayer data)
        {
            if (data.idSpecified)
            {
                Id = data.id;
            }
            if (data.nameSpecified)
            {
                Name = data.name;
            }
            if (data.countrySpecified)
            {
                Country = data.country;
            }
            if (data.levelSpecified)
            {
                Level = data.level;
            }
            if (data.modIdSpecified)
            {
                ModId = data.modId;
            }
            if (data.leaderSpecified)
            {
                IsLeader = data.leader;
            }
            if (data.sidSpecified)
            {
                Sid = data.sid;
            }
            if (data.leaderCard != null)
            {
                Leader.Update(data.leaderCard);
            }
            // Heroes are always replaced, so a message without hero cards leaves the list empty.
            // Leader differs: it keeps its state when no card is sent.
            Heroes.Clear();
            for (int i = 0; i < data.heroCards.Count; i++)
            {
                var hero = new HeroData();
                hero.Update(data.heroCards[i]);
                Heroes.Add(hero);
            }
            if (data.readySpecified)
            {
                Ready = data.ready;
            }
        }
    }
}
