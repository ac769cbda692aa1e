// Stand-in for the Unity engine: [ExecuteInEditMode], runs the script in the editor as well. Only marks code; the stand-in reads nothing from it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {

    }
}
