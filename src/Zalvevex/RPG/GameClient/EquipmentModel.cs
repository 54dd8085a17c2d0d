namespace Zalvevex.RPG.GameClient
{
    public class EquipmentModel : BaseModel
    {

        public EquipmentModel()
        {
        }

        public override void initModel(string[] data)
        {
            // Reads columns 1 to 11 in order, so a row needs at least twelve columns. Only the ID,
            // Group and Parts are parsed as integers.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Name = data[i++];
            Icon = data[i++];
            Group = int.Parse(data[i++]);
            Parts = int.Parse(data[i++]);
            // The status and value columns, described as arrays and type ids, stay unsplit
            // strings. Nothing here checks that Mainstatus and MainValue, or Substatus and
            // SubValue, have matching lengths.
            Mainstatus = data[i++];
            MainValue = data[i++];
            Subnum = data[i++];
            SubnumValue = data[i++];
            Substatus = data[i++];
            SubValue = data[i++];
        }
        /// <summary>
        /// 4级名字
        /// </summary>
        /// <returns></returns>
        public string Name { get; private set; }
        /// <summary>
        /// 图标
        /// </summary>
        /// <returns></returns>
        public string Icon { get; private set; }
        /// <summary>
        /// 战法类型
        /// </summary>
        /// <returns></returns>
        public int Group { get; private set; }
        /// <summary>
        /// 部位分类
        /// </summary>
        /// <returns></returns>
        public int Parts { get; private set; }
        /// <summary>
        /// 主属性类型id
        /// </summary>
        /// <returns></returns>
        public string Mainstatus { get; private set; }
        /// <summary>
        /// 主属性基础值数组
        /// </summary>
        /// <returns></returns>
        public string MainValue { get; private set; }
        /// <summary>
        /// 副属性数量类型id
        /// </summary>
        /// <returns></returns>
        public string Subnum { get; private set; }
        /// <summary>
        /// 副属性数组
        /// </summary>
        /// <returns></returns>
        public string SubnumValue { get; private set; }
        /// <summary>
        /// 副属性类型id
        /// </summary>
        /// <returns></returns>
        public string Substatus { get; private set; }
        /// <summary>
        /// 副属性基础值
        /// </summary>
        /// <returns></returns>
        public string SubValue { get; private set; }
    }
}
