/*
 * Reads one row into six int properties: basic, luxury and trade from columns 2 to 4, then
 * baseReward, luxuryReward and tradeReward from columns 5 to 7.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class HometaxModel : BaseModel
    {
        public HometaxModel()
        { }

        //@InheritDoc
        public override void initModel(string[] data)
        {
            // Needs eight cells. Every cell from column 1 to 7 must parse as an int, so an empty
            // cell throws FormatException.
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            basic = int.Parse(data[index++]);
            luxury = int.Parse(data[index++]);
            trade = int.Parse(data[index++]);
            baseReward = int.Parse(data[index++]);
            luxuryReward = int.Parse(data[index++]);
            tradeReward = int.Parse(data[index++]);
        }

        public int basic { get; private set; }
        
        public int luxury { get; private set; }
        
        public int trade { get; private set; }

        public int baseReward { get; private set; }

        public int luxuryReward { get; private set; }

        public int tradeReward { get; private set; }
    }
}
