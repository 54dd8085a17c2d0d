/*
 * Shows one joinable team in a list, with its chapter and phase title, level range and up to three
 * member slots, and sends a join request for it. RefreshData fills the row and keeps the team id
 * that OnClickJoin sends back.
 */
using System;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{ //每个多人队伍
    public class TeamItem : MonoBehaviour
    {
        [Serializable]
        private class UserAvatar
        {
            [SerializeField]
            public GameObject Background;
            [SerializeField]
            public UILabel Name;
            [SerializeField]
            public PlayerAvator Avator;
            [SerializeField]
            public UILabel Level;
            [SerializeField]
            public UIPanel[] CoverPanels;
        }

        [SerializeField]
        private UILabel m_ChapterName = default(UILabel);
        [SerializeField]
        private UILabel m_Level = default(UILabel);
        [SerializeField]
        private GameObject[] m_EmptySlots = default(GameObject[]);
        [SerializeField]
        private UserAvatar[] m_UserSlots = default(UserAvatar[]);

        /// <summary>
        /// Parsed from the team's string id to long and turned back into a string when joining, so
        /// the id must be numeric.
        /// </summary>
        private long Id;//队伍的Id

        public void RefreshData(PBPveTeamInfo team, int panelDepth)
        {
            Id = long.Parse(team.id);
            m_ChapterName.text = UIFunction.getChapterPhaseTitle(team.chapterId, team.phaseId);
            m_Level.text = team.minLevel.ToString() + "-" + team.maxLevel.ToString();

            // There are always three slots; m_EmptySlots and m_UserSlots need three entries each,
            // and players past the third are not shown.
            for (int i = 0; i < 3; i++)
            {
                if (i < team.players.Count)
                {
                    PBTeamPlayer player = team.players[i];
                    ModModel modelData = GameEntry.Model.getModel<ModModel>("mod", player.modId);
                    m_UserSlots[i].Background.SetActive(true);
                    m_UserSlots[i].Avator.SetAvator(player.modId, player.id);
                    m_UserSlots[i].Level.text = player.level.ToString();
                    m_UserSlots[i].Name.text = player.name;
                    m_EmptySlots[i].SetActive(false);
                }
                else
                {
                    m_EmptySlots[i].SetActive(true);
                    m_UserSlots[i].Background.SetActive(false);
                }

                // Cover panels sit above the list's panel: index 1 at panelDepth + 1 and the rest
                // at + 2, so panelDepth 10 gives 11 and 12.
                for (int j = 0; j < m_UserSlots[i].CoverPanels.Length; j++)
                {
                    int depthAdd = 1;
                    if (j != 1)
                    {
                        depthAdd = 2;
                    }
                    m_UserSlots[i].CoverPanels[j].depth = panelDepth + depthAdd;
                }
            }
        }

        public void OnClickJoin()
        {
            CSPveTeamJoin req = new CSPveTeamJoin();
            req.id = Id.ToString();
            GameEntry.Network.Send<CSPveTeamJoin>("team.pve.join", req);
        }
    }
}
