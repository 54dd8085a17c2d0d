// Stand-in for the game's servers (game server), written for this project: finds the game's
// protobuf message classes by name and turns them from JSON into protobuf bytes and back.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using ProtoBuf;

namespace GameServer
{
    /// <summary>
    /// The game's message classes (in the GameClient assembly) by name, JSON to protobuf for the
    /// replies and protobuf to JSON for the log.
    /// </summary>
    internal static class MessageCodec
    {
        private const string GameNamespace = "Zalvevex.RPG.GameClient.";

        private static readonly Assembly s_GameAssembly = Assembly.Load(new AssemblyName("GameClient"));

        /// <summary>
        /// Property names exactly as in the classes; get-only lists are filled; public fields too.
        /// </summary>
        private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
        };

        /// <summary>
        /// The type with this full name, else Zalvevex.RPG.GameClient.name, else the global name;
        /// null if there is none.
        /// </summary>
        internal static Type FindType(string name)
        {
            return s_GameAssembly.GetType(name) ?? s_GameAssembly.GetType(GameNamespace + name);
        }

        /// <summary>
        /// Makes the message from its JSON (an empty one when body is null; "$now" is the server's time
        /// in milliseconds since 1970) and serialises it with protobuf-net.
        /// </summary>
        internal static byte[] Encode(Type type, JsonElement? body)
        {
            string now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            object message = body.HasValue ? JsonSerializer.Deserialize(body.Value.GetRawText().Replace("\"$now\"", now), type, s_Options) : null;
            if (message == null)
            {
                message = Activator.CreateInstance(type);
            }

            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads a message of the type from protobuf bytes.
        /// </summary>
        internal static object Decode(Type type, byte[] body)
        {
            using (MemoryStream stream = new MemoryStream(body))
            {
                return Serializer.NonGeneric.Deserialize(type, stream);
            }
        }

        /// <summary>
        /// The message as one line of JSON.
        /// </summary>
        internal static string ToJson(object message)
        {
            return JsonSerializer.Serialize(message, message.GetType(), s_Options);
        }
    }
}
