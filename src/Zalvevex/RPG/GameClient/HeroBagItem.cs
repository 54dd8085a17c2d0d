/*
 * Drives one slot in a hero list: from a hero id or a HeroData it reads the Hero, HeroCommon,
 * Staradd and Skin tables to fill in the level, quality frame, stars, awaken marker, portrait and
 * friend or NPC owner name. SetBlankItem turns the slot into an empty friend slot instead. The
 * selection overlay is stored in m_SelectType and reapplied on every refresh, so a selection set
 * before the data arrives survives it. A click goes to the single stored delegate. Set uiFormType
 * before heroId, because setting heroId looks up the hero at once and passes uiFormType to the
 * portrait loader.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient {
	public class HeroBagItem : MonoBehaviour {
		/// <summary>
		/// SetSelectType maps these values onto four overlay objects: CircleAndCorrect turns on the
		/// first two, and TeamBattle turns on the third and fourth.
		/// </summary>
		public enum SelectType {
			None = 0,
			Circle = 1,
			Correct = 2,
			CircleAndCorrect = 3,
			InBattle = 4,
			TeamBattle = 5,
			InArena = 6
		}

		public delegate void HeroBagItemDelegate(string heroId, HeroBagItem obj = null);

		[SerializeField]
		private GameObject[] m_StarList;

		[SerializeField]
		private UILabel m_LabelLevel;

		[SerializeField]
		private IconSpriteBase m_HeroHead;

		[SerializeField]
		private GameObject[] m_SelectState;

		[SerializeField]
		private GameObject m_MaxLevel;

		[SerializeField]
		private GameObject m_Level;

		[SerializeField]
		private GameObject m_Awaken;

		[SerializeField]
		private UILabel m_OwnerName;

		[SerializeField]
		private GameObject m_UseDisable;

		[SerializeField]
		private GameObject m_BlankForFriend;

		[SerializeField]
		private GameObject m_BlankBanner;

		[SerializeField]
		private GameObject m_StarBack;

		[SerializeField]
		private UILabel m_RecommendedLabel;

		[SerializeField]
		private GameObject m_Recommended;

		private string m_HeroId;

		private SelectType m_SelectType;

		private HeroData m_HeroData;

		private HeroModel m_ModelData;

		private SkinModel m_SkinModel;

		private HeroBagItemDelegate m_Delegate;

		private int m_uiFormType;

		public HeroData heroData {
			get {
				return m_HeroData;
			}
		}

		public HeroModel heroModel {

			get { return m_ModelData; }

		}

		public int uiFormType {
			set {
				this.m_uiFormType = value;
			}
		}

		public string heroId {
			get {
				return m_HeroId;
			}
			set {
				m_HeroId = value;
				UpdateDataByID();
			}
		}

		/// <summary>
		/// If the user has no hero with this id, m_HeroData becomes null and the visuals of the
		/// previous hero stay on screen.
		/// </summary>
		private void UpdateDataByID() {
			m_HeroData = GameEntry.Data.User.getHeroById(m_HeroId);
			if (m_HeroData == null) {
				return;
			}
			UpdateItem(m_HeroData);
		}

		public void Recommend(bool Recommended) {
			m_Recommended.SetActive(Recommended);
		}

		public void UpdateItem(HeroData heroData) {
			m_HeroData = heroData;
			// Clears the slot to the filled layout and the quality-1 frame first. If the Hero
			// model is missing, the slot keeps that default frame and no portrait; a hero whose
			// group has no HeroCommon row keeps the quality-1 frame too.
			ResetItem(true);
			m_SkinModel = null;
			// When the Hero row is missing, the level text, portrait and max-level marker are
			// skipped, but stars and the awaken marker still come from HeroData.
			m_ModelData = GameEntry.Model.getModel<HeroModel>("Hero", m_HeroData.Tid);
			bool isAwaken=false;
			if (m_ModelData != null) {
				HeroCommonModel modelCommon = GameEntry.Model.getModel<HeroCommonModel>("HeroCommon", m_ModelData.getGroup());
				m_LabelLevel.text = m_HeroData.Level.ToString();
				UIButton uibutton=gameObject.GetComponent<UIButton>();
				string imageUrl=UIFunction.getQualityImageMiddle(modelCommon != null ? modelCommon.Quality : 1);
				gameObject.GetComponent<UISprite>().spriteName=imageUrl;
				uibutton.normalSprite=imageUrl;
				StaraddModel staraddModel = GameEntry.Model.getModel<StaraddModel>("Staradd", m_HeroData.Star);
				// Without a Staradd row, m_MaxLevel stays off from ResetItem, so the level shows.
				// For example, if the row for the hero's star count gives max level 40, a level-40
				// hero shows the max marker instead of the level.
				if (staraddModel != null) {
					m_MaxLevel.SetActive(heroData.Level >= staraddModel.getMaxLevel());
				}
				m_Level.SetActive(!m_MaxLevel.activeSelf);
				m_SkinModel = GameEntry.Model.getModel<SkinModel>("Skin", m_HeroData.SkinId);
				// The hero's own SkinId wins; otherwise the awake or default skin from HeroCommon
				// is used. int.Parse throws if that field is not numeric.
				if (m_SkinModel == null && modelCommon != null) {
					if (m_HeroData.Awake) {
						m_SkinModel = GameEntry.Model.getModel<SkinModel>("Skin", int.Parse(modelCommon.SkinAwake));
					} else {
						m_SkinModel = GameEntry.Model.getModel<SkinModel>("Skin", int.Parse(modelCommon.SkinDefault));
					}
				}
				if (modelCommon != null) {

					isAwaken = modelCommon.Awaken == 1;
				}

				if (m_SkinModel != null) {
					m_HeroHead.setIconSpriteWithIconName(m_SkinModel.Image, m_uiFormType, true);
				}
			}
			// With Star 4 and five star objects, indices 0 to 3 show and index 4 hides; every star
			// gets the same sprite.
			for (int i = 0; i < m_StarList.Length; i++) {
				m_StarList[i].SetActive(i < m_HeroData.Star);

				m_StarList[i].GetComponent<UISprite>().spriteName=UIFunction.GetStarImage(isAwaken,m_HeroData.Awake);
			}
			m_Awaken.SetActive(m_HeroData.Awake);
			SetSelectType(m_SelectType);
			m_OwnerName.gameObject.SetActive(false);
			m_UseDisable.SetActive(false);
			// NPC owner names are localization keys, while friend names are shown as given. The
			// use-disabled overlay appears once Times is above zero.
			if (heroData.IsFriend||heroData.IsNPC) {
				m_OwnerName.gameObject.SetActive(true);
				if(heroData.IsNPC){
					this.m_OwnerName.text = GameEntry.Localization.GetString(heroData.OwnerName);
				}else{
					this.m_OwnerName.text = heroData.OwnerName;
				}
				this.m_UseDisable.SetActive(heroData.Times > 0);
			}
			// Only the text is set here; whether the label shows is decided by Recommend.
			m_RecommendedLabel.text = GameEntry.Localization.GetString("D_UI_Homestead_Recommend");
		}

		/// <summary>
		/// "0" marks the empty slot and is what OnItemClick reports. m_HeroData is not cleared, so
		/// heroData still returns the last hero.
		/// </summary>
		public void SetBlankItem() {
			m_HeroId = "0";
			ResetItem(false);
			m_UseDisable.SetActive(false);
		}

		private void ResetItem(bool filled) {
			for (int i = 0; i < m_StarList.Length; i++) {
				m_StarList[i].gameObject.SetActive(filled);
			}
			UIButton uibutton=gameObject.GetComponent<UIButton>();
			string imageUrl=UIFunction.getQualityImageMiddle(1);
			gameObject.GetComponent<UISprite>().spriteName=imageUrl;
			uibutton.normalSprite=imageUrl;
			m_Level.SetActive(filled);
			m_Awaken.SetActive(filled);
			m_BlankBanner.SetActive(filled);
			m_HeroHead.gameObject.SetActive(filled);
			m_StarBack.SetActive(filled);
			m_OwnerName.gameObject.SetActive(!filled);
			m_BlankForFriend.SetActive(!filled);
			m_MaxLevel.SetActive(false);
			// Always set here; UpdateItem overwrites it for friends and NPCs, and for other heroes
			// the label stays hidden.
			m_OwnerName.text = GameEntry.Localization.GetString("D_UI_FriendBattle_EmptyFriend");
		}

		public bool IsSelected() {
			return m_SelectType != SelectType.None;
		}

		public SelectType getSelectType() {
			return m_SelectType;
		}

		public void SetSelectType(SelectType value) {
			m_SelectType = value;
			m_SelectState[0].SetActive(m_SelectType == SelectType.Circle
			                           || m_SelectType == SelectType.CircleAndCorrect);
			m_SelectState[1].SetActive(m_SelectType == SelectType.Correct
			                           || m_SelectType == SelectType.CircleAndCorrect);
			m_SelectState[2].SetActive(m_SelectType == SelectType.InBattle
			                           || m_SelectType == SelectType.TeamBattle
			                           || m_SelectType == SelectType.InArena);
			m_SelectState[3].SetActive(m_SelectType == SelectType.TeamBattle);
		}

		public void SetDelegate(HeroBagItemDelegate heroBagItemDelegate) {
			m_Delegate = heroBagItemDelegate;
		}
		
		/// <summary>
		/// Without a delegate the click is ignored.
		/// </summary>
		public void OnItemClick() {
			if (m_Delegate != null) {
				m_Delegate(m_HeroId, this);
			}
		}

		public SkinModel GetSkinModel() {
			return m_SkinModel;
		}
	}
}
