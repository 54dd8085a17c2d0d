using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class FunctionOn : GameFrameworkComponent
    {
    }
}
