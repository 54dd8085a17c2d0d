using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The logic of an entity that only shows its model.
    /// </summary>
    public class Empty : EntityLogic
    {
    }
}
