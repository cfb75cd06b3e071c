// Stand-in for UnityEngine.Material (Unity engine): a shader plus named properties that scripts set and read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        // Copy-on-write: every change makes a new dictionary, so clones that share one (Instantiate copies fields) stay independent.
        [SerializeField] Shader m_Shader;
        [SerializeField] int m_RenderQueue = -1;
        [SerializeField] Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        Material() { }

        public Material(Shader shader)
        {
            m_Shader = shader;
        }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            name = source.name;
            m_RenderQueue = source.m_RenderQueue;
            m_Properties = source.m_Properties;
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        /// <summary>-1 (unset) reads as the shader's queue, 2000 (geometry).</summary>
        public int renderQueue
        {
            // Here 2000 is given for any shader, while Unity gives the queue the shader declares,
            // such as 3000 for a transparent one.
            get { return m_RenderQueue < 0 ? 2000 : m_RenderQueue; }
            set { m_RenderQueue = value; }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        void Set(string name, object value)
        {
            var copy = new Dictionary<string, object>(m_Properties);
            copy[name] = value;
            m_Properties = copy;
        }

        T Get<T>(string name, T fallback)
        {
            object v;
            return m_Properties.TryGetValue(name, out v) && v is T t ? t : fallback;
        }

        public void SetFloat(string name, float value) { Set(name, value); }

        public float GetFloat(string name) { return Get(name, 0f); }

        public void SetColor(string name, Color value) { Set(name, value); }

        public Color GetColor(string name) { return Get(name, new Color(1f, 1f, 1f, 1f)); }

        public void SetTexture(string name, Texture value) { Set(name, value); }

        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
    }
}
