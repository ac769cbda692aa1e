// Stand-in for the Unity engine: [DisallowMultipleComponent], one such component per GameObject in the editor. Only marks code; the stand-in reads nothing from it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
