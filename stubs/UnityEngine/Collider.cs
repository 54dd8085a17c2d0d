// Stand-in for the Unity engine (not here): colliders. There is no physics, so nothing touches.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SphereCollider : Collider
    {
    }
}
