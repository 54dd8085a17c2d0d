using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class TranslateComponent : GameFrameworkComponent
    {
    }
}
