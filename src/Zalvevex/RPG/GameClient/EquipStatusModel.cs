namespace Zalvevex.RPG.GameClient
{
    public class EquipStatusModel : BaseModel
    {

        public EquipStatusModel()
        {
        }

        public override void initModel(string[] data)
        {
            // Reads columns 1 to 6 in order. Value and AddValue stay as raw text, while the ID,
            // Type and Group must be numeric.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Desc = data[i++];
            Value = data[i++];
            // Group is stored as given. Nothing here limits it to the 0 or 1 that its description
            // lists.
            Group = int.Parse(data[i++]);
            AddValue = data[i++];
        }
        /// <summary>
        /// 属性类型
        /// </summary>
        /// <returns></returns>
        public int Type { get; private set; }
        /// <summary>
        /// 描述
        /// </summary>
        /// <returns></returns>
        public string Desc { get; private set; }
        /// <summary>
        /// 主属性属性成长方式
        /// </summary>
        /// <returns></returns>
        public string Value { get; private set; }
        /// <summary>
        /// 是否可叠加 0为绝对值覆盖、1为非绝对值可叠加
        /// </summary>
        /// <returns></returns>
        public int Group { get; private set; }
        /// <summary>
        /// 作为副属性的 属性成长方式
        /// </summary>
        /// <returns></returns>
        public string AddValue { get; private set; }
    }
}
