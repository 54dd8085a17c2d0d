/*
 * Event arguments for EventId.UpdateTeamInfo, carrying the PBPveTeamInfo passed in when the event
 * is fired.
 */
using GameFramework;
using GameFramework.Event;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class UpdateTeamInfoEventArgs : GameEventArgs
    {
        public UpdateTeamInfoEventArgs(PBPveTeamInfo team)
        {
            Team = team;
        }

        public PBPveTeamInfo Team { get; set; }
        public override int Id
        {
            get
            {
                // Casts the game's enum to the int the framework expects for Id.
                return (int)EventId.UpdateTeamInfo;
            }
        }
    }
}
