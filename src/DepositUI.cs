/*
 * Hosts the deposit web page on the third UI layer. In official-web mode the web view's "close"
 * and "navigate" messages are routed here: "close" turns the page's JSON result into a message
 * box, and "navigate" loads a new URL. Trial accounts get a prompt when the panel is shown and are
 * sent on to RegisterUI.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using UnityEngine;
/// <summary>
/// 廠商提供儲值網頁 UI
/// </summary>
public class DepositUI : UIBase
{
    //WebView UI
    DepositUIComponent deposit;

    /// <summary>
    /// The fields are filled by name from the "close" message's JSON in OnJson.
    /// </summary>
    [SerializeField]
    public class Rootobject
    {
        public string result;
        public string errcode;
        public string errmsg;
    }
    
    public DepositUI() : base(Layer.Third)
    {
        UniWebView.SetUserAgent("slot-client");
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void init()
    {
        base.init();
        deposit = this.UIGameObject.GetComponent<DepositUIComponent>();
        var depositMode = UtilityConfig.GetGameSetting().e_DepositMode;
        // Other deposit modes never subscribe, so in those modes OnJson is not reached from the
        // web view.
        if (depositMode == DepositMode.OfficalWeb)
        {
            deposit.uniWebView.uniWebView.OnReceivedMessage += OnReceivedMessage;
        }
    }

    public  override void showUI()
    {
        base.showUI();
        if(User.instance.userData.TrialAccount)
        {
            GameMain.instance.StartCoroutine(CheckIsTrialLogin()); 
        }
    }

    IEnumerator CheckIsTrialLogin()
    {
        // Waits 0.2 s of scaled game time before the prompt opens.
        yield return new WaitForSeconds(0.2f);
        MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        // The OK callback and the later callback passed after the false argument do the same
        // thing: hide this panel, show the waiting mask, load RegisterUI asynchronously and clear
        // the mask once it arrives.
        messageBoxUI.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(50009), MessageBoxType.BOX_OK, (System.Object o) =>
        {
            UIManager.instance.HideUI<DepositUI>();
            UIManager.instance.SetWaitingUIshow(true, 9000165, false, 0);
            UIManager.instance.AsyShowUI<RegisterUI>((UIBase a) =>
            {
                UIManager.instance.SetWaitingUIshow(false, 0, false, 0);
            });
        },null,null,null,false,(System.Object o)=>
        {
            UIManager.instance.HideUI<DepositUI>();
            UIManager.instance.SetWaitingUIshow(true, 9000165, false, 0);
            UIManager.instance.AsyShowUI<RegisterUI>((UIBase a) =>
            {
                UIManager.instance.SetWaitingUIshow(false, 0, false, 0);
            });
        },true,7,548);
        yield return null;
    }

    /// <summary>
    /// 處理金流回應訊息
    /// </summary>
    public void OnJson(string json)
    {
        var rootObjects = JsonUtility.FromJson<Rootobject>(json);
        // Only "success" and "error" are handled; any other result, or none, shows nothing.
        switch (rootObjects.result)
        {
            case "success":
                UIManager.instance.GetUI<MessageBoxUI>(true).ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(1301036),
                MessageBoxType.BOX_OK);
                break;
            case "error":
                UIManager.instance.GetUI<MessageBoxUI>(true).ShowLobbyWindow(MultiCountry_DataConfig.Platform_ErrorMsgGet(rootObjects.errcode),
                        MessageBoxType.BOX_OK, null, null, null, null, false);

                // base.showUI is called instead of this class's override, so reopening the panel
                // after an error skips the trial-account check.
                hideUI();
                base.showUI();
                break;
        }
    }

    /// <summary>
    /// 金流消息機制
    /// close: 結束交易後回傳結果
    /// navigate: 轉換到指定網址
    /// </summary>
    void OnReceivedMessage(UniWebView uniWebView, UniWebViewMessage message)
    {
        Debug.Log("Uniwebview Receive:" + message.path + " " + string.Join(",", new System.Collections.Generic.List<string>(message.args.Values).ToArray()));
        deposit.uniWebView.IsProtocolView = false;
        switch (message.path)
        {
            case "close":
                // The page slides out toward the bottom over 0.4 s before the result is handled,
                // and the web view object is deactivated afterwards.
                deposit.uniWebView.uniWebView.Hide(true, UniWebViewTransitionEdge.Bottom, 0.4f);

                Debug.Log("uniwebview on received: " + message.args["json"]);

                OnJson(message.args["json"]);
                uniWebView.gameObject.SetActive(false);
                break;
            case "navigate":
                var dataJO = JObject.Parse(message.args["json"]);
                string url = dataJO.Value<string>("url");
                deposit.uniWebView.NavigateUrl(url);
                break;
        }
    }

    /// <summary>
    /// 請求儲值連線錯誤。
    /// </summary>
    public void RecvTimeOut(object obj)
    {
        // The waiting mask is cleared now and again from both message-box callbacks.
        UIManager.instance.SetWaitingUIshow(false, 0, false, 0);
        string v = StringTable_AMFConfig.instance.GetString(1002001);
        var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        messageBox.ShowSystemWindow(v, MessageBoxType.BOX_OK
        , (object a) => { UIManager.instance.SetWaitingUIshow(false, 0, false, 0); },
        null, null, null, false, (object a) => { UIManager.instance.SetWaitingUIshow(false, 0, false, 0); }, true, 7, 548);
        return;
    }

    /// <summary>
    /// 開啟儲值頁面URL
    /// </summary>
    /// <param name="url"></param>
    public void OpenDepositWebView(string url)
    {
        // Goes through NavigateUrl, which clears cookies and cache before loading.
        deposit.uniWebView.Load(url);
    }
}
