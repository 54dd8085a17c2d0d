// Stand-in for the NiceJson library (not here): a JSON array, handed on to System.Text.Json.
namespace NiceJson
{
    public class JsonArray : JsonNode
    {
        private readonly System.Text.Json.Nodes.JsonArray m_Array;

        internal JsonArray(System.Text.Json.Nodes.JsonArray array)
        {
            m_Array = array;
        }

        public int Count
        {
            get
            {
                return m_Array.Count;
            }
        }

        public JsonNode this[int index]
        {
            get
            {
                return Wrap(m_Array[index]);
            }
        }
    }
}
