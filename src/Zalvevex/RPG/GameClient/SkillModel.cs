/*
 * Holds one skill row parsed from a split sheet line: initModel reads nineteen cells from index 1
 * in fixed column order into private fields, and each get method returns one field unchanged.
 * Seven cells, the id, level, group, passive flag, CD, cost and target, go through int.Parse; the
 * other twelve, including the next-level and awakening ids, are kept as raw text. The fields stay
 * null or zero until initModel runs, and nothing here checks the cells against each other.
 */
namespace Zalvevex.RPG.GameClient
{
    public class SkillModel : BaseModel 
    {
        /// <summary>
        /// getPassive() of a passive skill; 1 is an active one.
        /// </summary>
        public const int PASSIVE_YES = 2;

        private string Name;                                        //英雄名
        private string Icon;                                        //头像
        private int SkillLv;                                        //技能等级
        private int SkillGroup;                                     //技能组Id
        private string Description;                                 //描述文字
        private string LevelUp;                                     //升级描述
        /// <summary>
        /// Kept unsplit; the '-' separated groups shown in the comment are not broken apart
        /// anywhere in this class.
        /// </summary>
        private string DescNumber;                                  //提取数值集合（43-42-41）
        /// <summary>
        /// Also kept unsplit, so both the ',' pairs and the '-' groups remain inside one string.
        /// </summary>
        private string UpgradeNumber;                               //升级提取数值集合（43,43-42,42-41,41）
        /// <summary>
        /// initModel stores whatever integer the cell holds here, without checking that it is 1 or
        /// PASSIVE_YES.
        /// </summary>
        private int Passive;                                        //主动、被动技能
        private string Status;                                      //是否为异常状态技能
        private string Next;                                        //下一等级Id（通过这个Id找下一等级技能信息）
        private string AwakeID;                                     //觉醒ID（技能觉醒才显示）
        private string Rate;                                        //概率
        private string Value;                                       //数值
        private int CD;                                             //CD
        private int Cost;                                           //消耗能量
        private int Target;                                         //施法方式
        private string Behaviors;                                   //行为树id

        public SkillModel()
        {

        }

        public override void initModel(string[] data)
        {
            // Index 0 is skipped and the last read is index 19, so a row needs at least 20
            // entries; a shorter one throws IndexOutOfRangeException after the earlier fields are
            // already set.
            int i = 1;
            m_Id = int.Parse(data[i++]);                              
            Name = data[i++];                                            
            Icon = data[i++];                                            
            SkillLv = int.Parse(data[i++]);
            SkillGroup = int.Parse(data[i++]);
            Description = data[i++];
            LevelUp = data[i++];                                        
            DescNumber = data[i++];                                      
            UpgradeNumber = data[i++];                              
            // A blank or non-numeric passive cell makes int.Parse throw FormatException, and the
            // fields from Status onward are then left unset.
            Passive = int.Parse(data[i++]);                         
            Status = data[i++];                                          
            Next = data[i++];                                            
            AwakeID = data[i++];                                         
            Rate = data[i++];                                           
            Value = data[i++];                                           
            // CD, Cost and Target must also be whole numbers; negative values parse and are stored
            // without any range check.
            CD = int.Parse(data[i++]);                              
            Cost = int.Parse(data[i++]);                            
            Target = int.Parse(data[i++]);                          
            // Behaviors is the last cell read, so any extra entries beyond it are ignored.
            Behaviors = data[i++];                                  
        }

        public string getName() { return Name; }
        public string getIcon() { return Icon; }
        public int getSkillLv() { return SkillLv; }
        public int getSkillGroup() { return SkillGroup; }
        public string getDescription() { return Description; }
        public string getLevelUp() { return LevelUp; }
        public string getDescNumber() { return DescNumber; }
        public string getUpgradeNumber() { return UpgradeNumber; }
        public int getPassive() { return Passive; }
        public string getStatus() { return Status; }
        public string getNext() { return Next; }
        public string getAwakeID() { return AwakeID; }
        public string getRate() { return Rate; }
        public string getValue() { return Value; }
        public int getCD() { return CD; }
        public int getCost() { return Cost; }
        public int getTarget() { return Target; }
        public string getBehaviors() { return Behaviors; }
    }
}
