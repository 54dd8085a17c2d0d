/*
 * Holds one shop page tab: initModel fills the id, name, order and switch flag from a sheet row,
 * while InitCustom sets the same four values directly from code without any row.
 */
namespace Zalvevex.RPG.GameClient
{
    public class ShopPageModel : BaseModel 
    {        

        public ShopPageModel()
        {

        }

        public override void initModel(string[] data)
        {
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Name = data[i++];
            Order = int.Parse(data[i++]);
            // Any nonzero number, negatives included, turns SwitchOn on; only 0 turns it off, and
            // a non-numeric cell throws FormatException.
            SwitchOn = int.Parse(data[i++]) == 0? false : true;
        }

        public void InitCustom(int id, string name, int order, bool switchTag)
        {
            m_Id = id;
            Name = name;
            Order = order;
            SwitchOn = switchTag;
        }

        public string Name { get; private set; }
        public int Order { get; private set; }
        public bool SwitchOn { get; private set; }
    }
}
