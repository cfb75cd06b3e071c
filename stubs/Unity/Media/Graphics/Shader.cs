// Stand-in for UnityEngine.Shader (Unity engine): a named shader; nothing is compiled or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        Shader() { }

        /// <summary>The shader of that name; every name is known, since the stand-in draws nothing.</summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            lock (s_Shaders)
            {
                Shader shader;
                if (!s_Shaders.TryGetValue(name, out shader) || shader == null)
                {
                    shader = new Shader { name = name };
                    s_Shaders[name] = shader;
                }
                return shader;
            }
        }
    }
}
