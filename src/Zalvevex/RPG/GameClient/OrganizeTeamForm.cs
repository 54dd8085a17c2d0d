/*
 * Runs the PVE team lobby. It lays out up to three players with their hero slots, lists the local
 * player's heroes as selectable cards, and sends team requests over the network: ready, start
 * fight, kick, leave, and assigning or removing a hero. OnOpen first builds the head items, then
 * InitHeroes creates the cards, then RefreshTeamInfo reads GameEntry.Data.PVETeam and redraws the
 * rows. After a hero or ready request is sent, the team rows are redrawn only when the
 * UpdateTeamInfo event calls RefreshTeamInfo again. m_Team, the local player's entry in the team,
 * is reset on each refresh and decides the start button, kicking and whether hero changes are
 * allowed.
 */
using System;
using System.Collections.Generic;


using GameFramework.Event;

using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class OrganizeTeamForm : NGUIForm
    {
        /// <summary>
        /// One player row of the lobby, wired in the inspector; HeadItemObject, HeadItem and
        /// HeroLock are indexed by hero slot, so each needs at least MAX_HERO_COUNT entries.
        /// </summary>
        [Serializable]
        class TeamMember
        {
            [SerializeField]
            public GameObject Object;
            [SerializeField]
            public UILabel Level;
            [SerializeField]
            public UILabel Name;
            [SerializeField]
            public CountryIcon Country;
            [SerializeField]
            public GameObject ReadyFlag;
            [SerializeField]
            public GameObject LeaderFlag;
            [SerializeField]
            public GameObject[] HeadItemObject;
            /// <summary>
            /// Allocated in OnInit and filled in OnOpen with instances made from m_HeroHeadItem
            /// under the HeadItemObject entry of the same index.
            /// </summary>
            public HeroHeadItem[] HeadItem;
            [SerializeField]
            public GameObject[] HeroLock;
            [SerializeField]
            public GameObject KickBtn;
            [SerializeField]
            public GameObject BGSelf;
            [SerializeField]
            public GameObject BGOther;
            [SerializeField]
            public GameObject ButtonLeave;
            [SerializeField]
            public PlayerAvator Avator;
        }

        [SerializeField]
        private UILabel m_Target = default(UILabel);

        [SerializeField]
        private UILabel m_Level = default(UILabel);

        [SerializeField]
        private UILabel m_Authority = default(UILabel);

        /// <summary>
        /// Rows in team order, so row i shows team.Players[i]; OnInit and RefreshTeamInfo index it
        /// up to MAX_PLAYER_COUNT, so it needs at least three rows.
        /// </summary>
        [SerializeField]
        private TeamMember[] m_Members = default(TeamMember[]);

        [SerializeField]
        private GameObject m_HeroHeadItem = default(GameObject);

        /// <summary>
        /// Id of the team at the last refresh, handed to the team chat.
        /// </summary>
        private string m_TeamId;

        [SerializeField]
        private GameObject[] m_EmptySlot = default(GameObject[]);

        [SerializeField]
        private UITable m_Table = default(UITable);

        [SerializeField]
        private GameObject m_HeroCard = default(GameObject);
        [SerializeField]
        private GameObject m_StartBtn = default(GameObject);
        [SerializeField]
        private UILabel m_StartBtnText = default(UILabel);
        [SerializeField]
        private UILabel m_CostLabel = default(UILabel);

        /// <summary>
        /// Pooled hero cards under m_Table, one per hero in User.Heroes after InitHeroes;
        /// HeroBagItem.heroId ties each card to its hero.
        /// </summary>
        private List<GameObject> m_HeroCards = new List<GameObject>();
        /// <summary>
        /// Cards selected locally by AssignHero, kept so that UnassignHero can clear a card's
        /// selection by hero id.
        /// </summary>
        private List<HeroBagItem> m_AssignedHeroes = new List<HeroBagItem>();

        /// <summary>
        /// The local player's entry in PVETeam.Players, replaced on each RefreshTeamInfo and null
        /// before the first one.
        /// </summary>
        private PlayerTeamData m_Team;
        /// <summary>
        /// Index of that entry, which is also the row in m_Members that shows the local player.
        /// </summary>
        private int m_Index = 0;
        /// <summary>
        /// Hero count of the local player when not leader, gathered during RefreshPlayer; OnOpen
        /// uses it to send ready again.
        /// </summary>
        private int m_myHeroNum = 0;
        private const int MAX_PLAYER_COUNT = 3;
        private const int MAX_HERO_COUNT = 3;
        /// <summary>
        /// Cap on heroes across the whole team: with three players it leaves two slots each (6 /
        /// 3), while with one or two players all three slots stay open.
        /// </summary>
        private const int MAX_BATTLE_CHARACTER_COUNT = 6;

        /// <summary>
        /// Runs once per form instance, so the head item arrays survive closing and OnOpen only
        /// fills entries that are still empty.
        /// </summary>
        protected internal override void OnInit(object userData)
        {
            base.OnInit(userData);
            for (int i = 0; i < MAX_PLAYER_COUNT; i++)
            {
                m_Members[i].HeadItem = new HeroHeadItem[MAX_HERO_COUNT];
            }
        }

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);

            // Every row is shown again here, and the refresh later hides the rows that have no
            // player.
            for (int i = 0; i < m_Members.Length; i++)
            {
                m_Members[i].Object.SetActive(true);
            }

            ResetUIPanelDepth(transform);

            // Without a team that has an id there is nothing to show, so the form closes before
            // any subscription or request.
            if (GameEntry.Data.PVETeam == null || string.IsNullOrEmpty(GameEntry.Data.PVETeam.Id))
            {
                GameEntry.UI.CloseUIForm(this.UIForm);
                return;
            }

            m_myHeroNum = 0;
            // Head items are created only where missing, so a reopen reuses the earlier ones; they
            // must exist before RefreshTeamInfo, which calls into them.
            for (int i = 0; i < MAX_PLAYER_COUNT; i++)
            {
                for (int j = 0; j < MAX_HERO_COUNT; j++)
                {
                    if (m_Members[i].HeadItem[j] == null)
                    {
                        GameObject go = NGUITools.AddChild(m_Members[i].HeadItemObject[j], m_HeroHeadItem);
                        m_Members[i].HeadItem[j] = go.GetComponent<HeroHeadItem>();
                    }
                }
            }

            // Cards come first so that UpdateHeroStates, reached from RefreshPlayer, can mark the
            // ones already in the team.
            InitHeroes();
            RefreshTeamInfo();
            // Cleared after the refresh; only the leader's start click sets it true again.
            GameEntry.Data.IsTeamLeader = false;

            GameEntry.Event.Subscribe(EventId.LeavePveTeam, OnLeaveTeam);
            GameEntry.Event.Subscribe(EventId.UpdateTeamInfo, OnTeamInfoUpdated);
            GameEntry.Event.Subscribe(EventId.PveTeamKicked, OnKicked);
            // A non-leader who already has heroes placed is declared ready again with status 1,
            // the same value OnClickStartBtn sends to become ready.
            if (m_myHeroNum > 0)
            {
                GameEntry.Data.IsTeamBattle = true;
                CSPveTeamFightReady req = new CSPveTeamFightReady();
                req.status = 1;
                GameEntry.Network.Send<CSPveTeamFightReady>("team.pve.fight.ready", req);
            }
        }

        /// <summary>
        /// Removes the three handlers added in OnOpen, so a closed form gets no team events.
        /// </summary>
        protected internal override void OnClose(object userData)
        {
            GameEntry.Event.Unsubscribe(EventId.LeavePveTeam, OnLeaveTeam);
            GameEntry.Event.Unsubscribe(EventId.UpdateTeamInfo, OnTeamInfoUpdated);
            GameEntry.Event.Unsubscribe(EventId.PveTeamKicked, OnKicked);
            base.OnClose(userData);
        }

        /// <summary>
        /// Only sends the request; the form closes when the LeavePveTeam event reaches OnLeaveTeam.
        /// </summary>
        public void LeaveTeam()
        {
            CSPveTeamLeave req = new CSPveTeamLeave();
            GameEntry.Network.Send<CSPveTeamLeave>("team.pve.leave", req);
        }

        /// <summary>
        /// Does nothing while the team is open to anyone; otherwise it opens the team settings
        /// dialog.
        /// </summary>
        public void OnClickAlterAuthority()
        {
            if (GameEntry.Data.PVETeam.Privilege == (int)GameEnum.TEAM_PRIVILEGE.ANYONE)
            {
                return;
            }

            GameEntry.UI.OpenUIForm(1027, "Assets/Main/Prefabs/UI/UI_Team/UI_TeamSetting.prefab", "Dialog");
        }

        /// <summary>
        /// The leader asks to enter the fight. Others toggle readiness, sending 0 when ready and 1
        /// when not, which matches the label chosen in RefreshTeamInfo.
        /// </summary>
        public void OnClickStartBtn()
        {
            GameEntry.Data.IsTeamBattle = true;
            if (m_Team.IsLeader)
            {
                GameEntry.Data.IsTeamLeader = true;
                CSEnterTeamFight req = new CSEnterTeamFight();
                req.TeamId = GameEntry.Data.PVETeam.Id;
                GameEntry.Network.Send<CSEnterTeamFight>("battle.enter.team.fight", req);
            }
            else
            {
                CSPveTeamFightReady req = new CSPveTeamFightReady();
                req.status = m_Team.Ready ? 0 : 1;
                GameEntry.Network.Send<CSPveTeamFightReady>("team.pve.fight.ready", req);
            }
        }

        public void OnClickInviteBtn()
        {
            UIManager.OpenFriendInvite();
        }

        /// <summary>
        /// pos.Key is the 1-based slot, so Key 2 kicks PVETeam.Players[1]; the button is only shown
        /// on other players' rows while the local player leads.
        /// </summary>
        public void OnClickKickBtn(UIIntKey pos)
        {
            CSPveTeamKick req = new CSPveTeamKick();
            req.id = GameEntry.Data.PVETeam.Players[pos.Key - 1].Id;
            GameEntry.Network.Send<CSPveTeamKick>("team.pve.kick", req);
        }

        /// <summary>
        /// Returns the battle state to solo PVE before closing; OnKicked does the same and also
        /// shows a message.
        /// </summary>
        private void OnLeaveTeam(object sender, GameEventArgs e)
        {
            GameEntry.Data.BattleData.BattleType = (int)GameEnum.BATTLE.PVE;
            GameEntry.Data.IsTeamBattle = false;
            GameEntry.UI.CloseUIForm(this.UIForm);
        }

        private void OnTeamInfoUpdated(object sender, GameEventArgs e)
        {
            RefreshTeamInfo();
        }

        private void OnKicked(object sender, GameEventArgs e)
        {
            GameEntry.Data.BattleData.BattleType = (int)GameEnum.BATTLE.PVE;
            GameEntry.Data.IsTeamBattle = false;

            UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_PVE_Team_KickOutTeam"));
            GameEntry.UI.CloseUIForm(this.UIForm);
        }

        /// <summary>
        /// Redraws the header, the rows and the start button from GameEntry.Data.PVETeam; the local
        /// user must be in team.Players, because the index from FindIndex is used directly.
        /// </summary>
        private void RefreshTeamInfo()
        {

            PVETeamData team = GameEntry.Data.PVETeam;
            m_TeamId = team.Id;

            m_Target.text = UIFunction.getChapterPhaseTitle(team.ChapterId, team.PhaseId);
            // The level range is shown as min-max, so 20 and 30 give "20-30".
            m_Level.text = team.MinLevel.ToString() + "-" + team.MaxLevel.ToString();
            m_Authority.text = GameEntry.Localization.GetString(GetPrivilegeKey(team.Privilege));

            m_Index = team.Players.FindIndex(p => p.Id == GameEntry.Data.User.UserId);
            m_Team = team.Players[m_Index];

            PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("Phase", team.PhaseId);
            m_CostLabel.text = phaseModel.getTeamConsume().ToString();

            // Row i shows player i; rows past the player count are hidden and their empty-slot
            // placeholder is shown instead.
            for (int i = 0; i < MAX_PLAYER_COUNT; i++)
            {
                if (i < team.Players.Count)
                {
                    m_EmptySlot[i].SetActive(false);
                    m_Members[i].Object.SetActive(true);
                    RefreshPlayer(m_Members[i], team.Players[i], team.Players.Count);
                }
                else
                {
                    m_EmptySlot[i].SetActive(true);
                    m_Members[i].Object.SetActive(false);
                }
            }

            // The leader always gets the start label; others see cancel while ready and ready
            // otherwise.
            if (m_Team.IsLeader)
            {
                m_StartBtnText.text = GameEntry.Localization.GetString("D_PVE_Team_StartBattle");
            }
            else
            {
                if (m_Team.Ready)
                {
                    m_StartBtnText.text = GameEntry.Localization.GetString("D_PVE_Team_CancelReady");
                }
                else
                {
                    m_StartBtnText.text = GameEntry.Localization.GetString("D_PVE_Team_ReadyButton");
                }
            }

        }

        /// <summary>
        /// Fills one row. playerCount decides how many hero slots stay unlocked, and the local
        /// player's row also updates the hero cards and m_myHeroNum.
        /// </summary>
        private void RefreshPlayer(TeamMember member, PlayerTeamData playerTeam, int playerCount)
        {
            member.Level.text = playerTeam.Level.ToString();
            member.Name.text = playerTeam.Name;
            member.Country.SetCountry(playerTeam.Country);
            member.Avator.SetAvator(playerTeam.ModId, playerTeam.Id);
            member.LeaderFlag.SetActive(playerTeam.IsLeader);
            member.ReadyFlag.SetActive(playerTeam.Ready && !playerTeam.IsLeader);
            // Kick shows on other players' rows when the local player leads; since it never shows
            // on the player's own row, Leave appears only on that own row.
            member.KickBtn.SetActive(m_Team.IsLeader && playerTeam.Id != GameEntry.Data.User.UserId);
            member.ButtonLeave.SetActive(!member.KickBtn.activeSelf && playerTeam.Id == GameEntry.Data.User.UserId);
            member.BGSelf.SetActive(playerTeam.Id == GameEntry.Data.User.UserId);
            member.BGOther.SetActive(!member.BGSelf.activeSelf);

            // Only the local player's heroes mark cards, as the cards list just that player's
            // heroes.
            if (playerTeam.Id == GameEntry.Data.User.UserId)
            {
                UpdateHeroStates(playerTeam.Heroes);
                if (!playerTeam.IsLeader)
                {
                    m_myHeroNum = playerTeam.Heroes.Count;
                }
            }

            for (int i = 0; i < MAX_HERO_COUNT; i++)
            {
                // A leader's first slot always shows the leader character with its skin, not a
                // hero from Heroes.
                if (playerTeam.IsLeader && i == 0)
                {
                    member.HeroLock[0].SetActive(false);
                    member.HeadItem[0].gameObject.SetActive(true);
                    int skinId = playerTeam.Leader.SkinId;
                    member.HeadItem[0].UpdateItem(UIFormId.OrganizeTeamForm, skinId, playerTeam.Leader);
                }
                else
                {
                    // Hero positions are 1-based: slot i shows the hero whose Pos is i + 1.
                    HeroData heroData = playerTeam.Heroes.Find(h => h.Pos == i + 1);
                    if (heroData != null)
                    {
                        member.HeroLock[i].SetActive(false);
                        member.HeadItem[i].gameObject.SetActive(true);
                        member.HeadItem[i].UpdateItem(UIFormId.OrganizeTeamForm, heroData);
                        if (playerTeam.Id == GameEntry.Data.User.UserId)
                        {
                            // Only the player's own heads get the callback, so tapping one of them
                            // unassigns that hero.
                            member.HeadItem[i].SetDelegate(new HeroHeadItem.HeroHeadItemDelegate(UnassignHero));
                        }
                    }
                    else
                    {
                        member.HeadItem[i].gameObject.SetActive(false);
                        member.HeroLock[i].SetActive(false);
                    }

                    // This runs after placement and overrides it. With 3 players, slot index 2
                    // gives 3 * 3 = 9 > 6 and is locked; with 2 players it gives 3 * 2 = 6, so all
                    // three stay open.
                    if ((i + 1) * playerCount > MAX_BATTLE_CHARACTER_COUNT)
                    {
                        member.HeroLock[i].SetActive(true);
                        member.HeadItem[i].gameObject.SetActive(false);
                    }
                }
            }

            GameEntry.UI.makeAtlas(UIFormId.OrganizeTeamForm);
        }

        /// <summary>
        /// Marks each card TeamBattle when its hero is in heros and None otherwise, replacing any
        /// local selection with the team's state.
        /// </summary>
        private void UpdateHeroStates(List<HeroData> heros)
        {
            for (int i = 0; i < m_HeroCards.Count; i++)
            {
                HeroBagItem hbi = m_HeroCards[i].GetComponent<HeroBagItem>();
                HeroData selectedHero = heros.Find(l => l.Id == hbi.heroId);

                if (selectedHero == null)
                {
                    hbi.SetSelectType(HeroBagItem.SelectType.None);
                }
                else
                {
                    hbi.SetSelectType(HeroBagItem.SelectType.TeamBattle);
                }
            }
        }

        /// <summary>
        /// Reuses cards by index and adds new ones under m_Table as needed; each card gets
        /// AssignHero as its click callback and the id of the hero at its sorted position.
        /// </summary>
        private void InitHeroes()
        {
            int count = 0;

            List<HeroData> playerHeroes = GameEntry.Data.User.Heroes;
            // Sorting first sets the card order by hero level.
            playerHeroes.Sort(SortTools.CompareHeroDataByLevel);
            GameObject go;

            foreach (HeroData data in playerHeroes)
            {
                if (count < m_HeroCards.Count)
                {
                    go = m_HeroCards[count].gameObject;
                }
                else
                {
                    go = NGUITools.AddChild(m_Table.gameObject, m_HeroCard);
                    m_HeroCards.Add(go);
                }

                HeroBagItem hbi = go.GetComponent<HeroBagItem>();
                hbi.SetSelectType(HeroBagItem.SelectType.None);
                hbi.SetDelegate(new HeroBagItem.HeroBagItemDelegate(AssignHero));
                hbi.uiFormType = (int)UIFormId.OrganizeTeamForm;
                hbi.heroId = data.Id;
                count++;

            }

            // Surplus cards are destroyed and dropped from m_HeroCards, and m_AssignedHeroes is
            // emptied as every card was unselected above, so later passes reach only live cards.
            for (int i = count; i < m_HeroCards.Count; i++)
            {
                Destroy(m_HeroCards[i].gameObject);
            }
            m_HeroCards.RemoveRange(count, m_HeroCards.Count - count);
            m_AssignedHeroes.Clear();

            GameEntry.UI.makeAtlas(UIFormId.OrganizeTeamForm);
        }

        /// <summary>
        /// Maps the privilege value to its localization key; any other value gives string.Empty.
        /// </summary>
        private string GetPrivilegeKey(int privilege)
        {
            switch (privilege)
            {
                case (int)GameEnum.TEAM_PRIVILEGE.ANYONE:
                    return "D_PVE_Team_AllPeople";
                case (int)GameEnum.TEAM_PRIVILEGE.FRIENDONLY:
                    return "D_PVE_Team_OnlyFriend";
                case (int)GameEnum.TEAM_PRIVILEGE.NONE:
                    return "D_PVE_Team_Private";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Click handler of a hero card. It is blocked while the local player is ready, and a click
        /// on a card that is already selected unassigns the hero instead.
        /// </summary>
        private void AssignHero(string HeroId, HeroBagItem obj)
        {
            if (m_Team.Ready)
            {
                return;
            }
            // UIButton.current is the card being clicked, so this reads that card's state.
            if (UIButton.current.GetComponent<HeroBagItem>().IsSelected())
            {
                UnassignHero(HeroId, null);
                return;
            }

            // Per-player cap: with 3 players min(6 / 3, 3) = 2, with 2 players min(3, 3) = 3; a
            // leader loses one because slot 0 holds the leader.
            int max = Mathf.Min(MAX_BATTLE_CHARACTER_COUNT / GameEntry.Data.PVETeam.Players.Count, MAX_HERO_COUNT);

            if (m_Team.IsLeader)
            {
                max--;
            }

            CSPveTeamFightConfig req = new CSPveTeamFightConfig();
            PBHeroTeam team = new PBHeroTeam();
            team.type = 1;
            team.Op = 1;
            req.heroTeam = team;

            HeroTeam heroTeam = new HeroTeam();
            heroTeam.id = HeroId;
            // When the player already has the cap, nothing is sent and the card keeps its state.
            if (m_Team.Heroes.Count >= max)
            {
                return;
            }

            // The new hero goes to the first slot in the own row whose head is hidden, so a leader
            // with slot 0 filled gets pos 2.
            for (int i = 0; i < MAX_HERO_COUNT; i++)
            {
                if (!m_Members[m_Index].HeadItem[i].gameObject.activeSelf)
                {
                    heroTeam.pos = i + 1;
                    break;
                }
            }

            req.heroTeam.Team.Add(heroTeam);
            GameEntry.Network.Send<CSPveTeamFightConfig>("team.pve.fight.config", req);

            // The card is marked at once and remembered, so that UnassignHero can clear it.
            HeroBagItem hbi = UIButton.current.GetComponent<HeroBagItem>();
            hbi.SetSelectType(HeroBagItem.SelectType.TeamBattle);
            m_AssignedHeroes.Add(hbi);
        }

        /// <summary>
        /// Reached from an own head item's callback, or from AssignHero with obj null; it builds
        /// the same request as AssignHero but with Op 2, taking pos from the hero's current entry.
        /// </summary>
        private void UnassignHero(string HeroId, HeroHeadItem obj)
        {
            if (m_Team.Ready)
            {
                return;
            }
            CSPveTeamFightConfig req = new CSPveTeamFightConfig();
            PBHeroTeam team = new PBHeroTeam();
            team.type = 1;
            team.Op = 2;
            req.heroTeam = team;

            HeroTeam heroTeam = new HeroTeam();
            heroTeam.id = HeroId;

            // If the hero is not in the team list, pos keeps its default.
            HeroData hero = m_Team.Heroes.Find(h => h.Id == HeroId);
            if (hero != null)
            {
                heroTeam.pos = hero.Pos;
            }

            req.heroTeam.Team.Add(heroTeam);

            // Only cards selected through AssignHero since the last InitHeroes are in this list;
            // cards marked by UpdateHeroStates keep their state until the next refresh.
            HeroBagItem hbi = m_AssignedHeroes.Find(h => h.heroId == HeroId);
            if (hbi != null)
            {
                hbi.SetSelectType(HeroBagItem.SelectType.None);
                m_AssignedHeroes.Remove(hbi);
            }

            GameEntry.Network.Send<CSPveTeamFightConfig>("team.pve.fight.config", req);
        }

        /// <summary>
        /// Needs a prior refresh: m_Team is null before it, and m_TeamId is set in the same pass.
        /// </summary>
        public void OnTeamChatClick()
        {
            if (m_Team != null)
            {
                UIManager.OpenTeamChat(m_TeamId);
            }
        }
    }



}
