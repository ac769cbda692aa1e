// Stand-in for the Unity engine: [HideInInspector], hides a public field from the inspector. Only marks code; the stand-in reads nothing from it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {

    }
}
