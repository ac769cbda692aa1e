// Stand-in for the Unity engine: [HelpURL], the documentation page of a class in the editor. Only marks code; the stand-in reads nothing from it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HelpURLAttribute : Attribute
    {
        public readonly string URL;

        public HelpURLAttribute(string url)
        {
            URL = url;
        }
    }
}
