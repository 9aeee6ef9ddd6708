// Stand-in for UnityEngine's WWW and WWWForm (the Unity engine can't be had here): a WWW is a UnityWebRequest (GET,
// or POST of a form) started at once; as a coroutine yield it waits until the transfer is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine.Networking;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<(string name, string value, byte[] data, string file, string mime)> m_fields = new();

        public void AddField(string fieldName, string value) => m_fields.Add((fieldName, value, null, null, null));
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) =>
            m_fields.Add((fieldName, null, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));

        internal HttpContent Content()
        {
            if (m_fields.TrueForAll(f => f.data == null))
                return new FormUrlEncodedContent(m_fields.ConvertAll(f => new KeyValuePair<string, string>(f.name, f.value)));
            var m = new MultipartFormDataContent();
            foreach (var f in m_fields)
            {
                if (f.data == null) { m.Add(new StringContent(f.value ?? ""), f.name); continue; }
                var b = new ByteArrayContent(f.data);
                b.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mime);
                m.Add(b, f.name, f.file);
            }
            return m;
        }
    }

    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest m_request;
        Texture2D m_texture;
        AssetBundle m_bundle;

        public WWW(string url) : this(url, UnityWebRequest.kHttpVerbGET, null) { }
        public WWW(string url, WWWForm form) : this(url, UnityWebRequest.kHttpVerbPOST, form.Content()) { }
        WWW(string url, string method, HttpContent content)
        {
            m_request = new UnityWebRequest(url, method) { downloadHandler = new DownloadHandlerBuffer(), m_content = content };
            m_request.SendWebRequest();
        }

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        public string url => m_request.url;
        public bool isDone => m_request.isDone;
        public float progress => m_request.downloadProgress;
        public override bool keepWaiting => !isDone;
        public string error => isDone ? m_request.error : null;
        public byte[] bytes => isDone ? m_request.downloadHandler.data : Array.Empty<byte>();
        public string text => isDone ? m_request.downloadHandler.text : "";

        public Texture2D texture
        {
            get
            {
                if (m_texture == null && isDone) { m_texture = new Texture2D(2, 2, TextureFormat.RGBA32, false); m_texture.LoadImage(bytes); }
                return m_texture;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                // The bundle here holds nothing of the downloaded bytes, only a name taken from
                // the URL's last path part; Unity loads the bundle from those bytes.
                if (m_bundle == null && isDone && error == null && bytes.Length > 0)
                    m_bundle = new AssetBundle { name = Path.GetFileName(url.Split('?')[0]) };
                return m_bundle;
            }
        }

        public void Dispose() => m_request.Dispose();
    }
}
