// Stand-in for the Unity engine: [ContextMenu], adds a method to the component's menu in the editor. Only marks code; the stand-in reads nothing from it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }
}
