using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The base of the game's NGUI screens.
    /// </summary>
    public abstract class NGUIForm : UIFormLogic
    {
    }
}
