/*
 * Holds one effect row, read by initModel from columns 1 to 21 into private fields that are
 * exposed through getters. The five parameter values are kept as strings, and getValue picks one
 * of them by a number from 1 to 5. initModel must run before any getter returns meaningful data.
 */
namespace Zalvevex.RPG.GameClient
{
    public class EffectModel : BaseModel
    {
        private string Icon;
        private string Show;
        private string Tips;
        private int Enhance;
        private int MainType;
        private int Type;
        //效果数量值
        private int Counts;
        //生效时机
        private int When;
        //生效对象
        private int Who;
        //参数5个
        private string Value1;
        /// <summary>
        /// Value1 to Value5 are never parsed, so any number format inside them is left to the code
        /// that reads them through getValue.
        /// </summary>
        private string Value2;
        private string Value3;
        private string Value4;
        private string Value5;
        //结束时是否清除
        private int Clear;
        private int Dispel;
        private int Repeat;
        private int Group;
        /// <summary>
        /// EffectID is read from its own column, separate from the row ID in m_Id, so getID and
        /// getEffectId can differ.
        /// </summary>
        private int EffectID;
        private string EffectName;

        public EffectModel() {
        }

        /// <summary>
        /// The data array needs at least 22 entries, since the last column read is EffectName at
        /// index 21. Every int field goes through int.Parse, so a blank or non-numeric cell in any
        /// of those columns throws before the rest of the row is read.
        /// </summary>
        public override void initModel(string[] data) {
            int index = 1;
            m_Id = int.Parse(data[index++]);
            Icon = data[index++];
            Show = data[index++];
            Tips = data[index++];
            Enhance = int.Parse(data[index++]);
            MainType = int.Parse(data[index++]);
            Type = int.Parse(data[index++]);
            Counts = int.Parse(data[index++]);
            When = int.Parse(data[index++]);
            Who = int.Parse(data[index++]);
            Value1 = data[index++];
            Value2 = data[index++];
            Value3 = data[index++];
            Value4 = data[index++];
            Value5 = data[index++];
            Clear = int.Parse(data[index++]);
            Dispel = int.Parse(data[index++]);
            Repeat = int.Parse(data[index++]);
            Group = int.Parse(data[index++]);
            EffectID = int.Parse(data[index++]);
            EffectName = data[index++];
        }

        /// <summary>
        /// 根据下标获取数值
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string getValue(int index) {
            // Value1 is the starting value and only the indices 2 to 5 replace it. So getValue(3)
            // returns Value3, while getValue(1), getValue(0), getValue(-1) and getValue(7) all
            // return Value1.
            string value = Value1;
            switch (index) {
                case 2:
                    value = Value2;
                    break;
                case 3:
                    value = Value3;
                    break;
                case 4:
                    value = Value4;
                    break;
                case 5:
                    value = Value5;
                    break;
            }
            return value;
        }

        public string getIcon() {
            return Icon;
        }

        public string getShow() {
            return Show;
        }

        public string getTips() {
            return Tips;
        }

        public int getEnhance() {
            return Enhance;
        }

        public int getMainType() {
            return MainType;
        }

        public int getType() {
            return Type;
        }

        public int getCounts() {
            return Counts;
        }

        public int getWhen() {
            return When;
        }

        public int getWho() {
            return Who;
        }

        public int getDispel() {
            return Dispel;
        }

        public int getRepeat() {
            return Repeat;
        }

        public int getGroup() {
            return Group;
        }

        public int getEffectId() {
            return EffectID;
        }

        public int getClear() {
            return Clear;
        }

        public string getEffectName() {
            return EffectName;
        }
    }
}
