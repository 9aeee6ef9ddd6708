/*
 * Runs the daily roulette reward popup. showUI passes a server roulette response to
 * SetRouletteData, which resets every effect and flag, loads the wedge labels and winning index
 * into the TurnController, and then opens the normal spin, opens an already-resolved wheel, or
 * closes the popup. Two pairs of flags gate progress: the reward sequence starts only after both
 * the server's spin reply and the player's spin have finished, and the popup closes only after
 * both the reward reply and the reward animation (or the skip-close button) are done. Every
 * request is the same roulette message with type 0, 1 or 2 and the order ID from the last
 * response, and each failure or timeout shows a system box that closes the UI. The reward
 * animation runs as a coroutine on GameMain.instance and is tracked in _GetRewardRunCoroutine, so
 * it starts once and the skip-close button can stop it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SMRAMFProtocol;
using Unity.Linq;

public partial class DailyWheelingRewardsUI: UIBase
{
    /// <summary>
    /// Wheel component. SetRouletteData hands it three callbacks, the wedge labels and the target
    /// index.
    /// </summary>
    TurnController mTurnC;
    /// <summary>
    /// GetRewardRun fades this to 0 at its end, and each SetRouletteData sets it back to 1 so a
    /// reused popup is visible again.
    /// </summary>
    CanvasGroup mCanvasGroup;

    GameObject mTitle_Obj;
    GameObject mContent_Obj;

    GameObject mWheelingObj;
    GameObject mSpinButton;

    /// <summary>
    /// GetRewardRun switches these effects per reward level, and CloseButtonClick hides them. Only
    /// RewardRate 2 uses the second money effect.
    /// </summary>
    GameObject mGetRewardBakLight;
    GameObject mGetRewardMoneyEf;

    GameObject mGetRewardMoneyEf2;

    GameObject mGetRewardTextLineObj;
    Text mGetRewardLineText;

    /// <summary>
    /// The skip button appears when the spin request is sent and hides on Skip_Run or on a
    /// successful reward reply. The skip-close button appears only after Skip_Run.
    /// </summary>
    GameObject mSkip_Btn;
    GameObject mSkipClose_Btn;

    GameObject mBakObjS;

    /// <summary>
    /// Snapshot of the last roulette response. Its OrderID is echoed in the spin and reward
    /// requests.
    /// </summary>
    DailyWheelinRewardData mNowPlayerData;

    /// <summary>
    /// Spin handshake. A successful spin reply sets the server side and the TurnController finish
    /// callback sets the player side. FinishGetProcess starts the reward sequence only when both
    /// are true, and the skip paths set both at once.
    /// </summary>
    bool IsServerSuccess_Drag;
    bool IsPlayerSuccess_Drag;

    /// <summary>
    /// Close handshake. A successful reward reply sets IsServerGetReward, and IsPlayerGetReward is
    /// set at the end of GetRewardRun or by the skip-close button. FinishToClose closes only when
    /// both are true.
    /// </summary>
    bool IsPlayerGetReward;
    bool IsServerGetReward;

    /// <summary>
    /// Keeps Event_SKIP_CheckButton from running twice. Skip_Run clears it each time the skip view
    /// opens.
    /// </summary>
    bool IsCloseButtonClick;


    #region 伺服器回傳 遊戲數據
    /// <summary>
    /// Copy of the fields of one roulette response that the popup reads later.
    /// </summary>
    struct DailyWheelinRewardData
    {
        public List<string> AllTextS;
        /// <summary>
        /// Index into AllTextS of the winning wedge. It must lie inside the list, because
        /// SetRouletteData indexes AllTextS with it directly.
        /// </summary>
        public int GetRewardIndex;
        /// <summary>
        /// Selects the branch in GetRewardRun: 0 plays only a wait, 2 uses the second money effect,
        /// and 1 and any other value use the first.
        /// </summary>
        public int RewardRate;

        /// <summary>
        /// Only the combinations spin-without-claim and claim-without-spin open the wheel. Both
        /// true or both false close it in SetRouletteData.
        /// </summary>
        public bool IsCanDrag;
        public bool IsCanGetReward;

        public string OrderID;

        /// <summary>
        /// 初始設定資料
        /// </summary>
        public DailyWheelinRewardData(SRewardDailyRouletteResponse serverdata)
        {
            AllTextS = serverdata.getRoulette();
            GetRewardIndex = serverdata.getBingoIDX();
            RewardRate = serverdata.getRewardLevel();
            IsCanDrag = serverdata.getisCanSpin();
            IsCanGetReward = serverdata.getisCanGetReward();
            OrderID = serverdata.getOrderID();
        }
    }

    #endregion

    /// <summary>
    /// Registers the popup on the Chat layer of the UI base.
    /// </summary>
    public DailyWheelingRewardsUI() : base(Layer.Chat) { }



    void SetRouletteData(object msg)
    {
        // The same instance is reused across shows, so alpha, spin-button hit-testing, buttons,
        // effects and all four handshake flags go back to their start values before the new
        // response is read.
        mCanvasGroup.alpha = 1f;
        mSpinButton.GetComponent<Image>().raycastTarget = true;

        mSkip_Btn.SetActive(false);
        mSkipClose_Btn.SetActive(false);

        mTitle_Obj.SetActive(true);
        mContent_Obj.SetActive(true);
        mBakObjS.SetActive(true);

        DPrint("設定輪盤資料 & 獎勵資料");
        IsServerSuccess_Drag = false;
        IsPlayerSuccess_Drag = false;

        IsServerGetReward = false;
        IsPlayerGetReward = false;

        mTurnC.FrameLightObj.SetActive(false);

        mGetRewardBakLight.SetActive(false);
        mGetRewardMoneyEf.SetActive(false);
        mGetRewardMoneyEf2.SetActive(false);
        mGetRewardTextLineObj.SetActive(false);

        // msg must be an SRewardDailyRouletteResponse, or the cast throws.
        SRewardDailyRouletteResponse serverdata = (SRewardDailyRouletteResponse)msg;
        mNowPlayerData = new DailyWheelinRewardData(serverdata);
        // In order, the callbacks are the not-enough-power shake, the player-finished handler that
        // completes the player side of the spin handshake, and the spin request sender.
        mTurnC.Init(GameRun_NotEnoughPower, () =>
        {
            IsPlayerSuccess_Drag = true;
            FinishGetProcess();
        }, ServerSend_ReadySpin);
        mTurnC.SetTextS(mNowPlayerData.AllTextS);
        // Prefills the reward banner with the winning wedge's label, so it is ready when
        // GetRewardRun or Skip_Run shows it.
        mGetRewardLineText.text = mNowPlayerData.AllTextS[mNowPlayerData.GetRewardIndex];

        //決定流程
        if (!mNowPlayerData.IsCanDrag && mNowPlayerData.IsCanGetReward)
        {
            // Example: isCanSpin false and isCanGetReward true lands the wheel on the result and
            // claims the reward at once. isCanSpin true and isCanGetReward false waits for the
            // player to spin.
            Open_SkipGame(mNowPlayerData.GetRewardIndex);
        }
        else if (mNowPlayerData.IsCanDrag && !mNowPlayerData.IsCanGetReward)
        {
            Open_NormalGame();
        }
        else
        {
            DPrint("沒有資格 轉動 & 領獎");
            CloseUI();
        }
    }

    private void Open_NormalGame()
    {
        DPrint("開啟正常流程輪盤");
        // The reward sequence waits until both the spin reply and the player's finish callback
        // arrive.
        mTurnC.SetDragResult(mNowPlayerData.GetRewardIndex);
    }
    private void Open_SkipGame(int finishNum)
    {
        DPrint("開啟結果輪盤(結果編號");
        // Marks both spin sides done, so FinishGetProcess starts GetRewardRun immediately. That
        // sends the reward request without any spin request.
        mTurnC.SetSkipDragResult(finishNum);
        IsPlayerSuccess_Drag = true;
        IsServerSuccess_Drag = true;
        
        FinishGetProcess();
      
    }


    /// <summary>
    /// Both sides of the spin handshake call this, and only the second call passes both checks. The
    /// null check on _GetRewardRunCoroutine keeps a later call from starting another sequence, so
    /// isSkip counts only on the call that starts it.
    /// </summary>
    void FinishGetProcess(bool isSkip = false)
    {
        if (!IsServerSuccess_Drag)
            return;

        if (!IsPlayerSuccess_Drag)
            return;


        DPrint("中獎流程");
        if (_GetRewardRunCoroutine == null)
        {
           _GetRewardRunCoroutine = GameMain.instance.StartCoroutine(GetRewardRun(isSkip));
        }
    }


    void FinishToClose()
    {
        // Both the reward reply and the animation call this, and only the second one closes.
        if (!IsServerGetReward)
            return;
        if (!IsPlayerGetReward)
            return;

        DPrint("領獎流程結束");
        CloseUI();
       
    }


    void GameToRun()
    {
        

    }


    void Timeout_GameRun(object obj)
    {
        DPrint("開始轉輪盤協定逾時處理");
        string str = StringTable_AMFConfig.instance.GetString(10007);
        // The OK callback and the last callback of the system window both close the popup.
        UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(str, MessageBoxType.BOX_OK, obj1 =>
        {
            CloseUI();
        },
         null,
         null,
         null,
         false,
         obj1 =>
         {
             CloseUI();
         }
        );

    }

    void Timeout_GetReward(object obj)
    {
        DPrint("領獎協定逾時處理");
        // Same handling as Timeout_GameRun, for the reward request.
        string str = StringTable_AMFConfig.instance.GetString(10007);
        UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(str, MessageBoxType.BOX_OK, obj1 =>
        {
            CloseUI();
        },
         null,
         null,
         null,
         false,
         obj1 =>
         {
             CloseUI();
         }
        );
    }

    /// <summary>
    /// 拖曳後沒有次數時的處理
    /// </summary>
    void GameRun_NotEnoughPower()
    {
        DPrint("轉動力量不夠相關判斷");
        MessageLineUI LineUI = UIManager.instance.GetUI<MessageLineUI>();
        LineUI.MessagLineShow(StringTable_AMFConfig.instance.GetString(60200459), true);

        //抖動特效
        mTurnC.transform.DOKill(true);
        // DOKill(true) completes any running tween on the wheel first, so the 0.3 s shake
        // (strength 30, vibrato 20, randomness 40) starts from a settled position.
        mTurnC.transform.DOShakePosition(0.3f, 30f, 20, 40f);

    }


    #region 
    /// <summary>
    /// 跳過
    /// </summary>
    void Skip_Run()
    {
        // Shows the result at once: the skip, title, background and content hide, skip-close
        // shows, the wheel lands on the winning index and both spin sides are marked done.
        IsCloseButtonClick = false;

        mSkip_Btn.SetActive(false);
        mTitle_Obj.SetActive(false);
        mBakObjS.SetActive(false);
        mContent_Obj.SetActive(false);
        mSkipClose_Btn.SetActive(true);
        DPrint("省略演繹");
        mTurnC.SetSkipDragResult(mNowPlayerData.GetRewardIndex);
        IsPlayerSuccess_Drag = true;
        IsServerSuccess_Drag = true;

        // With isSkip true, a newly started GetRewardRun drops its 1 s wait before the effects. If
        // the sequence already runs, it is not restarted, and the lines below still switch on the
        // light, sound and banner.
        FinishGetProcess(true);
        mTurnC.FrameLightObj.SetActive(true);

        AudioManager.instance.EffectSound_Play(10047, 0.8f);

        mGetRewardBakLight.SetActive(true);
        mGetRewardTextLineObj.SetActive(true);
    }


    void CloseUI()
    {
        // Every close in this class goes through here.
        hideUI();
    }

   
    #endregion

    #region WebRun

    void ServerSend_CheckRun()
    {
        CRewardDailyRouletteRequest request = new CRewardDailyRouletteRequest();
        request.setType(0);

        // Type 0 request. Its reply feeds SetRouletteData directly, with no timeout handler.
        MessageHandler.instance.send(MessageTypeID.C_REWARD_DAILY_ROULETTE_REQUEST, MessageTypeID.S_REWARD_DAILY_ROULETTE_RESPONSE, request, SetRouletteData, null, false);
    }

    void ServerGet_CheckRun(object serverdata)
    {
        SRewardDailyRouletteResponse responde = (SRewardDailyRouletteResponse)serverdata;
        if (responde == null)
        {
        }
        if (responde.getErrorCode() != 0)
        {
        }
    }

    void ServerSend_ReadySpin()
    {
        // Turns off spin-button hit-testing so the player cannot spin again while the type 1
        // request is pending.
        mSkip_Btn.SetActive(true);

        mTitle_Obj.SetActive(false);
        mContent_Obj.SetActive(false);
        mBakObjS.SetActive(false);

        mSpinButton.GetComponent<Image>().raycastTarget = false;

        CRewardDailyRouletteRequest request = new CRewardDailyRouletteRequest();
        request.setType(1);
        request.setOrderID(mNowPlayerData.OrderID);
        // The last argument, 10, goes to MessageHandler together with Timeout_GameRun as the
        // timeout handler.
        MessageHandler.instance.send(MessageTypeID.C_REWARD_DAILY_ROULETTE_REQUEST, MessageTypeID.S_REWARD_DAILY_ROULETTE_RESPONSE, request, ServerGet_ReadySpin, Timeout_GameRun, false, ModuleIDType.DYNAMIC, "", TimeoutState.NONE, 10);
    }

    void ServerGet_ReadySpin(object serverdata)
    {
        SRewardDailyRouletteResponse responde = (SRewardDailyRouletteResponse)serverdata;
        // Only code 1 counts as success here. Any other code is appended to the message, for
        // example code 3 adds "(3)", and dismissing the box closes the popup.
        if (responde.getErrorCode() != 1)
        {
            DPrint("滾動回傳失敗(" + responde.getErrorCode() + ")");
            string str = StringTable_AMFConfig.instance.GetString(60200460) + "(" + responde.getErrorCode() + ")";
            UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(str, MessageBoxType.BOX_OK, obj1 =>
            {
                CloseUI();
            },
                 null,
                 null,
                 null,
                 false,
                 obj1 =>
                 {
                     CloseUI();
                 }
            );
        }
        else
        {
            IsServerSuccess_Drag = true;
            FinishGetProcess();
        }
    }

    void ServerSend_ReadyGetReward()
    {
        CRewardDailyRouletteRequest request = new CRewardDailyRouletteRequest();
        // Type 2 reward request. GetRewardRun sends it as its first step.
        request.setType(2);
        request.setOrderID(mNowPlayerData.OrderID);
        MessageHandler.instance.send(MessageTypeID.C_REWARD_DAILY_ROULETTE_REQUEST, MessageTypeID.S_REWARD_DAILY_ROULETTE_RESPONSE, request, ServerGet_ReadyGetReward, Timeout_GetReward, false, ModuleIDType.DYNAMIC, "", TimeoutState.NONE, 10);
    }

    void ServerGet_ReadyGetReward(object serverdata)
    {
        SRewardDailyRouletteResponse responde = (SRewardDailyRouletteResponse)serverdata;
        // Only code 1 counts as success here. On success the skip button hides and the server side
        // of the close handshake is done.
        if (responde.getErrorCode() != 1)
        {
            DPrint("領獎失敗(" + responde.getErrorCode() + ")");
            string str = StringTable_AMFConfig.instance.GetString(60200461) + "(" + responde.getErrorCode() + ")";
            UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(str, MessageBoxType.BOX_OK, obj1 =>
            {
                CloseUI();
            },
                 null,
                 null,
                 null,
                 false,
                 obj1 =>
                 {
                     CloseUI();
                 }
            );

            
        }
        else
        {
            mSkip_Btn.SetActive(false);
            IsServerGetReward = true;
            FinishToClose();
        }

    }



    /// <summary>
    /// 領獎任務
    /// </summary>
    /// <returns></returns>
    IEnumerator GetRewardRun(bool isSkip = false)
    {
        //領獎
        ServerSend_ReadyGetReward();
        // The request above goes out before this wait, so its reply can arrive while the animation
        // plays. Totals for RewardRate 1 or 2 without skip: 0.5 + 1 + 2.5 + 1.5 + 1 fade = 6.5 s,
        // or 5.5 s with isSkip. For RewardRate 0 the total is 0.5 + 1.5 + 1 = 3 s.
        yield return new WaitForSeconds(0.5f);

        mTurnC.FrameLightObj.SetActive(true);

        AudioManager.instance.EffectSound_Play(10047, 0.8f);

        switch (mNowPlayerData.RewardRate)
        {
            case 0:
                yield return new WaitForSeconds(1.5f);
                break;
            case 1:
                if(!isSkip)
                    yield return new WaitForSeconds(1f);

                AudioManager.instance.EffectSound_Play(10048, 0.8f);
                mGetRewardBakLight.SetActive(true);
                mGetRewardMoneyEf.SetActive(true);
                mGetRewardTextLineObj.SetActive(true);

                yield return new WaitForSeconds(2.5f);


                mGetRewardBakLight.SetActive(false);
                mGetRewardMoneyEf.SetActive(false);

                yield return new WaitForSeconds(1.5f);
                break;
            case 2:
                if (!isSkip)
                    yield return new WaitForSeconds(1f);

                AudioManager.instance.EffectSound_Play(10048, 0.8f);
                mGetRewardBakLight.SetActive(true);
                mGetRewardMoneyEf2.SetActive(true);
                mGetRewardTextLineObj.SetActive(true);

                yield return new WaitForSeconds(2.5f);


                mGetRewardBakLight.SetActive(false);
                mGetRewardMoneyEf2.SetActive(false);

                yield return new WaitForSeconds(1.5f);
                break;
            default:
                if (!isSkip)
                    yield return new WaitForSeconds(1f);

                AudioManager.instance.EffectSound_Play(10048, 0.8f);
                mGetRewardBakLight.SetActive(true);
                mGetRewardMoneyEf.SetActive(true);
                mGetRewardTextLineObj.SetActive(true);

                yield return new WaitForSeconds(2.5f);


                mGetRewardBakLight.SetActive(false);
                mGetRewardMoneyEf.SetActive(false);

                yield return new WaitForSeconds(1.5f);
                break;
        }

        // The wait below holds the coroutine for the same 1 s as the fade before the player side
        // of the close handshake is set.
        mCanvasGroup.DOFade(0, 1f);
        yield return new WaitForSeconds(1f);

        IsPlayerGetReward = true;
        // Cleared here so that CloseButtonClick finds no running sequence afterwards.
        _GetRewardRunCoroutine = null;
        FinishToClose();

        yield break;
    }



   

    #endregion

    /// <summary>
    /// Handle of the running GetRewardRun, or null when none runs. FinishGetProcess sets it, and it
    /// is cleared at the end of the sequence or when CloseButtonClick stops it.
    /// </summary>
    Coroutine _GetRewardRunCoroutine;
    #region Init & UI Data


    void Event_SKIP_CheckButton()
    {
        if (IsCloseButtonClick)
            return;

        IsCloseButtonClick = true;

        CloseButtonClick();

        // A stopped GetRewardRun never sets this flag itself, so this path sets it. The popup
        // still waits for the reward reply before closing.
        IsPlayerGetReward = true;
        FinishToClose();
    }

    void CloseButtonClick()
    {
        if (_GetRewardRunCoroutine != null)
        {
            // The reward request is already sent at this point, because GetRewardRun sends it
            // before its first wait.
            GameMain.instance.StopCoroutine(_GetRewardRunCoroutine);
            _GetRewardRunCoroutine = null;
        }
        
        AudioManager.instance.EffectSound_Stop(10048);
        mGetRewardBakLight.SetActive(false);
         mGetRewardMoneyEf.SetActive(false);
    }

    public override void init()
    {
        // Each child is looked up once by path. If a child is renamed, Find returns null and the
        // .gameObject access throws.
        mCanvasGroup = UIGameObject.transform.GetComponent<CanvasGroup>();

        mTitle_Obj = UIGameObject.transform.Find("Title").gameObject;
        mContent_Obj = UIGameObject.transform.Find("Content").gameObject;
        mBakObjS = UIGameObject.transform.Find("BakObjS").gameObject;

        mTurnC = UIGameObject.transform.Find("TurnController").GetComponent<TurnController>();


        mSpinButton = mTurnC.transform.Find("Btn").gameObject;

        mGetRewardBakLight = mTurnC.transform.Find("Light_PRE").gameObject;

        mGetRewardMoneyEf = UIGameObject.transform.Find("Money_PRE").gameObject;
        mGetRewardMoneyEf2 = UIGameObject.transform.Find("Money_PRE2").gameObject;


        mGetRewardTextLineObj = UIGameObject.transform.Find("Word_PRE").gameObject;
        mGetRewardLineText = mGetRewardTextLineObj.transform.Find("Word/Text").GetComponent<Text>();


        mSkip_Btn = UIGameObject.transform.Find("Btn_Skip").gameObject;
        mSkipClose_Btn = UIGameObject.transform.Find("Btn_SkipClose").gameObject;

        // The spin button only forwards the tap to the wheel. ServerSend_ReadySpin turns its
        // hit-testing off and SetRouletteData turns it back on.
        EventTriggerListener.Get(mSpinButton).onClick = (obj) =>
        {
            mTurnC.TouchToDefultSpin();
        };
        EventTriggerListener.Get(mSkip_Btn).onClick = (obj) =>
        {
            Skip_Run();
        };
        EventTriggerListener.Get(mSkipClose_Btn).onClick = (obj) =>
        {
            Event_SKIP_CheckButton();
        };

        AudioManager.instance.IsPlaying(10047);
        AudioManager.instance.IsPlaying(10048);
    }

    public override void showUI()
    {
        base.showUI();
    }

    public override void showUI(params object[] args)
    {
        base.showUI();
        // args[0] must be the roulette response. Null args close the popup straight away.
        if(args != null)
        {
            SRewardDailyRouletteResponse dailyData = (SRewardDailyRouletteResponse)args[0];
            SetRouletteData(dailyData);
        }
        else
        {
            CloseUI();
        }
    }
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without acting on it.
        return true;
    }



    #endregion


    #region Debug

    void DPrint(string Log)
    {
        // Wraps the message in a rich-text color tag so these logs stand out in the Unity console.
        Debug.Log("<color=yellow>"+ Log+"</color>");
    }

    #endregion





    #region static
    public static void Port_DailyWheelingRewrd_Check()
    {
        // Static type 0 request that needs no open popup. The reply goes to
        // Get_DailyWheelingRewrd_Check.
        CRewardDailyRouletteRequest request = new CRewardDailyRouletteRequest();
        request.setType(0);
        MessageHandler.instance.send(MessageTypeID.C_REWARD_DAILY_ROULETTE_REQUEST, MessageTypeID.S_REWARD_DAILY_ROULETTE_RESPONSE, request, Get_DailyWheelingRewrd_Check, null, false);

    }
    private static bool GetShow(object serverobj)
    {
        SRewardDailyRouletteResponse responde = (SRewardDailyRouletteResponse)serverobj;

        // True when the response allows a spin, a reward claim or both. For example, isCanSpin
        // false with isCanGetReward true returns true.
        if (responde.getisCanGetReward() || responde.getisCanSpin())
        {
            return true;
        }
        return false;
    }
    #endregion
}
