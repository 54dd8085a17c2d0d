namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A buff shown on a fighter: its "effect" row, whose fighter put it on, and the effect model
    /// that shows it while it lasts.
    /// </summary>
    public class Buff
    {
        public Buff(int buffId, int owner)
        {
            BuffId = buffId;
            Owner = owner;
            EffectModel model = GameEntry.Model.getModel<EffectModel>("effect", buffId);
            EffectId = model == null ? 0 : model.getEffectId();
            EffectName = model == null ? string.Empty : model.getEffectName();
        }

        public int BuffId { get; private set; }

        /// <summary>
        /// The battle id of the fighter that put the buff on.
        /// </summary>
        public int Owner { get; private set; }

        /// <summary>
        /// The effect shown for the buff; 0 when it shows none.
        /// </summary>
        public int EffectId { get; private set; }

        public string EffectName { get; private set; }

        /// <summary>
        /// The entity showing the effect, or 0.
        /// </summary>
        public int EffectEntityId { get; set; }
    }
}
