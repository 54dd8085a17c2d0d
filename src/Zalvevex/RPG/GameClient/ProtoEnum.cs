/*
 * Holds the client's shared numeric codes: EventId for game events, Hit for attack results,
 * ImpactType for combinable impact flags, ValueType for kinds of value, and small enums for
 * alliance messages and for task status and type. Every member has an explicit number, so moving
 * members around changes nothing, while changing a number changes what any saved or compared value
 * means. ImpactType is a static class of int constants rather than an enum, so its values mix
 * freely with plain ints.
 */
namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Values run without gaps from 50 to 237. Give a new member the next free number, because two
    /// members sharing a number compare equal and cannot be told apart.
    /// </summary>
    public enum EventId {
        /// <summary>
        /// As the lowest value, 50 marks where event codes begin; casting an int below 50 to
        /// EventId still compiles, but Enum.IsDefined reports false for it.
        /// </summary>
        GameEventStart = 50,

        ServerConnected = 51,
        ReceiveLoginResponse = 52,

        LoadingComplete = 53,

        EnemySelected = 54,
        EntityCanMove = 55,
        EntityActionStart = 56,
        BulletReach = 57,
        UseSkillComplete = 58,
        EffectComplete = 59,
        SkillReady = 60,
        UseSkill = 61,
        EntityDead = 62,

        /// <summary>
        /// Blank lines only group members for reading and do not affect values, which stay
        /// consecutive across them: EntityDead is 62 and BattleComplete, after the gap, is 63.
        /// </summary>
        BattleComplete = 63,
        SelectTarget = 64,
        SeletcTargetComplete = 65,
        BattleStageComplete = 66,
        ChapterStageSelect = 67,
        FightChallenge = 68,
        ActionChange = 69,

        EnterBattleResponse = 70,
        EndBattleResponse = 71,
        DamageResponse = 72,

        TeamEditHeroClick = 73,
        TeamEditHeroHeadClick = 74,
        TeamEditResponse = 75,
        EntityCanUseSkill = 76,
        DealBuff = 77,
        DealBuffComplete = 78,

        ToWorldMap = 79,
        ActionStart = 80,
        ActionEnd = 81,
        ActionEndResponse = 82,

        CrystalAdd = 83,
        CrystalAddOver = 84,
        AddBuff = 85,

        ForceAttack = 86,
        PlayCGComplete = 87,
        PlayEffectComplete = 88,
        ActionProgressIncrease = 89,
        AddBuffEffectComplete = 90,

        ARCameraOpen = 91,
        ARCameraClose = 92,

        ToMainScene = 93,
        UpdateMainScene = 94,

        RebornHero = 95,
        RebornOnUI = 96,

        PowerBuyResponse = 97,
        HeroLevelUpResponse = 98,
        HeroStarUpResponse = 99,
        DamageToBuff = 100,
        MailAllResponse = 101,
        MailUpdateResponse = 102,
        HeroComposeResponse = 103,
        TrainHeroItemClick = 104,
        ChangeNameResponse = 105,
        WaitingMove = 106,
        ModelLoadingSuccess = 107,
        UpdatePlayerData = 108,
        PlayerInfoUpdate = 109,
        BulletEffectReach = 110,
        GashaponResponse = 111,
        BiliBiliSwitchUpdate = 112,
        ChapterFormClose = 113,
        OnChapterClick = 114,
        PlayBuffEffect = 115,
        StartFireBullet = 116,
        ToGashapon = 117,
        NetworkResponseError = 118,
        FriendGetInfoResponse = 119,
        FriendSearchInfoResponse = 120,
        FriendOperationResponse = 121,
        FriendChatDataResponse = 122,
        FriendChatNewResponse = 123,
        FriendOnlineInfoResponse = 124,
        TeamSeachResponse = 125,
        FriendApplyUpdate = 126,
        UpdateTeamInfo = 127,
        FriendDataUpdate = 128,
        ChatNotifyResponse = 129,
        UpdateTitleBar = 130,
        ItemComposeResponse = 131,
        HeroAwakeResponse = 132,
        HeroChangeSkinResponse = 133,
        JoinTeam = 134,
        ChooseSkill = 135,
        ChooseTarget = 136,
        TeamPveInviteResponse = 137,
        TeamInvitePush = 138,
        LeavePveTeam = 139,
        PveTeamKicked = 140,
        PveTeamJoin = 141,
        EnterTeamBattleMember = 142,
        LeaderChooseTarget = 143,
        TutorialInit = 144,
        TutorialEventFired = 145,
        AwakenChapterOpen = 146,
        EquipChapterOpen = 147,
        GoldBuyResponse = 148,
        GetNecessaryDataResponse = 149,
        HeroSkinSwitch = 150,
        ResetLastChapterId = 151,
        ProcedureInstanceOnEnter = 152,
        AiChange = 153,
        TutorialActionResponse = 154,
        BattleSelectChange = 155,
        AutoChange = 156,

        ShopListResponse = 157,
        ShopBuyResponse = 158,

        TaskListResponse = 159,

        UpdateMainUITips = 160,
        UITalkClose = 161,

        ActivityListResponse = 162,
        ActivityRewardResponse = 163,
        StoryEntry = 164,
        StoryOver = 165,

        GetPlayerInfoResponse = 166,

        AllianceListResponse = 167,
        AllianceFriendInfoResponse = 168,
        AllianceInfoResponse = 169,
        AllianceMessageResponse = 170,
        AllianceInfoUpdateResponse = 171,

        EquipListResponse = 172,

        AllianceApplySuccessResponse = 173,
        TranslateResponse = 174,
        HeroEquipResponse = 175,
        EquipUpgradeReponse = 176,
        StoryReadListResponse = 177,
        ArenaList = 178,
        ArenaViewPlayer = 179,
        StoryReadResponse = 180,
        TeachTaskInfoResponse = 181,
        TeachTaskCompletionResponse = 182,
        UpdateMainUITeachTaskButton = 183,
        FriendHerosResponse = 184,

        MakeAtlasCallBack = 185,
        SoundConfigChange = 186,
        CloseQualityEffect = 187,
        DemoFightStart = 188,
        RegisterSuccess = 189,

        ChooseRandomTarget = 190,

        BattleActionResponse = 191,
        SkillActionStart = 192,
        AIActionStart = 193,
        FaceDetectEnter = 194,
        FaceDetectExit = 195,

        AvatorList = 196,
        AvatorChanged = 197,
        AllianceRecruit = 198,
        AccelerationEnter = 199,
        AccelerationExit = 200,
        GetPlayerInfosResponse = 201,
        RemoveBuffImage = 202,
        ARGameEvent = 203,

        ARActivityDataRefresh = 204,
        PlayBuyItemResponse = 205,
        RewardFormClose = 206,

        /// <summary>
        /// Names are case-sensitive, so updateTitleBarName here and UpdateTitleBar (130) are
        /// separate members with separate values.
        /// </summary>
        updateTitleBarName = 207,
        TitleBarClose = 208,
        TweenFinished = 209,
        RefreshBagHero = 210,
        HomeInfoResponse = 211,

        ChallengeTip = 212,
        ChallengeTarget = 213,
        ChallengeScoreReward = 214,
        ChallengeRankReward = 215,
        ChallengeMisc = 216,
        ChallengeReports = 217,
        ChallengeBuy = 218,
        ToHomeScene = 219,
        HomeQuestUpdated = 220,
        ChooseHomeQuest = 221,

        GetRewards = 222,
        HomeBuildingUnLock = 223,
        HomeBuildingLevelUp = 224,
        HomeTaxResponse = 225,

        BattleFormOpenComplete = 226,
        LordListUpdateResponse = 227,
        PetListUpdateResponse = 228,
        PetUpgradeResponse = 229,

        ChangeLordResponse = 230,
        ChangePetResponse = 231,
        AITreeStart = 232,
        AITreeComplete = 233,
        GameGradingResponse = 234,

        PveTeamCreate = 235,
        UserNewPhaseClear = 236,
        /// <summary>
        /// SoundSwitch holds the highest value, 237, so by the rule in the summary a new member
        /// takes 238.
        /// </summary>
        SoundSwitch = 237,
    }

    /// <summary>
    /// Hit starts at 1, so default(Hit) is 0, which names no member; an unset field of this type
    /// reads as 0, not HIT.
    /// </summary>
    public enum Hit {
        HIT = 1,
        MISS = 2,
        RESIST = 3,
        IMMUNE = 4,
    }

    /// <summary>
    /// Each non-zero constant is its own power of two, so several combine in one int with | and are
    /// tested with &amp;: HP_BY_SKILL | BUFF | HEAL is 1 + 4 + 64 = 69, and 69 &amp; BUFF is 4,
    /// which is non-zero. As const fields, the values are compiled into every caller.
    /// </summary>
    public static class ImpactType {
        /// <summary>
        /// NONE has no bit, so x &amp; NONE is 0 for every x; check for it with x == NONE.
        /// </summary>
        public const int NONE = 0;
        public const int HP_BY_SKILL = 1;
        public const int HP_BY_BUFF = 2;
        public const int BUFF = 4;
        public const int HERO = 8;
        public const int ACT_PROGRESS = 16;
        public const int CRYSTAL = 32;
        public const int HEAL = 64;
        public const int HP_BY_BACK = 128;
        /// <summary>
        /// The highest flag is 256, so all nine flags together make 511.
        /// </summary>
        public const int HURT_BY_BACK = 256;
    }

    /// <summary>
    /// Inside this namespace the name ValueType resolves to this enum before System.ValueType.
    /// Values 0 to 5 run consecutively, then ATTACH_ATK jumps to 100, so the values cannot serve as
    /// a dense index.
    /// </summary>
    public enum ValueType {
        RESUME = 0,
        SHARED = 1,
        SHIELD = 2,
        CRYSTAL = 3,
        PROGRESS = 4,
        HERO = 5,
        ATTACH_ATK = 100,
    }

    /// <summary>
    /// Apply is 0, so an unset value of this type reads as Apply.
    /// </summary>
    public enum eAllianceMessageType {
        /* 申请 */
        Apply = 0,
        /* 邀请 */
        Invitor = 1,
    }

    /// <summary>
    /// The numbers rise in the order DOING, COMPLETED, REWARDED, so ordered comparisons work:
    /// status &gt;= COMPLETED holds for both COMPLETED and REWARDED, and DOING is the default.
    /// </summary>
    public enum eTaskStatus {
        /* 进行中 */
        DOING = 0,
        /* 已完成 */
        COMPLETED = 1,
        /* 已领取奖励 */
        REWARDED = 2,
    }

    /// <summary>
    /// Values start at 1, so the default 0 is neither Achievement nor Task.
    /// </summary>
    public enum eTaskType {
        /* 成就 */
        Achievement = 1,
        /* 任务 */
        Task = 2,
    }
}
