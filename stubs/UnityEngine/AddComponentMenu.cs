// Stand-in for the Unity engine (not here): the place of a script in the editor's component
// menu. The editor is not here, so nothing reads it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
