using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Helpers shared by the screens.
    /// </summary>
    public static class UIUtils
    {
        /// <summary>
        /// Images of the player's heroes that the shared hero icon atlas holds.
        /// </summary>
        public static List<string> HeroImageNameList = new List<string>();

        /// <summary>
        /// Empties the hero icon cache, so that it is built again for the next player.
        /// </summary>
        public static void resetHeroAtlas()
        {
            HeroImageNameList.Clear();
        }
    }
}
