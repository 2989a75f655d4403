// Stand-in for the Unity engine's UnityEngine.Material and Shader: hold the shader, the property values and keywords set on them; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
        static readonly HashSet<string> globalKeywords = new HashSet<string>();

        /// <summary>
        /// Every shader reports itself supported here, while Unity returns false for a shader the
        /// current hardware cannot run.
        /// </summary>
        public bool isSupported { get { return true; } }
        public int maximumLOD { get; set; } = -1;

        // The shader of that name, one object per name.
        public static Shader Find(string name)
        {
            // A name that matches no shader still gets a new Shader object here, cached so later
            // calls return the same one. Unity returns null when no shader of that name exists.
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!shaders.TryGetValue(name, out s) || !s) shaders[name] = s = new Shader { name = name };
            return s;
        }

        static readonly List<string> idNames = new List<string>();

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id))
            {
                idNames.Add(name);
                ids[name] = id = idNames.Count;
            }
            return id;
        }

        internal static string NameOfID(int id) { return id >= 1 && id <= idNames.Count ? idNames[id - 1] : "#" + id; }

        public static void SetGlobalColor(string name, Color value) { globals[name] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { globals[name] = value; }
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static void SetGlobalTexture(string name, Texture value) { globals[name] = value; }
        public static void SetGlobalMatrix(string name, Matrix4x4 value) { globals[name] = value; }
        public static void EnableKeyword(string keyword) { globalKeywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { globalKeywords.Remove(keyword); }
    }

    public class Material : Object
    {
        Dictionary<string, object> props = new Dictionary<string, object>();
        HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            props = new Dictionary<string, object>(source.props);
            keywords = new HashSet<string>(source.keywords);
        }

        internal override Object CloneAsset() { return new Material(this); }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string key, T fallback)
        {
            object v;
            return props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        /// <summary>
        /// This checks only the properties that have been set on this material or copied from its
        /// source. Unity instead checks the properties declared by the material's shader, so a
        /// property the shader declares but nobody has set gives false here.
        /// </summary>
        public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName); }

        public void SetColor(string propertyName, Color value) { props[propertyName] = value; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetVector(string propertyName, Vector4 value) { props[propertyName] = value; }
        public void SetVector(int nameID, Vector4 value) { SetVector(Shader.NameOfID(nameID), value); }
        public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetInt(string propertyName, int value) { props[propertyName] = (float)value; }
        public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
        public void SetMatrix(string propertyName, Matrix4x4 value) { props[propertyName] = value; }
        public void SetTexture(string propertyName, Texture value) { props[propertyName] = value; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetTextureOffset(string propertyName, Vector2 value) { props[propertyName + "_ST.offset"] = value; }
        public void SetTextureScale(string propertyName, Vector2 value) { props[propertyName + "_ST.scale"] = value; }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }

    }
}
