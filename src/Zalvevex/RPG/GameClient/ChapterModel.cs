/*
 * Holds one chapter row in private fields that are reachable only through getters. initModel fills
 * them from columns 1 to 16 and must run first. getPhase is the only getter that goes through
 * GameEntry.Model rather than returning a stored value.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{

    public class ChapterModel : BaseModel
    {
        private int Type;
        private string Name;
        private string NickName;
        private string UnlockLevel;
        private string Chapter;
        private string Phase;
        private string Loot;
        private string Item;
        private string Unlockbackground;
        private string Boss;
        private string Image;
        private string Music;
        private int Order;
        private int Achievment;
        private int ChapterStory;//剧情组
        public ChapterModel()
        {
        }

        /// <summary>
        /// data needs at least 17 entries. Only the ID, Type, Order, Achievment and ChapterStory
        /// columns are parsed as ints, while UnlockLevel, Phase and the other text columns are kept
        /// exactly as read.
        /// </summary>
        public override void initModel(string[] data)
        {
            int i = 1;

            m_Id = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Name = data[i++];
            NickName = data[i++];
            UnlockLevel = data[i++];
            Chapter = data[i++];
            Phase = data[i++];
            Loot = data[i++];
            Item = data[i++];
            Unlockbackground = data[i++];
            Boss = data[i++];
            Image = data[i++];
            Music = data[i++];
            Order = int.Parse(data[i++]);
            Achievment = int.Parse(data[i++]);
            ChapterStory = int.Parse(data[i++]);
        }

        public int getAchievment()
        {
            return Achievment;
        }

        public int getType()
        {
            return Type;
        }

        public string getName()
        {
            return Name;
        }

        public string getNickName()
        {
            return NickName;
        }

        public string getUnlockLevel()
        {
            return UnlockLevel;
        }

        public string getChapter()
        {
            return Chapter;
        }

        /// <summary>
        /// The raw Phase string is passed with the table name "Phase" to
        /// GameEntry.Model.getModelList. Nothing is stored here, so every call goes back to
        /// GameEntry.Model for a new lookup.
        /// </summary>
        public List<List<PhaseModel>> getPhase()
        {
            return GameEntry.Model.getModelList<PhaseModel>("Phase", Phase);
        }
        public string getLoot()
        {
            return Loot;
        }

        public string getItem()
        {
            return Item;
        }

        public string getUnlockbackgroud()
        {
            return Unlockbackground;
        }

        public string getBoss()
        {
            return Boss;
        }

        public string getImage()
        {
            return Image;
        }

        public string getMusic()
        {
            return Music;
        }

        public int getOrder()
        {
            return Order;
        }

        public int getChapterStory()
        {
            return ChapterStory;
        }
    }
}
