// Stand-in for the Unity Game Framework (not here): its UIIntKey, a number that a widget carries,
// set in the prefab, to tell its handler which one it is.
using UnityEngine;

namespace UnityGameFramework.Runtime
{
    public class UIIntKey : MonoBehaviour
    {
        public int Key;
    }
}
