using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The texts that the client shows before the game's dictionaries are loaded. No dictionary
    /// ships with the client, so a key reads as itself.
    /// </summary>
    public class LocalComponent : GameFrameworkComponent
    {
        public string GetString(string key, params object[] args)
        {
            return key;
        }
    }
}
