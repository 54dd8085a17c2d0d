/*
 * Mirrors a PVE team from a PBPveTeamInfo message and builds one PlayerTeamData per incoming
 * player. A null message clears only the id and the player list, and every other field keeps its
 * last value. A non-null message updates only the fields it flags as specified.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class PVETeamData : IDataContainer
    {
        public PVETeamData()
        {
            Players = new List<PlayerTeamData>();
            Id = string.Empty;
        }

        public string Id { get; private set; }

        public int Difficulty { get; private set; }

        public int MinLevel { get; private set; }

        public int MaxLevel { get; private set; }

        public int Privilege { get; private set; }

        public int ChapterId { get; private set; }

        public int PhaseId { get; private set; }

        public List<PlayerTeamData> Players { get; private set; }

        public void Update(PBPveTeamInfo teamInfo)
        {
            if (teamInfo == null)
            {
                Id = string.Empty;
                Players.Clear();
                return;
            }
            if (teamInfo.idSpecified)
            {
                Id = teamInfo.id;
            }
            if (teamInfo.difficultySpecified)
            {
                Difficulty = teamInfo.difficulty;
            }
            if (teamInfo.chapterIdSpecified)
            {
                ChapterId = teamInfo.chapterId;
            }
            if (teamInfo.maxLevelSpecified)
            {
                MaxLevel = teamInfo.maxLevel;
            }
            if (teamInfo.minLevelSpecified)
            {
                MinLevel = teamInfo.minLevel;
            }
            if (teamInfo.phaseIdSpecified)
            {
                PhaseId = teamInfo.phaseId;
            }
            if (teamInfo.privilegeSpecified)
            {
                Privilege = teamInfo.privilege;
            }
            // The roster is rebuilt only when the message carries players. An empty player list
            // leaves the current roster untouched, unlike the null case above, so only a null
            // message empties it.
            if (teamInfo.players.Count != 0)
            {
                Players.Clear();
                for (int i = 0; i < teamInfo.players.Count; i++)
                {
                    // Each player gets a fresh PlayerTeamData, so no state carries over from the
                    // previous roster.
                    var data = new PlayerTeamData();
                    data.Update(teamInfo.players[i]);
                    Players.Add(data);
                }
            }
        }
    }
}
