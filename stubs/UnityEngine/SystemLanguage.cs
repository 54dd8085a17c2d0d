// Stand-in for the Unity engine (not here): the languages a device can be set to.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
    }
}
