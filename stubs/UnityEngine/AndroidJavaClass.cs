// Stand-in for the Unity engine's bridge to Android's Java classes (not here): the player is not
// on Android, so a static call answers the type's default.
namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return default(T);
        }
    }
}
