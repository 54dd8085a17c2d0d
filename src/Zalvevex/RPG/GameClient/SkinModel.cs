/*
 * Holds one skin row: initModel reads the id and three text cells from index 1, so a row needs at
 * least five entries; only Model has a public setter, so it alone can change after loading.
 */
namespace Zalvevex.RPG.GameClient
{
    public class SkinModel : BaseModel 
    {
        public SkinModel()
        {

        }

        public override void initModel(string[] data)
        {
            int i = 1;
            m_Id = int.Parse(data[i++]);
            Dialog = data[i++];
            Image = data[i++];
            Model = data[i++];
        }

        public string Dialog { get; private set; }
        public string Image { get; private set; }
        public string Model { get; set; }
    }
}
