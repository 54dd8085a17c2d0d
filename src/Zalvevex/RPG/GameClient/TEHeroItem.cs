/*
 * Shows one of the player's heroes as a larger cell in a hero list. It is filled like the head
 * cell but also carries an in-battle flag. UpdateHeroItem sets the portrait, level, stars and
 * quality frame, and then the battle mark. onItemClick fires the selection event only for heroes
 * not marked as in battle.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 编队选择英雄界面的列表项
    /// </summary>
    public class TEHeroItem : MonoBehaviour
    {
        public UISprite m_HeroHead;
        public UILabel m_HeroLevel;
        [SerializeField]
        private GameObject[] m_StarList;
        [SerializeField]
        private GameObject m_BattleMark;

        private string m_HeroId;
        /// <summary>
        /// Written only by UpdateHeroItem. onItemClick reads it to drop clicks on heroes already
        /// placed in the team.
        /// </summary>
        private bool m_InBattle;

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

        public void UpdateHeroItem(string heroId, bool inBattle)
        {
            m_HeroId = heroId;
            HeroData heroData = GameEntry.Data.User.getHeroById(heroId);
            m_HeroLevel.text = heroData.Level.ToString();


            HeroModel hero = GameEntry.Model.getModel<HeroModel>("Hero", heroData.Tid);
            SkinModel skin = GameEntry.Model.getModel<SkinModel>("Skin", heroData.SkinId);
            if (hero != null && skin != null)
            {

                HeroCommonModel heroCommon = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", hero.getGroup());
                // Uses the skin image name unchanged, with the middle-size quality frame set
                // below.
                m_HeroHead.spriteName = skin.Image;

                int stars = heroData.Star;
                // Shows the first Star slots and hides the rest, so Star = 2 shows slots 0 and 1.
                for (int i = 0; i < m_StarList.Length; ++i)
                {
                    m_StarList[i].SetActive(i < stars);
                }

                this.transform.GetComponent<UISprite>().spriteName = UIFunction.getQualityImageMiddle(heroCommon.Quality);
            }

            // Runs outside the model check, so the battle mark and flag are updated even when the
            // Hero or Skin model is missing.
            m_BattleMark.SetActive(inBattle);
            m_InBattle = inBattle;
        }

        public void onItemClick()
        {
            // A hero marked in battle raises no event and cannot be picked from this list.
            if (m_InBattle)
            {
                return;
            }

            // The event id and the args id are both TeamEditHeroClick.
            GameEntry.Event.Fire(EventId.TeamEditHeroClick, new CommonEventArgs((int)EventId.TeamEditHeroClick, m_HeroId));
        }
    }
}
