using System.Collections.Generic;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Holds the player's data: GameEntry.Data.
    /// </summary>
    public class CustomDataComponent : GameFrameworkComponent
    {
        public CustomDataComponent()
        {
            User = new UserData();
            LocalData = new UserLocalData();
            Time = new TimeData();
            Payment = new PaymentData();
            Friends = new FriendsData();
            AllianceData = new AllianceData();
            AllianceSearchData = new AllianceSearchData();
            DataCache = new DataCache();
            ArenaData = new ArenaData();
            ChallengeTipData = new ChallengeTipData();
            ChallengeMisc = new ChallengeMiscData();
            ChallengeReports = new ChallengeReportData();
            BattleEndData = new BattleEndData();
            Equip = new EquipRedDotData();
            BattleData = new BattleData();
            ElvaData = new ElvaData();
            TaskData = new TaskData();
            TeachTaskData = new TeachTaskData();
            Home = new HomeData();
            ActionStartData = new ActionStartData();
            ChooseSkillData = new ChooseSkillData();
            ChooseTargetData = new ChooseTargetData();
            BattleProtos = new Dictionary<string, CommonEventArgs>();
            BattleProtosRequest = new Dictionary<string, object>();
            BASProtos = new Dictionary<int, SCBattleActionStartV2>();
            BAEProtos = new Dictionary<int, SCBattleActionEndV2>();
            BACProtos = new Dictionary<int, SCBattleAction>();
            PVETeam = new PVETeamData();
            AvatorData = new PlayerAvatorData();
        }

        public UserData User { get; private set; }

        public UserLocalData LocalData { get; private set; }

        public TimeData Time { get; private set; }

        public PaymentData Payment { get; private set; }

        public FriendsData Friends { get; private set; }

        public AllianceData AllianceData { get; private set; }

        public AllianceSearchData AllianceSearchData { get; private set; }

        public DataCache DataCache { get; private set; }

        public ArenaData ArenaData { get; private set; }

        public ChallengeTipData ChallengeTipData { get; private set; }

        public ChallengeMiscData ChallengeMisc { get; private set; }

        public ChallengeReportData ChallengeReports { get; private set; }

        public BattleEndData BattleEndData { get; private set; }

        public EquipRedDotData Equip { get; private set; }

        public BattleData BattleData { get; private set; }

        public ElvaData ElvaData { get; private set; }

        public TaskData TaskData { get; private set; }

        public TeachTaskData TeachTaskData { get; private set; }

        public HomeData Home { get; private set; }

        public ActionStartData ActionStartData { get; private set; }

        public ChooseSkillData ChooseSkillData { get; private set; }

        public ChooseTargetData ChooseTargetData { get; private set; }

        /// <summary>
        /// Battle replies waiting for the procedure or the fighter's task that plays them, keyed by
        /// the event's name followed by the fighter's id ("ChooseSkill3"), or by the event's name
        /// alone.
        /// </summary>
        public Dictionary<string, CommonEventArgs> BattleProtos { get; private set; }

        /// <summary>
        /// Battle requests not answered yet, keyed by the route followed by the fighter's id.
        /// </summary>
        public Dictionary<string, object> BattleProtosRequest { get; private set; }

        /// <summary>
        /// Turn starts, ends and actions from the server, by their sequence number.
        /// </summary>
        public Dictionary<int, SCBattleActionStartV2> BASProtos { get; private set; }

        public Dictionary<int, SCBattleActionEndV2> BAEProtos { get; private set; }

        public Dictionary<int, SCBattleAction> BACProtos { get; private set; }

        public PVETeamData PVETeam { get; private set; }

        /// <summary>
        /// Whether the battle being entered is a team battle.
        /// </summary>
        public bool IsTeamBattle { get; set; }

        /// <summary>
        /// Whether the player started the team battle as its leader.
        /// </summary>
        public bool IsTeamLeader { get; set; }

        public PlayerAvatorData AvatorData { get; private set; }

        /// <summary>
        /// The address of the players' questionnaire, when there is one.
        /// </summary>
        public string QuestionnaireURL { get; set; }
    }
}
