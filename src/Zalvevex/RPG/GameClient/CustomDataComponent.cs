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
            User = new UserData();
            LocalData = new UserLocalData();
            Time = new TimeData();
            Payment = new PaymentData();
        }

        public UserData User { get; private set; }

        public UserLocalData LocalData { get; private set; }

        public TimeData Time { get; private set; }

        public PaymentData Payment { get; private set; }
    }
}
