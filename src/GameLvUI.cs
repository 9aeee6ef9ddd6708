/*
 * Runs a three-level hall picker. init looks up three buttons and three info panels by child name,
 * wires every button to ClickLvCB and fills the panels from config. showUI stores the caller's
 * hall callback, makes sure the list BGM is playing and, for MGDH, renames the buttons to the
 * configured game types. A click takes the hall from the clicked button's name and runs entry
 * checks. Only when they pass does it record the hall, hide the UI and hand the hall to the
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class GameLvUI : UIBase
{
    private const string m_sMGDHModuleID = "mgdhmodule";
    private const string m_sPropertyNum = "PropertyNum";
    private const string m_sBatNum = "BatNum";

    #region button
    private GameObject m_gBtnLv1;
    private GameObject m_gBtnLv2;
    private GameObject m_gBtnLv3;
    #endregion

    #region info

    private GameObject m_gInfoLv1;
    private GameObject m_gInfoLv2;
    private GameObject m_gInfoLv3;
    #endregion

    #region Button元件
    private Button m_btnLv1;
    private Button m_btnLv2;
    private Button m_btnLv3;
    #endregion
    #region 按下時該圖片名稱
    private string m_sBtnPress1 = "BtnPress1";
    private string m_sBtnPress2 = "BtnPress2";
    private string m_sBtnPress3 = "BtnPress3";
    #endregion

    #region 按鈕辨識
    private const string sLv1 = "Lv1";
    private const string sLv2 = "Lv2";
    private const string sLv3 = "Lv3";
    #endregion

    #region InfoName
    private const string sLv1Info = "Lv1Info";
    private const string sLv2Info = "Lv2Info";
    private const string sLv3Info = "Lv3Info";
    #endregion

    private LastModuleType m_LastModule;

    public enum LastModuleType
    {
        //遊戲大廳
        LOBBY = 0,
        //遊戲中
        GAME = 1,

        RETURN = 2
    }
    public LastModuleType LastModule
    {
        get { return m_LastModule; }
        set { m_LastModule = value; }
    }

    /// <summary>
    /// Set from showUI's first argument; SelectHall skips the call while it is null.
    /// </summary>
    private System.Action<string> selectHall;

    public GameLvUI() : base(Layer.Last) { }

    public override void init()
    {
        // Transform.Find returns null for a missing child, so each named child must exist under
        // the UI root or these lines throw.
        m_gBtnLv1 = UIGameObject.transform.Find(sLv1).gameObject;
        m_gBtnLv2 = UIGameObject.transform.Find(sLv2).gameObject;
        m_gBtnLv3 = UIGameObject.transform.Find(sLv3).gameObject;

        m_gInfoLv1 = UIGameObject.transform.Find(sLv1Info).gameObject;
        m_gInfoLv2 = UIGameObject.transform.Find(sLv2Info).gameObject;
        m_gInfoLv3 = UIGameObject.transform.Find(sLv3Info).gameObject;

        SetButton(m_gBtnLv1, out m_btnLv1, ClickLvCB, EffectSound.UI_Pick);
        SetButton(m_gBtnLv2, out m_btnLv2, ClickLvCB, EffectSound.UI_Pick);
        SetButton(m_gBtnLv3, out m_btnLv3, ClickLvCB, EffectSound.UI_Pick);

        // Runs only here, so the bet and money texts reflect the config at init time and showUI
        // does not refresh them.
        ConditionInfoSet();
    }
    public override void showUI(params object[] args)
    {
        // The first argument must be an Action<string>, or the cast throws.
        selectHall = (Action<string>)args[0];
        base.showUI();
        if(!AudioManager.instance.IsPlaying("BGM_MGDH_List"))
        {
            AudioManager.instance.BGM_Change(BGM.BGM_MGDH_List, 0.6f, true);
        }

        List<string> gameTypeList = new List<string>();
        // Only MGDH renames the buttons; for other games they keep their current names, and those
        // names become the hall passed on click.
        switch (User.instance.GameName)
        {
            case "MGDH":
                gameTypeList = MGDH_Utility.AMFConfig.GameTypeList;
                // Expects at least three entries in GameTypeList. A null entry leaves that
                // button's current name in place.
                for (int i = 0; i < 3; i++)
                {
                    var gametype = gameTypeList[i];
                    if(gametype!=null)
                    {
                        if (i == 0)
                        {
                            m_gBtnLv1.name = gametype;
                        }
                        else if (i == 1)
                        {
                            m_gBtnLv2.name = gametype;
                        }
                        else if (i == 2)
                        {
                            m_gBtnLv3.name = gametype;
                        }
                    }                    
                }
                break;
        }

    }

    //偷看鎖號情況
    private void Receive_OFFLINEKEEPDATA(object obj)
    {
        SPlayerCheckOfflineKeepDataResponse sPlayerCheckOfflineKeepDataResponse = obj as SPlayerCheckOfflineKeepDataResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(sPlayerCheckOfflineKeepDataResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            List<SimpleKeepData> simpleKeepList = sPlayerCheckOfflineKeepDataResponse.getData();
            // The old list is cleared, then the field is replaced with the response data. Nothing
            // changes when the error-code check fails.
            if (User.instance.seatData.KeepSeatList != null)
            {
                User.instance.seatData.KeepSeatList.Clear();
            }
            User.instance.seatData.KeepSeatList = sPlayerCheckOfflineKeepDataResponse.getData();
        }
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    private void OpenRegisterUI(object obj)
    {
        UIManager.instance.SetWaitingUIshow(true, 9000165, false); // 「讀取中」
        // The waiting indicator stays up until the RegisterUI load callback runs.
        UIManager.instance.AsyShowUI<RegisterUI>((a) =>
        {
            UIManager.instance.SetWaitingUIshow(false);
        });
    }

    private static System.Action<UIBase> bww = null;

    /// <summary>
    /// Takes the hall from the clicked button's name and checks entry conditions; each branch calls
    /// CheckIntoGameCondition, so it can run twice. A short balance calls
    /// MainStageUI.IfNoMoney_Call_RegisterUI. A player who is not a formal member gets an OK box
    /// whose button only hides it. In both cases the picker stays open and the hall callback is not
    /// called.
    /// </summary>
    private void ClickLvCB(object obj)
    {

        //進入哪種房間
        var hall = ((GameObject)obj).name;

        Debuger.Log("ClickLvCB():玩家選擇[" + hall + "]館別!!");

        //其他檢查遊戲進入條件的檢查
        if (CommonFunc.CheckIntoGameCondition(hall) == CommonFunc.HallConditionType.MONEY_IS_NOT_ENOUGH)//檢查余額，低於不給換房
        {
            MainStageUI ui_mainstageui = UIManager.instance.GetUI<MainStageUI>(true);
            ui_mainstageui.IfNoMoney_Call_RegisterUI(null); //餘額不足，要彈出儲值UI
            return;
        }
        else if (CommonFunc.CheckIntoGameCondition(hall) == CommonFunc.HallConditionType.IS_NOT_FORMAL_MEMBER)//目前玩家並非正式會員，要彈出提示視窗
        {
            var msgStr = StringTable_AMFConfig.instance.GetString(50028);  // 請先轉帳，我們將盡速安排驗證程序
            UIManager.instance.ShowUI<MessageBoxUI>();
            var m_MessageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            m_MessageBox.ShowLobbyWindow(msgStr, MessageBoxType.BOX_OK, ClickMsgBoxOK);
            return;
        }

        // Stored before hiding and before the callback, so the chosen hall is already on User when
        // the callback runs.
        User.instance.GameType = hall;//進入遊戲取得該遊戲的房間類別
        hideUI();

        SelectHall(hall);

    }

    private void ClickMsgBoxOK(object obj)
    {
        UIManager.instance.HideUI<MessageBoxUI>();
    }

    private void SelectHall(string hall)
    {
        if (selectHall != null) selectHall(hall);
    }



    //該房間資訊介紹
    private void ConditionInfoSet()
    {
        // Each level's minimum bet shown is its default bet times its minimum bet limit; for
        // example, 10 and 5 give 50. Free, Normal and Rich fill levels 1, 2 and 3.
        int betnum1 = MGDH_Utility.AMFConfig.Free.defBetMoney * MGDH_Utility.AMFConfig.Free.minBetLimit;
        int betnum2 = MGDH_Utility.AMFConfig.Normal.defBetMoney * MGDH_Utility.AMFConfig.Normal.minBetLimit;
        int betnum3 = MGDH_Utility.AMFConfig.Rich.defBetMoney * MGDH_Utility.AMFConfig.Rich.minBetLimit;
        m_gInfoLv1.transform.Find(m_sBatNum).GetComponent<Text>().text = betnum1.ToString();
        m_gInfoLv2.transform.Find(m_sBatNum).GetComponent<Text>().text = betnum2.ToString();
        m_gInfoLv3.transform.Find(m_sBatNum).GetComponent<Text>().text = betnum3.ToString();

        // The property figure is each level's configured in-hall money, written as is.
        m_gInfoLv1.transform.Find(m_sPropertyNum).GetComponent<Text>().text = MGDH_Utility.AMFConfig.Free.inHallMoney.ToString();
        m_gInfoLv2.transform.Find(m_sPropertyNum).GetComponent<Text>().text = MGDH_Utility.AMFConfig.Normal.inHallMoney.ToString();
        m_gInfoLv3.transform.Find(m_sPropertyNum).GetComponent<Text>().text = MGDH_Utility.AMFConfig.Rich.inHallMoney.ToString();
    }
}
