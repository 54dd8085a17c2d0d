// Stand-in for the Game Framework's utilities (the framework's core library is not here): JSON
// through System.Text.Json, and paths.
using System.Text.Json;

namespace GameFramework
{
    public static class Utility
    {
        public static class Json
        {
            private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

            /// <summary>
            /// The object that the UTF-8 JSON holds, or null when it holds none.
            /// </summary>
            public static T ToObject<T>(byte[] jsonData)
            {
                try
                {
                    return JsonSerializer.Deserialize<T>(jsonData, s_Options);
                }
                catch (JsonException)
                {
                    return default(T);
                }
            }
        }

        public static class Path
        {
            /// <summary>
            /// The parts joined with '/'.
            /// </summary>
            public static string GetCombinePath(params string[] path)
            {
                return string.Join("/", path).Replace('\\', '/');
            }
        }
    }
}
