// Stand-in for the Unity engine (not here): scenes. The player holds one scene, so moving an
// object between scenes changes nothing.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
    }

    public static class SceneManager
    {
        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
        }
    }
}
