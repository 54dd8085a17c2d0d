using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Raised when a skill's screen effect has been put up.
    /// </summary>
    public class EffectCompleteEventArgs : GameEventArgs
    {
        public override int Id
        {
            get
            {
                return (int)EventId.EffectComplete;
            }
        }
    }
}
