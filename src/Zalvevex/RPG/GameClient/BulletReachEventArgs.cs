using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Raised when a bullet has reached its target; entityId is the fighter that fired it.
    /// </summary>
    public class BulletReachEventArgs : GameEventArgs
    {
        public BulletReachEventArgs(int entityId)
        {
            this.entityId = entityId;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.BulletReach;
            }
        }

        public int entityId { get; private set; }
    }
}
