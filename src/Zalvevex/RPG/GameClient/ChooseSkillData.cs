namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The last skill the server accepted for a fighter, from the reply to "battle.choose.skill".
    /// </summary>
    public class ChooseSkillData : IDataContainer
    {
        public ChooseSkillData()
        {
        }

        public int SkillId { get; private set; }

        public int SourceId { get; private set; }

        public void Update(SCChooseSkill data)
        {
            SkillId = data.skillId;
            SourceId = data.source;
        }
    }
}
