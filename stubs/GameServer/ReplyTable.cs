// Stand-in for the game's servers (game server), written for this project: the replies file, which
// lists for each request route the frames sent back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
    /// <summary>
    /// The replies file: a JSON object whose keys are request routes, or "connect" for the frames
    /// pushed right after a client connects. Each value is
    /// { "request": "&lt;request type&gt;", "replies": [ { "route": "...", "type": "...", "body": { ... } } ] };
    /// "request" and "body" may be left out. A reply { "route": "...", "error": true } answers that
    /// route with an error. A body value "$now" is the server's time in milliseconds since 1970.
    /// </summary>
    internal sealed class ReplyTable
    {
        /// <summary>
        /// The key of the frames sent right after a client connects.
        /// </summary>
        internal const string ConnectKey = "connect";

        private readonly Dictionary<string, Entry> m_Entries = new Dictionary<string, Entry>(StringComparer.Ordinal);

        /// <summary>
        /// Reads the file; throws InvalidDataException, naming the file and the place, when it is malformed.
        /// </summary>
        internal static ReplyTable Load(string path)
        {
            JsonDocumentOptions options = new JsonDocumentOptions
            {
                AllowTrailingCommas = true,
                CommentHandling = JsonCommentHandling.Skip,
            };

            ReplyTable table = new ReplyTable();
            try
            {
                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path), options))
                {
                    JsonElement root = document.RootElement;
                    Expect(root, JsonValueKind.Object, "the file");
                    foreach (JsonProperty property in root.EnumerateObject())
                    {
                        table.m_Entries[property.Name] = ReadEntry(property.Name, property.Value);
                    }
                }
            }
            catch (JsonException exception)
            {
                throw new InvalidDataException(path + ": " + exception.Message, exception);
            }
            catch (InvalidDataException exception)
            {
                throw new InvalidDataException(path + ": " + exception.Message, exception);
            }

            return table;
        }

        /// <summary>
        /// The entry for the route, or null when the file doesn't list it.
        /// </summary>
        internal Entry Find(string route)
        {
            Entry entry;
            return m_Entries.TryGetValue(route, out entry) ? entry : null;
        }

        private static Entry ReadEntry(string key, JsonElement value)
        {
            Expect(value, JsonValueKind.Object, "\"" + key + "\"");
            string requestType = ReadString(value, "request", "\"" + key + "\"", false);
            List<Reply> replies = new List<Reply>();
            JsonElement array;
            if (value.TryGetProperty("replies", out array))
            {
                Expect(array, JsonValueKind.Array, "\"" + key + "\".replies");
                int index = 0;
                foreach (JsonElement item in array.EnumerateArray())
                {
                    string where = "\"" + key + "\".replies[" + index++ + "]";
                    Expect(item, JsonValueKind.Object, where);
                    string route = ReadString(item, "route", where, true);
                    JsonElement error;
                    bool isError = item.TryGetProperty("error", out error) && error.ValueKind == JsonValueKind.True;
                    string type = ReadString(item, "type", where, !isError);
                    JsonElement body;
                    JsonElement? copy = null;
                    if (item.TryGetProperty("body", out body) && body.ValueKind != JsonValueKind.Null)
                    {
                        Expect(body, JsonValueKind.Object, where + ".body");
                        copy = body.Clone();
                    }

                    replies.Add(new Reply(route, type, copy, isError));
                }
            }

            return new Entry(requestType, replies);
        }

        private static string ReadString(JsonElement owner, string name, string where, bool required)
        {
            JsonElement value;
            if (!owner.TryGetProperty(name, out value) || value.ValueKind == JsonValueKind.Null)
            {
                if (required)
                {
                    throw new InvalidDataException(where + " has no \"" + name + "\"");
                }

                return null;
            }

            Expect(value, JsonValueKind.String, where + "." + name);
            return value.GetString();
        }

        private static void Expect(JsonElement value, JsonValueKind kind, string where)
        {
            if (value.ValueKind != kind)
            {
                throw new InvalidDataException(where + " should be a JSON " + kind.ToString().ToLowerInvariant() + ", not " + value.ValueKind.ToString().ToLowerInvariant());
            }
        }

        /// <summary>
        /// One route's entry: the request's message type name (null if not named) and the frames to send.
        /// </summary>
        internal sealed class Entry
        {
            private readonly string m_RequestType;
            private readonly List<Reply> m_Replies;

            internal Entry(string requestType, List<Reply> replies)
            {
                m_RequestType = requestType;
                m_Replies = replies;
            }

            internal string RequestType
            {
                get
                {
                    return m_RequestType;
                }
            }

            internal List<Reply> Replies
            {
                get
                {
                    return m_Replies;
                }
            }
        }

        /// <summary>
        /// One frame to send: its route, message type name and body JSON (null for an empty message),
        /// or an error for the route.
        /// </summary>
        internal sealed class Reply
        {
            private readonly string m_Route;
            private readonly string m_Type;
            private readonly JsonElement? m_Body;
            private readonly bool m_IsError;

            internal Reply(string route, string type, JsonElement? body, bool isError)
            {
                m_Route = route;
                m_Type = type;
                m_Body = body;
                m_IsError = isError;
            }

            internal bool IsError
            {
                get
                {
                    return m_IsError;
                }
            }

            internal string Route
            {
                get
                {
                    return m_Route;
                }
            }

            internal string Type
            {
                get
                {
                    return m_Type;
                }
            }

            internal JsonElement? Body
            {
                get
                {
                    return m_Body;
                }
            }
        }
    }
}
