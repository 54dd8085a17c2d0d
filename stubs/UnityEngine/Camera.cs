// Stand-in for the Unity engine (not here): a camera. Nothing is rendered, so the screen is the
// world seen head-on: a point keeps its coordinates between the two.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera of an active object (there are no tags to mark the main one).
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera[] cameras = allCameras;
                return cameras.Length > 0 ? cameras[0] : null;
            }
        }

        public float fieldOfView { get; set; } = 60f;

        /// <summary>
        /// The layers the camera sees, one bit a layer; all of them at first.
        /// </summary>
        public int cullingMask { get; set; } = -1;

        /// <summary>
        /// The enabled cameras of active objects.
        /// </summary>
        public static Camera[] allCameras
        {
            get
            {
                return System.Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled);
            }
        }

        /// <summary>
        /// The part of the screen it draws to, from 0 to 1 on each side.
        /// </summary>
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public RenderTexture targetTexture { get; set; }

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
