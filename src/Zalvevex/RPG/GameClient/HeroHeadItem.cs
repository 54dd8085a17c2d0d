using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A small head of a hero or of the leader in a lineup: portrait, level and stars, with a
    /// quality frame for heroes. A touch calls the delegate with the id shown.
    /// </summary>
    public class HeroHeadItem : MonoBehaviour
    {
        public delegate void HeroHeadItemDelegate(string heroId, HeroHeadItem obj);

        [SerializeField]
        private IconSpriteBase m_HeroHead;

        [SerializeField]
        private UILabel m_LabelLevel;

        [SerializeField]
        private GameObject[] m_StarList;

        [SerializeField]
        private UISprite m_Quality;

        private string m_HeroId;

        private HeroHeadItemDelegate m_Delegate;

        /// <summary>
        /// The leader: its skin (a row of the "Mod" sheet) gives the portrait; a leader has no
        /// stars and no quality frame.
        /// </summary>
        public void UpdateItem(UIFormId uiFormId, int skinId, LeaderData leaderData)
        {
            m_HeroId = leaderData.Id;
            m_LabelLevel.text = leaderData.Level.ToString();
            ModModel mod = GameEntry.Model.getModel<ModModel>("Mod", skinId);
            if (mod != null)
            {
                m_HeroHead.setIconSpriteWithIconName(mod.Icon, (int)uiFormId, false);
            }

            for (int i = 0; i < m_StarList.Length; i++)
            {
                m_StarList[i].SetActive(false);
            }
        }

        /// <summary>
        /// A hero: its skin's image, its stars and the small frame of its quality.
        /// </summary>
        public void UpdateItem(UIFormId uiFormId, HeroData heroData)
        {
            m_HeroId = heroData.Id;
            m_LabelLevel.text = heroData.Level.ToString();
            SkinModel skin = GameEntry.Model.getModel<SkinModel>("Skin", heroData.SkinId);
            if (skin != null)
            {
                m_HeroHead.setIconSpriteWithIconName(skin.Image, (int)uiFormId, true);
            }

            HeroModel hero = GameEntry.Model.getModel<HeroModel>("Hero", heroData.Tid);
            if (hero != null)
            {
                HeroCommonModel heroCommon = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", hero.getGroup());
                m_Quality.spriteName = UIFunction.GetQualityImageSmall(heroCommon.Quality);
            }

            for (int i = 0; i < m_StarList.Length; i++)
            {
                m_StarList[i].SetActive(i < heroData.Star);
            }
        }

        public void SetDelegate(HeroHeadItemDelegate heroHeadItemDelegate)
        {
            m_Delegate = heroHeadItemDelegate;
        }

        /// <summary>
        /// A touch on the head.
        /// </summary>
        public void OnClick()
        {
            if (m_Delegate != null)
            {
                m_Delegate(m_HeroId, this);
            }
        }
    }
}
