// Stand-in for the Unity engine (not here): a sound source. Nothing is heard, so it only keeps
// whether it is muted.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }
    }
}
