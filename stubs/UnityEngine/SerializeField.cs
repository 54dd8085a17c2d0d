// Stand-in for the Unity engine (not here): marks a private field that the inspector fills.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
