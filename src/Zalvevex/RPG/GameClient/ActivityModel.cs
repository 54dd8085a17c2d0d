namespace Zalvevex.RPG.GameClient
{
    public class ActivityModel : BaseModel
    {
        /// <summary>
        /// Fills the row in column order from column 1. A row with fewer than 17 columns throws
        /// IndexOutOfRangeException, and any extra columns are ignored.
        /// </summary>
        public override void initModel(string[] data)
        {

            int i = 1;
            // Each int.Parse here throws on an empty or non-numeric cell, so every numeric column
            // needs a value even when it is unused.
            m_Id = int.Parse(data[i++]);
            Order = int.Parse(data[i++]);
            MinLv = int.Parse(data[i++]);
            MaxLV = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Name = data[i++];
            Desc = data[i++];
            Funcition = int.Parse(data[i++]);
            Timetype = int.Parse(data[i++]);
            // Start and end times stay as raw text. Nothing here checks their format or that the
            // start comes before the end.
            Startime = data[i++];
            Endtime = data[i++];
            Private = int.Parse(data[i++]);
            Lasttime = int.Parse(data[i++]);
            Endforce = int.Parse(data[i++]);
            // Kept as a string, unlike the numeric columns around it, so an empty cell is accepted
            // here.
            stage = data[i++];
            Background = int.Parse(data[i++]);
        }

        /// <summary>
        /// 预留字段，当前开放活动的显示排序
        /// </summary>
        /// <returns></returns>
        public int Order { get; private set; }
        /// <summary>
        /// 最低开启等级
        /// </summary>
        /// <returns></returns>
        public int MinLv { get; private set; }
        /// <summary>
        /// 最高开启等级
        /// </summary>
        /// <returns></returns>
        public int MaxLV { get; private set; }
        /// <summary>
        /// 类型
        /// </summary>
        /// <returns></returns>
        public int Type { get; private set; }
        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        public string Name { get; private set; }
        /// <summary>
        /// 阶段描述
        /// </summary>
        /// <returns></returns>
        public string Desc { get; private set; }
        /// <summary>
        /// 是否显示功能
        /// </summary>
        /// <returns></returns>
        public int Funcition { get; private set; }
        /// <summary>
        /// 持续方式
        /// </summary>
        /// <returns></returns>
        public int Timetype { get; private set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        /// <returns></returns>
        public string Startime { get; private set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        /// <returns></returns>
        public string Endtime { get; private set; }
        /// <summary>
        /// 是否个人活动
        /// </summary>
        /// <returns></returns>
        public int Private { get; private set; }
        /// <summary>
        /// 持续时间
        /// </summary>
        /// <returns></returns>
        public int Lasttime { get; private set; }
        /// <summary>
        /// 结束战力
        /// </summary>
        /// <returns></returns>
        public int Endforce { get; private set; }
        /// <summary>
        /// 剧情组
        /// </summary>
        /// <returns></returns>
        public string stage { get; private set; }
        /// <summary>
        /// 背景图
        /// </summary>
        /// <returns></returns>
        public int Background { get; private set; }
       

    }
}
