/*
 * Holds one equipment level row. Level, Exp, EnhanceEXP and CostGold stay as strings, while
 * Maingrowth and Subgrowth are parsed as ints.
 */
namespace Zalvevex.RPG.GameClient
{
    public class EquipLevelModel : BaseModel
    {

        public EquipLevelModel()
        {
        }

        public override void initModel(string[] data)
        {
            // Columns 1 to 7 are read, so data needs at least eight entries. A non-numeric ID,
            // Maingrowth or Subgrowth cell makes int.Parse throw, but the four string columns
            // accept any text.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Level = data[i++];
            Exp = data[i++];
            EnhanceEXP = data[i++];
            CostGold = data[i++];
            Maingrowth = int.Parse(data[i++]);
            Subgrowth = int.Parse(data[i++]);
        }
        /// <summary>
        /// 等级
        /// </summary>
        /// <returns></returns>
        public string Level { get; private set; }

        /// <summary>
        /// 升级需要经验
        /// </summary>
        /// <returns></returns>
        public string Exp { get; private set; }
        /// <summary>
        /// 强化经历等级转换
        /// </summary>
        /// <returns></returns>
        public string EnhanceEXP { get; private set; }
        /// <summary>
        /// 消耗游戏币
        /// </summary>
        /// <returns></returns>
        public string CostGold { get; private set; }
        /// <summary>
        /// 主属性成长经验
        /// </summary>
        /// <returns></returns>
        public int Maingrowth { get; private set; }
        /// <summary>
        /// 不参与装备精炼 副属性成长经验
        /// </summary>
        /// <returns></returns>
        public int Subgrowth { get; private set; }
    }
}
