// Stand-in for the Unity engine (not here): the flags that keep an object out of saved scenes and
// the editor's hands. The editor is not here, so nothing reads them.
using System;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        NotEditable = 8,
        DontSave = 52,
    }
}
