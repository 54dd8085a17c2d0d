using System.Collections.Generic;
using UnityEngine;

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
        /// The shared atlas of the player's hero portraits.
        /// </summary>
        public static UIAtlas uiAtlas;

        /// <summary>
        /// Builds the shared atlas from the portrait of each of the player's heroes: its skin's
        /// image, or its group's awakened or default skin's image when the skin has no row.
        /// </summary>
        public static void createHeroAtlas()
        {
            resetHeroAtlas();
            if (uiAtlas == null)
            {
                uiAtlas = GameEntry.UI.createUIAtlas(new GameObject("HeroAtlas"));
            }

            foreach (HeroData hero in GameEntry.Data.User.Heroes)
            {
                SkinModel skin = GameEntry.Model.getModel<SkinModel>("Skin", hero.SkinId);
                HeroModel model = GameEntry.Model.getModel<HeroModel>("Hero", hero.Tid);
                if (skin == null && model != null)
                {
                    HeroCommonModel common = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", model.getGroup());
                    if (common != null)
                    {
                        skin = GameEntry.Model.getModel<SkinModel>("Skin", int.Parse(hero.Awake ? common.SkinAwake : common.SkinDefault));
                    }
                }

                if (skin != null && !HeroImageNameList.Contains(skin.Image))
                {
                    HeroImageNameList.Add(skin.Image);
                    GameEntry.UI.AddAtlasIcon(uiAtlas, skin.Image);
                }
            }

            GameEntry.UI.makeAtlas(uiAtlas);
        }

        /// <summary>
        /// Empties the hero icon cache, so that it is built again for the next player.
        /// </summary>
        public static void resetHeroAtlas()
        {
            HeroImageNameList.Clear();
            if (uiAtlas != null)
            {
                uiAtlas.spriteList.Clear();
            }
        }
    }
}
