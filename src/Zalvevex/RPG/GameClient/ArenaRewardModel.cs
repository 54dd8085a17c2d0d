/*
 * Holds one arena reward row, with Type and Stage parsed as ints and Loot and Show kept as raw
 * strings.
 */
namespace Zalvevex.RPG.GameClient
{
    public class ArenaRewardModel : BaseModel
    {
        public override void initModel(string[] data)
        {

            // Columns 1 to 5 are read, so data needs at least six entries.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Stage = int.Parse(data[i++]);
            Loot = data[i++];
            Show = data[i++];
        }

        public int Type { get; private set; }
        public int Stage { get; private set; }
        public string Loot { get; private set; }
        public string Show { get; private set; }
    }
}
