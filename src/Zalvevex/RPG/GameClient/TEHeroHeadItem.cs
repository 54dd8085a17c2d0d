/*
 * Shows one of the player's heroes as a portrait cell in a hero-head list and reports clicks on
 * it. UpdateHeroItem stores the hero id and fills the level, portrait, star row and quality frame
 * from the player's hero data and the Hero, Skin and HeroCommon model tables. onItemClick then
 * fires an event carrying that stored id.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 编队选择英雄界面的列表项
    /// </summary>
    public class TEHeroHeadItem : MonoBehaviour
    {
        public UISprite m_HeroHead;
        public UILabel m_HeroLevel;
        [SerializeField]
        private GameObject[] m_StarList;

        /// <summary>
        /// Holds null until UpdateHeroItem runs, and getHeroId and onItemClick return or send
        /// whatever was last stored.
        /// </summary>
        private string m_HeroId;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public string getHeroId()
        {
            return m_HeroId;
        }

        public void UpdateHeroItem(string heroId)
        {
            m_HeroId = heroId;
            HeroData heroData = GameEntry.Data.User.getHeroById(heroId);
            m_HeroLevel.text = heroData.Level.ToString();

           HeroModel hero = GameEntry.Model.getModel<HeroModel>("Hero",heroData.Tid);
           SkinModel skin = GameEntry.Model.getModel<SkinModel>("Skin", heroData.SkinId);
            // If either model lookup comes back null, only the level changes, and a reused cell
            // keeps the portrait, stars and frame from its previous hero.
            if (hero != null && skin != null)
            {

               HeroCommonModel heroCommon = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", hero.getGroup());
                // Adds an "_F" suffix to the skin image name, whereas TEHeroItem uses the bare
                // name.
                m_HeroHead.spriteName = skin.Image + "_F";

                int stars = heroData.Star;
                // With Star = 3 and five slots, slots 0–2 are shown and 3–4 hidden. A star count
                // above the slot count shows every slot.
                for (int i = 0; i < m_StarList.Length; ++i)
                {
                    m_StarList[i].SetActive(i < stars);
                }

                // Sets the frame on this object's own UISprite from the hero group's quality,
                // using the small-size image helper.
                this.transform.GetComponent<UISprite>().spriteName = UIFunction.GetQualityImageSmall(heroCommon.Quality);
            }

        }

        public void onItemClick()
        {
            GameFramework.Log.Info("TeamEditHeroHeadClick");
            // Fires the click with args id TeamEditHeroHeadClick, while TEHeroItem uses
            // TeamEditHeroClick, so listeners can tell which list the click came from.
            GameEntry.Event.Fire(EventId.TeamEditHeroClick, new CommonEventArgs((int)EventId.TeamEditHeroHeadClick, m_HeroId));
        }
    }
}
