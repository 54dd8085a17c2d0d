/*
 * Holds one equipment set row: an int Show flag, a name and icon, and three pairs of a set value
 * and its description for 2, 4 and 6 pieces.
 */
namespace Zalvevex.RPG.GameClient
{
    public class EquipSetModel : BaseModel
    {

        public EquipSetModel()
        {

        }

        public override void initModel(string[] data)
        {

            // Columns 1 to 10 are read, so data needs at least eleven entries. Only the ID and
            // Show are parsed as ints.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Show = int.Parse(data[i++]);
            Name = data[i++];
            Icon = data[i++];
            Set2 = data[i++];
            Set2desc = data[i++];
            Set4 = data[i++];
            Set4desc = data[i++];
            Set6 = data[i++];
            Set6desc = data[i++];

        }

        public int Show { get; private set; }
        public string Name { get; private set; }
        public string Icon { get; private set; }
        public string Set2 { get; private set; }
        public string Set2desc { get; private set; }
        public string Set4 { get; private set; }
        public string Set4desc { get; private set; }
        public string Set6 { get; private set; }
        public string Set6desc { get; private set; }
    }
}
