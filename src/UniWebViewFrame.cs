using UnityEngine;

public class UniWebViewFrame : MonoBehaviour
{
    //WebView 設定
    UniWebView m_uniWebView;
    /// <summary>
    /// Looked up once on first access and cached.
    /// </summary>
    public UniWebView uniWebView
    {
        get
        {
            if (m_uniWebView == null)
            {
                m_uniWebView = this.GetComponent<UniWebView>();
            }
            return m_uniWebView;
        }
    }

    public GameObject closeBar;
    //DeviceCapable manipulation 為求置中設定，原本 UniWebView 因 Insets 會是螢幕置中
    private float WidthPixels
    {
        // Ratio of device width to 1280, e.g. 1920 pixels give 1.5.
        get { return DisplayMetricsAndroid.WidthPixels / 1280f; }
    }

    private float HeightPixels
    {
        get { return DisplayMetricsAndroid.HeightPixels / 720f; }
    }
    void OnDisable()
    {
        // Disabling clears the protocol flag and hides the view over 0.4 s.
        IsProtocolView = false;
        uniWebView.Hide(true,UniWebViewTransitionEdge.None,0.4f);
    }

    void OnApplicationQuit()
    {
        gameObject.SetActive(false);
    }

    public bool IsProtocolView = false;
    void Start()
    {
        // Left and right both take the scaled left inset, so the view stays centred horizontally,
        // e.g. 40 at scale 1.5 gives 60 on each side; the int cast truncates.
        uniWebView.insets.left = uniWebView.insets.right = (int)(WidthPixels * uniWebView.insets.left);
        uniWebView.insets.top = (int)(HeightPixels * uniWebView.insets.top);
        uniWebView.insets.bottom = (int)(HeightPixels * uniWebView.insets.bottom);

        uniWebView.OnLoadComplete += OnLoadComplete;
    }

    void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        // A failed load is logged and the object deactivated, which also hides the view through
        // OnDisable.
        if (!success)
        {
            Debuger.LogError(errorMessage);
            gameObject.SetActive(false);
        }
        else
        {
            if(!IsProtocolView)
            {
                if(webView.currentUrl.Contains("uniwebview://"))
                {
                    loadProtocolView(webView.currentUrl);
                }
                else
                {
                    webView.Show();
                    closeBar.SetActive(true);
                    Debuger.Log("WebviewFrame OnLoadComplete. Url = " + webView.url);
                }
            }
            else
            {
                webView.Show();
                closeBar.SetActive(true);
                Debuger.Log("WebviewFrame OnLoadComplete. Url = " + webView.url);
            }
        }
    }


    public void AlertCookie()
    {
        uniWebView.Load("javascript: alert(document.cookie);");
    }

    public void Load(string url)
    {
        NavigateUrl(url);
    }

    public void NavigateUrl(string url)
    {
        // The user agent is set both globally and as a request header, and cookies and cache are
        // cleared before every navigation.
        UniWebView.SetUserAgent("slot-client");
        uniWebView.SetHeaderField("User-Agent","slot-client");
        uniWebView.CleanCookie();
        uniWebView.CleanCache();
        gameObject.SetActive(true);
        closeBar.SetActive(false);
        Debuger.Log(string.Format("WebviewFrame Navigate({0})",url));
        uniWebView.Load(url);
    }

    private void loadExternalWebBrowser(string url)
    {
        Application.OpenURL(url);
        //反射回來的保護協議被外部連結吃掉，卡住
        UIManager.instance.HideUI<DepositUI>();
        UIManager.instance.ShowUI<DepositUI>();
    }

    private void loadUniWebView(string url)
    {
        UniWebView.SetUserAgent("slot-client");

        uniWebView.SetHeaderField("User-Agent", "slot-client");
        uniWebView.CleanCookie();
        uniWebView.CleanCache();
        gameObject.SetActive(true);
        closeBar.SetActive(false);
        Debuger.Log(string.Format("WebviewFrame Load({0})", url));
        uniWebView.LoadHTMLString(string.Empty, string.Empty);
        var json = string.Format("{{\"url\":\"{0}\"}}", WWW.EscapeURL(url));
        var urlValue = string.Format("uniwebview://navigate/?json={0}", json);
        uniWebView.Load(urlValue);
        return;
    }

    // 協議頁裡面跳轉
    private void loadProtocolView(string url)
    {
        // The flag is set before loading, so this load's completion shows the view.
        IsProtocolView = true;
        uniWebView.Load(url);
    }
}
