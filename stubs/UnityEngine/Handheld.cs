// Stand-in for the Unity engine (not here): the handheld device's full-screen movie player. There
// is no screen to play on, so a movie ends as soon as it starts.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode
    {
        Full,
        Minimal,
        CancelOnInput,
        Hidden,
    }

    public static class Handheld
    {
        /// <summary>
        /// Plays the movie from the streaming assets and returns when it has ended.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("PlayFullScreenMovie " + path);
            return true;
        }
    }
}
