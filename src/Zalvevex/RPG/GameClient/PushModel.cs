/*
 * Holds one push message row: initModel reads the id, a value cell and a dialog cell from index 1,
 * then resets PushTime to 0, which has a public setter for later changes.
 */
namespace Zalvevex.RPG.GameClient
{
    public class PushModel : BaseModel 
    {
        private string m_Value;
        private string m_Dialog;

        public PushModel()
        {

        }

        public override void initModel(string[] data)
        {
            int i = 1;
            m_Id = int.Parse(data[i++]);
            m_Value = data[i++];
            m_Dialog = data[i++];
            PushTime = 0;
        }

        public string getDialog() { return m_Dialog; }
        public long PushTime { get; set; }
    }
}
