/*
 * Drives the screen for a 3x3 slot machine. It turns button clicks, hotkeys and per-frame autoplay
 * checks into calls on the shared HalloweenController and on the HalloweenSlot reel manager. When
 * the reels stop, onfinish reads the controller's SpinResult and picks one presentation path:
 * jackpot, overall, line win, candy only, or nothing. Each path chains timers and slot animations
 * and sets m_slotstate to a new value. UpdateAutoplay reads m_slotstate every frame to decide
 * whether to spin again or to collect the score. Money updates from broadcasts are either applied
 * at once or held back until ClickScore.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DataCenter;
using UCSS;

public partial class HalloweenUI : UIBase,IGameController, ItemCardInterface, MainStageUI.MainStageInterface
{
	#region Data
	/// <summary>
	/// Full history record. ClickRecord shows it, and SetToStartState passes it by ref to
	/// MagicRecord.Record_OneDataUpdate together with mOneRecordData.
	/// </summary>
	public SSlot3X3HalloweenHistoryRecordResponse mRecordAllData;
	public SSlot3X3HalloweenHistoryRecordResponse mOneRecordData;

    /// <summary>
    /// Fetched in init only when bSceneMode is false. ClickStart, ClickScore and ClickToLobby use
    /// it.
    /// </summary>
    MainStageUI mainStageUI;
	HalloweenModule m_HalloweenModel;
	HalloweenSoundModule m_HalloweenSoundModle;
	HalloweenSlot m_HalloweenSlotManager;
    /// <summary>
    /// When true, init does not fetch mainStageUI and ClickToLobby does nothing.
    /// </summary>
    private bool bSceneMode = false;
    /// <summary>
    /// Set by LeaveGetScore and cleared in showUI. While it is set, the press-score and flash-score
    /// sounds are skipped.
    /// </summary>
    private bool IsLeaveGetScore;

	/// <summary>
	/// The phase of the current spin. Most steps in this file write it, and UpdateAutoplay and
	/// SetAutoplayBtnStop branch on it.
	/// </summary>
	private HWAutoPlayState m_slotstate=HWAutoPlayState._None;	//slot state

	#region Update Data
	/// <summary>
	/// Attribute update received by MoneyUpdateByBroadcase outside the spin window. ClickScore
	/// applies it and then clears it.
	/// </summary>
	List<UpdateAttribute> m_dataScoreMoneyUpdate=default(List<UpdateAttribute>);
	/// <summary>
	/// Set true just before HalloweenController.Spin, so the next broadcast is applied at once
	/// instead of being held for ClickScore.
	/// </summary>
	bool m_bSpinMoneyUpdate=false;
	/// <summary>
	/// True only while ClickScore is calling UpdatePlayerAttribute with the held data.
	/// IsScoreUpdate exposes it.
	/// </summary>
	bool m_bScoreMoneyUpdate=false;
	#endregion

	#region Button
	private UnityEngine.UI.Button m_BtnBackToLobby;
	private UnityEngine.UI.Button m_BtnBack;
	private UnityEngine.UI.Button m_BtnStart;
	private UnityEngine.UI.Button m_BtnStop;
	private UnityEngine.UI.Button m_BtnScore;
	private UnityEngine.UI.Button m_BtnBet;
	private UnityEngine.UI.Button m_BtnBetMax;
	private UnityEngine.UI.Button m_BtnIntroduction;
	private UnityEngine.UI.Button m_BtnRecord;
	private UnityEngine.UI.Button m_BtnAutoPlay;
	private UnityEngine.UI.Button m_BtnAutoPlayStop;
	private UnityEngine.UI.Button m_BtnIntroExit;
	private UnityEngine.UI.Button m_BtnIntroRight;
	private UnityEngine.UI.Button m_BtnIntroLeft;
	/// <summary>
	/// Set when autoplay is started by click or hotkey. If ClickStart then finds too little money,
	/// it uses this flag to stop autoplay and clears it.
	/// </summary>
	private bool IsClickAutoPlay = false;

	/// <summary>
	/// Created in init from the button GameObjects. ButtonControlFunc is the only place in this
	/// file that changes its mode.
	/// </summary>
	private MachineButtonControl _m_ButtonSControl=null;
	public MachineButtonControl ButtonSControl
	{
		get{return _m_ButtonSControl;}
	}
	#endregion

	#region Slot Test
	private UnityEngine.UI.Button m_BtnSpinTest;
	private UnityEngine.UI.Button m_BtnReset;
	private UnityEngine.UI.Button m_BtnTestUI;
	private UnityEngine.UI.Button m_BtnCloseTestUI;
	private UnityEngine.UI.Button m_BtnRecordTest;
	#endregion
	#endregion

	/// <summary>
	/// Returns the sound module, fetching it from UIGameObject on first use if init has not run
	/// yet.
	/// </summary>
	public HalloweenSoundModule HWSoundModule
	{
		get{
			if (m_HalloweenSoundModle == null)
			{
				m_HalloweenSoundModle = UIGameObject.GetComponent<HalloweenSoundModule>();
			}
			return m_HalloweenSoundModle;
		}
	}

	/// <summary>
	/// The slot manager needs the model and sound components before SetData runs. The buttons must
	/// be bound before their GameObjects are handed to MachineButtonControl.
	/// </summary>
	public override void init()
	{
		m_HalloweenModel = UIGameObject.GetComponent<HalloweenModule>();
		m_HalloweenSoundModle = UIGameObject.GetComponent<HalloweenSoundModule> ();
		m_HalloweenSlotManager = UIGameObject.transform.Find("Slot").GetComponent<HalloweenSlot>();
		// The slot manager gets the controller's ControlPara plus the two modules fetched just
		// above.
		m_HalloweenSlotManager.SetData(HalloweenController.Instance.ControlPara ,m_HalloweenSoundModle ,m_HalloweenModel);

		#region FormUI Control
		SetButton(m_HalloweenModel.BtnBacktoLobby, out m_BtnBackToLobby, ClickToLobby, EffectSound.None);
		SetButton(m_HalloweenModel.BtnBack, out m_BtnBack, ClickToSeatChoice, EffectSound.None);
		SetButton(m_HalloweenModel.BtnStart, out m_BtnStart, ClickStart, EffectSound.None);
		SetButton(m_HalloweenModel.BtnStop, out m_BtnStop, ClickStop, EffectSound.None);
		SetButton(m_HalloweenModel.BtnScore, out m_BtnScore, ClickScore, EffectSound.None);
		SetButton(m_HalloweenModel.BtnBet, out m_BtnBet, ClickBet, EffectSound.None);
		SetButton(m_HalloweenModel.BtnBetMax, out m_BtnBetMax, ClickBetMax, EffectSound.None);
		SetButton(m_HalloweenModel.BtnIntroduction, out m_BtnIntroduction, ClickIntroduction, EffectSound.None);
		SetButton(m_HalloweenModel.BtnRecord, out m_BtnRecord, ClickRecord, EffectSound.None);
		SetButton(m_HalloweenModel.BtnAutoPlay, out m_BtnAutoPlay, ClickAutoPlay, EffectSound.None);
		SetButton(m_HalloweenModel.BtnAutoPlayStop, out m_BtnAutoPlayStop, ClickAutoPlayStop, EffectSound.None);
		
		//Assign
		_m_ButtonSControl = new MachineButtonControl();
		// All eight button objects must be assigned before SetInitialization on the control object
		// runs.
		_m_ButtonSControl.m_ButtonObj_AutoPlay = m_BtnAutoPlay.gameObject;
		_m_ButtonSControl.m_ButtonObj_AutoPlayStop = m_BtnAutoPlayStop.gameObject;
		_m_ButtonSControl.m_ButtonObj_Bet = m_BtnBet.gameObject;
		_m_ButtonSControl.m_ButtonObj_Introduction = m_BtnIntroduction.gameObject;
		_m_ButtonSControl.m_ButtonObj_MaxBet = m_BtnBetMax.gameObject;
		_m_ButtonSControl.m_ButtonObj_Record = m_BtnRecord.gameObject;
		_m_ButtonSControl.m_ButtonObj_AllStop = m_BtnStop.gameObject;
		_m_ButtonSControl.m_ButtonObj_Start = m_BtnStart.gameObject;
		// Called only after every button field is set, so the control object starts with all of
		// its buttons known.
		_m_ButtonSControl.SetInitialization();
		#endregion

		DoTweenExtention.DoRotateLoop (m_HalloweenModel.AnimBigWinPlay.transform.Find ("Background"), 10.0f);

		// In scene mode no MainStageUI is fetched, so the code paths that use mainStageUI must not
		// run.
		if(bSceneMode == false)
        {
			mainStageUI = UIManager.instance.GetUI<MainStageUI>();
		}
	}

	/// <summary>
	/// Runs every frame. Autoplay decisions come first, then the check for a pending server
	/// wait-close.
	/// </summary>
	public override void Update(float dt){
		UpdateAutoplay(dt);
		ServerWaitGameCloseUpdate();
	}

    /// <summary>
    /// Registers this game's hotkeys, requests the record list, starts the background music and
    /// clears the leave flag each time the screen is shown.
    /// </summary>
    public override void showUI()
    {
        base.showUI();

        // Clearing first drops hotkeys left by another game before this game's handlers are put in
        // the table.
        HotKeyManager.ClearGameHotKey();

        // Space does nothing while the autoplay-stop button is visible. Otherwise it presses
        // whichever of Start, Stop or Score is active and interactable, checked in that order.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = () =>
        {
            if (!m_HalloweenModel.BtnAutoPlayStop.activeSelf)
            {
                if (m_HalloweenModel.BtnStart.activeSelf && m_HalloweenModel.BtnStart.GetComponent<Button>().interactable)
                { ClickStart(null); }
                else if (m_HalloweenModel.BtnStop.activeSelf && m_HalloweenModel.BtnStop.GetComponent<Button>().interactable)
                { ClickStop(null); }
                else if (m_HalloweenModel.BtnScore.activeSelf && m_HalloweenModel.BtnScore.GetComponent<Button>().interactable)
                { ClickScore(null); }
            }
        };
        // A toggles autoplay. If autoplay can start, A opens the autoplay dialog, or closes it
        // when A was the last key used. If autoplay is running, A stops it.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () =>
        {
            if (m_HalloweenModel.BtnAutoPlay.GetComponent<Button>().interactable && m_HalloweenModel.BtnAutoPlay.activeSelf &&
            !m_HalloweenModel.BtnAutoPlayStop.activeSelf)
            {
                // HotKeyManager.NowUse records which key opened the current dialog, so a second
                // press of the same key closes it instead of reopening it.
                if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyA)
                { ClickAutoPlay(null); }
                else
                { UIManager.instance.GetUI<AutoPlayUI>().esc(); }
            }
            else if (m_HalloweenModel.BtnAutoPlayStop.activeSelf)
            {
                ClickAutoPlayStop(m_HalloweenModel.BtnAutoPlayStop);
            }
        };
        // B raises the bet by one step, the same as ClickBet, but only while the Bet button is
        // interactable.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () =>
        {
            if (m_HalloweenModel.BtnBet.GetComponent<Button>().interactable)
            { ClickBet(null); }
        };
        // H opens the record window unless H already opened it.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () =>
        {
            if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyH && m_HalloweenModel.BtnRecord.GetComponent<Button>().interactable)
            { ClickRecord(null); }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () =>
        {
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
            { UIManager.instance.GetUI<HalloweenIntroduction>().esc(); }
            else if (m_HalloweenModel.BtnIntroduction.GetComponent<Button>().interactable)
            { ClickIntroduction(null); }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = () =>
        {
            if (m_HalloweenModel.BtnBetMax.GetComponent<Button>().interactable)
            { ClickBetMax(null); }
        };

        // Requests the history through the controller. The reply is expected to fill
        // mRecordAllData.
        GetAllRecordData();
        AudioManager.instance.BGM_Change(m_HalloweenSoundModle.BackgroundSound, 0.8f, true);

        // Reset on every show, so sounds muted by an earlier LeaveGetScore play again.
        IsLeaveGetScore = false;
    }

    /// <summary>
    /// Stops reels and animations before resetting the phase and autoplay. That way no reel-finish
    /// callback runs against a state that is already reset.
    /// </summary>
    public override void hideUI()
    {
		m_HalloweenSlotManager.StopAllSlotRoll ();
		m_HalloweenSlotManager.StopAllSlotAnim ();
		m_slotstate = HWAutoPlayState._None;

        // Autoplay and line looping are cleared on the controller, so they do not carry over to
        // the next showUI.
        HalloweenController.Instance.AutoPlay_Reset();
        HalloweenController.Instance.LineLooping = false;

        // Clears the main stage's game interface before base.hideUI, so MainStageUI stops routing
        // calls here.
        MainStageUI.GameInterface = null;
		base.hideUI ();
        HotKeyManager.ClearGameHotKey();
	}

	/// <summary>
	/// 轉動至目標ID
	/// </summary>
	public void StartRoll(){
		// Starts the reels. The stop target comes later through StopRoll or StopAll.
		m_HalloweenSlotManager.StartRoll ();
	}

    public void PCinit()
    {
        UIGameObject.GetComponent<RectTransform>().SetAsFirstSibling();
    }

    public override bool HandleEvent(GameEventArgs evt) { return true; }

	/// <summary>
	/// Resets the slot manager and returns the phase to _None, which lets UpdateAutoplay start a
	/// new spin.
	/// </summary>
	public void ResetData()
	{
		m_HalloweenSlotManager.RestData ();
		m_slotstate =  HWAutoPlayState._None;
	}

	/// <summary>
	/// Stops the reels on the controller's TargetID and marks the phase _Stoping. onfinish runs
	/// when they land.
	/// </summary>
	public void StopRoll(){
		m_HalloweenSlotManager.StopRoll (HalloweenController.Instance.TargetID,onfinish);
		m_slotstate = HWAutoPlayState._Stoping;
	}

	public bool IsRolling { get{return m_HalloweenSlotManager.IsRolling;}}
	/// <summary>
	/// Same target and callback as StopRoll, but it calls StopRollAll and does not change the
	/// phase.
	/// </summary>
	public void StopAll(){
		m_HalloweenSlotManager.StopRollAll(HalloweenController.Instance.TargetID,onfinish);
	}

	/// <summary>
	/// ClickScore toggles the score flash. If no flash is running, the first call starts it and the
	/// second stops it at once. The win is then settled and the machine returns to the start state
	/// without waiting for the count-up.
	/// </summary>
	public void LeaveGetScore(GameObject obj)
	{
		IsLeaveGetScore = true;
		// The press-score sound is skipped here because IsLeaveGetScore was set just above.
		ClickScore (null);
		ClickScore (null);
	}

	/// <summary>
	/// Reel-finish callback. It updates the unopened-overall counter and the double lights, then
	/// picks exactly one presentation branch from the result, in this priority: jackpot, overall,
	/// bingo lines, candy only, none.
	/// </summary>
	private void onfinish(GameObject obj)
	{
        if (HalloweenController.Instance.SpinResult != null)
        {
            var res = HalloweenController.Instance.SpinResult;
            // Writes the same counter text that SetUnopenAll writes, taken from the spin result.
            this.GetUIComponent<Text>("JP/FrameVampire/UnopenAll/Text").text = res.getUnOverAllCount().ToString();
            //把這次獲獎的燈找出來，好關聯獲獎線，之後再把整個Enable設定的List覆蓋
            List<Slot3X3HalloweenLightStat> thisTimeLightOnList = GetThisTimeDoubleLightOn(HalloweenController.Instance.DoubleEnableList, res.getLightstats(), true);
            // Both light lists are built from the previous DoubleEnableList, so they must be
            // computed before the next line replaces it with this spin's states.
            HalloweenController.Instance.DoubleChangeist = GetChangeDoubleLight(HalloweenController.Instance.DoubleEnableList, res.getLightstats());
            HalloweenController.Instance.DoubleEnableList = res.getLightstats();
            // On a big win, the introduction and autoplay dialogs are closed before any animation
            // starts.
            if (HalloweenController.Instance.BigWinIs())
            {
                CloseHalloweenWindowsUI();
            }

            // A score of -1 marks a spin with nothing to present, so the machine goes straight
            // back to the start state.
            if (res == null || res.getScore() == -1)
            {
        		SetToStartState(null);
				m_slotstate = HWAutoPlayState._None;
            }
            else
            {
                //當中Jp,Jp動畫結束後，全盤動畫，動畫結束後播終獎粒子及音效
                if (res.getJackpot() != null && res.getJackpot().score != "-1")
                {
                    // The controller is told about the jackpot first, so autoplay can react before
                    // the animations run.
                    HalloweenController.Instance.AutoPlay_CheckJp(); //auto play jp

                    // The total line score is captured now. It is written to the big-win text at
                    // once and to the score text only after the slot animation and the delay.
                    int iAllLineScore = HalloweenController.Instance.GetAllLineScore();
                    SwitchSpinBtnState(HalloweenSpinBtn.STOP);
                    ButtonControlFunc(MachineButtonControl.GamePlayStatus.onShowGetScore);
					BigWinTextSet(iAllLineScore);
                    // Plays the winning-slot animation. Only when it finishes do the stop, the
                    // delay and the closing sequence follow.
                    m_HalloweenSlotManager.PlaySlotAnim(HalloweenController.Instance.BingoSlotList, delegate(object a)
                    {
                        if (IsHide())
                        {
                            DebugLog.Instance.AddHalloween("中JP，但在slot anim播完時，UI已經關閉");
                            return;
                        }

                        m_HalloweenSlotManager.StopAllSlotAnim();
                        // Runs once after DelayTimeAfterClickScore seconds. The IsHide check drops
                        // the step if the screen was closed meanwhile.
                        TimerManager.instance.addEvent(HalloweenController.Instance.DelayTimeAfterClickScore, delegate (object b)
                        {
                            if (IsHide())
                            {
                                DebugLog.Instance.AddHalloween("中JP，但在DelayTimeAfterClickScore，UI已經關閉");
                                return;
                            }

                            // The array holds each of the nine indices 0 to 8 once and ends with
                            // 4. StartCloseSlot receives it as the closing order.
                            CloseSlotSequence(new int[] {0,1,2,5,8,7,6,3,4});
                            JPTVSoundPlayByType(res.getJackpot().bingotype, 2);
                            SetScoreText(iAllLineScore);
                            AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.Score, false, 0,0.8f);
                            m_slotstate = HWAutoPlayState._CloseSlotSquence;
                        }, 1);
                    });
                    // Jackpot sound stage 1 plays as soon as the branch is chosen. Stage 2 plays
                    // after the slot animation, and stage 3 belongs to PlayJPTV.
                    JPTVSoundPlayByType(res.getJackpot().bingotype, 1);
					// Set right after the animation starts, so UpdateAutoplay sees a non-idle
					// phase and does not spin again.
					m_slotstate = HWAutoPlayState._AllSlotAnimPlay;
                }
                //全盤
                else if (res.getOverall() != null && res.getOverall().score != "-1")
                {
					// Overall branch. The buttons are locked in the show-score layout while the
					// delayed step draws lines, score, frame effect and lights.
					SwitchSpinBtnState(HalloweenSpinBtn.STOP);
					ButtonControlFunc(MachineButtonControl.GamePlayStatus.onShowGetScore);
                    // After the delay, SetAllLine sets the phase to _ShowAllLines. The slot
                    // animation's finish only stops the animation.
                    TimerManager.instance.addEvent(HalloweenController.Instance.DelayTimeAfterClickScore, delegate (object a)
                    {
                        if (IsHide())
                        {
                            DebugLog.Instance.AddHalloween("中全盤，但在DelayTimeAfterClickScore，UI已經關閉");
                            return;
                        }

                        // Bingo lines are drawn before the score, and SetAllLine moves the phase
                        // to _ShowAllLines.
                        SetAllLine(res.getBingos());

                        HalloweenController.Instance.AutoPlay_CheckScore(HalloweenController.Instance.SpinResult.getScore());

                        SetScoreText(HalloweenController.Instance.SpinResult.getScore());

                        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.Overall, false, 0, 0.8f);

                        PlayOverallFlashFrame(res.getOverall().bingotype);

                        // Only the lights that turned on in this spin are lit here.
                        SetAllDoubleLight(thisTimeLightOnList);

                        m_HalloweenSlotManager.PlaySlotAnim(HalloweenController.Instance.BingoSlotList, delegate (object b)
                        {
                            if (IsHide())
                            {
                                DebugLog.Instance.AddHalloween("中全盤，但在DelayTimeAfterClickScore，UI已經關閉");
                                return;
                            }

                            m_HalloweenSlotManager.StopAllSlotAnim();
                        });
                    }, 1);
                }
                //中線
                else if (res.getBingos() != null && res.getBingos().Count != 0)
                {
					// Line-win branch. It shows the lines and score, lights candy if there is any,
					// then after ShowAllLineTime either hands off to the big-win flow or moves to
					// Score and the line loop.
					SwitchSpinBtnState(HalloweenSpinBtn.STOP);
					ButtonControlFunc(MachineButtonControl.GamePlayStatus.onShowGetScore);
                    TimerManager.instance.addEvent(HalloweenController.Instance.DelayTimeAfterClickScore, delegate (object a)
                    {
                        if (IsHide())
                        {
                            DebugLog.Instance.AddHalloween("中線獎，但在DelayTimeAfterClickScore，UI已經關閉");
                            return;
                        }

                        //顯示線
                        SetAllLine(res.getBingos());

                        HalloweenController.Instance.AutoPlay_CheckScore(HalloweenController.Instance.SpinResult.getScore());

                        //顯示線分
                        SetScoreText(HalloweenController.Instance.SpinResult.getScore());

                        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.SingleLineLink, false, 0, 0.8f);

                        //顯示獲獎
                        if (HalloweenController.Instance.CandyIsExist())
                        {
                            // The candy lights and their animation run alongside the line display;
                            // the ShowAllLineTime timer below does not wait for them.
                            SetAllDoubleLight(thisTimeLightOnList);
                            AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.DoubleLightOn, false, 0, 0.8f);
                            m_HalloweenSlotManager.PlaySlotAnim(HalloweenController.Instance.CandyIndexList(), delegate (object b)
                            {
                                if (IsHide())
                                {
                                    DebugLog.Instance.AddHalloween("中線獎也中糖果，但要停止動畫時，UI已經關閉");
                                    return;
                                }

                                m_HalloweenSlotManager.StopAllSlotAnim();
                            });
                        }
                        // The second timer fires ShowAllLineTime seconds after the line display,
                        // whether or not the candy animation has ended.
                        TimerManager.instance.addEvent(HalloweenController.Instance.ShowAllLineTime, delegate (object c)
                        {
                            if (IsHide())
                            {
                                DebugLog.Instance.AddHalloween("中全盤，但在ShowAllLineTime，UI已經關閉");
                                return;
                            }

                            //check if big win
                            if (HalloweenController.Instance.BigWinIs())
                            {
                                // In the big-win case, the lines are cleared and the big-win text
                                // is zeroed before the controller starts its big-win sequence.
                                CloseAllLine();
                                BigWinTextSet(0);
                                HalloweenController.Instance.BigWinStart();
                            }
                            else
                            {
                                CloseAllLine();
                                CloseAllLineScore();
                                AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.Score, false, 0, 0.8f);
                                SwitchSpinBtnState(HalloweenSpinBtn.SCORE);
                                ButtonControlFunc(MachineButtonControl.GamePlayStatus.onStartGame_CanScore);

                                // Score becomes the only spin button, and the controller's line
                                // loop is started for the player to collect.
                                HalloweenController.Instance.StartLineLoop();
                            }
                        },1);
                    }, 1);
                }
                //只中糖果
                else if (HalloweenController.Instance.CandyIsExist())
                {
					// Candy-only branch. The start state is restored only when the candy animation
					// finishes, so the next autoplay spin waits for it.
					SwitchSpinBtnState(HalloweenSpinBtn.STOP);
					ButtonControlFunc(MachineButtonControl.GamePlayStatus.onShowGetScore);

                    TimerManager.instance.addEvent(HalloweenController.Instance.DelayTimeAfterClickScore, delegate (object a)
                    {
                        if (IsHide())
                        {
                            DebugLog.Instance.AddHalloween("只中糖果，但在DelayTimeAfterClickScore，UI已經關閉");
                            return;
                        }

                        SetAllDoubleLight(thisTimeLightOnList);
                        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.DoubleLightOn, false, 0, 0.8f);
                        m_HalloweenSlotManager.PlaySlotAnim(HalloweenController.Instance.CandyIndexList(), delegate (object b)
                        {
                            if (IsHide())
                            {
                                DebugLog.Instance.AddHalloween("只中糖果，但要停止動畫播放時，UI已經關閉");
                                return;
                            }

                            m_HalloweenSlotManager.StopAllSlotAnim();
                            // Returning to the start state and phase _None here is what lets
                            // autoplay continue after a candy-only result.
                            SetToStartState(null);
                            m_slotstate = HWAutoPlayState._None;
                        });
                    }, 1);
                }
                else
                {
					// No win: the score shows 0 and the machine returns to the start state at
					// once.
					SetScoreText(0);	//set locally.
					SetToStartState(null);
					m_slotstate = HWAutoPlayState._None;
                }
                                
                // Resets the delay after every scored result, so the 0.05 set by ClickStop lasts
                // for one spin only.
                HalloweenController.Instance.DelayTimeAfterClickScore = 0.2f;
            }
        }
	}

	#region Button Event
	/// <summary>
	/// Returns to the lobby only outside scene mode, since mainStageUI is only set then.
	/// </summary>
	private void ClickToLobby(GameObject go){
        if (!bSceneMode)
        {
            mainStageUI.SetLobbyUIVisible(true);
            hideUI();
        }
	}

    /// <summary>
    /// Trial or VIP 0 users get a dialog whose No button simply closes it. Other users' dialog
    /// routes both buttons to ClickKeepSeat.
    /// </summary>
    private void ClickToSeatChoice(GameObject go)
    {
        if (User.instance.trialAccount || User.instance.userData.VIP == 0)
        {
            string text = StringTable_AMFConfig.instance.GetString(50013);
            MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>();
            ui.ShowLobbyWindow(text, MessageBoxType.BOX_YES_NO, null, ClickKeepSeat, ClickNoToStayInGame);
        }
        else
        {
            string text = StringTable_AMFConfig.instance.GetString(50014);
            MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>();
            // 此模式繼續玩會保留席位，請問是否確定回選桌畫面？
            ui.ShowLobbyWindow(text, MessageBoxType.BOX_YES_NO, null, ClickKeepSeat, ClickKeepSeat);
        }
    }

    /// <summary>
    /// Closes the message box and keeps the player in the game.
    /// </summary>
    private void ClickNoToStayInGame(System.Object obj)
    {
        UIManager.instance.HideUI<MessageBoxUI>();
    }

    /// <summary>
    /// The seat is kept only when the clicked object is named Button_YES. A null or any other
    /// object leaves without keeping it.
    /// </summary>
    private void ClickKeepSeat(System.Object obj)
    {
        bool IsKeepSeat = (obj != null && ((GameObject)obj).name == "Button_YES") ? true : false;
        string id = User.instance.seatData.CurrentSeatData.getSeatId();
        // Only the HALLOWEEN game name triggers LeaveStage. For any other name the click does
        // nothing.
        if (User.instance.GameName == "HALLOWEEN")
        {
            HalloweenController.Instance.LeaveStage(IsKeepSeat, id);
        }
    }

	/// <summary>
	/// Starts a spin after a money check. It clears the previous result's lines, score and big-win
	/// text, shows Stop, then calls the controller's Spin 0.03 seconds later from a timer.
	/// </summary>
	private void ClickStart(GameObject go)
	{
		#region Old Function
		// Needs CurrentGainRateCoins of at least BetTotalQuota. For example, 79 coins against a
		// quota of 80 takes the no-money path.
		if (User.instance.userData.CurrentGainRateCoins < HalloweenController.Instance.BetTotalQuota)
		{
			m_slotstate = HWAutoPlayState._NoMoney;
            mainStageUI.IfNoMoney_Call_RegisterUI(null);
            // Autoplay is stopped only if it was started through ClickAutoPlay. The flag is then
            // cleared.
            if (IsClickAutoPlay)
			{
				HalloweenController.Instance.AutoPlay_Stop("No Money.");
				IsClickAutoPlay = false;
			}
			// Resets the autoplay count and the buttons straight away, without waiting for a reply
			// from the dialog.
			ClickNoMoneyOK(null);
			return;
		}

		// Buttons move to the in-game layout before the display is reset for the new spin.
		ButtonControlFunc(MachineButtonControl.GamePlayStatus.onStartGame);
		#region Vampire
		m_HalloweenModel.HalloweenAnimation.StopLineLoop();
		CloseAllLine();
		CloseAllLineScore();
		SwitchSpinBtnState(HalloweenSpinBtn.STOP);
		SetScoreText(0);
		BigWinTextSet(0);

		// The spin request goes out one frame-scale tick later. It is skipped if the screen is
		// hidden by then.
		TimerManager.instance.addEvent(0.03f, delegate(object a)
		                               {
		    if (IsHide())
            {
                return;
            }

			// Arms the spin money window, so the first broadcast after Spin is applied immediately
			// by MoneyUpdateByBroadcase.
			m_bSpinMoneyUpdate = true;
			HalloweenController.Instance.Spin(go);
		},1);

		// The phase is set right away, not in the timer, so UpdateAutoplay cannot start a second
		// spin during the 0.03 seconds.
		m_slotstate =  HWAutoPlayState._Rolling;
		#endregion
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.SlotSound,false,0,0.8f);
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressStart,false,0,0.8f);
		#endregion
	}

	/// <summary>
	/// Used when coins are short. It zeroes the autoplay count, restores the autoplay buttons and
	/// returns to the start state.
	/// </summary>
	private void ClickNoMoneyOK(object obj)
	{
        HalloweenController.Instance.AutoplayCount = 0;
        SetAutoplayBtnStop();
		SetToStartState(null);
	}

	/// <summary>
	/// A manual stop shortens the delay before the result is shown to 0.05 seconds. onfinish sets
	/// it back to 0.2 afterwards.
	/// </summary>
	private void ClickStop(GameObject go)
	{
		ButtonControlFunc(MachineButtonControl.GamePlayStatus.onShowGetScore);
		HalloweenController.Instance.DelayTimeAfterClickScore = 0.05f;
		m_HalloweenSlotManager.StopRollAll(HalloweenController.Instance.TargetID,onfinish);
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressStop,false,0,0.8f);
	}

	/// <summary>
	/// Collects the win. It sets the score-flashing phase, stops the line loop, toggles the score
	/// flash, then applies any held money update and lights changed since the last spin, or stops
	/// the money flash if nothing is held.
	/// </summary>
	private void ClickScore(GameObject go)
	{
		//Stop Flag
		m_slotstate = HWAutoPlayState._ScoreFlashing_Start;
		// Stops the controller's line loop before the score flash starts.
		HalloweenController.Instance.LineLooping = false;
		
		// Toggles: the first call starts counting up the score, and a call during the count-up
		// ends it at once.
		FlashTotalScore();
		//Money Update
		if (m_dataScoreMoneyUpdate != null)
		{
			// Raised only around UpdatePlayerAttribute, so IsScoreUpdate reads true just during
			// this update.
			m_bScoreMoneyUpdate = true;

			(StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(m_dataScoreMoneyUpdate);
			// Cleared after it is applied, so a second ClickScore does not apply the same update
			// twice.
			m_dataScoreMoneyUpdate=null;
			m_bScoreMoneyUpdate=false;
			// Applies every light whose state changed this spin, including ones that turned off.
			SetAllDoubleLight(HalloweenController.Instance.DoubleChangeist);
		}
		else
		{
			// With no held update, only the main stage's money flash is stopped.
			mainStageUI.StopFlashMoney();
		}

		// Skipped when leaving, so the two ClickScore calls from LeaveGetScore make no sound.
		if (IsLeaveGetScore == false)
		{
			AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressScore, false, 0, 0.8f);
		}
	}

	/// <summary>
	/// Raises the bet by one until GetMaxBetCount is reached, then wraps back to
	/// Normal.defbetcount. For example, with a max of 5 and a default of 1, the steps are 4, 5, 1.
	/// </summary>
	private void ClickBet(GameObject go)
	{
		ButtonControlFunc(MachineButtonControl.GamePlayStatus.onPrepareGame);
		// The wrap happens at or above the max, so a bet already past the max also resets to the
		// default.
		if (HalloweenController.Instance.BetCount >= Halloween_AMFConfig.instance.GetMaxBetCount())
        {
            if (Halloween_AMFConfig.instance.GetMaxBetCount() < Halloween_AMFConfig.instance.Normal.maxbetcount)
            {
                MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>();
                string str = StringTable_AMFConfig.instance.GetString(11418);
                //thisBetCount * eachMoney
                int resetnum = Halloween_AMFConfig.instance.GetMaxBetCount() * Halloween_AMFConfig.instance.Normal.eachbetmoney * 8;
                str = string.Format(str, resetnum);
                ui.ShowCustomWindow(str, MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019),
                    string.Empty, null, null, null, null, false);
            }
            // After a wrap, SetBetQuota gets the default count, whether or not the message was
            // shown.
            HalloweenController.Instance.SetBetQuota(Halloween_AMFConfig.instance.Normal.defbetcount);
        }
		else
		{
			// Below the max, SetBetQuota gets the bet count raised by one.
			HalloweenController.Instance.SetBetQuota(HalloweenController.Instance.BetCount + 1);
		}
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressBet,false,0,0.8f);
	}

	/// <summary>
	/// Jumps straight to GetMaxBetCount with no wrap or message.
	/// </summary>
	private void ClickBetMax(GameObject go)
	{
		ButtonControlFunc(MachineButtonControl.GamePlayStatus.onPrepareGame);
		HalloweenController.Instance.SetBetQuota(Halloween_AMFConfig.instance.GetMaxBetCount());
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressBetMax,false,0,0.8f);
	}

	private void ClickRecord(GameObject go)
	{
		// If MagicRecord does not accept the cached data, for example when none has arrived yet,
		// the records are requested again.
		if(UIManager.instance.GetUI<MagicRecord> ().UpdateDataAndShow (mRecordAllData, 2) == false)
        {
            GetAllRecordData();
        }
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressRecord,false,0,0.8f);
	}

	private void ClickIntroduction(GameObject go)
	{
		HalloweenController.Instance.Introduction(go);
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressIntroduction,false,0,0.8f);
	}

	/// <summary>
	/// Hands the click to the controller and remembers that autoplay came from a click, for
	/// ClickStart's no-money path.
	/// </summary>
	private void ClickAutoPlay(GameObject go)
	{
		HalloweenController.Instance.AutoPlayClick(go);
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressAutoPlay,false,0,0.8f);
		// Set after the controller call and never cleared on stop here, only in ClickStart's
		// no-money path.
		IsClickAutoPlay = true;
	}

	/// <summary>
	/// Same controller call as ClickAutoPlay but leaves IsClickAutoPlay unchanged.
	/// </summary>
	private void ClickAutoPlayStop(GameObject go)
	{
		HalloweenController.Instance.AutoPlayClick(go);
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.PressAutoPlay, false, 0, 0.8f);
	}
	#endregion
	
	#region Slot Control
	/// <summary>
	/// 全開
	/// </summary>
	public void OpenAllSlot()
	{
	}

	/// <summary>
	/// 收尾
	/// </summary>
	public void CloseSlotSequence(int[] iArray)
	{
		// The order array is passed as given, and the jackpot background sound starts together
		// with the closing sequence.
		m_HalloweenSlotManager.StartCloseSlot (iArray);
        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.JPSoundBackground, false, 0, 0.8f);
	}

	/// <summary>
	/// 停止所有動畫
	/// </summary>
	public void StopAllSlotAnim()
	{
		m_HalloweenSlotManager.StopAllSlotAnim ();
	}

	/// <summary>
	/// onFinish may be null. The call goes straight to the slot manager.
	/// </summary>
	public void PlaySlotAnim(List<int> list, VoidDelegate onFinish = null)
	{
		m_HalloweenSlotManager.PlaySlotAnim(list,onFinish);
	}

	/// <summary>
	/// Passes the visibility and animation flags straight to the slot manager.
	/// </summary>
	public void SetSlotState(int index,bool bObjEnable , bool bAnimEnable = false)
	{
		m_HalloweenSlotManager.SetSlotState (index, bObjEnable, bAnimEnable);
	}

	/// <summary>
	/// 設定JP TV
	/// </summary>
	/// <param name="data">Data.</param>
	public void PlayJPTV(Slot3X3HalloweenJPData data)
	{
		// The jackpot screen is activated and its image sized to its sprite before the animator
		// state is chosen.
		m_HalloweenModel.JPTVAnimator.transform.gameObject.SetActive (true);
		m_HalloweenModel.JPTVImage.SetNativeSize();

		// Animation and tint come from the jackpot type, followed by jackpot sound stage 3.
		JPTVPlayByType(data.bingotype);
		JPTVSoundPlayByType(data.bingotype, 3);

		m_slotstate = HWAutoPlayState._JPTVPlay;
	}

	/// <summary>
	/// Maps the four jackpot types to an animator state name and a tint with alpha 0.5, then
	/// applies the tint to both effect meshes and to the L and R particle start colours.
	/// </summary>
	private void JPTVPlayByType(string type)
	{
		string sVampire = string.Empty;
		Color windowsColor = Color.white;
        switch (type)
        {
            case "RED_VAMPIRE_JP_001":
                sVampire = "JPVampire";
                windowsColor = new Color(1, 17F / 255, 17F / 255, 0.5f);
                break;

		case "BLUE_WITCH_JP_001":
			sVampire = "JPWitch";
			windowsColor = new Color(0 ,234F/255 ,1,0.5f);
			break;
		case "ORANGE_SCARECROW_JP_001":
			windowsColor = new Color (180F / 255, 84F / 255, 32F / 255, 0.5f);
			sVampire = "JPScarecrow";
			break;
		case "GREEN_ZOMBIE_JP_001":
			windowsColor = new Color (10F / 255, 113F / 255, 32F / 255, 0.5f);
			sVampire = "JPZombie";
			break;
		}
		// Any type not listed keeps the empty state name and white tint.
		m_HalloweenModel.JPTVAnimator.Play (sVampire);
		// Uses the mesh's _TintColor on the first material of the effect and of its OnePlane
		// child.
		m_HalloweenModel.JPEff.transform.GetComponent<MeshRenderer> ().materials [0].SetColor ("_TintColor", windowsColor);
		m_HalloweenModel.JPEff.transform.Find ("OnePlane").GetComponent<MeshRenderer> ().materials [0].SetColor ("_TintColor", windowsColor);
		// ParticleSystem.main is a struct accessor. Setting startColor on the copy still writes
		// through to the particle system.
		var LParticleSystemMaim = m_HalloweenModel.JPEff.transform.Find ("L").GetComponent<ParticleSystem>().main;
		var RParticleSystemMaim = m_HalloweenModel.JPEff.transform.Find ("R").GetComponent<ParticleSystem>().main;
		LParticleSystemMaim.startColor = windowsColor;
		RParticleSystemMaim.startColor = windowsColor;
	}


    /// <summary>
    /// Picks the sound for a jackpot type: stage 1 gives the slot sound, stage 2 the slot-close
    /// sound, and any other value the TV sound.
    /// </summary>
    private void JPTVSoundPlayByType(string type, int stage)
    {
        EffectSound sSound = EffectSound.None;
        switch (type)
        {
            case "RED_VAMPIRE_JP_001":
                // For example, RED_VAMPIRE_JP_001 at stage 2 gives JPVpSlotDis.
                sSound = stage == 1 ? m_HalloweenSoundModle.JPVpSlot : stage == 2 ? m_HalloweenSoundModle.JPVpSlotDis : m_HalloweenSoundModle.JPVpTV;
                break;

            case "BLUE_WITCH_JP_001":
                sSound = stage == 1 ? m_HalloweenSoundModle.JPWiSlot : stage == 2 ? m_HalloweenSoundModle.JPWiSlotDis : m_HalloweenSoundModle.JPWiTV;
                break;
            case "ORANGE_SCARECROW_JP_001":
                sSound = stage == 1 ? m_HalloweenSoundModle.JPScSlot : stage == 2 ? m_HalloweenSoundModle.JPScSlotDis : m_HalloweenSoundModle.JPScTV;
                break;
            case "GREEN_ZOMBIE_JP_001":
                sSound = stage == 1 ? m_HalloweenSoundModle.JPZbSlot : stage == 2 ? m_HalloweenSoundModle.JPZbSlotDis : m_HalloweenSoundModle.JPZbTV;
                break;
        }
        // An unknown type leaves EffectSound.None, which is still passed to EffectSound_Play.
        AudioManager.instance.EffectSound_Play(sSound, false, 0, 0.8f);
	}	

	/// <summary>
	/// Disables the animator component only; the jackpot screen object stays active until
	/// EnableJPTV(false).
	/// </summary>
	public void StopJPTV()
    {
		m_HalloweenModel.JPTVAnimator.enabled = false;
	}

	/// <summary>
	/// Turns the whole jackpot screen object on or off.
	/// </summary>
	public void EnableJPTV(bool enable)
	{
		m_HalloweenModel.JPTVAnimator.transform.gameObject.SetActive (enable);
	}
	#endregion
	/// <summary>
	/// 全盤的畫面
	/// </summary>
	private void PlayOverallFlashFrame(string type)
	{
		for (int i = 1; i < 10; i++)
        {
			// Each colour family's two named types and its MIX type activate the frame and play
			// that colour's state. Any other type leaves the frame as it is, but FrameSparkle
			// still plays.
			switch (type)
			{
				case "RED_BAT_ALL_001":
                case "RED_BOTTLE_ALL_001":
				case "RED_MIX_ALL_001":
					m_HalloweenModel.AnimSlotFrame.gameObject.SetActive(true);
					m_HalloweenModel.AnimSlotFrame.Play("FrameVampire");
					break;

                case "BLUE_CAT_ALL_001":
                case "BLUE_SKULL_ALL_001":
				case "BLUE_MIX_ALL_001":
					m_HalloweenModel.AnimSlotFrame.gameObject.SetActive(true);
					m_HalloweenModel.AnimSlotFrame.Play("FrameWitch");
					break;

				case "ORANGE_GHOST_ALL_001":
                case "ORANGE_PUMPKIN_ALL_001":
				case "ORANGE_MIX_ALL_001":
					m_HalloweenModel.AnimSlotFrame.gameObject.SetActive(true);
					m_HalloweenModel.AnimSlotFrame.Play("FrameScarecrow");
					break;

				case "GREEN_POTIONS_ALL_001":
                case "GREEN_FROG_ALL_001":
				case "GREEN_MIX_ALL_001":
					m_HalloweenModel.AnimSlotFrame.gameObject.SetActive(true);
					m_HalloweenModel.AnimSlotFrame.Play("FrameZombie");
					break;
			}
		}
		AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.FrameSparkle,false,0,0.8f);
	}

	/// <summary>
	/// Hides the overall frame effect that PlayOverallFlashFrame switched on.
	/// </summary>
	public void OverallAnimStop()
	{
		m_HalloweenModel.AnimSlotFrame.gameObject.SetActive(false);
	}

	#region Score Update
	/// <summary>
	///	顯示押注金額
	/// </summary>
	public void SetBetQuotaText(int iBetQuota)
	{
        // The total text shows the per-line bet times 8, one for each of the eight per-line texts
        // below. A bet of 3 shows 24 on the total and 3 on each line.
        string BetValue = (iBetQuota * 8).ToString();
        m_HalloweenModel.BetQuota.text = BetValue;
		m_HalloweenModel.BetQuota1.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota2.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota3.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota4.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota5.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota6.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota7.text = iBetQuota.ToString();
		m_HalloweenModel.BetQuota8.text = iBetQuota.ToString();
		// A non-zero bet uses FontNum[0] and lights all pumpkins. A zero bet uses FontNum[1] and
		// turns them off.
		if (iBetQuota != 0 && m_HalloweenModel.FontNum[1] != null)
		{
			m_HalloweenModel.BetQuota1.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota2.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota3.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota4.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota5.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota6.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota7.font = m_HalloweenModel.FontNum[0];
			m_HalloweenModel.BetQuota8.font = m_HalloweenModel.FontNum[0];
			EnableAllLightPumpkin(true);
		}
		else if (m_HalloweenModel.FontNum[0] != null)
		{
			m_HalloweenModel.BetQuota1.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota2.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota3.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota4.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota5.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota6.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota7.font = m_HalloweenModel.FontNum[1];
			m_HalloweenModel.BetQuota8.font = m_HalloweenModel.FontNum[1];
			EnableAllLightPumpkin(false);
		}
	}

	/// <summary>
	/// Sets the score text directly, with no flashing.
	/// </summary>
	public void SetScoreText(int iScore)
    {
        m_HalloweenModel.Score.text = iScore.ToString();
	}

	/// <summary>
	/// Toggles the score count-up. A running flash is stopped and the machine reset to start.
	/// Otherwise the count-up starts from SpinResult's score, and its completion callback resets to
	/// start. With no FlashScore component nothing happens.
	/// </summary>
	public void FlashTotalScore()
	{
		FlashScore tScore = m_HalloweenModel.Score.GetComponent<FlashScore> ();
		if (tScore != null)
        {
		    // The second press during a count-up: the display is zeroed and control returns at
		    // once.
		    if (tScore.IsFlashing)
            {
                tScore.StopFlash();
                SetScoreText(0);
			    SetToStartState(null);
                if (IsLeaveGetScore == false)
                {
				    AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.FlashScoreStop, false, 0, 0.8f);
                }
				m_slotstate = HWAutoPlayState._None;
            }
            else
            {
                // Without a spin result there is nothing to count, so only the flash sound is
                // stopped.
                if (HalloweenController.Instance.SpinResult == null)
                {
                    AudioManager.instance.EffectSound_Stop(m_HalloweenSoundModle.FlashScore);
                    return;
                }

                float fScore = (float)HalloweenController.Instance.SpinResult.getScore();
                // Counts the score with format F0, so a score of 150 shows whole numbers only. The
                // callback restores the start state and phase _None, unless the screen is hidden.
                tScore.StartFlashByUpdate(fScore, 0, "F0", delegate (object a)
                {
                    if (IsHide())
                    {
                        AudioManager.instance.EffectSound_Stop(m_HalloweenSoundModle.FlashScore);
                        return;
                    }

                    if (IsLeaveGetScore == false)
                    {
                        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.FlashScoreStop, false, 0, 0.8f);
                    }
			        SetToStartState(null);
					m_slotstate = HWAutoPlayState._None;
                });

                // The looping flash sound starts after the flash begins and is left out when
                // leaving.
                if (IsLeaveGetScore == false)
                {
                    AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.FlashScore, false, 0, 0.8f);
                }
		    }
		}
	}

    public Text Score
    {
        get
        { return m_HalloweenModel.Score; }
    }
	#endregion

	/// <summary>
	/// The common return-to-idle path: prepare-game buttons, Start visible, and the latest single
	/// record merged into the full record list.
	/// </summary>
	private void SetToStartState(object obj)
    {
		ButtonControlFunc(MachineButtonControl.GamePlayStatus.onPrepareGame);
		SwitchSpinBtnState(HalloweenSpinBtn.START);
        // Both record fields are passed by ref, so MagicRecord may replace either one.
        MagicRecord.Record_OneDataUpdate<SSlot3X3HalloweenHistoryRecordResponse, Slot3X3HalloweenTodayData>(ref mOneRecordData, ref mRecordAllData);
    }

	#region Over All Flash

	public void SetMachineID(int iMachineID)
	{
		m_HalloweenModel.MachineID.text = iMachineID.ToString();
	}

	/// <summary>
	/// Expects four entries in the order vampire, witch, scarecrow, zombie. A null list is ignored,
	/// null entries are skipped, and a list shorter than four throws.
	/// </summary>
	public void SetAllJP(List<string> lJP)
	{
		if (lJP != null)
		{
			if (lJP[0] != null) SetJPVampire(lJP[0]);
			if (lJP[1] != null) SetJPWitch(lJP[1]);
			if (lJP[2] != null) SetJPScarecrow(lJP[2]);
			if (lJP[3] != null) SetJPZombie(lJP[3]);
		}
	}

	public void SetJPVampire(string sJPVampire)
	{
		m_HalloweenModel.JPVampire.text = sJPVampire;
	}

	public void SetJPWitch(string sJPWitch)
	{
		m_HalloweenModel.JPWitch.text = sJPWitch;
	}

	public void SetJPScarecrow(string sJPScarecrow)
	{
		m_HalloweenModel.JPScarecrow.text = sJPScarecrow;
	}

	public void SetJPZombie(string sJPZombie)
	{
		m_HalloweenModel.JPZombie.text = sJPZombie;
	}

	/// <summary>
	/// Pumpkins are numbered 1 to 8, the same range SetLightPumpkinState handles.
	/// </summary>
	public void EnableAllLightPumpkin(bool bEnable)
	{
		for (int i = 1; i < 9; i++)
		{
			SetLightPumpkinState(i, bEnable);
		}
	}

	public void SetLightPumpkinState(int iLight, bool bEnable)
	{
		// Converting the negated flag maps enabled to sprite index 0 and disabled to index 1.
		int iEnable = Convert.ToInt32(!bEnable);

		switch (iLight)
		{
			case 1:
				m_HalloweenModel.LP1.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 2:
				m_HalloweenModel.LP2.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 3:
				m_HalloweenModel.LP3.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 4:
				m_HalloweenModel.LP4.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 5:
				m_HalloweenModel.LP5.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 6:
				m_HalloweenModel.LP6.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 7:
				m_HalloweenModel.LP7.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
			case 8:
				m_HalloweenModel.LP8.sprite = m_HalloweenModel.SpritePumpkinLight[iEnable];
				break;
		}
	}

	/// <summary>
	/// Shows one line per bingo entry. A line string that fails to parse becomes 0, which
	/// SetLineState ignores. The phase then becomes _ShowAllLines.
	/// </summary>
	public void SetAllLine(List<Slot3X3HalloweenBingoLineData> list)
	{
		foreach (Slot3X3HalloweenBingoLineData var in list)
		{
			int iLine = 0;
			Int32.TryParse(var.line, out iLine);
			SetLineState(iLine, true);
		}
		// Set even for an empty list. UpdateAutoplay does not start a spin in this phase.
		m_slotstate = HWAutoPlayState._ShowAllLines;
	}

	public void CloseAllLine()
	{
		for (int i = 1; i < 9; i++)
		{
			SetLineState(i, false);
		}
	}

	/// <summary>
	/// Toggles the shared parent of the line objects, found through Line1.
	/// </summary>
	public void EnableLineObject(bool bEnable)
	{
		m_HalloweenModel.Line1.transform.parent.gameObject.SetActive(bEnable);
	}

	/// <summary>
	/// Line numbers 1 to 8 toggle their line object; any other number does nothing.
	/// </summary>
	public void SetLineState(int iLine, bool bEnable)
	{
		switch (iLine)
		{
			case 1:
				m_HalloweenModel.Line1.SetActive(bEnable);
				break;
			case 2:
				m_HalloweenModel.Line2.SetActive(bEnable);
				break;
			case 3:
				m_HalloweenModel.Line3.SetActive(bEnable);
				break;
			case 4:
				m_HalloweenModel.Line4.SetActive(bEnable);
				break;
			case 5:
				m_HalloweenModel.Line5.SetActive(bEnable);
				break;
			case 6:
				m_HalloweenModel.Line6.SetActive(bEnable);
				break;
			case 7:
				m_HalloweenModel.Line7.SetActive(bEnable);
				break;
			case 8:
				m_HalloweenModel.Line8.SetActive(bEnable);
				break;
			default:
				break;
		}
	}

	public void SetAllLineScore(List<Slot3X3HalloweenBingoLineData> list)
	{
	}

	/// <summary>
	/// Hides all eight line-score texts and sets each to "0".
	/// </summary>
	public void CloseAllLineScore()
	{
		for (int i = 1; i < 9; i++)
		{
			SetLineSocre(i, 0, false);
		}
	}

	/// <summary>
	/// With bHasDouble the text shows half the score times 2. For example, 30 gives "15 X 2", and
	/// because of integer division 31 also gives "15 X 2".
	/// </summary>
	public void SetLineSocre(int iLine, int iScore, bool bEnable, bool bHasDouble = false)
	{
        string strLineScore = string.Empty;
        if (bHasDouble)
        {
            strLineScore = (iScore / 2).ToString() + " X 2";
        }
        else
        {
            strLineScore = iScore.ToString();
        }

		switch (iLine)
		{
		    case 1:
			    m_HalloweenModel.LineScore1.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore1.text = strLineScore;
			    break;
		    case 2:
			    m_HalloweenModel.LineScore2.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore2.text = strLineScore;
			    break;
		    case 3:
			    m_HalloweenModel.LineScore3.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore3.text = strLineScore;
			    break;
		    case 4:
			    m_HalloweenModel.LineScore4.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore4.text = strLineScore;
			    break;
		    case 5:
			    m_HalloweenModel.LineScore5.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore5.text = strLineScore;
			    break;
		    case 6:
			    m_HalloweenModel.LineScore6.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore6.text = strLineScore;
			    break;
		    case 7:
			    m_HalloweenModel.LineScore7.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore7.text = strLineScore;
			    break;
		    case 8:
			    m_HalloweenModel.LineScore8.gameObject.SetActive(bEnable);
			    m_HalloweenModel.LineScore8.text = strLineScore;
			    break;
		}
	}

	/// <summary>
	/// Sets each light through TwinkleFirst, while SetAllDoubleLight below uses Twinkle for the
	/// same type-to-light mapping.
	/// </summary>
	public void SetAllDoubleLightFirst(List<Slot3X3HalloweenLightStat> lightstats)
	{
		foreach (Slot3X3HalloweenLightStat var in lightstats)
		{
			SetDoubleLightFirstState(var.lightType, var.stat);
		}
	}

	/// <summary>
	/// Used in onfinish with this spin's newly lit lights, and in ClickScore with all changed
	/// lights.
	/// </summary>
	public void SetAllDoubleLight(List<Slot3X3HalloweenLightStat> lightstats)
	{
		foreach (Slot3X3HalloweenLightStat var in lightstats)
		{
			SetDoubleLightState(var.lightType, var.stat);
		}
	}

	/// <summary>
	/// Returns, for each light type in the old list, its new state if it differs. Types found only
	/// in the new list are ignored. For example, old {1:off, 2:on} and new {1:on, 2:on} give
	/// {1:on}.
	/// </summary>
	List<Slot3X3HalloweenLightStat> GetChangeDoubleLight(List<Slot3X3HalloweenLightStat> originalList, List<Slot3X3HalloweenLightStat> newList)
	{
		List<Slot3X3HalloweenLightStat> liStat = new List<Slot3X3HalloweenLightStat>();

		for (int i=0;i < originalList.Count; i++)
		{
			Slot3X3HalloweenLightStat originalNode = originalList[i];
			for (int k=0; k < newList.Count; k++)
			{
				Slot3X3HalloweenLightStat newNode = newList[k];
				if (originalNode.lightType == newNode.lightType)
				{
					if (originalNode.stat != newNode.stat)
					{
						Slot3X3HalloweenLightStat tStat = new Slot3X3HalloweenLightStat(originalNode.lightType,newNode.stat);
						liStat.Add(tStat);
					}
					// Only the first matching type in newList is compared.
					break;
				}
			}
		}
		return liStat;
	}

	/// <summary>
	/// Returns lights whose state changed and whose new state equals LightOn. For example, old
	/// {1:off, 2:on} and new {1:on, 2:off} give {1:on} when LightOn is true. Unlike
	/// GetChangeDoubleLight, duplicate types in the old list add duplicates.
	/// </summary>
	List<Slot3X3HalloweenLightStat> GetThisTimeDoubleLightOn(List<Slot3X3HalloweenLightStat> originalList, List<Slot3X3HalloweenLightStat> newList, bool LightOn)
	{
		List<Slot3X3HalloweenLightStat> liStat = new List<Slot3X3HalloweenLightStat>();

		foreach (Slot3X3HalloweenLightStat newNode in newList)
		{
			foreach (Slot3X3HalloweenLightStat originalNode in originalList)
			{
				//把這次變化且恰為Twinkle ON的燈找出來，給爆金幣filp用
				if (originalNode.lightType == newNode.lightType && originalNode.stat != newNode.stat && newNode.stat == LightOn)
				{
					//添加的是新狀態，字串中的ON
					Slot3X3HalloweenLightStat tStat = new Slot3X3HalloweenLightStat(newNode.lightType, newNode.stat);
					liStat.Add(tStat);
				}
			}
		}
		return liStat;
	}


	/// <summary>
	/// Light types 1 to 12 map to fixed light objects. Other values do nothing.
	/// </summary>
	public void SetDoubleLightFirstState(int iLight, bool bEnbale)
	{
		switch (iLight)
		{
			case 1:
				m_HalloweenModel.LightFrog.TwinkleFirst(bEnbale);
				break;
			case 2:
				m_HalloweenModel.LightPot.TwinkleFirst(bEnbale);
				break;
			case 3:
				m_HalloweenModel.LightZombie.TwinkleFirst(bEnbale);
				break;
			case 4:
				m_HalloweenModel.LightPumpkin.TwinkleFirst(bEnbale);
				break;
			case 5:
				m_HalloweenModel.LightGhost.TwinkleFirst(bEnbale);
				break;
			case 6:
				m_HalloweenModel.LightScarecrow.TwinkleFirst(bEnbale);
				break;
			case 7:
				m_HalloweenModel.LightBone.TwinkleFirst(bEnbale);
				break;
			case 8:
				m_HalloweenModel.LightCatBlue.TwinkleFirst(bEnbale);
				break;
			case 9:
				m_HalloweenModel.LightWitch.TwinkleFirst(bEnbale);
				break;
			case 10:
				m_HalloweenModel.LightRedPotion.TwinkleFirst(bEnbale);
				break;
			case 11:
				m_HalloweenModel.LightBatRed.TwinkleFirst(bEnbale);
				break;
			case 12:
				m_HalloweenModel.LightVamPire.TwinkleFirst(bEnbale);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Same 1 to 12 mapping as SetDoubleLightFirstState, calling Twinkle with the state.
	/// </summary>
	public void SetDoubleLightState(int iLight, bool bEnbale)
	{
		switch (iLight)
		{
			case 1:
				m_HalloweenModel.LightFrog.Twinkle(bEnbale);
				break;
			case 2:
				m_HalloweenModel.LightPot.Twinkle(bEnbale);
				break;
			case 3:
				m_HalloweenModel.LightZombie.Twinkle(bEnbale);
				break;
			case 4:
				m_HalloweenModel.LightPumpkin.Twinkle(bEnbale);
				break;
			case 5:
				m_HalloweenModel.LightGhost.Twinkle(bEnbale);
				break;
			case 6:
				m_HalloweenModel.LightScarecrow.Twinkle(bEnbale);
				break;
			case 7:
				m_HalloweenModel.LightBone.Twinkle(bEnbale);
				break;
			case 8:
				m_HalloweenModel.LightCatBlue.Twinkle(bEnbale);
				break;
			case 9:
				m_HalloweenModel.LightWitch.Twinkle(bEnbale);
				break;
			case 10:
				m_HalloweenModel.LightRedPotion.Twinkle(bEnbale);
				break;
			case 11:
				m_HalloweenModel.LightBatRed.Twinkle(bEnbale);
				break;
			case 12:
				m_HalloweenModel.LightVamPire.Twinkle(bEnbale);
				break;
			default:
				break;
		}
	}

    /// <summary>
    /// Writes the unopened-overall count to the same text that onfinish updates from the spin
    /// result.
    /// </summary>
    public void SetUnopenAll(int count)
    {
        this.GetUIComponent<Text>("JP/FrameVampire/UnopenAll/Text").text = count.ToString();
    }

	/// <summary>
	/// Same 1 to 12 mapping, calling the parameterless Twinkle.
	/// </summary>
	public void DoubleLightTwinkle(int iLight)
	{
		switch (iLight)
		{
			case 1:
				m_HalloweenModel.LightFrog.Twinkle();
				break;
			case 2:
				m_HalloweenModel.LightPot.Twinkle();
				break;
			case 3:
				m_HalloweenModel.LightZombie.Twinkle();
				break;
			case 4:
				m_HalloweenModel.LightPumpkin.Twinkle();
				break;
			case 5:
				m_HalloweenModel.LightGhost.Twinkle();
				break;
			case 6:
				m_HalloweenModel.LightScarecrow.Twinkle();
				break;
			case 7:
				m_HalloweenModel.LightBone.Twinkle();
				break;
			case 8:
				m_HalloweenModel.LightCatBlue.Twinkle();
				break;
			case 9:
				m_HalloweenModel.LightWitch.Twinkle();
				break;
			case 10:
				m_HalloweenModel.LightRedPotion.Twinkle();
				break;
			case 11:
				m_HalloweenModel.LightBatRed.Twinkle();
				break;
			case 12:
				m_HalloweenModel.LightVamPire.Twinkle();
				break;
			default:
				break;
		}
	}

	#endregion

	/// <summary>
	/// Start, Stop and Score share one flag. The two autoplay buttons follow bAutoPlay unless
	/// autoplay is running, in which case both stay interactable so it can still be stopped.
	/// </summary>
	public void EnableButton(bool bIntroduction, bool bRecord, bool bAutoPlay, bool bBet, bool bBetMax, bool bSpin)
	{
		m_HalloweenModel.BtnIntroduction.GetComponent<Button>().interactable = bIntroduction;
		m_HalloweenModel.BtnRecord.GetComponent<Button>().interactable = bRecord;
		m_HalloweenModel.BtnBet.GetComponent<Button>().interactable = bBet;
		m_HalloweenModel.BtnBetMax.GetComponent<Button>().interactable = bBetMax;
		m_HalloweenModel.BtnStart.GetComponent<Button>().interactable = bSpin;
		m_HalloweenModel.BtnStop.GetComponent<Button>().interactable = bSpin;
		m_HalloweenModel.BtnScore.GetComponent<Button>().interactable = bSpin;

		// Read from the controller on every call, so the autoplay override follows the current
		// autoplay state.
		if (HalloweenController.Instance.IsAutoplay)
		{
			m_HalloweenModel.BtnAutoPlay.GetComponent<Button>().interactable = true;
			m_HalloweenModel.BtnAutoPlayStop.GetComponent<Button>().interactable = true;
		}
		else
		{
			m_HalloweenModel.BtnAutoPlay.GetComponent<Button>().interactable = bAutoPlay;
			m_HalloweenModel.BtnAutoPlayStop.GetComponent<Button>().interactable = bAutoPlay;
		}
	}

	/// <summary>
	/// Puts the button control in the layout for the given phase. An unknown phase changes nothing
	/// but still gets the autoplay override.
	/// </summary>
	public void ButtonControlFunc(MachineButtonControl.GamePlayStatus gameMode)
	{
		switch (gameMode)
		{
			case MachineButtonControl.GamePlayStatus.onFirstGame:
				_m_ButtonSControl.OnFirstEnterGame();
				break;
			case MachineButtonControl.GamePlayStatus.onPrepareGame:
				_m_ButtonSControl.OnGamePrepareFinish();
			break;
			case MachineButtonControl.GamePlayStatus.onStartGame:
				_m_ButtonSControl.OnGameStart();
            	break;
			case MachineButtonControl.GamePlayStatus.onStartGame_CanStop:
				_m_ButtonSControl.OnGameStart_AllStop();
            	break;
			case MachineButtonControl.GamePlayStatus.onStartGame_CanScore:
				_m_ButtonSControl.OnGameStart_Score();
            	break;
			case MachineButtonControl.GamePlayStatus.onBonusGame:
				_m_ButtonSControl.OnBonusGameMode();
            	break;
			case MachineButtonControl.GamePlayStatus.onShowGetScore:
				_m_ButtonSControl.OnShowGetScore();
            	break;
			default:
				break;
		}
		// Runs after any mode switch, so autoplay mode is laid over whichever layout was just
		// applied.
		if (HalloweenController.Instance.IsAutoplay)
		{
			_m_ButtonSControl.OnAutoPlayMode();
		}
	}

	/// <summary>
	/// Shows exactly one of Start, Stop and Score.
	/// </summary>
	public void SwitchSpinBtnState(HalloweenSpinBtn state)
	{
		switch (state)
		{
            case HalloweenSpinBtn.START:
				{
					m_HalloweenModel.BtnStart.SetActive(true);
					m_HalloweenModel.BtnStop.SetActive(false);
					m_HalloweenModel.BtnScore.SetActive(false);
				}
				break;
		case HalloweenSpinBtn.STOP:
		        {
			        m_HalloweenModel.BtnStart.SetActive(false);
			        m_HalloweenModel.BtnStop.SetActive(true);
			        m_HalloweenModel.BtnScore.SetActive(false);
		        }
		        break;
		case HalloweenSpinBtn.SCORE:
		        {
			        m_HalloweenModel.BtnStart.SetActive(false);
			        m_HalloweenModel.BtnStop.SetActive(false);
			        m_HalloweenModel.BtnScore.SetActive(true);
		        }
		        break;
		}
	}

	/// <summary>
	/// Shows exactly one of AutoPlay and AutoPlayStop: true shows AutoPlay.
	/// </summary>
	public void EnableAutoBtnState(bool bEnable)
	{
		m_HalloweenModel.BtnAutoPlay.SetActive(bEnable);
		m_HalloweenModel.BtnAutoPlayStop.SetActive(!bEnable);
	}

	/// <summary>
	/// Maps the controller's big-win type for the current score to a WinType, defaulting to BigWin.
	/// It then opens the win window, which calls AnimBigWinEnd when it closes, and sets the phase
	/// to _BigWinPlay.
	/// </summary>
	public void BigWinStart()
	{	
		if (IsHide())
		{
			return;
		}
		WinType type = WinType.BigWin;
		// Needs a non-null SpinResult, since its score picks the big-win tier.
		switch (HalloweenController.Instance.BigWinGetType(HalloweenController.Instance.SpinResult.getScore()))
		{
			case BigWinType.BIG_WIN:
				type = WinType.BigWin;
				break;
			case BigWinType.SUPER_WIN:
				type = WinType.SuperWin;
				break;
			case BigWinType.MEGA_WIN:
				type = WinType.MegaWin;
				break;
			case BigWinType.EPIC_WIN:
				type = WinType.EpicWin;
				break;
		}
        // The AnimBigWinEnd callback is passed for the window to call after it closes.
        JPWinUI.ShowWin(type, HalloweenController.Instance.SpinResult.getScore(), m_HalloweenModel.HalloweenAnimation.AnimBigWinEnd);//窗口消失完成后调用

        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.BigWinStart, false, 0, 0.8f);

		float time = 5;	//5 sec
		TimerManager.instance.addEvent(time, delegate (object a)
		{
			if (IsHide())
			{
				return;
			}
		},1);

		// While in this phase, UpdateAutoplay neither spins nor scores. SetAutoplayBtnStop returns
		// to Score from here.
		m_slotstate = HWAutoPlayState._BigWinPlay;
	}

	public void BigWinEndPlay()
	{
		if (IsHide())
		{
			return;
		}
	}

	public void BigWinPlay(BigWinType type)
	{
		if (IsHide())
		{
			return;
		}
		switch (type)
		{
		case BigWinType.BIG_WIN:
			WinType one = WinType.BigWin;
			break;
		case BigWinType.SUPER_WIN:
			WinType two = WinType.SuperWin;
			break;
		case BigWinType.MEGA_WIN:
			WinType three = WinType.MegaWin;
			break;
		case BigWinType.EPIC_WIN:
			WinType four = WinType.EpicWin;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Plays the switch animation and returns its clip length in seconds, so the caller can wait
	/// that long. It returns 0 when hidden.
	/// </summary>
	public float BigWinSwitch()
	{
		if (IsHide())
		{
			return 0;
		}
		m_HalloweenModel.AnimBigWinPlay.Play("BigWinSwitch");
        AudioManager.instance.EffectSound_Play(m_HalloweenSoundModle.BigWinSwitch,false,0,0.8f);
		// Returns 0 if no clip named BigWinSwitch exists on the animator.
		return GetAnimationLength(m_HalloweenModel.AnimBigWinPlay, "BigWinSwitch");
	}

	public void BigWinClose()
	{
		m_HalloweenModel.AnimBigWinPlay.gameObject.SetActive(false);
	}

	private void BigWinTextSet(int iScore)
	{
		m_HalloweenModel.TextBigWin.text = iScore.ToString();
	}

	/// <summary>
	/// Reports whether the jackpot screen object is active, not whether its animator is playing.
	/// </summary>
	public bool JPTVisEnable { get { return m_HalloweenModel.JPTVAnimator.gameObject.activeSelf; } }
	/// <summary>
	/// Ignored while hidden; otherwise starts the jackpot-end animation.
	/// </summary>
	public void JPTVEndPlay()
	{
		if (IsHide())
		{
			return;
		}
		m_HalloweenModel.HalloweenAnimation.StartJPTVEnd();
	}

	public Image JPTV
	{
		get{
			return m_HalloweenModel.JPTVImage;
		}
	}

    /// <summary>
    /// Starts the line loop animation and sets the phase that UpdateAutoplay waits on before
    /// scoring.
    /// </summary>
    public void StartLineLoop()
    {
		if (IsHide())
		{
			return;
		}
        m_HalloweenModel.HalloweenAnimation.StartLineLoop();

		//state
		m_slotstate = HWAutoPlayState._LineLoop_Start;
    }

	/// <summary>
	/// Hides any leftover big-win display, then returns the slot manager's result for the initial
	/// layout.
	/// </summary>
	public bool InitSlot(List<int> SlotList)
	{
		m_HalloweenModel.AnimBigWinPlay.gameObject.SetActive(false);//reset BigWin
		return m_HalloweenSlotManager.InitSlot (SlotList);
	}

	/// <summary>
	/// Looks up a clip by name in the animator's controller. It returns 0 for a null animator or a
	/// missing name.
	/// </summary>
	private float GetAnimationLength(Animator anim, string sClipName)
	{
		if (anim != null)
		{
			RuntimeAnimatorController cont = anim.runtimeAnimatorController;
			AnimationClip[] clips = cont.animationClips;
			foreach (AnimationClip c in clips)
			{
				if (c.name == sClipName)
				{
					return c.length;
				}
			}
		}
		return 0;
	}
	#region Auto Play
	/// <summary>
	/// Processes the auto play click.
	/// </summary>
	/// <param name="go">Go.</param>
	public void AutoPlayClick(GameObject go)
	{
		//gamecontoroller auto click
		HalloweenController.Instance.AutoPlayClick(go);
	}

	/// <summary>
	/// Lets other code read and set the spin phase that UpdateAutoplay acts on.
	/// </summary>
	public HWAutoPlayState NowAutoState
	{
		get{ return m_slotstate; }
		set{ this.m_slotstate = value; }
	}

	/// <summary>
	/// int.MaxValue shows string-table entry 42104 instead of a count; any other value shows the
	/// number.
	/// </summary>
	public void SetAutoPlayText(int value)
	{
		if (value == int.MaxValue)
		{
			m_HalloweenModel.AutoPlay.text = StringTable_AMFConfig.instance.GetString (42104);
		}
		else
		{
			m_HalloweenModel.AutoPlay.text = value.ToString ();
		}
	}

	/// <summary>
	/// Shows the stop button, and collects any win waiting on the Score button so autoplay starts
	/// from idle.
	/// </summary>
	public void SetAutoplayBtnStart ()
	{
		EnableAutoBtnState(false);
		if (m_HalloweenModel.BtnScore.activeSelf)
		{
			ClickScore(null);
		}
	}

	/// <summary>
	/// Restores the AutoPlay button, hides the autoplay state marker, puts the spin buttons back to
	/// match the phase, forces phase _None, and asks the server to stop auto spin.
	/// </summary>
	public void SetAutoplayBtnStop ()
	{
		EnableAutoBtnState(true);
		EnableBtnAutoState (false);

		// Idle or rolling goes back to Start. Phases with a win still shown go to Score. Any other
		// phase leaves the spin buttons as they are.
		switch (m_slotstate)
		{
			case HWAutoPlayState._None:
			case HWAutoPlayState._Rolling:
				SetToStartState(null);
				break;
			case HWAutoPlayState._ShowAllLines:
			case HWAutoPlayState._BigWinPlay:
			case HWAutoPlayState._LineLoop_Start:
				SwitchSpinBtnState(HalloweenSpinBtn.SCORE);
				break;
		}
		// Forced to _None after the switch. With autoplay off, UpdateAutoplay's idle branch then
		// does not spin.
		m_slotstate = HWAutoPlayState._None;
		// Always sent, whatever the phase was.
		MessageHandler.instance.send (MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST);
	}

	/// <summary>
	/// Checked every frame. With autoplay on, it spins in _None and scores in _LineLoop_End. With
	/// autoplay off, it cleans up stale autoplay buttons. It acts only while no reel is rolling.
	/// </summary>
	private void UpdateAutoplay(float dt)
	{
			// _None with idle reels means the previous result is finished, so the next autoplay
			// spin starts.
			if (HalloweenController.Instance.IsAutoplay && m_slotstate == HWAutoPlayState._None && !m_HalloweenSlotManager.IsRolling)
			{
				ClickStart(null);
			}
			else if (HalloweenController.Instance.IsAutoplay && m_slotstate == HWAutoPlayState._LineLoop_End && !m_HalloweenSlotManager.IsRolling)
			{
				// With autoplay on, the win is collected once the line loop reports its end.
				ClickScore(null);
			}
			else if (HalloweenController.Instance.IsAutoplay == false && m_slotstate == HWAutoPlayState._None && !m_HalloweenSlotManager.IsRolling)
            {
                // Autoplay ended while the stop button is still showing. Any pending score is
                // collected first, then the autoplay buttons are reset.
                if (m_BtnAutoPlayStop.IsActive() && m_BtnStart.IsActive())
                {
                    if (m_HalloweenModel.BtnScore.activeSelf)
                    {
                        ClickScore(null);
                    }
                    SetAutoplayBtnStop();
                }
            }
			else if (HalloweenController.Instance.IsAutoplay == false && m_slotstate == HWAutoPlayState._LineLoop_Start && !m_HalloweenSlotManager.IsRolling)
			{
				// Autoplay turned off during the line loop. A visible Score button with the stop
				// button still showing is collected automatically.
				if (m_BtnAutoPlayStop.IsActive() && m_HalloweenModel.BtnScore.activeSelf)
				{
					ClickScore(null);
				}
			}
	}
    #endregion

    /// <summary>
    /// True only inside ClickScore's held-money update.
    /// </summary>
    public bool IsScoreUpdate { get{ return m_bScoreMoneyUpdate; }}

    /// <summary>
    /// A broadcast right after Spin is applied at once and closes the spin window. Any later
    /// broadcast is held until ClickScore, replacing any earlier held one.
    /// </summary>
    public void MoneyUpdateByBroadcase(List<UpdateAttribute> data){
		// This flag is set in ClickStart's delayed step and cleared here after one use.
		if (m_bSpinMoneyUpdate)
        {
			(StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(data);
			m_bSpinMoneyUpdate=false;
		}
		else
        {
			// Overwrites any update still held, so only the latest one is applied on ClickScore.
			m_dataScoreMoneyUpdate=data;
		}
	}

    /// <summary>
    /// Closes the introduction and autoplay dialogs so they do not cover the big-win display.
    /// </summary>
    private void CloseHalloweenWindowsUI()
    {
        UIManager.instance.HideUI<HalloweenIntroduction>();
        UIManager.instance.GetUI<AutoPlayUI>().esc();
    }

    /// <summary>
    /// Shows or hides the autoplay state marker. SetAutoplayBtnStop hides it.
    /// </summary>
    public void EnableBtnAutoState(bool enable)
    {
        m_HalloweenModel.BtnSpinAutoState.SetActive(enable);
    }
#region  目前沒有ref住
    /// <summary>
    /// Registers the screen on the last layer.
    /// </summary>
    public HalloweenUI() : base(Layer.Last) { }
	#endregion

    #region IGameController - Server wait close
    /// <summary> 此遊戲在連線端傳送wait close後被呼叫，只有一次，如要傳送wait close deligate需在beginMouthCount使用WAIT_GAME_CLOSE式樣，在end mouth被清掉 </summary>
    Action onServerWaitGameClose { get; set; }
    /// <summary>
    /// Wraps the callback so it clears itself after one call. ServerWaitGameCloseUpdate therefore
    /// runs it at most once per request.
    /// </summary>
    void IGameController.OnServerWaitClose(Action onGameIsIdle)
    {
        // The wrapper calls the caller's action and then removes itself.
        onServerWaitGameClose = () =>
        {
            onGameIsIdle();
            onServerWaitGameClose = null;
        };
    }

    /// <summary>
    /// Every frame while a wait-close is pending, it stops autoplay if the stop button is showing,
    /// then reports idle once the controller's phase is _None or _LineLoop_Start.
    /// </summary>
    public void ServerWaitGameCloseUpdate()
    {
        if (onServerWaitGameClose == null)
        {
            return;
        }
        // Stops autoplay first, so the game can reach an idle phase instead of spinning again.
        if (m_BtnAutoPlayStop.gameObject.activeSelf)
        {
            HalloweenController.Instance.AutoPlay_Stop("Server Wait Close And Stop Auto Play.");
        }
        // These two controller phases count as idle for the server. Any other phase keeps the
        // callback pending until a later frame.
        if ( HalloweenController.Instance.AutoPlayState == HWAutoPlayState._None ||
            HalloweenController.Instance.AutoPlayState == HWAutoPlayState._LineLoop_Start )
        {
            onServerWaitGameClose();
        }
    }
    #endregion

#region Record
    /// <summary>
    /// Only sends the request; no data is returned here.
    /// </summary>
    private void GetAllRecordData()
    {
        HalloweenController.Instance.Record(null);
    }
    /// <summary>
    /// Phases of one spin as used by this screen. _None is 0 and marks idle; the rest count up from
    /// 1 in the listed order.
    /// </summary>
    public enum HWAutoPlayState{
		_None=0,
		_Rolling,
		_Stoping,
		_AllSlotAnimPlay,
		_CloseSlotSquence,
		_JPTVPlay,
		_JPWinPlay,
		_ShowAllLines,
        _BigWinPlay,
        _LineLoop_Start,
        _LineLoop_End,
		_ScoreFlashing_Start,
		_NoMoney
	};
    #endregion

    #region ItemCardInterface
    /// <summary>
    /// The total bet text object, exposed for item cards.
    /// </summary>
    public GameObject BetText { get { return m_HalloweenModel.BetQuota.gameObject; } }

    /// <summary>
    /// Reports playing whenever the controller's phase is anything but _None.
    /// </summary>
    public bool isPlaying()
    {
        return !(HalloweenController.Instance.AutoPlayState == HWAutoPlayState._None);
    }
    #endregion
}
