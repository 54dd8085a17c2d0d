using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A scene object was tapped: its name, raised under EventId.SelectTarget.
    /// </summary>
    public class SelectTargetEventArgs : GameEventArgs
    {
        public SelectTargetEventArgs(string gameObjectName)
        {
            this.gameObjectName = gameObjectName;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.SelectTarget;
            }
        }

        public string gameObjectName { get; private set; }
    }
}
