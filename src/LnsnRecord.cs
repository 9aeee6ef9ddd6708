/*
 * Shows a history popup. showUI expects an SLNSNHistoryDataResponse in args[0] and first resets
 * every field to placeholders, then fills one right-side row per history entry and the left side
 * from the unopen list. The close button, the back mask and the Esc hook all hide the popup and
 * clear Escmanger.
 */
using UnityEngine;
using UnityEngine.UI;

public class LnsnRecord : UIBase
{
    private GameObject GoExit;
    private Button BtnExit;
    private Transform thisUI;

    #region CTOR
    public LnsnRecord() : base(Layer.Second)
    {
    }
    #endregion

    public override void init()
    {
        base.init();

        GoExit = UIGameObject.transform.Find("CloseBtn").gameObject;
        thisUI = UIGameObject.transform;

        // The close button and the BackMask click do the same thing: hide the popup and clear
        // Escmanger.
        SetButton(GoExit, out BtnExit, (GameObject a) =>
        {
            this.hideUI();
            HotKeyManager.Escmanger.Clear();
        });

        AddButtonEvent(UIGameObject.transform.Find("BackMask").gameObject, ClickCloseRecord);
    }

    public override void showUI(params object[] args)
    {
        base.showUI();

        HotKeyManager.Escmanger.Add(esc);

        // Resetting first means rows beyond the history count keep "-".
        Reset();
        SLNSNHistoryDataResponse response = (SLNSNHistoryDataResponse)args[0];

        for (int i = 0; i < response.getHistory().Count; i++)
        {
            LNSNDayHistory lnsnHistory = response.getHistory()[i];
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/Overall").text = lnsnHistory.getBounscount().ToString();  //中大獎數
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/TotalRotation").text = lnsnHistory.getSpin().ToString();  //總押注
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/TotalBetQuota").text = lnsnHistory.getTotalbet().ToString("N0");   //總投注點數
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/TotalScore").text = lnsnHistory.getPayout().ToString("N0");         //總獲利點數
        }

        // With an empty unopen list, Today stays "0".
        if (response.getUnopen().Count == 0)
            return;

        //Today
        this.GetUIComponent<Text>($"BackGround/Today").text = response.getUnopen()[0].ToString();
        // Entry 0 fills Today, and later entries fill BGLeft Item (i - 1); for example, entry 3
        // goes to Item (2).
        for (int i = 1; i < response.getUnopen().Count; i++)
        {
            long lnsnHistory = response.getUnopen()[i];
            this.GetUIComponent<Text>($"BackGround/BGLeft/Item ({i - 1})").text = lnsnHistory.ToString();
        }
    }
    void Reset()
    {
        for (int i = 0; i < 7; i++)  //新表
        {
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/Overall").text = "-";                     //中大獎數
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/TotalRotation").text = "-";         //總押注
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/TotalBetQuota").text = "-";          //總投注點數
            this.GetUIComponent<Text>($"BackGround/BGRight/Item ({i})/TotalScore").text = "-";                //總獲利點數
        }

        this.GetUIComponent<Text>($"BackGround/Today").text = "0";
        for (int i = 0; i < 6; i++)//Others
        {
            this.GetUIComponent<Text>($"BackGround/BGLeft/Item ({i})").text = "0";
        }
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Returns true for every event.
        return true;
    }

    private void ClickCloseRecord(object obj)
    {
        this.hideUI();
        HotKeyManager.Escmanger.Clear();
    }
    private void esc()
    {
        // Registered with Escmanger in showUI, so Esc closes the popup the same way the buttons
        // do.
        ClickCloseRecord(null);
    }
}
