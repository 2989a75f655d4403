// Stand-in for the Unity engine's UnityEngine.WWW and WWWForm: reads file:// URLs, local paths and jar: entries of the player's package from disk (a folder read as an asset bundle), and http(s) only from a server on this machine; done once the read completes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        // A form holding binary data is posted as multipart/form-data.
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, fieldName + ".dat", "application/octet-stream"); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            files.Add(new BinaryField { name = fieldName, data = contents ?? new byte[0], fileName = fileName, mimeType = mimeType });
        }

        sealed class BinaryField { public string name, fileName, mimeType; public byte[] data; }

        readonly List<BinaryField> files = new List<BinaryField>();
        const string Boundary = "----ZentaRixFormBoundary7MA4YWxkTrZu0gW";

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", files.Count > 0 ? "multipart/form-data; boundary=" + Boundary : "application/x-www-form-urlencoded" } }; }
        }

        // The fields url-encoded, as the form is posted.
        public byte[] data
        {
            get
            {
                if (files.Count > 0) return Multipart();
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }

        byte[] Multipart()
        {
            MemoryStream ms = new MemoryStream();
            foreach (KeyValuePair<string, string> f in fields)
                Write(ms, "--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            foreach (BinaryField f in files)
            {
                Write(ms, "--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"\r\nContent-Type: " + f.mimeType + "\r\n\r\n");
                ms.Write(f.data, 0, f.data.Length);
                Write(ms, "\r\n");
            }
            Write(ms, "--" + Boundary + "--\r\n");
            return ms.ToArray();
        }

        static void Write(Stream s, string text) { byte[] b = Encoding.UTF8.GetBytes(text); s.Write(b, 0, b.Length); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly string address;
        volatile bool finished;
        byte[] data;
        string failure;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            address = url ?? "";
            Uri uri;
            bool isHttp = Uri.TryCreate(address, UriKind.Absolute, out uri) && (uri.Scheme == "http" || uri.Scheme == "https");
            if (isHttp) StartHttp(uri, postData, headers);
            else ReadFile();
        }

        public string url { get { return address; } }
        public bool isDone { get { return finished; } }
        /// <summary>
        /// Progress is 0 until the whole response or file has been read and 1 after that, with
        /// nothing in between; Unity reports fractional download progress while the transfer runs.
        /// </summary>
        public float progress { get { return finished ? 1f : 0f; } }
        public string error { get { return finished ? failure : null; } }
        public byte[] bytes { get { return finished && data != null ? data : new byte[0]; } }
        public override bool keepWaiting { get { return !finished; } }

        public string text { get { return TextAsset.Decode(bytes); } }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        /// <summary>
        /// This returns the same readable texture that texture gives, unlike Unity, whose
        /// non-readable texture keeps no CPU-side copy of its pixels.
        /// </summary>
        public Texture2D textureNonReadable { get { return texture; } }

        public AudioClip audioClip { get { return AudioClip.FromData(Path.GetFileNameWithoutExtension(address), bytes); } }

        /// <summary>
        /// All three overloads ignore the threeD, stream and audioType arguments in this stub and
        /// give the clip that audioClip decodes; Unity uses these arguments when it builds the
        /// clip.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return audioClip; }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return audioClip; }

        // A bundle here is a folder of asset files, read in place, or a zip archive of them; any other
        // bytes (the engine's own bundle format is not read) make a bundle holding no assets.
        AssetBundle bundle;
        public AssetBundle assetBundle
        {
            get
            {
                if (!finished || failure != null) return null;
                if (bundle == null) bundle = new AssetBundle(folder ?? AssetBundle.Unpack(data)) { name = Path.GetFileName(address.TrimEnd('/')) };
                return bundle;
            }
        }

        /// <summary>
        /// Dispose does nothing in this stub, so an HTTP request that is still running goes on to
        /// completion; Unity's Dispose aborts the transfer and frees its resources.
        /// </summary>
        public void Dispose() { }

        // Url-encoding as the engine does it: spaces become '+', other reserved bytes %xx.
        public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s ?? "", Encoding.UTF8); }
        public static string UnEscapeURL(string s) { return System.Web.HttpUtility.UrlDecode(s ?? "", Encoding.UTF8); }

        static string FilePath(string url)
        {
            if (!url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return url;
            string path = url.Substring(7);
            if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
            return Uri.UnescapeDataString(path);
        }

        string folder;

        void ReadFile()
        {
            try
            {
                if (address.StartsWith("jar:", StringComparison.OrdinalIgnoreCase)) data = ReadJar(address.Substring(4), out folder);
                else if (Directory.Exists(FilePath(address))) folder = FilePath(address);
                else data = File.ReadAllBytes(FilePath(address));
            }
            catch (Exception e) { failure = "Couldn't open file " + address + ": " + e.Message; }
            finished = true;
        }

        // jar:file://ARCHIVE!/ENTRY, the packaged player's own files. The player's package is its
        // data folder, whose "assets/" are the streaming assets; any other archive is read as a zip.
        static byte[] ReadJar(string url, out string folder)
        {
            folder = null;
            int bang = url.IndexOf("!/", StringComparison.Ordinal);
            if (bang < 0) throw new FileNotFoundException("no entry in " + url);
            string archive = FilePath(url.Substring(0, bang)).TrimEnd('/');
            string entry = url.Substring(bang + 2);
            if (archive == Application.dataPath.TrimEnd('/') && entry.StartsWith("assets/", StringComparison.Ordinal))
            {
                string path = Path.Combine(Application.streamingAssetsPath, entry.Substring(7));
                if (Directory.Exists(path)) { folder = path; return null; }
                return File.ReadAllBytes(path);
            }
            using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(archive))
            {
                System.IO.Compression.ZipArchiveEntry e = zip.GetEntry(entry);
                if (e == null) throw new FileNotFoundException(entry + " is not in " + archive);
                using (Stream s = e.Open())
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        static bool IsThisMachine(Uri uri)
        {
            if (uri.IsLoopback) return true;
            IPAddress ip;
            if (IPAddress.TryParse(uri.Host, out ip)) return IPAddress.IsLoopback(ip);
            return string.Equals(uri.Host, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase);
        }

        void StartHttp(Uri uri, byte[] postData, Dictionary<string, string> headers)
        {
            // Any host that is neither a loopback address nor this machine's own name fails at
            // once with an error, unlike Unity, which connects to remote hosts.
            if (!IsThisMachine(uri))
            {
                failure = "Cannot connect to destination host " + uri.Host + " (only this machine is served)";
                finished = true;
                return;
            }
            HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false))
                    {
                        data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e) { failure = e.Message; }
                finished = true;
            });
        }
    }

    // Its assets are the files of its folder, each named by its file name without the extension and read as
    // Resources reads them; the main asset is the one named as the bundle file (without its extension).
    public class AssetBundle : Object
    {
        readonly string folder;

        public AssetBundle() { }
        internal AssetBundle(string folder) { this.folder = folder; }

        // A zip archive's entries, written out to a folder of their own under the temp dir.
        internal static string Unpack(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 4 || bytes[0] != 'P' || bytes[1] != 'K' || bytes[2] != 3 || bytes[3] != 4) return null;
            string dir = Path.Combine(Path.GetTempPath(), "ZentaRix", "bundles", Guid.NewGuid().ToString("N"));
            using (System.IO.Compression.ZipArchive zip = new System.IO.Compression.ZipArchive(new MemoryStream(bytes)))
                System.IO.Compression.ZipFileExtensions.ExtractToDirectory(zip, dir);
            return dir;
        }

        public Object mainAsset { get { return Load(Path.GetFileNameWithoutExtension(name)); } }
        public Object Load(string name) { return Load(name, typeof(Object)); }

        // Only the files of that name are read.
        public Object Load(string name, Type type)
        {
            foreach (string file in Files())
            {
                if (Path.GetFileNameWithoutExtension(file) != name) continue;
                Object asset = Resources.FromFile(file, type);
                if (asset != null) return asset;
            }
            return null;
        }

        public Object[] LoadAll() { return LoadAll(typeof(Object)); }

        public Object[] LoadAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (string file in Files())
            {
                Object asset = Resources.FromFile(file, type);
                if (asset != null) found.Add(asset);
            }
            return found.ToArray();
        }

        string[] Files()
        {
            if (folder == null || destroyed || !Directory.Exists(folder)) return new string[0];
            string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// Unload ignores its argument and only makes later Load and LoadAll calls find no files;
        /// Unity, given true, also destroys the objects already loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }
}
