/*
 * Holds one phase row parsed from a split sheet line: initModel reads nineteen cells from index 1
 * in fixed column order into private fields, and each get method hands one field back unchanged.
 * Two cells, the scene and music ones, are split on '|' into lists, and every other cell is either
 * kept as text or parsed with int.Parse. Because getScene and getMusic return the stored lists
 * themselves, a caller that edits them changes this model.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class PhaseModel : BaseModel 
    {        
        private string Name;                                            //副本名
        private int Type;                                               //副本类型
        private int SubType;                                            //副本子类型
        private int HeroNum;                                            //可上阵英雄数量
        private string FrontPhase;                                      //前置副本
        private string MonsterIcon;                                     //BOSS头像
        private string Map;                                             //地图ID
        /// <summary>
        /// Scene and Music are the only list fields; like the string fields they stay null until
        /// initModel has run.
        /// </summary>
        private List<string> Scene;                                     //容器ID
        private string Monster;                                         //刷怪包ID
        private string Loot;                                            //掉落包ID
        private string Rate;                                            //掉落概率
        private string Item;                                            //获得物品
        private int Exp;                                                //通关奖励
        private int Consume;                                            //副本挑战消耗体力
        private int TeamConsume;                                        //4人组队副本消耗体力
        private string FirstLoot;                                       //首次通关掉落包
        private List<string> Music;                                     //背景音乐ID
        private int BeforeDialogue;                                     //出生动作或前置动画

        public PhaseModel()
        {

        }

        public override void initModel(string[] data)
        {
            // Index 0 is skipped and the last read is index 19, so a row needs at least 20
            // entries; a shorter one throws IndexOutOfRangeException partway, leaving the earlier
            // fields set.
            int i = 1;
            m_Id = int.Parse(data[i++]);                              
            Name = data[i++];                                       
            Type = int.Parse(data[i++]);                            
            SubType = int.Parse(data[i++]);                         
            HeroNum = int.Parse(data[i++]);                         
            FrontPhase = data[i++];                                 
            MonsterIcon = data[i++];                                
            Map = data[i++];                                        
            // Split always yields at least one entry, so an empty cell gives a list holding one
            // empty string, and "a|b" gives the two entries "a" and "b"; the entries are not
            // trimmed.
            string[] sceneData = data[i++].Split('|');            
            Scene = new List<string>(sceneData);               
            Monster = data[i++];                                    
            Loot = data[i++];                                       
            // Rate is kept as raw text; nothing in this class parses it into a number.
            Rate = data[i++];                                       
            Item = data[i++];                                       
            // Exp, Consume and TeamConsume must hold whole numbers; a blank cell makes int.Parse
            // throw FormatException and ends the row.
            Exp = int.Parse(data[i++]);                             
            Consume = int.Parse(data[i++]);
            TeamConsume = int.Parse(data[i++]);
            FirstLoot = data[i++];
            string[] MusicData = data[i++].Split('|');              
            Music = new List<string>(MusicData);
            BeforeDialogue = int.Parse(data[i++]);
        }

        public string getName() { return Name; }
        public int getType() { return Type; }
        public int getSubType() { return SubType; }
        public int getHeroNum() { return HeroNum; }
        public string getFrontPhase() { return FrontPhase; }
        public string getMonsterIcon() { return MonsterIcon; }
        public string getMap() { return Map; }
        /// <summary>
        /// The stored list itself is returned, not a copy, so changes a caller makes show up in
        /// later calls to getScene.
        /// </summary>
        public List<string> getScene() { return Scene; }
        public string getMonster() { return Monster; }
        public string getLoot() { return Loot; }
        public string getRate() { return Rate; }
        public string getItem() { return Item; }
        public int getExp() { return Exp; }
        public int getConsume() { return Consume; }
        public int getTeamConsume() { return TeamConsume; }
        public string getFirstLoot() { return FirstLoot; }
        public List<string> getMusic() { return Music; }
        public int getBeforeDialogue() { return BeforeDialogue; }
    }
}
