/*
 * Fills one pet description row: initModel reads the id, three text cells, four skill numbers and
 * two more text cells from the string array in fixed column order, starting at index 1.
 */
namespace Zalvevex.RPG.GameClient
{
    public class PetModel : BaseModel
    {
        public PetModel()
        {

        }

        public override void initModel(string[] data)
        {
            // Index 0 is skipped and the last read is index 10, so a row needs at least 11
            // entries.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            // Text cells are stored exactly as given, so an empty cell stays an empty string.
            Name = data[i++];
            Icon = data[i++];
            Model = data[i++];
            Skill1 = int.Parse(data[i++]);
            Skill2 = int.Parse(data[i++]);
            Skill3 = int.Parse(data[i++]);
            Skill4 = int.Parse(data[i++]);
            UnlockWay = data[i++];
            Portrait = data[i++];
        }

        public string Name { get; private set; }
        public string Icon { get; private set; }
        public string Model { get; private set; }
        public int Skill1 { get; private set; }
        public int Skill2 { get; private set; }
        public int Skill3 { get; private set; }
        public int Skill4 { get; private set; }
        public string UnlockWay { get; private set; }
        public string Portrait { get; private set; }


    }
}
