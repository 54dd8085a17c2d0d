namespace Zalvevex.RPG.GameClient
{
    public class ActivityStageModel : BaseModel
    {
        public override void initModel(string[] data)
        {

            // Column 0 is skipped and the ID comes from column 1. Every later column stays raw
            // text, so only the ID cell must be numeric, and the row needs at least eight columns.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Desc = data[i++];
            Para1 = data[i++];
            Para2 = data[i++];
            Rewardshow = data[i++];
            Shownum = data[i++];
            Reward = data[i++];


        }

        /// <summary>
        /// 阶段描述
        /// </summary>
        /// <returns></returns>
        public string Desc { get; private set; }
        /// <summary>
        /// 活动目标1
        /// </summary>
        /// <returns></returns>
        public string Para1 { get; private set; }
        /// <summary>
        /// 活动目标2
        /// </summary>
        /// <returns></returns>
        public string Para2 { get; private set; }
        /// <summary>
        /// 奖励展示
        /// </summary>
        /// <returns></returns>
        public string Rewardshow { get; private set; }
        /// <summary>
        /// 奖励数量
        /// </summary>
        /// <returns></returns>
        public string Shownum { get; private set; }
        /// <summary>
        /// 阶段奖励
        /// </summary>
        /// <returns></returns>
        public string Reward { get; private set; }

    }
}
