// Stand-in for the NiceJson library (not here): a JSON object, handed on to System.Text.Json.
namespace NiceJson
{
    public class JsonObject : JsonNode
    {
        private readonly System.Text.Json.Nodes.JsonObject m_Object;

        public JsonObject()
            : this(new System.Text.Json.Nodes.JsonObject())
        {
        }

        internal JsonObject(System.Text.Json.Nodes.JsonObject value)
        {
            m_Object = value;
        }

        /// <summary>
        /// The value under the key, or null when there is none.
        /// </summary>
        public JsonNode this[string key]
        {
            get
            {
                System.Text.Json.Nodes.JsonNode value;
                return m_Object.TryGetPropertyValue(key, out value) ? Wrap(value) : null;
            }
        }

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
