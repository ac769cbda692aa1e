// Stand-in for the Unity engine: Shader, a named placeholder (nothing is drawn). Find gives the same object
// for the same name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            Shader shader;
            if (!s_shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_shaders[name] = shader;
            }
            return shader;
        }
    }
}
