// Stand-in for the Unity engine's UnityEngine.Resources and TextAsset: loads what the resources folder (001_ZentaRix/Resources, or UNITY_RESOURCES) holds, then the player's StreamingAssets (where the startup settings ship): text files as TextAsset, images as Texture2D, "name.asset" JSON files as the ScriptableObject they name, "name.prefab" files as prefab GameObjects (one object a line, two spaces of indent a level, "name : Component Component", a component's serialized fields as "Component{json}"); a path given with the file's extension finds it too; null where the art is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }

        public byte[] bytes { get { return data; } }

        public string text { get { return Decode(data); } }

        // UTF-8 text without its byte order mark (WWW.text reads downloads the same way).
        internal static string Decode(byte[] data)
        {
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }

        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly string[] TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt", ".ini", ".lua" };
        static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };

        static string Root
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES");
                return !string.IsNullOrEmpty(env) ? env : Application.FindInRepository(Path.Combine("001_ZentaRix", "Resources"));
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            foreach (string root in new[] { Root, Application.streamingAssetsPath })
            {
                string dir = Path.GetDirectoryName(Path.Combine(root, path));
                if (!Directory.Exists(dir)) continue;
                string stem = Path.GetFileName(path);
                foreach (string file in Directory.GetFiles(dir))
                {
                    if (Path.GetFileNameWithoutExtension(file) != stem && Path.GetFileName(file) != stem) continue;
                    Object asset = FromFile(file, systemTypeInstance);
                    if (asset != null) return asset;
                }
            }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> found = new List<Object>();
            string dir = Path.Combine(Root, path ?? "");
            if (!Directory.Exists(dir)) return found.ToArray();
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                Object asset = FromFile(file, systemTypeInstance);
                if (asset != null) found.Add(asset);
            }
            return found.ToArray();
        }

        internal static Object FromFile(string file, Type wanted)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset = null;
            if (ext == ".prefab")
                asset = LoadPrefab(file);
            else if (ext == ".asset")
                asset = LoadScriptableObject(file);
            else if (Array.IndexOf(ImageExtensions, ext) >= 0)
            {
                Texture2D tex = new Texture2D(2, 2);
                if (tex.LoadImage(File.ReadAllBytes(file))) asset = tex;
            }
            else if (Array.IndexOf(TextExtensions, ext) >= 0)
                asset = new TextAsset(File.ReadAllBytes(file));
            if (asset == null || !wanted.IsInstanceOfType(asset)) return null;
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }

        // The prefab's tree: each line an object, its indent (two spaces a level) making it a child of the
        // nearest line above with less indent; after " : " the class names of its components.
        static GameObject LoadPrefab(string file)
        {
            GameObject root = null;
            List<GameObject> levels = new List<GameObject>();
            List<KeyValuePair<Component, string>> fields = new List<KeyValuePair<Component, string>>();
            foreach (string raw in File.ReadAllLines(file))
            {
                if (raw.Trim().Length == 0) continue;
                int indent = raw.Length - raw.TrimStart(' ').Length;
                int level = indent / 2;
                string[] parts = raw.Trim().Split(new[] { ':' }, 2);
                GameObject go = GameObject.CreateAsset(parts[0].Trim());
                if (parts.Length > 1)
                    foreach (string type in ComponentTokens(parts[1]))
                    {
                        // "Class{json}": the component's serialized fields, set once the whole tree is built.
                        int brace = type.IndexOf('{');
                        Component c = go.AddComponent(brace < 0 ? type : type.Substring(0, brace));
                        if (brace >= 0 && c != null)
                            fields.Add(new KeyValuePair<Component, string>(c, type.Substring(brace)));
                    }
                if (root == null) { root = go; level = 0; }
                else
                {
                    if (level < 1) level = 1;
                    if (level > levels.Count) level = levels.Count;
                    go.transform.SetParentNoNotify(levels[level - 1].transform, false);
                }
                levels.RemoveRange(level, levels.Count - level);
                levels.Add(go);
            }
            foreach (KeyValuePair<Component, string> f in fields)
                using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(f.Value))
                    SetSerializedFields(root, f.Key, doc.RootElement);
            return root;
        }

        // The component names of a prefab line, split at spaces outside a "{...}" field list.
        static List<string> ComponentTokens(string text)
        {
            List<string> tokens = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                char ch = i < text.Length ? text[i] : ' ';
                if (ch == '"' && depth > 0) quoted = !quoted;
                else if (!quoted && (ch == '{' || ch == '[')) depth++;
                else if (!quoted && (ch == '}' || ch == ']')) depth--;
                else if (ch == ' ' && depth == 0 && !quoted)
                {
                    if (i > start) tokens.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            return tokens;
        }

        // Serialized fields as Unity keeps them: text, numbers, flags and enum names as written; an
        // object, transform or component as its path below the prefab's root ("." is the root itself);
        // arrays and serializable classes of these.
        static void SetSerializedFields(GameObject root, object target, System.Text.Json.JsonElement json)
        {
            foreach (System.Text.Json.JsonProperty p in json.EnumerateObject())
            {
                System.Reflection.FieldInfo field = target.GetType().GetField(p.Name,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (field != null)
                    field.SetValue(target, SerializedValue(root, field.FieldType, p.Value));
            }
        }

        static object SerializedValue(GameObject root, Type t, System.Text.Json.JsonElement v)
        {
            if (v.ValueKind == System.Text.Json.JsonValueKind.Null) return null;
            if (t == typeof(GameObject) || t == typeof(Transform) || typeof(Component).IsAssignableFrom(t))
            {
                Transform found = v.GetString() == "." ? root.transform : root.transform.Find(v.GetString());
                if (found == null) return null;
                if (t == typeof(GameObject)) return found.gameObject;
                if (t == typeof(Transform)) return found;
                return found.gameObject.GetComponent(t);
            }
            if (t.IsArray)
            {
                Array items = Array.CreateInstance(t.GetElementType(), v.GetArrayLength());
                int i = 0;
                foreach (System.Text.Json.JsonElement e in v.EnumerateArray())
                    items.SetValue(SerializedValue(root, t.GetElementType(), e), i++);
                return items;
            }
            if (t.IsEnum) return Enum.Parse(t, v.ValueKind == System.Text.Json.JsonValueKind.String ? v.GetString() : v.GetRawText());
            if (v.ValueKind == System.Text.Json.JsonValueKind.Object)
            {
                object obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                SetSerializedFields(root, obj, v);
                return obj;
            }
            string text = v.ValueKind == System.Text.Json.JsonValueKind.String ? v.GetString() : v.GetRawText();
            return t == typeof(string) ? text : Convert.ChangeType(text, t, System.Globalization.CultureInfo.InvariantCulture);
        }

        // A data asset: a JSON object naming the game's ScriptableObject class ("m_Script") and giving
        // its public fields by name (text as strings, byte arrays as base64, lists as arrays; {"file": "name"} for a
        // file's contents).
        static Object LoadScriptableObject(string file)
        {
            using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)))
            {
                System.Text.Json.JsonElement script;
                if (!doc.RootElement.TryGetProperty("m_Script", out script)) return null;
                Type type = FindScriptableObjectType(script.GetString());
                if (type == null) { Debug.LogError("no ScriptableObject class named " + script.GetString() + " for " + file); return null; }
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                foreach (System.Text.Json.JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    System.Reflection.FieldInfo field = type.GetField(p.Name);
                    if (field == null) continue;
                    System.Text.Json.Nodes.JsonNode value = System.Text.Json.Nodes.JsonNode.Parse(p.Value.GetRawText());
                    bool text = field.FieldType == typeof(string) || typeof(IEnumerable<string>).IsAssignableFrom(field.FieldType);
                    value = FromFiles(value, Path.GetDirectoryName(file), text);
                    field.SetValue(asset, value == null ? null : System.Text.Json.JsonSerializer.Deserialize(value.ToJsonString(), field.FieldType));
                }
                return asset;
            }
        }

        // {"file": "name"} stands for the contents of that file beside the asset: its text where the field
        // holds text, else its bytes (as base64, the way byte arrays are given).
        static System.Text.Json.Nodes.JsonNode FromFiles(System.Text.Json.Nodes.JsonNode node, string dir, bool text)
        {
            System.Text.Json.Nodes.JsonArray list = node as System.Text.Json.Nodes.JsonArray;
            if (list != null)
            {
                System.Text.Json.Nodes.JsonArray resolved = new System.Text.Json.Nodes.JsonArray();
                foreach (System.Text.Json.Nodes.JsonNode item in list)
                    resolved.Add(FromFiles(item == null ? null : item.DeepClone(), dir, text));
                return resolved;
            }
            System.Text.Json.Nodes.JsonObject obj = node as System.Text.Json.Nodes.JsonObject;
            System.Text.Json.Nodes.JsonNode name;
            if (obj == null || obj.Count != 1 || !obj.TryGetPropertyValue("file", out name)) return node;
            byte[] bytes = File.ReadAllBytes(Path.Combine(dir, name.GetValue<string>()));
            return System.Text.Json.Nodes.JsonValue.Create(text ? TextAsset.Decode(bytes) : Convert.ToBase64String(bytes));
        }

        static Type FindScriptableObjectType(string typeName)
        {
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(typeName ?? "", false);
                if (t != null && typeof(ScriptableObject).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }
    }
}
