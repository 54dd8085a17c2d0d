// Stand-in for the Unity engine (not here): marks a script that the editor also runs outside
// play mode. The editor is not here, so nothing reads it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
