// Stand-in for the NiceJson library (not here): a plain JSON value (text, number, true or false),
// handed on to System.Text.Json. It reads as its text, a string without its quotes.
namespace NiceJson
{
    public class JsonBasic : JsonNode
    {
        private readonly System.Text.Json.Nodes.JsonValue m_Value;

        internal JsonBasic(System.Text.Json.Nodes.JsonValue value)
        {
            m_Value = value;
        }

        public override string ToString()
        {
            string text;
            return m_Value.TryGetValue(out text) ? text : m_Value.ToJsonString();
        }
    }
}
