// Stand-in for UniWebView 2 (not to be had here): it opens no page. A load of a web page completes on the next
// frame with OnLoadComplete(success); a "uniwebview://<path>?<key>=<value>&..." url raises OnReceivedMessage instead,
// as the real view does for links of that scheme (a test can load one to answer for the page).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniWebViewEdgeInsets
{
    public int left, right, top, bottom;
}

public struct UniWebViewMessage
{
    public string path;
    public Dictionary<string, string> args;
}

public class UniWebView : MonoBehaviour
{
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets();
    public string url;
    public string currentUrl { get; private set; }
    public event Action<UniWebView, bool, string> OnLoadComplete;
    public event Action<UniWebView, UniWebViewMessage> OnReceivedMessage;
    readonly Queue<Action> m_pending = new Queue<Action>();

    public static void SetUserAgent(string value)
    {
    }

    public void SetHeaderField(string key, string value)
    {
    }

    public void CleanCookie(string key = null)
    {
    }

    public void CleanCache()
    {
    }

    public void Show()
    {
    }

    // The edge is the game's own UniWebViewTransitionEdge (UniWebViewEnums.cs).
    public void Hide(bool fade, Enum direction, float duration)
    {
    }

    public void Load(string aUrl)
    {
        if (aUrl.StartsWith("uniwebview://"))
        {
            UniWebViewMessage message = new UniWebViewMessage { args = new Dictionary<string, string>() };
            string[] parts = aUrl.Substring(13).Split(new[] { '?' }, 2);
            message.path = parts[0].TrimEnd('/');
            foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                message.args[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : string.Empty;
            }
            m_pending.Enqueue(() => OnReceivedMessage?.Invoke(this, message));
            return;
        }
        url = currentUrl = aUrl;
        m_pending.Enqueue(() => OnLoadComplete?.Invoke(this, true, null));
    }

    public void LoadHTMLString(string htmlString, string baseUrl)
    {
        url = currentUrl = baseUrl;
    }

    void LateUpdate()
    {
        for (int n = m_pending.Count; n > 0; n--)
        {
            m_pending.Dequeue()();
        }
    }
}
