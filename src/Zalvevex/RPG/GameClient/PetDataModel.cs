/*
 * Fills one pet stat row from a split sheet line: initModel walks the string array from index 1 in
 * fixed column order and parses twelve numbers, the inherited id, seven integer stats and four
 * float rates, into the read-only properties below.
 */
using System.Globalization;

namespace Zalvevex.RPG.GameClient
{
    public class PetDataModel : BaseModel 
    {        
        public PetDataModel()
        {

        }

        public override void initModel(string[] data)
        {
            // Index 0 is skipped, and the last read is index 12, so a row needs at least 13
            // entries or an IndexOutOfRangeException stops it partway.
            int i = 1;
            // int.Parse uses the current culture and throws FormatException on a blank or
            // non-numeric cell, leaving the properties already read set and the rest at their
            // defaults.
            m_Id = int.Parse(data[i++]);
            Group = int.Parse(data[i++]);
            Level = int.Parse(data[i++]);
            Exp = int.Parse(data[i++]);
            Atk = int.Parse(data[i++]);
            HP = int.Parse(data[i++]);
            Def = int.Parse(data[i++]);
            Speed = int.Parse(data[i++]);
            // The rate columns are read with the invariant culture, since the sheet writes them
            // with a dot whatever the device's locale.
            AtkRate = float.Parse(data[i++], CultureInfo.InvariantCulture);
            HPRate = float.Parse(data[i++], CultureInfo.InvariantCulture);
            DefRate = float.Parse(data[i++], CultureInfo.InvariantCulture);
            SpeedRate = float.Parse(data[i++], CultureInfo.InvariantCulture);
        }
        public int Group { get; private set; }
        public int Level { get; private set; }
        public int Exp { get; private set; }
        public int Atk { get; private set; }
        public int HP { get; private set; }
        public int Def { get; private set; }
        public int Speed { get; private set; }
        public float AtkRate { get; private set; }
        public float HPRate { get; private set; }
        public float DefRate { get; private set; }
        public float SpeedRate { get; private set; }
    }
}
