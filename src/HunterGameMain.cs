/*
 * Runs one slot round of this hunter game and its win presentation. Spin starts Play, which runs
 * Process once for a manual spin and then again for each auto-play round. Process clears the
 * per-wheel stakes and sends the request through SendSpin. It animates the reels until the reply
 * arrives, then plays scatter, free-game and way wins, sets score and unbonus count, and restores
 * wheel stakes from the reply. A wheel of -1 means a full-board spin; 0 or more respins only that
 * wheel, paid with its betMoney. isPlaying and respinLock are shared flags that block repeated
 * spins and bet changes while a round or respin is pending.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class HunterGameMain : MonoBehaviour {
    /// <summary>
    /// Seconds waited after each auto-play round and after each free spin.
    /// </summary>
    public float autoPalyRate = 0.5f;
    /// <summary>
    /// Extra pause in auto-play, used only when the round's score is above zero.
    /// </summary>
    public float autoplayWinDelay = 1f;
    public Text unbonusCount;
    /// <summary>
    /// Remaining free spins; FreeSpin parses this text back to count down and add retriggers, so it
    /// must always hold an integer.
    /// </summary>
    public Text freeSpinCount;
    public Text scoreMidText;
    public Text scoreLeftText;
    public SlotMenu slotMenu;                                                           //外部遊戲按鍵操作
    public DropSlotMachine slotMachine;                                                 //遊戲盤物件
    public GearsGameObject start;                                                       //bonus入口動畫
    public GearsAnimator scene;                                                         //遊戲畫面表演動畫
    public GearsAnimator freeGameLight;
    public GearsAnimator wheelLight;
    /// <summary>
    /// The position in this array is the wheel number sent to the server and used to index stakes
    /// and respin buttons.
    /// </summary>
    public WheelSpin[] wheelSpins;
    public float slotChangeTime = 0.3f;
    /// <summary>
    /// Seconds waited after the reply arrives: spinDelay for a full-board spin, wheelDelay for a
    /// single-wheel respin.
    /// </summary>
    public float spinDelay;
    public float wheelDelay;
    public float winDelay;
    public Button bet;
    public Button betMax;
    public Button autoplaySet;
    /// <summary>
    /// True while a wheel respin is waiting to start; CheckWheel then ignores bet changes, and Play
    /// resets the bonus entry instead of returning the menu to idle.
    /// </summary>
    bool respinLock;
    /// <summary>
    /// Captured in Process so WayLoop can show the big win for the respun wheel's stake after every
    /// betMoney has been zeroed.
    /// </summary>
    Func<object> respinBigWin;
    public bool isPlaying { get; private set; }
    public float freegameStartBreak;
    public float freegameendwait;
    public float freegameendDelay;
    public float freegameOut;
    public BigWinBase freeGameEndScore;
    public BigWinBase retrigger;

    /// <summary>
    /// Faded out and back in after a free game so the board swap happens while hidden.
    /// </summary>
    public CanvasGroup slotGroup;

    public void OnRespin(int wheel) {
        StartCoroutine(WheelScoreAndSpine(wheel));
    }

    /// <summary>
    /// Waits until the bonus entry animation is back at index 0, pressing its current button each
    /// frame when interactable. Bet, max-bet and auto-play stay disabled throughout, and then only
    /// the given wheel is spun.
    /// </summary>
    public IEnumerator WheelScoreAndSpine(int wheel) {
        respinLock = true;
        // WaitWhile re-checks each frame and keeps waiting while this returns true; for example
        // with start.index 2, the button on start.array[2] is clicked until the index reaches 0.
        yield return new WaitWhile(() => {
            if(start.index == 0) {
                this.autoplaySet.interactable = betMax.interactable = bet.interactable = false;
                return false;
            }
            var button = start.array[start.index].GetComponent<Button>();
            if(button.interactable)
                button.onClick.Invoke();
            this.autoplaySet.interactable = betMax.interactable = bet.interactable = false;
            return true;
        });
        this.autoplaySet.interactable = betMax.interactable = bet.interactable = false;
        Spin(wheel);
        // StartCoroutine has already run Play up to its first yield, so isPlaying was set before
        // the lock is released.
        respinLock = false;
    }

    /// <summary>
    /// Raises the bet by one step, but only after CheckWheel allows it and the wheel stakes are
    /// cleared.
    /// </summary>
    public void OnBet() {
        CheckWheel((Action)(() => {
            WheelStopClose((Action)(() => {
                this.slotMenu.SlotBet.Bet++;
            }));
        }));
    }

    public void OnBetMax() {
        CheckWheel((Action)(() => {
            WheelStopClose((Action)(() => {
                this.slotMenu.SlotBet.Bet = this.slotMenu.SlotBet.GetBetMax();
            }));
        }));
    }

    /// <summary>
    /// Zeroes every wheel's stake and turns off the wheel light before the callback runs, so
    /// changing the bet discards pending respin stakes.
    /// </summary>
    private void WheelStopClose(Action callback = null) {
        foreach(var wheel in wheelSpins) {
            wheel.betMoney = 0;
        }
        wheelLight.index = 0;
        callback?.Invoke();
    }

    /// <summary>
    /// Does nothing during a round or a pending respin. If any wheel still offers a respin,
    /// onConfirm runs only through the delegate given to the yes/no message box; otherwise it runs
    /// at once.
    /// </summary>
    private void CheckWheel(Action onConfirm) {
        if(isPlaying) {
            return;
        }

        if(respinLock) {
            return;
        }

        var wheels = wheelSpins.Where(w => w.respinButton.interactable).ToList();
        if(wheels.Count > 0) {
            UIManager.instance.GetUI<MessageBoxUI>(true)
                .ShowSystemWindow(StringTable_AMFConfig.instance.GetString(60200248),
                    MessageBoxType.BOX_YES_NO, null,
                    delegate (object o) {
                        onConfirm();
                    }
                );
        }
        else {
            onConfirm();
        }
    }

    /// <summary>
    /// Applies a seat response: machine number, unbonus count, initial board, per-wheel stakes and
    /// bet count.
    /// </summary>
    public void SetSeatData(int machineNum, object doSeatResponse) {
        this.slotMenu.SetMachineNum(machineNum);
        var respone = (ISeatResponse)doSeatResponse;
        unbonusCount.text = respone.getUnfull().ToString();
        slotMachine.SetScreen(respone.GetResult());

        for(int i = 0; i < wheelSpins.Length; i++) {
            // With no wheel bet array every stake is 0 and the light index 0; otherwise stake i
            // comes from element i and the light index is 1, so the array needs at least
            // wheelSpins.Length entries.
            wheelSpins[i].betMoney = respone.getWheelBetMoney() == null ? 0 : respone.getWheelBetMoney()[i];
            wheelLight.index = respone.getWheelBetMoney() == null ? 0 : 1;
        }
        unbonusCount.text = respone.getUnfull().ToString();
        this.slotMenu.SlotBet.Bet = respone.getBetCount();

    }
    /// <summary>
    /// A second call during a round only logs an error; whell -1 spins the full board.
    /// </summary>
    public void Spin(int whell = -1) {
        if(isPlaying) {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play(whell));
    }

    IEnumerator Play(int wheel = -1) {
        isPlaying = true;
        this.slotMenu.m_OtherBet = new decimal(0);
        // The manual round runs only when not in auto-play and the money check passes:
        // CheckMoney() for a full spin, CheckMoney(stake) for a wheel. A respin also records that
        // wheel's stake in m_OtherBet.
        if(!this.slotMenu.isAutoPlay && (wheel < 0 ? this.slotMenu.CheckMoney() : this.slotMenu.CheckMoney(wheelSpins[wheel].betMoney))) {
            if(wheel >= 0)
                this.slotMenu.m_OtherBet = wheelSpins[wheel].betMoney;
            yield return Process(wheel);
        }
        // If the wheel's stake can no longer be paid, the lock is dropped so the menu goes back to
        // idle below.
        if(wheel >= 0 && !this.slotMenu.CheckMoney(wheelSpins[wheel].betMoney)) {
            respinLock = false;
        }
        while(this.slotMenu.CheckAutoPlay()) {
            yield return Process(wheel);
            // A count of int.MaxValue is never decremented, so such an auto-play runs until
            // CheckAutoPlay stops it.
            if(this.slotMenu.AutoCount < int.MaxValue)
                this.slotMenu.AutoCount--;
        }

        if(!respinLock) {
            slotMenu.Idle();
        } else {
            // With a respin pending, the bonus entry is reset to index 0 instead of idling the
            // menu.
            start.index = 0;
        }

        isPlaying = false;
    }

    private IEnumerator Process(int wheel = -1) {
        // Auto-play always spins the full board.
        if(slotMenu.isAutoPlay) {
            wheel = -1;
        }
        // Stakes are copied before being zeroed so the big win for a respin can still use the
        // wheel's stake.
        var stakes = wheelSpins.Select(s => s.betMoney).ToArray();
        respinBigWin = () => slotMenu.BigWin(stakes[wheel]);
        foreach(var w in wheelSpins) {
            w.betMoney = 0;
        }
        wheelLight.index = 0;
        MainStage.ResetGameScore();
        ISpinResponse response = null;
        SHUNTERSpinResponse respon = null;
        // Resumes only after the reply arrives and the spin delay passes; the callback stores the
        // reply as both interfaces.
        yield return Spin(r => {
            respon = (SHUNTERSpinResponse)(response = (ISpinResponse)r);
        }, wheel);

        // With a bonus, wins play here in order: scatter, free game, way, then big win, with
        // scatter and way scores added first. Without a bonus, WayLoop plays them instead.
        if(respon.getBouns() != null) {
            yield return new WaitForSeconds(winDelay);

            var scater = respon.getScatter();

            if(scater != null && scater.screenidx != null && scater.screenidx.Count > 0) {
                slotMenu.Score += scater.score;
                yield return ScaterWin(scater.screenidx, scater.score, false);
            }

            yield return FreeGameWin(respon);

            var wayResult = respon.getWay();
            if(wayResult != null && wayResult.way != null && wayResult.way.Count > 0) {
                slotMenu.Score += wayResult.totalscore;
                yield return WayWin(wayResult, false);
            }

            if(wheel < 0) {
                yield return slotMenu.BigWin();
            }
            else {
                yield return slotMenu.BigWin(stakes[wheel]);
            }
        }

        unbonusCount.text = response.getUnfull().ToString();
        // The server's total score replaces the amounts added during the presentation.
        slotMenu.Score = int.Parse(response.getScore());

        // Runs alongside the rest of this method and is stopped after WaitScore; it never ends by
        // itself.
        var coroutine = StartCoroutine(WayLoop(respon,respon.getWay(),wheel));

        if(slotMenu.isAutoPlay && int.Parse(response.getScore())>0)
            yield return new WaitForSeconds(autoplayWinDelay);

        // Outside auto-play, stakes and the wheel light come from the reply so wheels with a stake
        // can be respun; this is applied again after the win effects clear.
        if(!slotMenu.isAutoPlay) {
            for(int i = 0; i < wheelSpins.Length; i++) {
                wheelSpins[i].betMoney = response.getWheelBetMoney() == null ? 0 : response.getWheelBetMoney()[i];
                wheelLight.index = response.getWheelBetMoney() == null ? 0 : 1;
            }
        }

        yield return slotMenu.WaitScore();

        // The way loop must be stopped before the score texts are hidden, or it would show
        // scoreLeftText again.
        if(coroutine != null)
            StopCoroutine(coroutine);
        scoreLeftText.gameObject.SetActive(false);
        scoreMidText.gameObject.SetActive(false);
        yield return slotMachine.StopAllWin();

        if (slotMenu.isAutoPlay) {
            yield return new WaitForSeconds(autoPalyRate);
        }
        if(!slotMenu.isAutoPlay) {
            for(int i = 0; i < wheelSpins.Length; i++) {
                wheelSpins[i].betMoney = response.getWheelBetMoney() == null ? 0 : response.getWheelBetMoney()[i];
                wheelLight.index = response.getWheelBetMoney() == null ? 0 : 1;
            }
        }
        GC.Collect();
    }

    /// <summary>
    /// Builds the spin request from wheel type, bet count, seat id, hall type and auto-play
    /// options. With a game card, a full spin carries the card serial and a wheel spin sends
    /// betTemp as the bet count. The reply goes to onRecv with a 20 second timeout.
    /// </summary>
    private void SendSpin(Action<object> onRecv, int wheel = -1) {
        var request = new CHUNTERSpinRequest();
        request.setSpinWheelType(wheel);
        request.setBetcount(slotMenu.SlotBet.Bet);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);
        request.setOption(slotMenu.GetAutoPlayData<HUNTEROption>());
        if(ItemBoxController.Instance.IsUseGameCard && wheel < 0) {
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        if(ItemBoxController.Instance.IsUseGameCard && wheel >= 0) {
            request.setBetcount(slotMenu.betTemp);
        }
        MessageHandler.instance.send(MessageTypeID.C_HUNTER_SLOT_SPIN, MessageTypeID.S_HUNTER_SLOT_SPIN, request,
            new VoidDelegate(onRecv.Invoke), null, false, ModuleIDType.DYNAMIC, string.Empty,
            TimeoutState.TIMEOUT_RETURN_LOBBY, 20f);
    }

    /// <summary>
    /// Sends the request and starts the reels at once. The reel coroutine's result provider returns
    /// null until the reply arrives, then the board result; this waits for the reply and then
    /// spinDelay or wheelDelay.
    /// </summary>
    private IEnumerator Spin(Action<object> setResponse, int wheel = -1) {
        ISpinResponse response = null;
        SendSpin(r => {
            setResponse(r);
            response = (ISpinResponse)r;
            // The error check and history record run in the reply callback, before this coroutine
            // resumes.
            MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg);
            MagicRecord.SetOneData<SHUNTERHistoryDataResponse>((ISpinResponseHistory)response, ref slotMenu.mOneRecordData);
        }, wheel);
        slotMachine.Stop();
        if(wheel < 0) {
            StartCoroutine(slotMachine.SpinAll(() => {
                return response == null ? null : response.GetResult();
            }));
        } else {
            StartCoroutine(slotMachine.SpinWheel(wheel, () => {
                return response == null ? null : response.GetResult();
            }));
        }
        yield return new WaitWhile(() => response == null);
        yield return new WaitForSeconds(wheel < 0 ? spinDelay : wheelDelay);
    }

    #region Free Game
    /// <summary>
    /// 执行Free Game的操作
    /// </summary>
    /// <param name="response"></param>
    /// <returns></returns>
    IEnumerator FreeGameWin(SHUNTERSpinResponse response) {
        // Returns at once when there is no bonus or no free games.
        if(response.getBouns() == null) {
            yield break;
        }
        if(response.getBouns().freeGames == null) {
            yield break;
        }
        if(response.getBouns().freeGames.Count == 0) {
            yield break;
        }
        yield return slotMenu.CheckAutoPlayBonusStop();
        scene.index = 1;
        freeGameLight.index = 1;
        yield return new WaitForSeconds(freegameStartBreak);
        AudioManager.instance.BGM_Change(170002, 0.8f);
        // Score is saved and zeroed so free-spin wins count from zero; at the end it becomes the
        // bonus totalScore plus the saved score.
        int scoreTemp = slotMenu.Score;
        slotMenu.Score = 0;
        var datas = new List<HUNTERBonusData>(response.getBouns().freeGames);
        // The first free game is dropped from the copy because it is played separately with
        // isFirst true.
        datas.RemoveAt(0);
        // Example: defaultReSpinCount 10 drops to 9 in the first spin's break callback. Each later
        // spin subtracts 1 before spinning, and retriggerCount is added after each spin.
        freeSpinCount.text = response.getBouns().defaultReSpinCount.ToString();
        yield return FreeSpin(response.getBouns().freeGames[0], true);
        foreach(var data in datas) {
            yield return FreeSpin(data);
        }
        yield return new WaitForSeconds(freegameendwait);
        yield return freeGameEndScore.ShowWin(WinType.BigWin, response.getBouns().totalScore);
        scene.index = freeGameLight.index = 0;
        // The board is faded out, set back to the main-game result, then faded in with the final
        // score.
        yield return slotGroup.DOFade(0, this.slotChangeTime).Coroutine();
        slotMachine.SetScreen(response.GetResult());
        //触发free game獲得的分数
        this.slotMenu.Score = (int)response.getBouns().totalScore + scoreTemp;
        yield return slotGroup.DOFade(1, this.slotChangeTime).Coroutine();
        yield return new WaitForSeconds(freegameOut);
        AudioManager.instance.BGM_Change(170001, 0.8f);
    }
    /// <summary>
    /// 执行Free SPin的操作
    /// </summary>
    /// <param name="data"></param>
    /// <param name="isFirst"></param>
    /// <returns></returns>
    IEnumerator FreeSpin(HUNTERBonusData data, bool isFirst = false) {

        // The first spin is counted down inside the SpinAllBreak callback instead, which also
        // zeroes Score.
        if(!isFirst)
            freeSpinCount.text = (int.Parse(freeSpinCount.text) - 1).ToString();

        if(isFirst)
            yield return slotMachine.SpinAllBreak(data.GetResult(),()=> { freeSpinCount.text = (int.Parse(freeSpinCount.text) - 1).ToString(); slotMenu.Score = 0; });
        else
            yield return slotMachine.SpinAll(() => {
                return data.GetResult();
            });

        freeSpinCount.text = (int.Parse(freeSpinCount.text) + data.retriggerCount).ToString();

        var scater = data.scatter;
        if(scater != null && scater.screenidx != null && scater.screenidx.Count > 0)
            yield return ScaterWin(scater.screenidx, scater.score,true);
        // A retrigger shows its banner with a score of 0.
        if(data.retriggerCount>0)
            yield return retrigger.ShowWin(WinType.BigWin, 0);


        var way = data.wayResult;
        if(way != null && way.way != null && way.way.Count > 0)
            yield return WayWin(way, true);

        yield return new WaitForSeconds(autoPalyRate);
    }
    #endregion
    /// <summary>
    /// 执行WayLoop的操作
    /// </summary>
    /// <param name="respon"></param>
    /// <param name="wayResult"></param>
    /// <param name="wheel"></param>
    /// <returns></returns>
    IEnumerator WayLoop(SHUNTERSpinResponse respon, HUNTERWayResult wayResult, int wheel) {



        // With no bonus, this plays the plain round's scatter, way and big win while Process
        // waits. A respin uses respinBigWin so the stake captured before zeroing is shown.
        if(respon.getBouns() == null) {
            yield return new WaitForSeconds(winDelay);
            var scater = respon.getScatter();

            if(scater != null && scater.screenidx != null && scater.screenidx.Count > 0)
                yield return ScaterWin(scater.screenidx, scater.score, false);
            var way = respon.getWay();
            if(way != null && way.way != null && way.way.Count > 0)
                yield return WayWin(way, false);
            if(wheel < 0) {

                yield return slotMenu.BigWin();
            } else {
                yield return respinBigWin();
            }



        }
        if(wayResult.way.Count == 0) {
            yield break;
        }

        // Ways sharing a symbolid are merged into the first such entry, which is changed in place;
        // for example two ways of one symbol scoring 20 and 30 show once as 50.
        var dic = new Dictionary<int, HUNTERBingoWay>();
        foreach(var way in wayResult.way) {
            if(dic.ContainsKey(way.symbolid)) {
                dic[way.symbolid].score += way.score;
                dic[way.symbolid].screenidx.AddRange(way.screenidx);
            } else {
                dic[way.symbolid] = way;
            }
        }
        // Cycles through the merged ways forever: places scoreLeftText on the symbol at the way's
        // first screen index, plays a sound and highlights the way's positions without duplicates.
        // It ends only when Process stops the coroutine.
        while(true) {
            foreach(var way in dic.Values) {
                scoreLeftText.transform.SetParent(slotMachine.Symbols[way.screenidx[0]].transform, false);
                scoreLeftText.transform.SetAsLastSibling();
                scoreLeftText.text = way.score.ToString();
                scoreLeftText.gameObject.SetActive(true);
                AudioManager.instance.EffectSound_Play(170010, 0.8f);
                var list = new HashSet<int>(way.screenidx);
                yield return slotMachine.PlayWay(list.ToList(), () => { return false; });
            }
        }
    }

    IEnumerator WayWin(HUNTERWayResult wayResult, bool isFreeSpin) {
        // In free spins the total is shown as a third times three, for example 90 as "30X3", and
        // is added to Score; otherwise it shows the plain total.
        scoreMidText.text = isFreeSpin?$"{wayResult.totalscore/3}X{3}":wayResult.totalscore.ToString();
        scoreMidText.gameObject.SetActive(true);

        AudioManager.instance.EffectSound_Play(170009, 0.8f);
        if(isFreeSpin) {
            slotMenu.Score += wayResult.totalscore;
        }
        // Positions of all ways are collected into one set so each symbol is highlighted once.
        var list = new HashSet<int>();
        foreach(var way in wayResult.way) {
            foreach(var idx in way.screenidx) {
                list.Add(idx);
            }
        }
        yield return slotMachine.PlayWay(list.ToList(), () => { return false; });
    }

    IEnumerator ScaterWin(List<int> idxs, int score,bool isFreeSpin) {

        // Same display and score rule as WayWin, for scatter wins.
        scoreMidText.text = isFreeSpin?$"{score / 3}X{3}":score.ToString();
        scoreMidText.gameObject.SetActive(true);
        if(isFreeSpin) {
            slotMenu.Score += score;
        }

        yield return slotMachine.PlayScater(idxs);
    }

    private void OnEnable() {
        // Same background track that FreeGameWin restores after a free game.
        AudioManager.instance.BGM_Change(170001, 0.8f);
    }
}
