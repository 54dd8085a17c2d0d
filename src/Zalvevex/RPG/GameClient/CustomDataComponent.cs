using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Holds the player's data: GameEntry.Data.
    /// </summary>
    public class CustomDataComponent : GameFrameworkComponent
    {
        public CustomDataComponent()
        {
            Time = new TimeData();
            Payment = new PaymentData();
        }

        public TimeData Time { get; private set; }

        public PaymentData Payment { get; private set; }
    }
}
