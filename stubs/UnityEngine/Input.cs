// Stand-in for the Unity engine (not here): the keyboard, mouse and touch input. The player's
// hands are the commands typed into the player's console, so no key is ever held.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKey(string name)
        {
            return false;
        }
    }
}
