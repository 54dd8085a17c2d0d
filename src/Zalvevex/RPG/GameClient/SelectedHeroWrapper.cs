using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A slot of a lineup at a fixed position: empty, or showing a hero or the leader in its head
    /// (HeroHeadItem).
    /// </summary>
    public class SelectedHeroWrapper : MonoBehaviour
    {
        /// <summary>
        /// The form whose atlas holds the heads (the arena's team editor, 1053).
        /// </summary>
        public int uiFormType = 1053;

        [SerializeField]
        private int m_Position;

        [SerializeField]
        private HeroHeadItem m_HeroHead;

        /// <summary>
        /// The id of the hero in the slot; empty when the slot is empty.
        /// </summary>
        public string HeroId { get; private set; }

        /// <summary>
        /// The 1-based lineup position of the slot.
        /// </summary>
        public int Position
        {
            get
            {
                return m_Position;
            }
        }

        /// <summary>
        /// Puts one of the player's heroes in the slot, or empties it with an empty id. A tap on
        /// the head calls onClick.
        /// </summary>
        public void SetData(string heroId, HeroHeadItem.HeroHeadItemDelegate onClick)
        {
            HeroId = heroId;
            HeroData heroData = string.IsNullOrEmpty(heroId) ? null : GameEntry.Data.User.getHeroById(heroId);
            m_HeroHead.gameObject.SetActive(heroData != null);
            m_HeroHead.SetDelegate(onClick);
            if (heroData != null)
            {
                m_HeroHead.UpdateItem((UIFormId)uiFormType, heroData);
            }
        }

        /// <summary>
        /// Shows a leader, with its skin, in the slot.
        /// </summary>
        public void SetData(int skinId, LeaderData leaderData, HeroHeadItem.HeroHeadItemDelegate onClick)
        {
            HeroId = leaderData.Id;
            m_HeroHead.gameObject.SetActive(true);
            m_HeroHead.SetDelegate(onClick);
            m_HeroHead.UpdateItem((UIFormId)uiFormType, skinId, leaderData);
        }

        /// <summary>
        /// Shows any hero (another player's) in the slot.
        /// </summary>
        public void SetData(HeroData heroData, HeroHeadItem.HeroHeadItemDelegate onClick)
        {
            HeroId = heroData.Id;
            m_HeroHead.gameObject.SetActive(true);
            m_HeroHead.SetDelegate(onClick);
            m_HeroHead.UpdateItem((UIFormId)uiFormType, heroData);
        }
    }
}
