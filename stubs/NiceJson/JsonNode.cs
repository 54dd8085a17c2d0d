// Stand-in for the NiceJson library (not here): a parsed JSON value, handed on to
// System.Text.Json. A value reads as its plain text (a string without its quotes).
namespace NiceJson
{
    public abstract class JsonNode
    {
        /// <summary>
        /// The value that the JSON text holds: a JsonObject, a JsonArray or a plain value.
        /// </summary>
        public static JsonNode ParseJsonString(string jsonString)
        {
            return Wrap(System.Text.Json.Nodes.JsonNode.Parse(jsonString));
        }

        internal static JsonNode Wrap(System.Text.Json.Nodes.JsonNode node)
        {
            if (node == null)
            {
                return null;
            }

            if (node is System.Text.Json.Nodes.JsonObject)
            {
                return new JsonObject((System.Text.Json.Nodes.JsonObject)node);
            }

            if (node is System.Text.Json.Nodes.JsonArray)
            {
                return new JsonArray((System.Text.Json.Nodes.JsonArray)node);
            }

            return new JsonBasic((System.Text.Json.Nodes.JsonValue)node);
        }

        public static implicit operator string(JsonNode value)
        {
            return value == null ? null : value.ToString();
        }
    }
}
