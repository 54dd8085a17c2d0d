/*
 * Lists team chapters of one kind (awaken, rune or hard), chosen by the TeamChapterData passed on
 * open, and routes a chapter click to the team list or to the solo chapter screen depending on the
 * mode. Chapter ids come from ';'-separated parameters of the System model with id 1: para2 for
 * awaken, para1 for hard and para3 for the rune entry. Each list item is a TeamChapterItem that
 * calls back TCItemCall, while the rune entry uses RCItemCall. m_TeamBattle holds the mode;
 * OnModeChange flips it and redraws through UpdateBattleModelShow.
 */
using UnityEngine;


namespace Zalvevex.RPG.GameClient
{
    public class TeamChapterForm : NGUIForm
    {

        /// <summary>
        /// Open argument: which chapter kind to show and whether to start in team mode.
        /// </summary>
        public class TeamChapterData
        {
            public GameEnum.TeamChapterType ChapterType;
            public bool TeamBattle;
        }

        [SerializeField]
        public TittleBar m_TitleBar = default(TittleBar);
        [SerializeField]
        public GameObject m_TeamAll = default(GameObject);
        [SerializeField]
        public GameObject m_AwakenChapterScroll = default(GameObject);
        [SerializeField]
        public GameObject m_RuneChapterScroll = default(GameObject);
        [SerializeField]
        public GameObject m_HardChapterScroll = default(GameObject);
        [SerializeField]
        public GameObject m_TCAItem = default(GameObject);
        [SerializeField]
        public GameObject m_TCHItem = default(GameObject);

        private GameEnum.TeamChapterType m_ChapterType;
        [SerializeField]
        public GameObject m_ModeChange = default(GameObject);

        /// <summary>
        /// True for team mode and false for single; it is set from the open data and flipped by
        /// OnModeChange.
        /// </summary>
        private bool m_TeamBattle = true;

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);

            m_TeamBattle = true;
            m_AwakenChapterScroll.SetActive(true);
            m_RuneChapterScroll.SetActive(true);
            m_HardChapterScroll.SetActive(true);
            ResetUIPanelDepth(transform);
            // userData must be a TeamChapterData.
            TeamChapterData cdata = userData as TeamChapterData;
            m_ChapterType = cdata.ChapterType;
            m_TeamBattle = cdata.TeamBattle;
            // Only the scroll of the chosen kind stays visible; the mode switch is hidden for hard
            // chapters, so they keep the mode given on open.
            m_AwakenChapterScroll.SetActive(m_ChapterType == GameEnum.TeamChapterType.AwakenChapter);
            m_RuneChapterScroll.SetActive(m_ChapterType == GameEnum.TeamChapterType.RuneChapter);
            m_HardChapterScroll.SetActive(m_ChapterType == GameEnum.TeamChapterType.HardChapter);
            m_ModeChange.SetActive(m_ChapterType != GameEnum.TeamChapterType.HardChapter);
            if (m_ChapterType == GameEnum.TeamChapterType.AwakenChapter)
            {
                m_TitleBar.SetTitle(GameEntry.Localization.GetString("D_UI_Awake_AwakeChapter"));
                InitAwakenChapterView();
            }
            else if (m_ChapterType == GameEnum.TeamChapterType.HardChapter)
            {
                m_TitleBar.SetTitle(GameEntry.Localization.GetString("D_PVE_Team_HardChapter"));
                InitHardChapterView();
            }
            else
            {
                // Rune chapters build no list here; they are entered through RCItemCall.
                m_TitleBar.SetTitle(GameEntry.Localization.GetString("D_UI_RuneMission"));
            }
            UpdateBattleModelShow();
        }

        protected internal override void OnClose(object userData)
        {
            base.OnClose(userData);
        }

        /// <summary>
        /// Rebuilds the awaken grid. Old items are destroyed first so a reopen does not duplicate
        /// them, then one item is added per id in para2, in listed order.
        /// </summary>
        private void InitAwakenChapterView()
        {
            //初始化觉醒章节
            Transform CGrid = m_AwakenChapterScroll.transform.FindChild("ScrollView/Grid");
            NGUITools.DestroyChildren(CGrid);
            // Every ';'-separated entry must parse as an int, so the parameter cannot end in ';'
            // or int.Parse throws.
            string[] cids = GameEntry.Model.getModel<SystemModel>("System", 1).getPara2().Split(';');
            for (int j = 0; j < cids.Length; j++)
            {
                TeamChapterItem chapterItem = NGUITools.AddChild(CGrid.gameObject, m_TCAItem).GetComponent<TeamChapterItem>();
                chapterItem.UpdateItem(int.Parse(cids[j]), m_ChapterType, TCItemCall);
            }
            // Reposition lays out the new children, and ResetPosition scrolls back to the start.
            CGrid.GetComponent<UIGrid>().Reposition();

            m_AwakenChapterScroll.transform.FindChild("ScrollView").GetComponent<UIScrollView>().ResetPosition();
        }

        private void InitRuneChapterView()
        {
        }

        /// <summary>
        /// Same steps as the awaken view, using para1 and the hard item prefab.
        /// </summary>
        private void InitHardChapterView()
        {
            Transform CGrid = m_HardChapterScroll.transform.FindChild("ScrollView/Grid");
            NGUITools.DestroyChildren(CGrid);

            string[] cids = GameEntry.Model.getModel<SystemModel>("System", 1).getPara1().Split(';');
            for (int j = 0; j < cids.Length; j++)
            {
                TeamChapterItem chapterItem = NGUITools.AddChild(CGrid.gameObject, m_TCHItem).GetComponent<TeamChapterItem>();
                chapterItem.UpdateItem(int.Parse(cids[j]), m_ChapterType, TCItemCall);
            }
            CGrid.GetComponent<UIGrid>().Reposition();

            m_HardChapterScroll.transform.FindChild("ScrollView").GetComponent<UIScrollView>().ResetPosition();
        }

        /// <summary>
        /// A locked chapter only shows a message with its open level. An open one goes to the team
        /// list in team mode, or in single mode to the awaken or equip chapter screen; a hard
        /// chapter in single mode opens nothing.
        /// </summary>
        private void TCItemCall(TeamChapterItem item)
        {
            if (!item.ChapterOpen)
            {
                int levelrequest = UIFunction.GetChapterOpenLevel(item.ChapterId, true);
                UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_UI_Chapter_Unlockhardlevel", levelrequest.ToString()));
                return;
            }
            if (m_TeamBattle)
            {
                UIManager.OpenTeamListForm(item.ChapterId, m_ChapterType);
            }
            else
            {
                if (m_ChapterType == GameEnum.TeamChapterType.AwakenChapter)
                {
                    UIManager.OpenAwakenChapter(item.ChapterId);
                }
                else if (m_ChapterType == GameEnum.TeamChapterType.RuneChapter)
                {
                    UIManager.OpenEquipChapter(item.ChapterId);
                }
            }
        }

        /// <summary>
        /// Only the first id in para3 is used. If its chapter is locked a message shows; otherwise
        /// team mode opens its team list and single mode opens its equip chapter.
        /// </summary>
        public void RCItemCall()
        {
            SystemModel systemModel = GameEntry.Model.getModel<SystemModel>("System", 1);
            string[] cids = systemModel.getPara3().Split(';');

            if (cids.Length > 0)
            {
                int cid = int.Parse(cids[0]);
                if (!UIFunction.CheckChapterOpen(cid))
                {
                    UIManager.OpenShowTips(GameEntry.Localization.GetString("D_UI_Chapter_ChapterUnlock"));
                    return;
                }

                if (m_TeamBattle)
                {
                    UIManager.OpenTeamListForm(cid, m_ChapterType);
                }
                else
                {
                    UIManager.OpenEquipChapter(cid);
                }
            }
        }

        public void OnModeChange()
        {
            m_TeamBattle = !m_TeamBattle;
            UpdateBattleModelShow();
            if (m_TeamBattle)
            {
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_Team_ToTeam"));
            }
            else
            {
                UIManager.OpenShowTips(GameEntry.Localization.GetString("D_Team_ToSingle"));
            }
        }

        /// <summary>
        /// The label is updated only while the switch is visible, and the team list button appears
        /// only in team mode.
        /// </summary>
        private void UpdateBattleModelShow()
        {
            string sReadText = "D_UI_TeamTitle_Team";
            if (!m_TeamBattle)
            {
                sReadText = "D_UI_TeamTitle_Single";
            }

            if (m_ModeChange.activeSelf)
            {
                m_ModeChange.transform.FindChild("Label").GetComponent<UILabel>().text = GameEntry.Localization.GetString(sReadText);
            }
            m_TeamAll.SetActive(m_TeamBattle);
        }

        public void ShowAllTeamList()
        {
            UIManager.OpenTeamListForm(-1, m_ChapterType);
        }

        public void OnExitClick()
        {
            GameEntry.UI.CloseUIForm(1063, "Default", true);
        }

    }
}
