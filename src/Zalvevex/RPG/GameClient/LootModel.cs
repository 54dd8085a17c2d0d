/*
 * Reads one loot row in which all thirteen cells after the id, columns 2 to 14, stay as unparsed
 * strings. This method only checks that the Gold through Equipnum cells exist. Any number or list
 * format inside them is interpreted by whoever reads the properties.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class LootModel : BaseModel
    {
        public LootModel()
        {  }

        //@InheritDoc
        public override void initModel(string[] data)
        {
            // Needs at least 15 cells. Only the id in column 1 must parse as an int, so empty loot
            // cells are stored as empty strings.
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            Gold = data[index++];
            Diamond = data[index++];
            PayDiamond = data[index++];
            Honor = data[index++];
            Medal = data[index++];
            Friend = data[index++];
            Vitality = data[index++];
            Item = data[index++];
            Weight = data[index++];
            Num = data[index++];
            Equip = data[index++];
            Equipweight = data[index++];
            Equipnum = data[index++];
        }

        public string Gold { get; private set; }
        public string Diamond { get; private set; }
        public string PayDiamond { get; private set; }
        public string Honor { get; private set; }
        public string Medal { get; private set; }
        public string Friend { get; private set; }
        public string Vitality { get; private set; }
        public string Item { get; private set; }
        public string Weight { get; private set; }
        public string Num { get; private set; }
        public string Equip { get; private set; }
        public string Equipweight { get; private set; }
        public string Equipnum { get; private set; }

    }
}
