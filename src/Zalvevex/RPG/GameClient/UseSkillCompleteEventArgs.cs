/*
 * Event arguments for EventId.UseSkillComplete, naming the entity that finished and, optionally,
 * the skill action id.
 */
using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    public class UseSkillCompleteEventArgs : GameEventArgs
    {
        public UseSkillCompleteEventArgs(int entityId, int skillActionId = 0)
        {
            EntityId = entityId;
            // Defaults to 0 when not given, and cannot be changed after construction.
            SkillActionId = skillActionId;
        }

        public override int Id
        {
            get
            {
                return (int) EventId.UseSkillComplete;
            }
        }

        public int EntityId { get; set; }

        public int SkillActionId { get; private set; }
    }
}
