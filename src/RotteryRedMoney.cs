/*
 * Shows a clickable red envelope for a configured id at a random spot, runs a countdown through
 * RotteryRedMoney_Controller, and on a click sends a draw request for that id. The server answer
 * is held until the countdown ends and a one-second message has shown. It then appears as a coin
 * payout or as an empty-result message. Every close goes through hideUI, which stores the id in
 * PlayerPrefs so that id is not shown again. Reset clears the per-show flags.
 */
using UnityEngine;
using DG.Tweening;
using System;

//红包抽奖预制点击
public class RotteryRedMoney : UIBase
{

    /// <summary>
    /// PlayerPrefs key that holds the id of the last envelope that was closed.
    /// </summary>
    const string m_RotteryRedMoneyGetID = "RotteryRedMoneyGetID";

    String m_ID = string.Empty;
    String m_HaveGetID = string.Empty;


    UnityEngine.Animator m_RedMoneyAnim;

    GameObject m_Message;
    GameObject ClickEffect;
    UnityEngine.UI.Text m_Message_Text;
    RotteryRedMoney_Controller m_Controller;

    int m_CountDownTime = 5;

    bool isShow = false;

    /// <summary>
    /// Answer that arrived before the countdown ended; it is shown once isShow turns true.
    /// </summary>
    HonboOfficialDrawResponse response_Temp = null;

    public bool isSend;

    public RotteryRedMoney() : base(Layer.RedMoney)
    {

    }

    public override void init()
    {
        // Loaded once here; hideUI keeps it in step with PlayerPrefs afterward.
        m_HaveGetID = PlayerPrefs.GetString(m_RotteryRedMoneyGetID);

        m_RedMoneyAnim = UIGameObject.GetComponent<Animator>();
        m_Message = this.GetUIComponent<GameObject>("Message");
        m_Message_Text = this.GetUIComponent<UnityEngine.UI.Text>("Message/Text");
        m_Controller = UIGameObject.GetComponent<RotteryRedMoney_Controller>();
        ClickEffect = this.GetUIComponent<GameObject>("ClickEffect");
        EventTriggerListener.Get(UIGameObject).onClick += GetRotteryRedMoney;
        ButtonEffectSoundListener.SetButtonSound(UIGameObject, EffectSound.UI_Pick, EffectSound.None);
        UIGameObject.SetActive(false);
    }

    public static void ShowRedMoney(string id,float time,int count)
    {
        UIManager.instance.ShowUI<RotteryRedMoney>(id, time, count);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_hongbao_appear);
    }

    /// <summary>
    /// 显示红包 （id：配置表id,time：当前服务器时间，count：剩余次数）
    /// </summary>
    public override void showUI(params object[] args)
    {
        // Only args[0] is read; the time and count passed by ShowRedMoney are not used here.
        string id = args[0].ToString();

        // Skips an id that was already closed, and any call while the envelope is visible, so a
        // running countdown is not restarted.
        if (m_HaveGetID != id && UIGameObject.activeSelf == false)
        {
            // Half the envelope's size is taken off each side, so the whole envelope stays within
            // -640..640 by -280..280; a 200-wide envelope gets an x between -540 and 540.
            float x = UnityEngine.Random.Range(-640 + UIGameObject.GetComponent<RectTransform>().sizeDelta.x / 2,
                640 - UIGameObject.GetComponent<RectTransform>().sizeDelta.x / 2);

            float y = UnityEngine.Random.Range(-280 + UIGameObject.GetComponent<RectTransform>().sizeDelta.y / 2,
                280 - UIGameObject.GetComponent<RectTransform>().sizeDelta.y / 2);

            UIGameObject.transform.localPosition = new Vector3(x, y);

            m_CountDownTime = 5;
            m_ID = id;
            m_Controller.setCountDownData(m_CountDownTime);
            Reset();

            base.showUI();
        }


    }

    public override void hideUI()
    {
        base.hideUI();
        Reset();
        // Recorded on every close, including timeouts and failed requests, so this id stays hidden
        // across sessions.
        PlayerPrefs.SetString(m_RotteryRedMoneyGetID, m_ID);
        m_HaveGetID = m_ID;
    }

    public void TimeChange(int time)
    {
        this.GetUIComponent<UnityEngine.UI.Text>("Text").text = time.ToString();
    }

    /// <summary>
    /// Called by the controller when the countdown reaches zero. Without a click the envelope just
    /// closes. After a click, a message shows for one second, then any held answer is displayed; an
    /// answer that arrives later is displayed as soon as it comes.
    /// </summary>
    public void TimeOver()
    {
        if (isSend)
        {
            string message = StringTable_AMFConfig.instance.GetString(60200473);
            m_Message_Text.text = message;
            InvokeAction.InvokeCoroutine(m_Controller, () =>
             {
                 isShow = true;
                 if (response_Temp != null)
                     ShowResponse(response_Temp);
             }, 1f);
        }
        else
        {
            hideUI();
        }
    }

    void GetRotteryRedMoney(GameObject obj)
    {
        // A limited player gets the limit message, and the envelope closes without sending a
        // request.
        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.CHAT_HOBON_DRAW))
        {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.CHAT_HOBON_DRAW);

            hideUI();
            return;
        }

        // Blocks repeat clicks until Reset clears the flag on the next show.
        if (isSend)
            return;

        isSend = true;

        ClickEffect.SetActive(true);
        //红包闪红
        m_RedMoneyAnim.GetComponent<UnityEngine.UI.Image>().material = m_Controller.HightLight;
        // The highlight material is removed again after half a second.
        InvokeAction.InvokeCoroutine(m_Controller, () =>
         {
             m_RedMoneyAnim.GetComponent<UnityEngine.UI.Image>().material = null;
         }, 0.5f);

        m_Message.SetActive(true);
        string message = StringTable_AMFConfig.instance.GetString(60200474);
        m_Message_Text.text = message;
        // Kills earlier tweens and restores the scale before starting an endless Y pulse, so
        // repeated shows don't stack tweens.
        m_Message_Text.transform.DOKill();
        m_Message_Text.transform.localScale = Vector3.one;
        m_Message_Text.transform.DOScaleY(1.3f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        Send_Join_RotteryRedMoney();
    }

    public void ShowRedMoneyIsZero()
    {
        string message = StringTable_AMFConfig.instance.GetString(60200475);
        UIManager.instance.GetUI<MainStageUI>().Coinpool.GetComponent<Coinpool>()
            .moneypopout(message, UIGameObject.transform, false);
        hideUI();
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    private void Send_Join_RotteryRedMoney()
    {
        MessageHandler.instance.send(MessageTypeID.C_OFFICIALDRAW_REQUEST, MessageTypeID.S_OFFICIALDRAW_RESPONSE, new HonboOfficialDrawRequest(m_ID), Receive_RotteryRedMoney, TimeOut, false, ModuleIDType.HONBO, string.Empty, TimeoutState.NONE, 5f);
    }

    /// <summary>
    /// A failed answer closes the envelope. A successful one is held while the countdown runs and
    /// is otherwise shown at once.
    /// </summary>
    void Receive_RotteryRedMoney(object obj)
    {
        HonboOfficialDrawResponse response = obj as HonboOfficialDrawResponse;

        string msg = response.getErrorCode().ToString();
        bool bNeedShow = MessageErrorCodeManager.instance.CheckReturnSucess(msg, MessageBoxPos.Msg);
        if (!bNeedShow)
        {
            hideUI();
            return;
        }

        if (isShow == false)
        {
            response_Temp = response;
        }
        else
        {
            ShowResponse(response);
        }
    }

    private void ShowResponse(HonboOfficialDrawResponse response)
    {
        // The envelope may already be closed by a timeout or a failed check; in that case nothing
        // is shown.
        if (UIGameObject.activeSelf == false || response == null)
            return;

        if (response.getMoney() > 0)
        {

            UIManager.instance.GetUI<MainStageUI>().Coinpool.GetComponent<Coinpool>()
                .Borneffect(UIGameObject.transform);

            UIManager.instance.GetUI<MainStageUI>().Coinpool.GetComponent<Coinpool>()
                .CoinInit(response.getMoney(), UIGameObject.transform);

            UIManager.instance.GetUI<MainStageUI>().Coinpool.GetComponent<Coinpool>()
                .moneypopout(response.getMoney().ToString("N0"), UIGameObject.transform, true);
            hideUI();
        }
        else
        {

            ShowRedMoneyIsZero();
        }
    }

    private void TimeOut(object obj)
    {
        hideUI();
    }

    /// <summary>
    /// Hides the message and the click effect, drops any held answer and re-arms clicking for the
    /// next show.
    /// </summary>
    void Reset()
    {
        m_Message.SetActive(false);
        isSend = false;
        response_Temp = null;
        isShow = false;
        m_Message_Text.transform.localScale = new Vector3(1, 1, 1);
        ClickEffect.SetActive(false);
    }


}
