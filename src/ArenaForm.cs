/*
 * Drives the arena screen. Opening it hides the scene camera, hooks the static item-click delegate
 * and two event subscriptions, then requests the opponent list; closing undoes each of these. When
 * the list event arrives, the form fills its item slots from GameEntry.Data.ArenaData and counts
 * won opponents to drive the progress bar and milestone icons. Clicking an item stores that
 * opponent and asks the server to view them, and the view-player event then opens the battle form
 * with the stored data. FixedUpdate recomputes the refresh cooldown on every tick from the arena
 * timestamp.
 */
using GameFramework.Event;
using System;
using Zalvevex.RPG.GameClient;

using UnityEngine;

public class ArenaForm : NGUIForm
{
    private const int ArenaFormId = 1052;
    private const int PvpBattleFormId = 1053;
    private const int PvpSystemId = 36;

    /// <summary>
    /// ArenaItem instances post to this static delegate. The form adds its handler in OnOpen and
    /// removes it in OnClose; without the removal, a closed form would still react to clicks.
    /// </summary>
    public static Action<ArenaItem> OnItemClick;

    [SerializeField]
    protected ArenaItem[] ArenaItems;
    [SerializeField]
    protected UILabel Timer;
    [SerializeField]
    protected UIButton RefreshBtn;
    [SerializeField]
    protected UISprite RefreshBtnSprite;
    [SerializeField]
    protected UILabel RollCount;
    [SerializeField]
    protected UILabel Rank;
    [SerializeField]
    protected UILabel Gains;
    [SerializeField]
    protected StepRewards Rewards;
    [SerializeField]
    protected RankRewards RankRewards;

    [SerializeField]
    protected UIProgressBar Progress;
    [SerializeField]
    protected UILabel ThrophyLabel;
    [SerializeField]
    protected UILabel RewardRankLeft;
    [SerializeField]
    protected UILabel RewardRankRight;
    [SerializeField]
    protected UILabel RewardTipLabel;
    [SerializeField]
    protected UISprite RedIcon;
    [SerializeField]
    protected UISprite[] ProgressIcons;

    /// <summary>
    /// Set in OnArenaItemClick before the view request is sent and read in OnViewPlayerResponse. It
    /// stays null until an item is clicked, so a view response that arrives earlier is ignored.
    /// </summary>
    private ArenaDataItem _currentArenaData;

    /// <summary>
    /// Denominator of the progress bar, matching the 3/6/9 icon thresholds. For example, 4 wins
    /// gives 4/9 ≈ 0.44 and colours only the first icon.
    /// </summary>
    private int _totalCount = 9;
	private TimeSpan refreshTimer;
    protected internal override void OnOpen(object userData)
    {
        base.OnOpen(userData);

        UIUtils.HideSceneCamera();

        HideRewards();
        ArenaForm.OnItemClick += OnArenaItemClick;

        RequestPlayers();
        GameEntry.Event.Subscribe(EventId.ArenaList, OnResponseArenaList);
        GameEntry.Event.Subscribe(EventId.ArenaViewPlayer, OnViewPlayerResponse);
    }

    private void OnViewPlayerResponse(object sender, GameEventArgs e)
    {
        if (_currentArenaData == null)
            return;

        // The battle form opens only when it is not already open, so repeated view responses don't
        // stack copies.
        if (!GameEntry.UI.HasUIForm(PvpBattleFormId, "Default"))
        {
            ArenaTeamEditor.EnemyInfo enemyInfo = new ArenaTeamEditor.EnemyInfo()
            {
                From = ArenaTeamEditor.EEnemyFrom.PVP,
                Id = _currentArenaData.Id,
                Name = _currentArenaData.Name,
                Leader = _currentArenaData.Leader,
                Heros = _currentArenaData.Heros,
                Level = _currentArenaData.Level,
                ModId = _currentArenaData.ModId,
                Pos = _currentArenaData.Pos,
                Country = _currentArenaData.Country,
            };

            GameEntry.UI.OpenUIForm(PvpBattleFormId, "Assets/Main/Prefabs/UI/UI_PVP/PVPbattle.prefab", "Default", enemyInfo);
        }
    }
    
    private void OnResponseArenaList(object sender, GameEventArgs e)
    {
        ArenaData arenaData = GameEntry.Data.ArenaData;
        int gains = 0;

        // The loop is bounded by the slot count, so extra server entries are ignored. Slots beyond
        // the server's count are not touched and keep whatever they showed before.
        for (int i = 0; i < ArenaItems.Length; i++)
        {
            if (arenaData.ArenaItems.Count > i)
            {
                ArenaItems[i].SetData(arenaData.ArenaItems[i]);
                // Gains counts wins only among entries that landed in a slot.
                if (arenaData.ArenaItems[i].Win)
                    gains++;
            }
        }
        Gains.text = arenaData.Medal.ToString();
        Rank.text = arenaData.Rank.ToString();
        var systemModel = GameEntry.Model.getModel<SystemModel>("system", PvpSystemId);
        // Para1 of the PVP system entry is the maximum shown after PvpPower, e.g. "3/5". int.Parse
        // throws if it is not a plain integer.
        int count = int.Parse(systemModel.getPara1());
        RollCount.text = string.Format("{0}/{1}", arenaData.PvpPower, count);
        RedIcon.gameObject.SetActive(false);


        // Multiplying by 1.0f forces float division; integer division would yield 0 for any count
        // below 9.
        Progress.value = gains * 1.0f / _totalCount;
        // Each milestone icon stays grayscale until its threshold is reached: 3, 6 and 9 wins.
        ProgressIcons[0].effectType = gains < 3 ? UIBasicSprite.EffectType.Grayscale : UIBasicSprite.EffectType.None;
        ProgressIcons[1].effectType = gains < 6 ? UIBasicSprite.EffectType.Grayscale : UIBasicSprite.EffectType.None;
        ProgressIcons[2].effectType = gains < 9 ? UIBasicSprite.EffectType.Grayscale : UIBasicSprite.EffectType.None;
        ThrophyLabel.text = GameEntry.Localization.GetString("D_Arena_Subtitle_1") + gains;
        RewardRankLeft.text = GameEntry.Localization.GetString("D_Arena_Ranking_Subtitle_1");
        RewardRankRight.text = GameEntry.Localization.GetString("D_Arena_Ranking_Subtitle_2");
        RewardTipLabel.text = GameEntry.Localization.GetString("D_Arena_Trophy_Title");

		// Items attached to the last battle end are shown once and then cleared, so later list
		// responses don't show them again.
		if (GameEntry.Data.BattleEndData.AttachItems.Count > 0)
		{
            UIManager.OpenBattleResult(EBattleResult.AttachItems);
			GameEntry.Data.BattleEndData.AttachItems.Clear();
		}
        GameEntry.UI.makeAtlas(ArenaFormId);
    }

    protected void RequestPlayers()
    {
        CSArenaList request = new CSArenaList();
        GameEntry.Network.Send<CSArenaList>("arena.list", request);
    }

    protected void OnArenaItemClick(ArenaItem item)
    {
        // With no PvpPower left, the form shows a tip built from para4 of the PVP system entry and
        // sends nothing. _currentArenaData keeps its previous value in this case.
        if (GameEntry.Data.ArenaData.PvpPower <= 0)
        {
            var systemModel = GameEntry.Model.getModel<SystemModel>("system", PvpSystemId);
            string str = GameEntry.Localization.GetString("D_Arena_Battle_Tips_1", systemModel.getPara4());
            UIManager.OpenShowTips(str);
            return;

        }
        if (item != null)
        {
            _currentArenaData = item.ArenaData;
            var request = new CSArenaViewPlayer();
            request.id = item.ArenaData.Id;
            GameEntry.Network.Send<CSArenaViewPlayer>("arena.view.player", request);
		}
    }

    public void OnDefenseClick(ArenaItem item)
    {
        if (!GameEntry.UI.HasUIForm(PvpBattleFormId, "Default"))
        {
            // Uses the same form id as the enemy view but a different prefab, and passes the
            // string "DefensePVP" as user data instead of an EnemyInfo.
            GameEntry.UI.OpenUIForm(PvpBattleFormId, "Assets/Main/Prefabs/UI/UI_PVP/BattleHero.prefab", "Default", "DefensePVP");
        }
    }
    

    protected void FixedUpdate()
    {
        if (GameEntry.Data.ArenaData != null)
        {
            // The remaining cooldown is the arena timestamp minus the current global time.
            // TimeSpan ticks are 100 ns, so time * 10000 treats the difference as milliseconds;
            // for example, 90000 gives 1 min 30 s.
            long time = GameEntry.Data.ArenaData.Timestamp - (long)GameEntry.Data.Time.currentGlobalTime;
            if (time > 0)
            {
				refreshTimer = new TimeSpan(time * 10000);
                RefreshBtn.enabled = false;
                RefreshBtnSprite.effectType = UIBasicSprite.EffectType.Grayscale;
				Timer.text = string.Format("{0}", CommonUtils.TimeSpanDesc(refreshTimer));
            }
            else
            {
                RefreshBtn.enabled = true;
                RefreshBtnSprite.effectType = UIBasicSprite.EffectType.None;
                Timer.text = GameEntry.Localization.GetString("D_Arena_Button1");
            }
        }
        else
        {
            // With no arena data yet, the refresh button is enabled, just as when the cooldown has
            // expired.
            RefreshBtn.enabled = true;
            RefreshBtnSprite.effectType = UIBasicSprite.EffectType.None;
            Timer.text = GameEntry.Localization.GetString("D_Arena_Button1");
        }
    }

    public void Show3Rewards(UIIntKey key)
    {
        Rewards.SetStage(2, key.Key, key.transform);
        GameEntry.UI.makeAtlas(ArenaFormId);
    }
    public void ShowRankRewards()
    {
        RankRewards.Show();
        GameEntry.UI.makeAtlas(ArenaFormId);
    }
    public void HideRewards()
    {
        // Both reward panels start hidden when the form opens, and Show3Rewards or ShowRankRewards
        // reveal them on demand.
        Rewards.gameObject.SetActive(false);
        RankRewards.gameObject.SetActive(false);
    }

    protected internal override void OnClose(object userData)
    {
        UIUtils.ShowSceneCamera();
        ArenaForm.OnItemClick -= OnArenaItemClick;
        GameEntry.Event.Unsubscribe(EventId.ArenaList, OnResponseArenaList);
        GameEntry.Event.Unsubscribe(EventId.ArenaViewPlayer, OnViewPlayerResponse);
        // The base close runs last, after the camera, delegate and event hooks have been released.
        base.OnClose(userData);
    }
    public void RefreshEmenies()
    {
        // DoRefresh is passed as the callback and receives whether the player confirmed the
        // two-button prompt.
        UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Arena_Renew_Desc"), MessageTips.MessageStyle.TowButton, DoRefresh);
    }

    protected void DoRefresh(bool sure)
    {
        // Only a confirmed prompt sends the refresh; the request reuses CSArenaList on the
        // "arena.refresh" route.
        if (!sure)
            return;

        CSArenaList request = new CSArenaList();
        GameEntry.Network.Send<CSArenaList>("arena.refresh", request);
    }
}
