/*
 * Holds one head display row. Type, Para1, Level, Order and Show are parsed as ints, and Image and
 * Tips are kept as strings.
 */
namespace Zalvevex.RPG.GameClient
{
    public class HeadShowModel : BaseModel
    {
        public override void initModel(string[] data)
        {

            // Columns 1 to 8 are read, so data needs at least nine entries.
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Para1 = int.Parse(data[i++]);
            Level = int.Parse(data[i++]);
            Image = data[i++];
            Tips = data[i++];
            Order = int.Parse(data[i++]);
            Show = int.Parse(data[i++]);
        }

        public int Type { get; private set; }
        public int Para1 { get; private set; }
        public int Level { get; private set; }
        public string Image { get; private set; }
        public string Tips { get; private set; }
        public int Order { get; private set; }
        public int Show { get; private set; }
    }
}
