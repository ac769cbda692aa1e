// Stand-in for the Unity engine: [SerializeField], shows a private field in the inspector and saves it with the scene. Only marks code; the stand-in reads nothing from it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
