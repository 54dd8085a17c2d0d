/*
 * Arena team-editing form that lets the player pick heroes for an attack on a PVP or challenge
 * opponent, or for a defence team named by a string tag. OnOpen reads the user's saved team of the
 * matching type and pre-fills the selection slots, then builds heroDataList, which the recycled
 * scroll view reads by index. Clicks on bag items and slot heads move heroes in and out of
 * SelectedHeros and keep both the visible items and heroDataList flags in step. Confirming sends a
 * CSHeroTeam with the leader plus the chosen heroes, and the TeamEditResponse handler may fire the
 * fight before closing every UI form.
 */
using System.Collections.Generic;
using Zalvevex.RPG.GameClient;
using GameFramework.Event;
using UnityEngine;

public class ArenaTeamEditor : NGUIForm
{
    /// <summary>
    /// Decides which team type is edited and sent: PVP maps to type 2 and Challenge to type 4.
    /// </summary>
    public enum EEnemyFrom
    {
        PVP = 0,
        Challenge = 1
    }

    /// <summary>
    /// Opponent data passed as userData to OnOpen. Pos builds the PVP fight key, Id the challenge
    /// key and the avatar, and Heros fills the OtherPos slots.
    /// </summary>
    public class EnemyInfo
    {
        public EEnemyFrom From { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public int ModId { get; set; }

        public int Level { get; set; }

        public int Pos { get; set; }

        public string Country { get; set; }

        public int Rank { get; set; }

        public LeaderData Leader { get; set; }

        public List<HeroData> Heros { get; set; }
    }

    [SerializeField]
    protected UILabel MyName;

    [SerializeField]
    protected UILabel MyLevel;

    [SerializeField]
    protected UILabel MyRank;

    [SerializeField]
    protected UILabel OtherName;

    [SerializeField]
    protected UILabel OtherLevel;

    [SerializeField]
    protected UILabel OtherRank;

    [SerializeField]
    protected CountryIcon MyCountry;

    [SerializeField]
    protected CountryIcon OtherCountry;

    [SerializeField]
    protected UILabel CostLabel;

    [SerializeField]
    protected GameObject PVPCostObj;

    [SerializeField]
    protected GameObject m_HeroTable;

    [SerializeField]
    protected UIScrollView m_HeroScrollView;

    [SerializeField]
    protected GameObject m_HeroItem;

    [SerializeField]
    protected GameObject m_ButtonFight;

    [SerializeField]
    protected SelectedHeroWrapper[] SelectedHeros;

    [SerializeField]
    protected SelectedHeroWrapper MyLeaderRoot;

    [SerializeField]
    protected SelectedHeroWrapper OtherLeaderRoot;

    [SerializeField]
    protected SelectedHeroWrapper[] OtherPos;

    [SerializeField]
    protected PlayerAvator MyIcon;

    [SerializeField]
    protected PlayerAvator OtherIcon;

    /// <summary>
    /// Null when the form was opened for a defence team rather than against an opponent.
    /// </summary>
    private EnemyInfo _enemyInfo;

    private readonly List<HeroBagItem> _list = new List<HeroBagItem>();

    public UIScrollViewRecycle HeroItemScrollViewRecycle;

    public TeamEditHeroScrollViewItem m_FriendScrollViewItem;

    /// <summary>
    /// Tag taken from userData when it is not an EnemyInfo. Only "DefensePVP" and
    /// "DefenseChallenge" change the team type; any other value leaves the defaults.
    /// </summary>
    private string _DefenseClass = string.Empty;
    /// <summary>
    /// One entry per user hero in the sorted order used by OnOpen, so a scroll item's index maps
    /// straight to an entry here.
    /// </summary>
    List<SelectHeroData> heroDataList = new List<SelectHeroData>();

    protected void Awake()
    {
        m_FriendScrollViewItem.OnChildInit(1f);

        // Every item the recycled scroll view creates is wired to read its data through
        // GetHeroDataByIndex and report clicks to HeroItemClick.
        HeroItemScrollViewRecycle.onItemInstantiate = OnHeroItemInstantiate;
    }

    void OnHeroItemInstantiate(UIScrollViewItemBase item)
    {
        TeamEditHeroScrollViewItem heroItem = (TeamEditHeroScrollViewItem)item;
        heroItem.SetDelegate(GetHeroDataByIndex);
        heroItem.heroBagItem.SetDelegate(HeroItemClick);
    }

    /// <summary>
    /// Returns null for an index at or past the end, so a recycled item with no matching hero gets
    /// no data.
    /// </summary>
    SelectHeroData GetHeroDataByIndex(int index)
    {
        if (heroDataList == null)
        {
            return null;
        }
        if (index >= heroDataList.Count)
        {
            return null;
        }
        return heroDataList[index];
    }

    protected internal override void OnOpen(object userData)
    {
        // Subscribes for TeamEditResponse on each open. OnClose unsubscribes, so each open is
        // paired with one handler.
        base.OnOpen(userData);

        _enemyInfo = userData as EnemyInfo;
        if (_enemyInfo == null)
        {
            _DefenseClass = userData.ToString();
        }
        else
        {
            _DefenseClass = string.Empty;
        }
        GameEntry.Event.Subscribe(EventId.TeamEditResponse, OnTeamEditResponse);

        heroDataList.Clear();
        List<HeroData> allHero = GameEntry.Data.User.Heroes;
        // The hero list is sorted by level before heroDataList is built, so list indexes and
        // scroll positions follow that order.
        allHero.Sort(SortTools.CompareHeroDataByLevel);

        if (MyLevel != null)
        {
            MyLevel.text = GameEntry.Data.User.UserLevel.ToString();
        }
        if (MyName != null)
        {
            MyName.text = GameEntry.Data.User.Nick;
        }
        // A defence tag leaves _enemyInfo null, so the opponent fields below are filled only for an
        // opponent.
        if (OtherName != null && _enemyInfo != null)
        {
            OtherName.text = _enemyInfo.Name;
        }

        if (OtherLevel != null && _enemyInfo != null)
        {
            OtherLevel.text = _enemyInfo.Level.ToString();
        }

        if (CostLabel != null)
        {
            // Cost comes from parameter 4 of system model 36. A value that fails to parse leaves
            // cost at 0 and shows "0".
            SystemModel systemModel = GameEntry.Model.getModel<SystemModel>("system", 36);
            int cost = 0;
            int.TryParse(systemModel.getPara4(), out cost);
            CostLabel.text = cost.ToString();
        }
        if (MyCountry != null)
        {
            MyCountry.SetCountry(GameEntry.Data.User.Country);
        }
        if (OtherCountry != null && _enemyInfo != null)
        {
            OtherCountry.SetCountry(_enemyInfo.Country);
        }

        if (MyIcon != null)
        {
            MyIcon.SetAvator(GameEntry.Data.User.ModId, GameEntry.Data.User.UserId, false, false);
        }
        if (OtherIcon != null && _enemyInfo != null)
        {
            OtherIcon.SetAvator(_enemyInfo.ModId, _enemyInfo.Id, false, false);
        }

        if (MyRank != null)
        {
            MyRank.text = GameEntry.Localization.GetString("D_UI_Challenge_Rank") + GameEntry.Data.ChallengeMisc.CurrentRank;
            // Rank labels appear only when the opponent comes from Challenge. With a defence tag,
            // MyRank is hidden.
            MyRank.gameObject.SetActive(_enemyInfo != null && _enemyInfo.From == EEnemyFrom.Challenge);
        }
        if (OtherRank != null && _enemyInfo != null)
        {
            OtherRank.text = GameEntry.Localization.GetString("D_UI_Challenge_Rank") + _enemyInfo.Rank;
            OtherRank.gameObject.SetActive(_enemyInfo.From == EEnemyFrom.Challenge);
        }

        if (OtherLeaderRoot != null && _enemyInfo != null && _enemyInfo.Leader != null)
            OtherLeaderRoot.SetData(_enemyInfo.Leader.SkinId, _enemyInfo.Leader, null);

        if (OtherPos != null && _enemyInfo != null)
        {
            // Fills the shorter of the slot and hero counts. For example, 5 slots and 3 heroes
            // fill slots 0 to 2 and leave the rest untouched.
            for (int i = 0; i < OtherPos.Length && i < _enemyInfo.Heros.Count; i++)
            {
                OtherPos[i].SetData(_enemyInfo.Heros[i], null);
            }
        }

        if (PVPCostObj != null)
        {
            // The cost object shows only for a PVP opponent.
            PVPCostObj.SetActive(_enemyInfo != null && _enemyInfo.From == EEnemyFrom.PVP);
        }
        LeaderData lead = GameEntry.Data.User.getUserLeaderData();
        if (MyLeaderRoot != null)
        {
            MyLeaderRoot.SetData(lead.SkinId, lead, null);
        }
        for (int i = 0; i < allHero.Count; i++)
        {
            string heroId = allHero[i].Id;
            heroDataList.Add(new SelectHeroData(allHero[i]));
            // GetHeroPos returns -1 for a hero not in the saved team. Position 1 is the leader, so
            // only positions above 1 pre-fill a slot and mark the hero selected.
            int pos = GetHeroPos(heroId);
            if (pos > 1)
            {
                SetSelectedHero(pos, heroId);
                heroDataList[i].isSelected = true;
            }
            else
            {
                heroDataList[i].isSelected = false;
            }
        }

        GameEntry.UI.makeAtlas(1053);

        // Setting itemCount after heroDataList is complete lets the recycled items read the final
        // data.
        HeroItemScrollViewRecycle.itemCount = heroDataList.Count;
    }

    /// <summary>
    /// Refuses to send a team whose slots are all empty and shows a tip instead. Otherwise it sends
    /// through EditTeamSetting and leaves closing to the response handler.
    /// </summary>
    public void OnEditSureClick()
    {
        bool isSelectHero = false;
        for (int i = 0; i < SelectedHeros.Length; i++)
        {
            if (!string.IsNullOrEmpty(SelectedHeros[i].HeroId))
            {
                isSelectHero = true;
            }
        }
        if (!isSelectHero)
        {
            UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Message_HeroUnSelect"));
            return;
        }
        EditTeamSetting();
    }

    private void EditTeamSetting()
    {
        CSHeroTeam pack = new CSHeroTeam();
        PBHeroTeam pBHeroTeam = new PBHeroTeam();
        pack.team = pBHeroTeam;
        // Picks the same team type that GetHeroPos used to read the saved team. With no opponent
        // and an unknown tag, type is not assigned here.
        if (_enemyInfo != null)
        {
            if (_enemyInfo.From == EEnemyFrom.PVP)
            {
                pBHeroTeam.type = 2;
            }
            else if (_enemyInfo.From == EEnemyFrom.Challenge)
            {
                pBHeroTeam.type = 4;
            }
        }
        else
        {
            if (_DefenseClass == "DefensePVP")
            {
                pBHeroTeam.type = 3;
            }
            else if (_DefenseClass == "DefenseChallenge")
            {
                pBHeroTeam.type = 4;
            }
        }

        // The leader always goes first at position 1. Each filled slot follows with its own
        // Position, and empty slots are skipped.
        pBHeroTeam.Team.Add(new HeroTeam
        {
            pos = 1
            ,
            id = GameEntry.Data.User.getUserLeaderData().Id
        });

        for (int i = 0; i < SelectedHeros.Length; i++)
        {
            if (!string.IsNullOrEmpty(SelectedHeros[i].HeroId))
            {
                HeroTeam heroTeam = new HeroTeam
                {
                    pos = SelectedHeros[i].Position
                };
                pBHeroTeam.Team.Add(heroTeam);
                heroTeam.id = SelectedHeros[i].HeroId;
            }
        }
        TeamData data = new TeamData();
        data.Update(pBHeroTeam);
        // The result comes back asynchronously as a TeamEditResponse event.
        GameEntry.Network.Send("battlearray.edit", pack);
    }

    /// <summary>
    /// Sends the team and closes at once, without waiting for the response.
    /// </summary>
    public void SaveSettingAndClose()
    {
        EditTeamSetting();
        CloseForm();
    }

    private void OnTeamEditResponse(object sender, GameEventArgs e)
    {
        CommonEventArgs ce = (e as CommonEventArgs);
        if (ce != null)
        {
            PBHeroTeam pBHeroTeam = ce.objectData as PBHeroTeam;
            // During the challenge lock window, between LockStart and LockEnd, a challenge attack
            // only shows the settlement tip. It returns without firing the fight or closing the
            // forms.
            if (_enemyInfo != null &&
                _enemyInfo.From == EEnemyFrom.Challenge &&
                GameEntry.Data.Time.currentGlobalTime > GameEntry.Data.ChallengeMisc.LockStart &&
                GameEntry.Data.Time.currentGlobalTime < GameEntry.Data.ChallengeMisc.LockEnd)
            {
                string tips = GameEntry.Localization.GetString("D_UI_Challenge_Settlement");
                UIManager.OpenShowTips(tips);
                return;
            }
            if (_enemyInfo != null)
            {


                string typeName = string.Empty;
                int sentTeamType = -1;
                if (_enemyInfo.From == EEnemyFrom.PVP)
                {
                    // The fight key is "PVP|1|" plus the opponent's position, or "CHALLENGE|1|"
                    // plus the opponent's id. It goes out with args id FightChallenge.
                    typeName = "PVP|1|" + _enemyInfo.Pos;
                    sentTeamType = 2;
                }
                else if (_enemyInfo.From == EEnemyFrom.Challenge)
                {
                    typeName = "CHALLENGE|1|" + _enemyInfo.Id;
                    sentTeamType = 4;
                }

                // The fight starts only when the returned team type equals the type sent for this
                // opponent: 2 for PVP, 4 for challenge. A response for a different team type just
                // falls through to closing.
                if (pBHeroTeam.type == sentTeamType)
                {
                    GameEntry.Event.Fire(EventId.FightChallenge, new CommonEventArgs((int)EventId.FightChallenge, typeName));
                }
            }
        }
        // Reached for every response outside the lock case, even when the event arguments are not
        // CommonEventArgs.
        GameEntry.UI.CloseAllUIForm();
    }

    /// <summary>
    /// Puts the hero into the slot whose Position equals pos. If no slot has that position, nothing
    /// changes.
    /// </summary>
    private void SetSelectedHero(int pos, string heroId)
    {
        for (int i = 0; i < SelectedHeros.Length; i++)
        {
            if (SelectedHeros[i].Position == pos)
            {
                SelectedHeros[i].SetData(heroId, HeroHeadItemClick);
                SetHeroSelectType(heroId, HeroBagItem.SelectType.InArena);
                break;
            }
        }
    }

    /// <summary>
    /// Empties the first slot holding the hero and marks it unselected. Clicking a slot head
    /// therefore removes that hero from the team.
    /// </summary>
    private void HeroHeadItemClick(string heroId, HeroHeadItem obj)
    {
        for (int i = 0; i < SelectedHeros.Length; i++)
        {
            if (SelectedHeros[i].HeroId == heroId)
            {
                SelectedHeros[i].SetData(string.Empty, null);
                SetHeroSelectType(heroId, HeroBagItem.SelectType.None);
                break;
            }
        }
    }

    /// <summary>
    /// A selected hero is removed as if its head was clicked. An unselected one goes into the first
    /// empty slot. When every slot is full, the click does nothing.
    /// </summary>
    private void HeroItemClick(string heroId, HeroBagItem obj)
    {
        if (obj == null)
        {
            return;
        }
        if (obj.IsSelected())
        {
            HeroHeadItemClick(heroId, null);
        }
        else
        {
            for (int i = 0; i < SelectedHeros.Length; i++)
            {
                if (string.IsNullOrEmpty(SelectedHeros[i].HeroId))
                {
                    SelectedHeros[i].SetData(heroId, HeroHeadItemClick);
                    SetHeroSelectType(heroId, HeroBagItem.SelectType.InArena);
                    break;
                }
            }
        }
    }

    private void SetHeroSelectType(string heroId, HeroBagItem.SelectType selectType)
    {
        // Only instantiated children are searched, so a hero scrolled out of view has no item to
        // update. The heroDataList flag below covers that case when the item is later shown.
        HeroBagItem[] heroBagItems = HeroItemScrollViewRecycle.GetComponentsInChildren<HeroBagItem>();
        for (int i = 0; i < heroBagItems.Length; i++)
        {
            if (heroBagItems[i].heroId == heroId)
            {
                heroBagItems[i].SetSelectType(selectType);
                break;
            }
        }
        for (int i = 0; i < heroDataList.Count; i++)
        {
            if (heroDataList[i].heroInfo.Id == heroId)
            {
                // Any type other than None counts as selected.
                heroDataList[i].isSelected = !(selectType == HeroBagItem.SelectType.None);
            }
        }
    }

    /// <summary>
    /// Reads the saved position of a hero in the team matching this form's mode. Defaults are type
    /// 2, with 3 or 4 for the defence tags and 4 for a challenge opponent. If that team type is
    /// absent, it falls back to team 1, or to an empty list when team 1 is also absent.
    /// </summary>
    private int GetHeroPos(string heroId)
    {
        int pos = -1;
        int teamType = 2;
        if (_enemyInfo == null)
        {
            if (_DefenseClass == "DefensePVP")
            {
                teamType = 3;
            }
            else if (_DefenseClass == "DefenseChallenge")
            {
                teamType = 4;
            }
        }
        else if (_enemyInfo.From == EEnemyFrom.Challenge)
        {
            teamType = 4;
        }
        if (GameEntry.Data.User.HeroTeams.ContainsKey(teamType))
        {
            TeamHeroData teamHero = GameEntry.Data.User.HeroTeams[teamType].Heros.Find((TeamHeroData item) => item.Id == heroId);
            if (teamHero != null)
            {
                pos = teamHero.Pos;
            }
        }
        else
        {
            List<TeamHeroData> fallbackHeros = new List<TeamHeroData>();
            if (GameEntry.Data.User.HeroTeams.ContainsKey(1))
            {
                fallbackHeros = GameEntry.Data.User.HeroTeams[1].Heros;
            }
            // If the hero appears more than once, the last match's position wins.
            fallbackHeros.ForEach((TeamHeroData item) => { if (item.Id == heroId) { pos = item.Pos; } });
        }
        return pos;
    }

    /// <summary>
    /// Clears every slot so the next open starts from the saved team rather than the last picks.
    /// </summary>
    private void CleanSelectDatas()
    {
        for (int i = 0; i < SelectedHeros.Length; i++)
        {
            SelectedHeros[i].SetData(string.Empty, null);
        }
    }

    protected internal override void OnClose(object userData)
    {
        _list.ForEach(item => { item.gameObject.SetActive(false); });
        GameEntry.Event.Unsubscribe(EventId.TeamEditResponse, OnTeamEditResponse);
        CleanSelectDatas();
        base.OnClose(userData);
    }
}
