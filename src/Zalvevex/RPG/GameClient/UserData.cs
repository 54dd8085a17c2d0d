/*
 * Holds the local player's account state built from server messages: currencies, level, leaders,
 * heroes, formations, items, mails, skins, equipment, pets, story progress and a block list.
 * Update(PBPlayerInfo) is the full sync, applying base properties and then clearing and rebuilding
 * each collection the message carries. PushUpdate applies the same base properties and then
 * changes entries one by one, with Op 1 inserting or updating and Op 2 removing. A level rise
 * reported by either path calls LevelChangedAction, which TeachTaskData uses to regroup tutorial
 * tasks.
 */
using System;
using System.Collections.Generic;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// 用户信息数据
    /// </summary>
    public class UserData : IDataContainer
    {
        /// <summary>
        /// UserLevel starts at 0, which the level code treats as not yet known; UserId, Tips,
        /// LordList and PetList stay null until a message sets them.
        /// </summary>
        public UserData()
        {
            // Heroes
            Heroes = new List<HeroData>();
            // HeroTeams
            HeroTeams = new Dictionary<int, TeamData>();
            
            Leaders = new List<LeaderData>();

            Items = new List<ItemData>();

            Mails = new List<MailData>();

            Skins = new List<SkinData>();

            ModId = 1; // 默认的
            ServerId = 1;
            AllianceId = string.Empty;
            UserLevel = 0;

            // 封禁
            ShiledIds = new Dictionary<string, int>();

            // 剧情进度
            UserPhases = new Dictionary<int, int>();
            UserStory = new List<int>();
            //translate token
            TranslateToken = string.Empty;

            // 装备
            Equips = new List<EquipData>();

            FriendHeros = new List<HeroData>();

            ARActivityTimes = 0;

            Marking = 0;
        }

        // 当玩家等级变化时调用，还需要与 UIManager 其他界面解耦
        public Action<int, int> LevelChangedAction { get; set; }
        // 剧情进度
        public Dictionary<int, int> UserPhases { get; private set; }

        /// <summary>
        /// Can be replaced wholesale by UpdateUserStory(List), after which it is the caller's list
        /// object.
        /// </summary>
        public List<int> UserStory { get; private set; }

        //Translate token
        public string TranslateToken { get; private set; }

        /// <summary>
        /// 更新翻译token
        /// </summary>
        /// <param name="token"></param>
        public void UpdateTranslateToken(string token)
        {
            TranslateToken = token;
        }

        public int ServerId { get; private set;}

        /// <summary>
        /// 用户Id(服务器上的id)
        /// </summary>
        public string UserId { get; private set; }

        /// <summary>
        /// 玩家的主将们
        /// </summary>
        public List<LeaderData> Leaders { get; private set; }

        /// <summary>
        /// List.Find returns the first leader with a matching Id, or null when none matches.
        /// </summary>
        public LeaderData getLeaderById(string leaderId)
        {
            return Leaders.Find(l => l.Id == leaderId);
        }

        /// <summary>
        /// 玩家的英雄们
        /// </summary>
        public List<HeroData> Heroes { get; private set; }

        /// <summary>
        /// 通过 Id 获取对应 HeroData 
        /// </summary>
        /// <returns>The hero by I.</returns>
        /// <param name="heroId">Hero identifier.</param>
		public HeroData getHeroById(string heroId)
        {
            // Searches only the player's own heroes; friend heroes live in FriendHeros and are
            // looked up by getFriendHeroById.
            return Heroes.Find(h => h.Id == heroId);
        }

        public HeroData getFriendHeroById(string heroId)
        {
            return FriendHeros.Find(h => h.Id == heroId);
        }

        /// <summary>
        /// 玩家战斗力
        /// </summary>
        /// <value>The power.</value>
        public int Power { get; private set; }

        /// <summary>
        /// Set only from PBPlayerInfo when pvpPowerSpecified is true.
        /// </summary>
        public int PvpPower { get; private set; }

        /// <summary>
        /// 钻石数
        /// </summary>
        /// <value>The diamond.</value>
        public long Diamond
        {
            // Free and paid diamonds are stored apart and summed on read: 120 free and 30 paid
            // give 150.
            get { return m_Diamond + m_PayDiamond; }
        }
        /// <summary>
        /// Free diamond balance, parsed from the string field Diamond.
        /// </summary>
        private long m_Diamond = 0;

        // 充值钻石
        private long m_PayDiamond = 0;

        /// <summary>
        /// 金币数
        /// </summary>
        /// <value>The gold.</value>
        public long Gold { get; private set; }

        /// <summary>
        /// 荣誉点
        /// </summary>
        /// <value>The gold.</value>
        public long Honor { get; private set; }

        /// <summary>
        /// 勋章
        /// </summary>
        /// <value>The gold.</value>
        public long Medal { get; private set; }

        /// <summary>
        /// 友情
        /// </summary>
        /// <value>The gold.</value>
        public long Friendship { get; private set; }

        /// <summary>
        /// 背包
        /// </summary>
        /// <value>The items.</value>
        public List<ItemData> Items { get; private set; }

        /// <summary>
        /// 玩家昵称
        /// </summary>
        public string Nick { get; private set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country { get; private set; }

        /// <summary>
        /// 购买体力次数
        /// </summary>
        public int PowerBuyTimes { get; private set; }
        public int MallPowerPrice;

        /// <summary>
        /// 邮箱
        /// </summary>
        public List<MailData> Mails { get; private set; }

        /// <summary>
        /// 更改姓名次数
        /// </summary>
        public int ChangeNameTimes { get; private set; }

        /// <summary>
        /// 体力更新时间
        /// </summary>
        public long PowerRenewTime { get; private set; }

        /// <summary>
        /// 体力更新时间 pvp
        /// </summary>
        public long PvpPowerRenewTime { get; private set; }

        /// <summary>
        /// Parsed from the string infoUpdateTime when flagged.
        /// </summary>
        public long LastUpdateTime { get; private set; }

        /// <summary>
        /// 默认队伍?
        /// </summary>
        public Dictionary<int, TeamData> HeroTeams { get; private set; }

        /// <summary>
        /// Used as a set of blocked user ids: the values added here are always 0, and UserShiled
        /// checks only the keys.
        /// </summary>
        public Dictionary<string, int> ShiledIds;

        /// <summary>
        /// ModID
        /// </summary>
        public int ModId { get; private set; }

        /// <summary>
        /// 皮肤
        /// </summary>
        public List<SkinData> Skins { get; private set; }

        /// <summary>
        /// 小红点提示
        /// </summary>
        public List<int> Tips { get; private set; }

        /// <summary>
        /// Changed only in UpdateBaseProperty, which compares the old and new values to log and
        /// notify level changes.
        /// </summary>
        public int UserLevel { get; private set; }

        /// <summary>
        /// 联盟Id
        /// </summary>
        public string AllianceId { get; private set; }

        /// <summary>
        /// 装备
        /// </summary>
        public List<EquipData> Equips { get; private set; }

        /// <summary>
        /// 好友的主将们
        /// </summary>
        public List<HeroData> FriendHeros { get; private set; }

        public int ARActivityTimes { get; private set; }
        /// <summary>
        /// 玩家的主将们
        /// </summary>
        public SCLeaderList LordList { get; private set; }
        /// <summary>
        /// 玩家的宠物s
        /// </summary>
        public List<PBPetInfo> PetList { get; private set; }

		/// <summary>
		/// Set from PBPlayerInfo when markingSpecified is true, or directly by UpdateMarking.
		/// </summary>
		public int Marking { get; private set; }
        /// <summary>
        /// 更新玩家动态数据信息
        /// </summary>
        /// <param name="data"></param>
        public void Update(PBPlayerInfo data)
        {
            // Each collection below is rebuilt only when the message carries entries, so an empty
            // list in a full sync keeps the current data instead of clearing it.
            UpdateBaseProperty(data);

            //玩家主将信息
            if (data.Leader.Count > 0)
            {
				// A full sync replaces all leaders with fresh LeaderData objects in message order.
				Leaders.Clear();
                for (var i = 0; i < data.Leader.Count; ++i)
                {
                    LeaderData leader = new LeaderData();
                    leader.Update(data.Leader[i]);
                    Leaders.Add(leader);
                }
            }

            //玩家英雄信息
            if (data.Heroes.Count > 0)
            {
				// New HeroData objects replace the old ones, so references obtained earlier
				// through getHeroById no longer belong to the list.
				Heroes.Clear();
                //现更新英雄
                for (var i = 0; i < data.Heroes.Count; ++i)
                {
					HeroData hero = new HeroData();
					hero.Update(data.Heroes[i]);
					Heroes.Add(hero);
                }

                //刷新英雄头像图集
                UIUtils.createHeroAtlas();
            }

            //玩家队伍信息
            if (data.Team.Count > 0)
            {
                HeroTeams.Clear();

                for (var i = 0; i < data.Team.Count; ++i)
                {
                    TeamData team = new TeamData();
                    team.Update(data.Team[i]);

                    // HeroTeams is keyed by formation type; a message that repeats a type makes
                    // Dictionary.Add throw ArgumentException.
                    HeroTeams.Add(data.Team[i].type, team);
                }
            }

            if (data.Items.Count > 0)
            {
                // Same clear-and-rebuild rule as leaders and heroes.
                Items.Clear();
                for (var i = 0; i < data.Items.Count; ++i)
                {
                    ItemData item = new ItemData();
                    item.Update(data.Items[i]);
                    Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Replaces the leader list with exactly one leader taken from the message.
        /// </summary>
        public void UpdateLeaderInfo(SCChangeLeader data)
        {
            Leaders.Clear();

            LeaderData leader = new LeaderData();
            leader.Update(data.leader);
            Leaders.Add(leader);
        }
        /// <summary>
        /// Applies the pet to the leader at _leaderHeroIdx, so Leaders must already hold an entry
        /// at that index.
        /// </summary>
        public void UpdateLeaderPetInfo(PBPetInfo data)
        {
            Leaders[_leaderHeroIdx].UpdatePetData(data);
        }

        /// <summary>
        /// 更新基础属性
        /// </summary>
        /// <param name="data"></param>
        private void UpdateBaseProperty(PBPlayerInfo data)
        {
            // 刷新 User ID
            UserId = data.UserId;

            // UserId is overwritten on every call; each field below changes only when its
            // Specified flag is set, otherwise it keeps its last value.
            if (data.serverIdSpecified)
                ServerId = data.serverId;

            //战斗力
            if(data.PowerSpecified)
                Power = data.Power;

            // Currency amounts and timestamps below arrive as strings and go through long.Parse,
            // which throws FormatException on text that is not a whole number.
            if (data.pvpPowerSpecified)
                PvpPower = data.pvpPower;

            //钻石
            if (data.DiamondSpecified)
                m_Diamond = long.Parse(data.Diamond);

            //充值 钻石
            if (data.payDiamondSpecified)
                m_PayDiamond = long.Parse(data.payDiamond);

            //金币
            if (data.GoldSpecified)
                Gold = long.Parse(data.Gold);

            //荣誉点
            if (data.HonorSpecified)
                Honor = long.Parse(data.Honor);

            //勋章
            if (data.MedalSpecified)
                Medal = long.Parse(data.Medal);

            //友情
            if (data.FriendshipSpecified)
                Friendship = long.Parse(data.Friendship);

            //昵称
            if (data.nickSpecified)
                Nick = data.nick;

            //国家
            if (data.countrySpecified)
                Country = data.country;

            //购买体力次数
            if (data.powerBuyTimesSpecified)
                PowerBuyTimes = data.powerBuyTimes;

            //修改昵称次数
            if (data.changeNameTimesSpecified)
                ChangeNameTimes = data.changeNameTimes;

            //体力自然增速的时间
            if (data.powerRenewTimeSpecified)
                PowerRenewTime = long.Parse(data.powerRenewTime);

            //体力自然增速的时间
            if (data.pvpPowerRenewTimeSpecified)
                PvpPowerRenewTime = long.Parse(data.pvpPowerRenewTime);

            // 上次刷新的时间
            if (data.infoUpdateTimeSpecified)
                LastUpdateTime = long.Parse(data.infoUpdateTime);

            // 模型ID
            if (data.modIdSpecified)
                ModId = data.modId;

            //联盟id
            if (data.allianceIdSpecified)
                AllianceId = data.allianceId;

            if (data.levelSpecified)
            {
                // The previous level is captured before the overwrite, and both checks below
                // depend on it.
                var oriLv = UserLevel;
                UserLevel = data.level;

                // Logs any change, up or down, except the first assignment from the initial 0: 0
                // to 12 logs nothing, while 12 to 13 and 13 to 12 both log.
                if (oriLv != UserLevel && oriLv != 0)
                {
                    GameEntry.BI.SendLog(BIComponent.BISteps.USERLEVEL, new Dictionary<string, string>()
                    { {"oldLevel",oriLv.ToString()},{"newLevel",UserLevel.ToString()} });
                }

                //玩家升级监测
                if (oriLv < UserLevel && LevelChangedAction != null)
                {
                    // Only a rise notifies, passing (old, new); the first sync from 0 also
                    // notifies if a handler is already attached, so 0 to 12 calls it with (0, 12).
                    LevelChangedAction(oriLv, UserLevel);
                }
            }

			//邮箱数量
			if (data.markingSpecified)
				Marking = data.marking;

            // 更新酋长小红点提示数组
			Tips = data.tips;
        }

        /// <summary>
        /// 更新英雄队伍信息
        /// </summary>
        /// <param name="data"></param>
        public void Update(PBHeroTeam data)
        {
            // Inserts or updates a single formation by type without touching the other formations.
            TeamData team = null;

            if (HeroTeams.ContainsKey(data.type))
                team = HeroTeams[data.type];

            if(team == null)
            {
                team = new TeamData();
                HeroTeams.Add(data.type, team);
            }

            // TeamData.Update replaces the formation's hero list in full.
            team.Update(data);
        }

        /// <summary>
        /// 更新英雄信息
        /// </summary>
        /// <param name="heroList"></param>
		public void UpdateHeros(List<PBHeroInfo> heroList, bool clear)
        {
            // With clear false the list is merged by hero Id: listed heroes are updated or added,
            // and unlisted ones stay.
            if (clear)
            {
                Heroes.Clear();
            }

            for (var i = 0; i < heroList.Count; ++i)
            {
                // 可能是刷新的时候需要新增的英雄.. 
                HeroData heroData = getHeroById(heroList[i].Id);
                if(heroData == null)
                {
                    heroData = new HeroData();
                    Heroes.Add(heroData);
                }

                heroData.Update(heroList[i]);
            }

            //刷新英雄头像图集
            UIUtils.createHeroAtlas();
        }

        /// <summary>
        /// Removes the hero with that Id when isDelete is true, doing nothing if it is absent;
        /// otherwise updates or adds it. The atlas refresh runs in both cases.
        /// </summary>
        public void UpdateHeros(PBHeroInfo hero, bool isDelete)
        {
            HeroData heroData = getHeroById(hero.Id);

            if (isDelete)
            {
                if (heroData != null)
                {
                    Heroes.Remove(heroData);
                }
            }
            else
            {
                // 可能是刷新的时候需要新增的英雄.. 
                if (heroData == null)
                {
                    heroData = new HeroData();
                    Heroes.Add(heroData);
                }

                heroData.Update(hero);
            }

            //刷新英雄头像图集
            UIUtils.createHeroAtlas();
        }

        /// <summary>
        /// 用于记录push前的玩家等级
        /// </summary>
        public int OldUserLevel { get; private set; }
        /// <summary>
        /// Copies UserLevel into OldUserLevel so the value from before a later sync stays readable
        /// afterwards.
        /// </summary>
        public void UpdateUserLevelCache()
        {
            OldUserLevel = UserLevel;
        }
        /// <summary>
        /// 推送更新数据
        /// </summary>
        /// <param name="data"></param>
        public void PushUpdate(PBPlayerInfo data)
        {
            // Shares UpdateBaseProperty with the full sync, so level logging and
            // LevelChangedAction fire here too.
            UpdateBaseProperty(data);

            //玩家主将信息
            if (data.Leader.Count > 0)
            {
                for (int i = 0; i < data.Leader.Count; ++i)
                {
                    // Entries without Op are skipped, and Op values other than 1 and 2 fall
                    // through both branches and are ignored.
                    if (!data.Leader[i].OpSpecified)
                    {
                        continue;
                    }
                    
					// Op 1 updates the leader with the same Id or appends a new one.
					if(data.Leader[i].Op == 1) {
						LeaderData leader = Leaders.Find(l => l.Id == data.Leader[i].Id);
						if (leader == null)
						{
							leader = new LeaderData();
							Leaders.Add(leader);
						}
						leader.Update(data.Leader[i]);	
                    }
                    else if(data.Leader[i].Op == 2) {
						// Op 2 removes the matching leader; an unknown Id is ignored.
						LeaderData leader = Leaders.Find(l => l.Id == data.Leader[i].Id);
						if (leader != null)
						{
							Leaders.Remove(leader);
						}
                    }
                }
            }
            //玩家英雄信息
            if (data.Heroes.Count > 0)
            {
                //现更新英雄
                for (int i = 0; i < data.Heroes.Count; ++i)
                {
					if(!data.Heroes[i].OpSpecified) {
						continue;
					}
					
					// Heroes follow the same Op rules as leaders; the atlas below is refreshed
					// whenever the push carries any hero entry, even if every entry was skipped.
					if(data.Heroes[i].Op == 1) {
						HeroData heroData = Heroes.Find(l => l.Id == data.Heroes[i].Id);
						if (heroData == null)
						{
							heroData = new HeroData();
							Heroes.Add(heroData);
						}
						heroData.Update(data.Heroes[i]);
                    }
					else if(data.Heroes[i].Op == 2) {
						HeroData heroData = Heroes.Find(l => l.Id == data.Heroes[i].Id);
						if (heroData != null)
						{
							Heroes.Remove(heroData);
						}
                    }
                }

                //刷新英雄头像图集
                UIUtils.createHeroAtlas();
            }

            //玩家队伍信息的推送暂时没有 只有改变阵形的时候才会触发 改变阵容的时候通常会将全队伍发送过来
            if (data.Team.Count > 0)
            {
                // Teams carry no Op: every listed formation is inserted or updated by type and
                // never removed.
                for (int i = 0; i < data.Team.Count; ++i)
                {
                    TeamData team = null;

                    if (HeroTeams.ContainsKey(data.Team[i].type))
                        team = HeroTeams[data.Team[i].type];
                    else
                    {
                        team = new TeamData();
                        HeroTeams.Add(data.Team[i].type, team);
                    }

                    team.Update(data.Team[i]);
                }
            }

            if (data.Items.Count > 0)
            {
                for (int i = 0; i < data.Items.Count; ++i)
                {
                    if(!data.Items[i].OpSpecified) {
                        continue;
                    }
                    
                    if(data.Items[i].Op == 1) {

                        // Items are matched by ItemData.Id against the entry's Tid.
                        ItemData item = Items.Find(l => l.Id == data.Items[i].Tid);
                        if (item == null) {

                            item = new ItemData();
                            Items.Add(item);
                        }
                        item.Update(data.Items[i]);
                    }
                    else if(data.Items[i].Op == 2) {

                        ItemData item = Items.Find(l => l.Id == data.Items[i].Tid);
                        if(item != null) {

                            Items.Remove(item);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Assigned only here, so every leader accessor reads Leaders[0] and throws
        /// ArgumentOutOfRangeException when Leaders is empty.
        /// </summary>
        private int _leaderHeroIdx = 0;

        /// <summary>
        /// Looks up the "Mod" model row for the current leader's SkinId.
        /// </summary>
        public ModModel getLeaderMod()
        {
		    LeaderData lead_hero = Leaders[_leaderHeroIdx];
            return GameEntry.Model.getModel<ModModel>("Mod", lead_hero.SkinId);
        }

        /// <summary>
        /// Same merge-by-Id rule as UpdateHeros: clear true starts from an empty mailbox, while
        /// clear false keeps mails not in the list.
        /// </summary>
        public void UpdateMails(List<PBMailInfo> mailList, bool clear)
        {
            if (clear)
            {
                Mails.Clear();
            }
            
            for (var i = 0; i < mailList.Count; ++i)
            {
                MailData mData = Mails.Find(l => l.Id == mailList[i].mailId);
                if(mData == null)
                {
                    mData = new MailData();
                    Mails.Add(mData);
                }

                mData.Update(mailList[i]);
            }
        }

        //暂时这样刷新
        public void UpdateMail(PBMailInfo mail)
        {
            // Single-mail upsert keyed by mailId.
            MailData mData = Mails.Find(l => l.Id == mail.mailId);
            if (mData == null)
            {
                mData = new MailData();
                Mails.Add(mData);
            }

            mData.Update(mail);
        }

        /// <summary>
        /// Ids with no matching mail are ignored.
        /// </summary>
        public void DeleteMails(List<string> mailList)
        {
            for (var i = 0; i < mailList.Count; ++i)
            {
                MailData mData = Mails.Find(l => l.Id == mailList[i]);
                if (mData != null)
                {
                    Mails.Remove(mData);
                }
            }
        }
        /// <summary>
        /// Only an explicit Op 2 removes a skin; an entry with no Op or any other Op inserts or
        /// updates it, unlike the push paths, which skip entries lacking Op.
        /// </summary>
        public void UpdateSkins(List<PBSkinInfo> skinList)
        {
            for (int i = 0; i < skinList.Count; ++i)
            {
                SkinData skin = Skins.Find(l => l.Id == skinList[i].skinId);

                if (skinList[i].OpSpecified && skinList[i].Op == 2)
                {
                    if (skin != null)
                    {
                        Skins.Remove(skin);
                    }
                }
                else
                {
                    if (skin == null)
                    {
                        skin = new SkinData();
                        Skins.Add(skin);
                    }

                    skin.Update(skinList[i]);
                }
            }
        }

        public void UpdateUserPhases(List<PBChapterInfo> chapters)
        {
            for (var i = 0; i < chapters.Count; i++)
            {
                UpdateUserPhases(chapters[i]);
            }
        }

        /// <summary>
        /// Stores stars per phase; a repeated phase overwrites, so the last entry in a batch wins.
        /// </summary>
        public void UpdateUserPhases(PBChapterInfo dataInfo)
        {
            var phase = dataInfo.phase;
            var star = dataInfo.star;

            if (UserPhases.ContainsKey(phase))
                UserPhases[phase] = star;
            else
                UserPhases.Add(phase, star);
        }

        /// <summary>
        /// null empties the current list; any other list is adopted by reference, so later
        /// UpdateUserStory(int) calls add to that same list object.
        /// </summary>
        public void UpdateUserStory(List<int> storyList)
        {
            if (storyList == null)
            {
                UserStory.Clear();
                return;
            }
            UserStory = storyList;
        }

        public void UpdateUserStory(int storyID)
        {
            // Adds the story id only when absent, keeping the ids unique.
            if (UserStory.IndexOf(storyID) == -1)
                UserStory.Add(storyID);
        }
        /// <summary>
        /// 封禁名单
        /// </summary>
        /// <param name="ids">Identifiers on list</param>
        /// <param name="op">是否添加/删除的操作</param>
        public void UpdateShiledList(List<string> ids, int op)
        {
            // Op 2 removes each listed id, and any other op adds it; adding a duplicate or
            // removing an absent id changes nothing.
            for (int i = 0; i < ids.Count; i++)
            {
                bool iscontains = ShiledIds.ContainsKey(ids[i]);
                if (op == 2)
                {
                    if (iscontains) ShiledIds.Remove(ids[i]);
                }
                else
                {
                    if (!iscontains)
                        ShiledIds.Add(ids[i], 0);
                }
            }
        }
        /// <summary>
        /// 判断某userid是否被shild掉
        /// </summary>
        /// <returns><c>true</c>, if shiled, <c>false</c> otherwise.</returns>
        /// <param name="userId">User identifier.</param>
        public bool UserShiled(string userId) {
            return ShiledIds.ContainsKey(userId);
        }

        /// <summary>
        /// Each entry goes through UpdateEquip without isGain, so entries lacking Op are skipped.
        /// </summary>
        public void UpdateEquips(List<PBEquipInfo> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                UpdateEquip(data[i]);
            }
        }

        public EquipData getEquipById(string equipId)
        {
            return Equips.Find(e => e.Id == equipId);
        }

        /// <summary>
        /// 更新装备信息
        /// </summary>
        /// <param name="info"></param>
        public void UpdateEquip(PBEquipInfo info,bool isGain =false)
        {
            if (!info.OpSpecified)
            {
                return;
            }
            var equip = Equips.Find(l => l.Id == info.id);
            // Op 2 removes the equipment with that id; any other Op inserts or updates it.
            if (info.Op == 2)
            {
                if (equip != null)
                {
                    Equips.Remove(equip);
                }
            }
            else
            {
                if (equip == null)
                {
                    equip = new EquipData();
                    Equips.Add(equip);
                }
                equip.Update(info);
                // Only gains report the id to LocalData.UpdateNewEquips, and only after the entry
                // is stored.
                if (isGain)
                {
                    GameEntry.Data.LocalData.UpdateNewEquips(info.id, false);
                }
            }
        }

        /// <summary>
        /// Removes by id regardless of each entry's Op; unknown ids are ignored.
        /// </summary>
        public void RemoveEquip(List<PBEquipInfo> removeList)
        {
            for (int i = 0; i < removeList.Count; i++)
            {
                var equip = Equips.Find(l => l.Id == removeList[i].id);
                if (equip != null)
                {
                    Equips.Remove(equip);
                }
            }
        }

        /// <summary>
        /// Full replacement: friend heroes are rebuilt from this list on every call.
        /// </summary>
        public void UpdateFriendHeros(List<PBHeroInfo> heroList)
        {
            // 进入怪物城清除缓存的角色人物
            FriendHeros.Clear();

            for (var i = 0; i < heroList.Count; ++i)
            {
                HeroData hero = new HeroData();
                hero.Update(heroList[i]);

                this.FriendHeros.Add(hero);
            }
        }

        public void UpdataARActivityData(SCArActTimes data)
        {
            ARActivityTimes = data.times;
        }
        public void UpdateLordList(SCLeaderList data)
        {
            // Keeps the message object itself rather than a copy.
            LordList = data;
        }
        public void UpdateMarking(SCMarking data)
        {
            Marking = data.marking;
        }
        /// <summary>
        /// Creates PetList on first use and refills it with the message's entries, sharing the same
        /// PBPetInfo objects.
        /// </summary>
        public void UpdatePetList(SCPetList data)
        {
            if (PetList == null)
            {
                PetList = new List<PBPetInfo>();
            }
            PetList.Clear();
            for (int i = 0; i < data.pets.Count; i++)
            {
                PetList.Add(data.pets[i]);
            }
        }
        public void UpdatePetList(PBPetInfo data)
        {
            // Replaces the entry whose id matches or appends through AddPetInfo; PetList must
            // already exist because FindIndex runs before AddPetInfo could create it.
            int index = PetList.FindIndex(item => item.id == data.id);
            if (index == -1)
            {
                AddPetInfo(data);
            }
            else
            {
                PetList[index] = data;
            }
        }
        public void AddPetInfo(PBPetInfo data)
        {
            if (PetList == null)
            {
                PetList = new List<PBPetInfo>();
            }
            // When the list is empty, the first pet is also attached to the current leader, which
            // requires Leaders to be non-empty.
            if (PetList.Count == 0)
            {
                UpdateLeaderPetInfo(data);
            }
            PetList.Add(data);
        }
        public int getUserLeaderId()
        {
            LeaderData leaderData = Leaders[_leaderHeroIdx];
            // Returns the leader's template id Tid, not its string Id.
            return leaderData.Tid;
        }
        public PBPetInfo getUserLeaderPet()
        {
            LeaderData leaderData = Leaders[_leaderHeroIdx];
            return leaderData.Pet;
        }

        public LeaderData getUserLeaderData()
        {
            return Leaders[_leaderHeroIdx];
        }
    }
}
