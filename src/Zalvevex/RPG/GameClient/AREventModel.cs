/*
 * Holds one event row read from a string array: initModel reads columns 1 to 6 into the ID and
 * five properties and never reads column 0.
 */
namespace Zalvevex.RPG.GameClient
{
    public class AREventModel : BaseModel
    {
        public override void initModel(string[] data)
        {

            int i = 1;
            // The ID, Type and Model columns go through int.Parse, which throws on text that is
            // not a number, while Para1, Para2 and Reward stay as raw strings.
            m_Id = int.Parse(data[i++]);
            Type = int.Parse(data[i++]);
            Model = int.Parse(data[i++]);
            Para1 = (data[i++]);
            Para2 = (data[i++]);
            Reward = data[i++];
        }

        public int Type { get; private set; }
        public int Model { get; private set; }
        public string Para1 { get; private set; }
        public string Para2 { get; private set; }
        public string Reward { get; private set; }
    }
}
