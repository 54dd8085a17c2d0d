using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class TutorialComponent : GameFrameworkComponent
    {
    }
}
