// Stand-in for the NiceJson library (not here): a JSON object, handed on to System.Text.Json.
namespace NiceJson
{
    public class JsonObject
    {
        private readonly System.Text.Json.Nodes.JsonObject m_Object = new System.Text.Json.Nodes.JsonObject();

        public void Add(string key, string value)
        {
            m_Object.Add(key, value);
        }

        public string ToJsonString()
        {
            return m_Object.ToJsonString();
        }
    }
}
