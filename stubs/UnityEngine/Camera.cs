// Stand-in for the Unity engine (not here): a camera. Nothing is rendered, so the screen is the
// world seen head-on: a point keeps its coordinates between the two.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
