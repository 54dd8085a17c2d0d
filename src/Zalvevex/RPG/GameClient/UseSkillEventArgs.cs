/*
 * Event arguments for EventId.UseSkill, carrying only the id of the skill to use.
 */
using GameFramework.Event;


namespace Zalvevex.RPG.GameClient
{
    public class UseSkillEventArgs : GameEventArgs
    {
        public UseSkillEventArgs(int skillId)
        {
            SkillId = skillId;
        }

        public override int Id
        {
            get
            {
                return (int) EventId.UseSkill;
            }
        }

        public int SkillId { get; set; }
    }
}
