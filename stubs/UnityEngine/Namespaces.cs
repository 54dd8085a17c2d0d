// Stand-in for the Unity engine (not here): Unity's namespaces that scripts name in a using but
// take no type from.
namespace UnityEngine.UI
{
}

namespace UnityEngine.Networking
{
}
