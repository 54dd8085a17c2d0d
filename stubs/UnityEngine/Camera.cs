// Stand-in for the Unity engine (not here): a camera. Nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
