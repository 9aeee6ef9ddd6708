/*
 * Runs the spin cycle of a five-column slot board of 19 cells, with columns holding 3, 3, 4, 4 and
 * 5 cells. A spin either goes to the server through MessageHandler or, when offline, gets a canned
 * TestResponse, and the reels are then told where to stop. The reply is played out in a fixed
 * order: bomb show, reel stop, mystery swaps, free spins, line wins, big win, and finally a
 * looping per-line display until slotMenu reports the score is done. Play repeats Process while
 * auto play allows it, and isPlaying blocks overlapping runs. Cells are addressed by one index
 * from 0 to 18, which orderX and orderY map to a column and row of slotMachine.Symbols, and which
 * also picks the matching child of LineEffects, BombEffects and MysteryEffects.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BoxingGameMain : MonoBehaviour
{
    public Text unbonusCount, freeSpinCount;
    public SlotMenu slotMenu;
    public BoxingSlotMachine slotMachine;
    public BoxingLine lineController;

    public Transform LineEffects;
    public Transform MysteryEffects;
    public Transform BombEffects;
    /// <summary>
    /// True from the moment Play starts until its auto-play loop ends; Spin(SlotMenu) refuses to
    /// start another run while it is set.
    /// </summary>
    public bool isPlaying { get; private set; }

    /// <summary>
    /// 玩家帳面贏分
    /// </summary>
    public CanvasGroup paind;

    /// <summary>
    /// 實際派彩
    /// </summary>
    public CanvasGroup pays;
    public Text paindText, paysText;
    public Text paindScore; //連線結算贏分
    /// <summary>
    /// Seconds to wait after the reels are given their stop symbols before the per-frame auto
    /// all-stop calls begin.
    /// </summary>
    public float autoAllstopWait = 0.5f;
    /// <summary>
    /// Pause in seconds between consecutive auto-play rounds.
    /// </summary>
    public float autopalyRate = 0.5f;
    public Text[] alllineBetText;
    public GameObject allline;
    public bool isOffline;

    /// <summary>
    /// bombRates, bombProbabilitys and bombRandoms are read at the same index chosen in BombShow: a
    /// weight to pick the index, a cap for how many bombs use it, and the delay after each such
    /// bomb.
    /// </summary>
    public float[] bombRates;
    public float[] bombProbabilitys;
    public int[] bombRandoms;
    public GearsGameObject startGears;
    /// <summary>
    /// Board of the last settled spin, one stack per column; it is restored to the reels when the
    /// server refuses a spin.
    /// </summary>
    private Stack<int>[] lastScreen;

    /// <summary>
    /// 連線的益智結構
    /// </summary>
    private int[][] mesh = new int[][]
    {
        new int[] { 1, 3, 4 },
        new int[] { 0, 2, 3, 4, 5 },
        new int[] { 1, 4, 5 },
        new int[] { 0, 1, 4, 6, 7 },
        new int[] { 0, 1, 2, 3, 5, 7, 8 },
        new int[] { 1, 2, 4, 8, 9 },
        new int[] { 3, 7, 10, 11 },
        new int[] { 3, 4, 6, 8, 10, 11, 12 },
        new int[] { 4, 5, 7, 9, 11, 12, 13 },
        new int[] { 5, 8, 12, 13 },
        new int[] { 6, 7, 11, 14, 15 },
        new int[] { 6, 7, 8, 10, 12, 15, 16 },
        new int[] { 7, 8, 9, 11, 13, 16, 17 },
        new int[] { 8, 9, 12, 17, 18 },
        new int[] { 10, 15 },
        new int[] { 10, 11, 14, 16 },
        new int[] { 11, 12, 15, 17 },
        new int[] { 12, 13, 16, 18 },
        new int[] { 13, 17 },
    };

    /// <summary>
    /// 遊戲盤面方位X
    /// </summary>
    private int[] orderX = new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 4 };
    /// <summary>
    /// 遊戲盤面方位Y
    /// </summary>
    private int[] orderY = new int[] { 0, 1, 2,0, 1, 2, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 4 };


    public float bombRate = 0.5f;
    /// <summary>
    /// 單群組與母組差異(<=此值時棄用組合)
    /// </summary>
    public int bombTempoRange = 3;

    /// <summary>
    /// 設定投注與投注金額後顯示全線預覽
    /// </summary>
    /// <param name="bet"></param>
    /// <param name="betmoney"></param>
    public void SetAllLine(int bet, int betmoney)
    {
        if (bet <= 0)
            return;
        foreach (var item in alllineBetText)
        {
            item.text = (bet * 2).ToString();
        }
        allline.SetActive(true);
    }

    /// <summary>
    /// 遊玩流程實作
    /// </summary>
    private IEnumerator Play()
    {
        isPlaying = true;

        //開始遊玩必須檢查金額是否足夠
        if ((!slotMenu.isAutoPlay && slotMenu.CheckMoney()) || isOffline)
            yield return Process();

        //需要判斷自動玩法是否滿足條件遞歸調用遊戲流程
        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();
            // An AutoCount of int.MaxValue is never decremented, so that count never runs down;
            // any smaller count drops by one per round.
            if (slotMenu.AutoCount < int.MaxValue)
                slotMenu.AutoCount--;
            yield return new WaitForSeconds(autopalyRate);
        }
        slotMenu.Idle();
        isPlaying = false;
    }


    /// <summary>
    /// Seconds each winning line takes to count up in LineWin, unless the quick button sets it to
    /// zero.
    /// </summary>
    public float allLineRate = 0.03f;
    /// <summary>
    /// One round: hide the bet preview, reset the shown score, align the effects with the reels,
    /// spin, and only when a reply arrived play out wins and wait for the score to finish.
    /// </summary>
    private IEnumerator Process()
    {
        if (allline.activeSelf)
            allline.SetActive(false);
        MainStage.ResetGameScore();
        ISpinResponse response = null;
        EffectPositionUpdate();
        yield return Spin(delegate (object r) { response = (ISpinResponse)r; });
        // Spin leaves response null when the server returned an error code, so the round ends with
        // no win handling.
        if (response == null)
            yield break;
        yield return Wins(response);
        yield return WaitScore(response);
        // BombShow switched the music when bombs occurred; the base music is put back once the
        // round has been scored.
        if (response is IBomb b && b.getBombScreen().Count > 0)
            AudioManager.instance.BGM_Change(150021, 0.8f, true);
        GC.Collect();
    }

    /// <summary>
    /// 對Server要求結果
    /// </summary>
    /// <param name="onRecv"></param>
    private void SendSpin(Action<object> onRecv)
    {
        if (isOffline)
        {
            ISpinResponse response = new TestResponse();
            response.setErrorCode(1);
            onRecv(response);
            return;
        }
        CBOXINGSpinRequest request = new CBOXINGSpinRequest();
        // Option stays null when the menu holds no auto-play data.
        BOXINGOption option = slotMenu.autoPlayData == null ? null : new BOXINGOption(slotMenu.autoPlayData);

        request.setBetcount(slotMenu.SlotBet.Bet);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());

        request.setHalltype(User.instance.GameType);
        request.setOption(option);
        // The game card serial number is only attached while a card is in use.
        if (ItemBoxController.Instance.IsUseGameCard)
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);

        MessageHandler.instance.send(MessageTypeID.C_BOXING_SLOT_SPIN, MessageTypeID.S_BOXING_SLOT_SPIN, request, r => onRecv(r));
    }


    /// <summary>
    /// Starts the reels, waits for the reply, plays any bomb show, gives the reels their stop
    /// symbols and then waits until every reel has stopped. setResponse is only called on success,
    /// which is how Process tells an error apart.
    /// </summary>
    private IEnumerator Spin(Action<object> setResponse)
    {
        bool isSpining = true;

        // 老虎機spin回傳會設定要停那些圖
        slotMachine.Spin(() => isSpining = false, out Action<Stack<int>[]> setScreen, out slotMenu.onAllstop);

        // 等待 server response
        ISpinResponse response = null;
        SendSpin(delegate (object r) { response = (ISpinResponse)r; });
        // The reels keep spinning while this waits; it resumes on the first frame after SendSpin
        // has set response.
        yield return new WaitWhile(() => response == null);

        //回傳錯誤代碼
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            // A refused spin stops the reels on the board they left.
            setScreen(lastScreen.Select(s => new Stack<int>(s.Reverse())).ToArray());
            yield return new WaitWhile(() => isSpining);
            yield break;
        }

        //bomb
        yield return BombShow(response);
        if (response.getBombScreen().Count > 0)
            slotMachine.isBomb = true; //指示c轉時繼續轉

        // Stored before the reels take the board, so a later refused spin can go back to it.
        lastScreen = response.getScreen();
        setScreen(response.getScreen());
        setResponse(response);
        if (response.getBombScreen().Count > 0)
        {
            screenAnimator.SetTrigger("BombEnd");
            yield return new WaitForSeconds(1);
        }
        // Adds this spin to the one-record history held by slotMenu.
        MagicRecord.SetOneData<SBOXINGHistoryDataResponse>((ISpinResponseHistory)response, ref slotMenu.mOneRecordData);

        if (slotMenu.isAutoAllstop)
        {
            yield return new WaitForSeconds(autoAllstopWait);
        }
        // 等待停止
        yield return new WaitWhile(() =>
        {
            if (!slotMenu.isAutoPlay && response != null)
                slotMenu.ShowAllstopBtn();

            if (slotMenu.isAutoAllstop)
            {
                slotMenu.onAllstop();
            }
            return isSpining;
        });

        // 鎖住Allstop
        slotMenu.LockAllstopBtn();
    }

    /// <summary>
    /// stopDelay, BonusEffects and stopRates are scene-set fields; BonusEffects is flashed when
    /// free spins begin.
    /// </summary>
    public float stopDelay = 0f;
    public Transform[] BonusEffects;
    public float[] stopRates;
    /// <summary>
    /// Plays one explosion per bomb cell in the order the reply lists them, then waits two more
    /// seconds; a reply with no bomb cells returns at once. The gap after each bomb comes from
    /// bombRates at an index that is redrawn in runs.
    /// </summary>
    private IEnumerator BombShow(IBomb bomb)
    {
        if (bomb.getBombScreen().Count == 0)
            yield break;

        AudioManager.instance.BGM_Change(150010, 0.8f, true);

        yield return new WaitForSeconds(2);
        screenAnimator.SetTrigger("BombStart");
        yield return new WaitForSeconds(5);

        int bidx = -1;
        int count = -1;
        foreach (int idx in bomb.getBombScreen())
        {
            //BOMB WORKING...
            BombEffects.GetChild(idx).gameObject.SetActive(true);
            // Switching the effect off and on again makes it enabled anew, so its playback starts
            // over even when it was already active.
            LineEffects.GetChild(idx).gameObject.SetActive(false);
            LineEffects.GetChild(idx).gameObject.SetActive(true);

            // DOKill(true) completes any running shake first, so the new shake starts from the
            // resting position rather than from mid-shake.
            slotMachine.transform.DOKill(true);
            slotMachine.transform.DOShakePosition(0.5f, Vector3.one * 20, 10, 90, false, true);
            BombEffects.DOKill(true);
            BombEffects.DOShakePosition(0.5f, Vector3.one * 20, 10, 90, false, true);

            AudioManager.instance.EffectSound_Play(150001, 0.8f, false, 0);
            AudioManager.instance.EffectSound_Play(150015, 0.8f, false, 0);

            // count is the number of bombs left in the current run; once it falls below zero a new
            // index and run length are drawn.
            if (count < 0)
            {
                float total = 0;
                foreach (float p in bombProbabilitys)
                    total += p;

                // When the last pick was index 0, the next run uses index 1 without drawing.
                if (bidx == 0)
                    bidx = 1;
                else
                {
                    // Weighted pick: with weights {1, 3} the total is 4, and a draw of 2.5 passes
                    // index 0 (running total 1) and stops at index 1 (running total 4).
                    float range = UnityEngine.Random.Range(0, total);
                    float _total = 0;
                    for (int i = 0; i < bombProbabilitys.Length; i++)
                    {
                        _total += bombProbabilitys[i];
                        if (_total >= range)
                        {
                            bidx = i;
                            break;
                        }
                    }
                }
                // Random.Range with ints excludes the upper bound, so with bombRandoms[bidx] = 3
                // the draw is 0 to 2 and, after the decrement below, the run covers 1 to 3 bombs.
                count = UnityEngine.Random.Range(0, bombRandoms[bidx]);
            }
            count--;
            yield return new WaitForSeconds(bombRates[bidx]);
        }

        yield return new WaitForSeconds(2);
    }
    /// <summary>
    /// Splits bomb cells into connected groups by repeated flood fills, working on a copy so the
    /// caller's list is kept. When fewer than three groups come out, the largest is split so there
    /// are exactly three.
    /// </summary>
    private List<List<int>> GetBombGroups(List<int> bombScreen)
    {
        //備份bombScreen copy
        bombScreen = new List<int>(bombScreen.ToArray());

        //找所有的組合
        List<List<int>> groups = new List<List<int>>();
        while (bombScreen.Count > 0)
            groups.Add(GetBombGroup(bombScreen));

        if (groups.Count >= 3)
            return groups;

        //如果群組不到3個，則從最大群組中取出
        List<int> temp = new List<int>();
        foreach (List<int> ints in groups)
            if (ints.Count > temp.Count)
                temp = ints;
        groups.Remove(temp);

        // Example: one connected group of 7 cells gives need 3 and count 2, so two groups of 2 are
        // cut from its front and the last group keeps the remaining 3. With groups of 2 and 5, the
        // 5 is split into 2 and 3.
        int need = 3 - groups.Count;
        int count = temp.Count / need;

        for (int i = 0; i < need; i++)
        {
            // The last new group takes whatever is left of the largest group, so no cell is
            // dropped by the integer division.
            if (i == need - 1)
            {
                groups.Add(temp);
                break;
            }
            List<int> _temp = new List<int>();
            for (int j = 0; j < count; j++)
            {
                _temp.Add(temp[0]);
                temp.RemoveAt(0);
            }
            groups.Add(_temp);
        }
        return groups;
    }
    /// <summary>
    /// Removes from bombScreen every cell connected to its first cell through mesh and returns them
    /// in the order they were reached. The list must not be empty.
    /// </summary>
    private List<int> GetBombGroup(List<int> bombScreen)
    {
        List<int> list = new List<int>();
        Func<int, int> move = (int idx) =>
        {
            // A cell already taken by an earlier step of the walk returns -1 and adds nothing,
            // which stops the recursion from revisiting cells.
            if (!bombScreen.Contains(idx))
                return -1;
            bombScreen.Remove(idx);
            list.Add(idx);
            return idx;
        };
        Func<int, List<int>> search = (int idx) =>
        {
            if (move(idx) < 0)
                return new List<int>();
            // Neighbours are those still in bombScreen right after idx is removed. Any that a
            // deeper call takes first are skipped by move.
            List<int> ints = bombScreen.Where(_idx => mesh[idx].Contains(_idx)).ToList();
            return ints;
        };
        Action<int> searchAll = null;
        searchAll = (int start) =>
        {
            List<int> result = search(start);
            foreach (int i in result)
                searchAll(i);
        };
        searchAll(bombScreen[0]);
        return list;
    }

    /// <summary>
    /// 贏分流程
    /// </summary>
    private IEnumerator Wins(ISpinResponse response)
    {
        yield return new WaitForSeconds(0.1f);
        EffectPositionUpdate();
        yield return MysteryWin(response);

        yield return FreeSpins(response);

        yield return LineWin(response, !slotMenu.isAutoPlay);

        yield return slotMenu.BigWin();
        unbonusCount.text = response.getUnfullCount().ToString();

        // Whatever LineWin added, the menu score ends as the reply's score string; a string that
        // does not parse gives 0 and logs an error.
        if (int.TryParse(response.getScore(), out int score))
        {
            slotMenu.Score = score;
        }
        else
        {
            slotMenu.Score = 0;
            Debuger.LogError("得分字串轉換成int失敗");
        }
    }
    /// <summary>
    /// For each cell whose mystery value is non-zero, it shows the swap effect and sets that cell's
    /// sprite to symbols[value]. When every value is 0 it does nothing.
    /// </summary>
    private IEnumerator MysteryWin(IMystery mystery)
    {
        if (mystery.getMysteryScreen().Where(s => s != 0).Count() == 0)
            yield break;
        List<int> idxs = new List<int>();

        for (int i = 0; i < mystery.getMysteryScreen().Count; i++)
        {
            if (mystery.getMysteryScreen()[i] == 0)
                continue;

            //Bomb kill
            BombEffects.GetChild(i).gameObject.SetActive(false);
            MysteryEffects.GetChild(i).gameObject.SetActive(false);

            MysteryEffects.GetChild(i).gameObject.SetActive(true);
            // Cell index to reel position: cell 9 becomes Symbols[2][3].
            slotMachine.Symbols[orderX[i]][orderY[i]].sprite = slotMachine.symbols[mystery.getMysteryScreen()[i]];
        }
        AudioManager.instance.EffectSound_Play(150003, 0.8f, false, 0);
        yield return new WaitForSeconds(2f);
        foreach (Transform t in MysteryEffects)
            t.gameObject.SetActive(false);
    }
    /// <summary>
    /// Flashes the cells of each winning line and counts paindScore up by each line's score in
    /// turn, then adds the reply's total to slotMenu.Score. canQuick lets a button skip the
    /// counting, and isFreeSpin skips the main-game screen triggers.
    /// </summary>
    private IEnumerator LineWin(ILine lineData, bool canQuick = false, bool isFreeSpin = false)
    {
        BOXINGLineResult lines = lineData.getLine();
        if (lines != null && lines.lines.Count <= 0)
            yield break;

        AudioManager.instance.EffectSound_Play(150020, 0.8f, false, 0);
        AudioManager.instance.EffectSound_Play(150028, 0.8f, false, 0);

        List<int> idxs = new List<int>();
        int s = 0;
        // The tween passes floats; the text only changes when the whole-number part does, so s
        // tracks what is on screen. For example 12.4 and 12.9 both leave "12".
        Action<float> setter = (float f) =>
        {
            if ((int)f == s)
                return;
            s = (int)f;
            paindScore.text = s.ToString();
        };

        paind.alpha = 1;
        paindText.text = $"Paid On {lines.lines.Count} Lines ! ";
        if (!isFreeSpin)
            screenAnimator.SetTrigger("MainGameStart");
        float rateTemp = allLineRate;
        int tempIdx = startGears.index;

        // Moves startGears to state 4 and makes that state's button set the rate to zero, so the
        // lines not yet counted add their scores at once. The earlier gear state is put back after
        // the loop.
        if (canQuick)
        {
            startGears.index = 4;
            Button button = startGears.array[4].GetComponent<Button>();
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => rateTemp = 0);
        }

        foreach (BOXINGBingoLine line in lineData.getLine().lines)
        {
            for (int i = 0; i < line.count; i++)
            {
                LineEffects.GetChild(line.screenidx[i]).gameObject.SetActive(false);
                LineEffects.GetChild(line.screenidx[i]).gameObject.SetActive(true);
                if (!idxs.Contains(line.screenidx[i]))
                    idxs.Add(line.screenidx[i]);
            }
            if (rateTemp == 0)
            {
                setter(s + line.score);
                continue;
            }
            // Counts from the current total to the total plus this line's score over rateTemp
            // seconds, for example 0 to 150 in 0.03 seconds.
            yield return DOTween.To(f => setter(f), s, (s + line.score), rateTemp).Coroutine();
        }

        AudioManager.instance.EffectSound_Stop(150020);
        startGears.index = tempIdx;

        // Every winning cell's effect ends switched off and on, each cell listed once in idxs.
        for (int i = 0; i < 5; i++)
        {
            foreach (int idx in idxs)
            {
                LineEffects.GetChild(idx).gameObject.SetActive(false);
                LineEffects.GetChild(idx).gameObject.SetActive(true);
            }
        }


        if (!isFreeSpin)
            screenAnimator.SetTrigger("MainGameEnd");
        yield return new WaitForSeconds(0.6f);
        paindScore.text = string.Empty;
        slotMenu.Score += lineData.getScore();
    }

    public Transform freegameScene;
    public GearsSprite[] chains;

    /// <summary>
    /// 等待分數跳完
    /// </summary>
    private IEnumerator WaitScore(ISpinResponse response)
    {
        Coroutine coroutine = StartCoroutine(LineLoop(response));
        yield return slotMenu.WaitScore();

        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            lineController.ClearLines();
            pays.alpha = 0;
            paind.alpha = 0;
        }
    }
    /// <summary>
    /// Shows each winning line for lineLoopRate seconds, with a 0.2-second fade in and out of the
    /// line material, and starts over after the last line. It never returns by itself; WaitScore
    /// stops it. With no winning lines it ends at once.
    /// </summary>
    private IEnumerator LineLoop(ISpinResponse response)
    {
        // The cast through object converts the interface value to SBOXINGSpinResponse, so the
        // reply must be of that type.
        SBOXINGSpinResponse r = (SBOXINGSpinResponse)(object)response;
        if (r.getLine().lines.Count == 0)
            yield break;
        while (true)
        {
            foreach (BOXINGBingoLine line in r.getLine().lines)
            {
                AudioManager.instance.EffectSound_Play(150016, 0.8f, false, 0);
                List<int> lineIdxs = new List<int>();
                for (int i = 0; i < line.count; i++)
                    lineIdxs.Add(line.screenidx[i]);

                pays.alpha = 1;
                paysText.text = $"Line {line.lineID} Pays {line.score} ";
                foreach (int idx in lineIdxs)
                {
                    LineEffects.GetChild(idx).gameObject.SetActive(false);
                    LineEffects.GetChild(idx).gameObject.SetActive(true);
                }
                lineController.material.SetColor("_Color", new Color(1, 1, 1, 0));
                lineController.AddLine(line.screenidx, line.count);
                float alpha = 0;
                yield return DOTween.To(() => alpha, a =>
                {
                    alpha = a;
                    lineController.material.SetColor("_Color", new Color(1, 1, 1, a)); ;
                }, 1, 0.2f).Coroutine();
                yield return new WaitForSeconds(lineLoopRate);
                yield return DOTween.To(() => alpha, a =>
                {
                    alpha = a;
                    lineController.material.SetColor("_Color", new Color(1, 1, 1, a)); ;
                }, 0, 0.2f).Coroutine();
                lineController.ClearLines();
                pays.alpha = 0;
            }
        }
    }
    public float lineLoopRate = 0.5f;

    #region Free Spin
    public CanvasGroup wildGirl;
    public GearsSprite wildGirlCount;
    public GearsAnimator slotMachineGears;
    public Animator screenAnimator;
    public Text freeSpinScore;
    public Transform[] slotbacks;

    /// <summary>
    /// Plays the whole free-spin bonus when the reply has bonus data. It moves the machine into
    /// freegameScene, reverses the reel stop timing, runs each bonus game in order, shows the
    /// total, and then restores the machine's parent, timing and scater value.
    /// </summary>
    private IEnumerator FreeSpins(ISpinResponse response)
    {
        SBOXINGSpinResponse r = (SBOXINGSpinResponse)(object)response;
        if (r.getBouns() == null)
            yield break;

        yield return slotMenu.CheckAutoPlayBonusStop();
        // Starts at the number of bonus games; FreeSpin lowers it by one per game.
        freeSpinCount.text = r.getBouns().bonusGames.Count.ToString();
        yield return new WaitForSeconds(1f);
        AudioManager.instance.EffectSound_Play(150013, 0.8f, false, 0);

        foreach (Transform t in BonusEffects)
        {
            t.gameObject.SetActive(false);
            t.gameObject.SetActive(true);
            t.gameObject.GetComponent<Animator>().SetTrigger("End");
        }

        yield return new WaitForSeconds(2);
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);

        screenAnimator.SetTrigger("FreeSpinStart");

        yield return new WaitForSeconds(5f);

        foreach (Transform t in BonusEffects)
            t.gameObject.SetActive(false);

        AudioManager.instance.EffectSound_Play(150027, 0.8f, false, 0);
        AudioManager.instance.BGM_Change(150022, 0.8f, true);

        //區域替換
        Transform baseParent = slotMachineGears.transform.parent;
        slotMachineGears.transform.SetParent(freegameScene);
        slotMachineGears.index = 1;

        foreach (GearsSprite g in chains)
            g.index = 1;

        yield return new WaitForSeconds(1.5f);

        EffectPositionUpdate();

        float delayTemp = slotMachine.stopDelay;
        float rateTemp = slotMachine.stopRate;
        // With stopRate 0.2 and stopDelay 0, the bonus uses delay 0.8 and rate -0.2; both saved
        // values are restored after the last bonus game.
        slotMachine.stopDelay += rateTemp * 4;
        slotMachine.stopRate = -rateTemp;
        float scaterTemp = slotMachine.scater;

        foreach (BOXINGBonusData freespin in r.getBouns().bonusGames)
            yield return FreeSpin(freespin, r.getBouns().bonusGames.IndexOf(freespin));

        yield return new WaitForSeconds(1.5f);

        slotMachine.scater = scaterTemp;

        CanvasGroup group = null;
        // Reel 5's grid is faded back in, since the last bonus game may have left it hidden behind
        // wildGirl.
        group = slotMachine.slotMachine.slots[4].gridLayoutGroup.GetComponent<CanvasGroup>(); //5th
        slotMachine.stopDelay = delayTemp;
        slotMachine.stopRate = rateTemp;
        freeSpinScore.text = r.getBouns().totalscore.ToString("N0");
        yield return wildGirl.DOFade(0, 0.2f).Coroutine();
        yield return group.DOFade(1, 0.2f).Coroutine();

        screenAnimator.SetTrigger("FreeSpinLoop");

        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
        AudioManager.instance.EffectSound_Play(150009, 0.8f, false, 0);

        yield return new WaitForSeconds(6f);

        AudioManager.instance.EffectSound_Play(150027, 0.8f, false, 0);

        // The machine is moved back before its gear state returns to 0, with a frame in between.
        slotMachineGears.transform.SetParent(baseParent);
        yield return new WaitForEndOfFrame();
        slotMachineGears.index = 0;
        screenAnimator.SetTrigger("FreeSpinEnd");

        yield return new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(0.5f);

        foreach (GearsSprite g in chains)
            g.index = 0;

        yield return new WaitForSeconds(1f);

        EffectPositionUpdate();
        AudioManager.instance.BGM_Change(150021, 0.8f, true);
    }
    /// <summary>
    /// Runs one bonus game: it moves wildGirl onto that game's wild reel, hides that reel's grid,
    /// spins to the given board, and then plays mystery swaps and line wins without the quick
    /// option.
    /// </summary>
    private IEnumerator FreeSpin(BOXINGBonusData response, int turn)
    {
        // Turns 0 to 4 give 0, turns 5 to 9 give 1, and so on. The sound plays only when this
        // value differs from what wildGirlCount shows.
        int t = turn / 5;
        if (wildGirlCount.index != t)
            AudioManager.instance.EffectSound_Play(150030 + t, 0.8f, false, 0);
        bool isSpining = true;

        // 老虎機spin回傳會設定要停那些圖
        slotMachine.Spin(() => isSpining = false, out Action<Stack<int>[]> setScreen, out slotMenu.onAllstop);
        CanvasGroup group = null;
        // Shows again the reel just left of the new wild reel, wrapping to reel 4: wildWheel 0
        // restores reel 3, wildWheel 4 gives -1 and restores reel 4.
        group = slotMachine.slotMachine.slots[(4 - response.wildWheel) - 1 < 0 ? 4 : (4 - response.wildWheel) - 1].gridLayoutGroup.GetComponent<CanvasGroup>();
        wildGirl.DOFade(0, 0.3f);
        yield return group.DOFade(1, 0.3f).Coroutine();

        // The wild reel is slot 4 - wildWheel: wildWheel 0 is slot 4, wildWheel 4 is slot 0.
        group = slotMachine.slotMachine.slots[4 - response.wildWheel].gridLayoutGroup.GetComponent<CanvasGroup>();

        wildGirl.transform.SetParent(group.transform.parent);
        wildGirl.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        wildGirlCount.index = t;

        // Reads back the count shown on screen, so it relies on FreeSpins having written a number
        // there.
        freeSpinCount.text = (int.Parse(freeSpinCount.text) - 1).ToString();
        AudioManager.instance.EffectSound_Play(150019, 0.8f, false, 0);
        group.DOFade(0, 0.3f);
        yield return wildGirl.DOFade(1, 0.3f).Coroutine();

        setScreen(((IScreen)response).getScreen());

        yield return new WaitWhile(() => isSpining);

        yield return MysteryWin(response);

        yield return LineWin(response, false,true);
        yield return new WaitForSeconds(0.1f);
        paind.alpha = 0f;
        yield return new WaitForSeconds(0.2f);
        GC.Collect();
    }

    #endregion

    /// <summary>
    /// 開始遊玩
    /// </summary>
    /// <param name="menu"></param>
    public void Spin(SlotMenu menu)
    {
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }

    /// <summary>
    /// 台面設定/更新
    /// </summary>
    /// <param name="machineNum"></param>
    /// <param name="screen"></param>
    public void SetSeatData(int machineNum, int unbonusCount, Stack<int>[] screen)
    {
        slotMenu.SetMachineNum(machineNum);
        this.unbonusCount.text = unbonusCount.ToString();
        lastScreen = screen.Select(s => new Stack<int>(s.Reverse())).ToArray();
        for (int i = 0; i < screen.Length; i++)
        {
            if (i >= slotMachine.Symbols.Length)
                break;
            while (screen[i].Count > 0)
            {
                // The top item goes to the row equal to the stack's size minus one. A stack built
                // from {1, 2, 3, 4, 5} puts 5 in row 4 and 1 in row 0. Columns beyond the reels
                // are ignored.
                slotMachine.Symbols[i][screen[i].Count - 1].sprite = slotMachine.symbols[screen[i].Pop()];
            }
        }
    }

    /// <summary>
    /// Places effect child i of each of the three effect containers on cell i's symbol. Each
    /// container needs at least as many children as LineEffects.
    /// </summary>
    public void EffectPositionUpdate()
    {
        for (int i = 0; i < LineEffects.childCount; i++)
        {
            LineEffects.GetChild(i).position = slotMachine.Symbols[orderX[i]][orderY[i]].transform.position;
            BombEffects.GetChild(i).position = slotMachine.Symbols[orderX[i]][orderY[i]].transform.position;
            MysteryEffects.GetChild(i).position = slotMachine.Symbols[orderX[i]][orderY[i]].transform.position;
        }
    }
    /// <summary>
    /// Puts the base music back and hides every effect and the bet preview whenever the object
    /// becomes active.
    /// </summary>
    private void OnEnable()
    {
        AudioManager.instance.BGM_Change(150021, 0.8f, true);
        foreach (Transform t in LineEffects)
            t.gameObject.SetActive(false);
        foreach (Transform t in MysteryEffects)
            t.gameObject.SetActive(false);
        foreach (Transform t in BombEffects)
            t.gameObject.SetActive(false);
        foreach (Transform t in BonusEffects)
            t.gameObject.SetActive(false);
        allline.SetActive(false);
    }

    /// <summary>
    /// Canned offline reply with a fixed board of five columns each holding 1 to 5, an error code
    /// of 1, no bomb or mystery cells, a score of "0" and no line result. setErrorCode does
    /// nothing, so the error code stays 1.
    /// </summary>
    public class TestResponse : ISpinResponse
    {
        int ISpinResponse.getErrorCode()
        {
            return 1;
        }

        IList ISpinResponseHistory.getHistory()
        {
            return new SBOXINGHistoryDataResponse().getHistory();
        }

        List<int> ISpinResponseHistory.getUnopen()
        {
            return new SBOXINGHistoryDataResponse().getUnopen();
        }

        Stack<int>[] IScreen.getScreen()
        {
            return new Stack<int>[]
            {
                new Stack<int>(new int[]{1,2,3,4,5}),
                new Stack<int>(new int[]{1,2,3,4,5}),
                new Stack<int>(new int[]{1,2,3,4,5}),
                new Stack<int>(new int[]{1,2,3,4,5}),
                new Stack<int>(new int[]{1,2,3,4,5})
            };
        }

        void ISpinResponse.setErrorCode(int code)
        {

        }

        /// <summary>
        /// Public rather than explicit, this member also serves as ILine.getScore.
        /// </summary>
        public int getScore()
        {
            return 0;
        }

        int ISpinResponse.getUnfullCount()
        {
            return 0;
        }

        string ISpinResponse.getScore()
        {
            return "0";
        }

        List<int> IMystery.getMysteryScreen()
        {
            return new List<int>();
        }

        List<int> IBomb.getBombScreen()
        {
            return new List<int>();
        }

        BOXINGLineResult ILine.getLine()
        {
            return null;
        }
    }

    public interface IScreen
    {
        Stack<int>[] getScreen();
    }

    /// <summary>
    /// The full spin reply: board, history, mystery cells, bomb cells and line results, plus error
    /// code, unbonus count and final score as text.
    /// </summary>
    public interface ISpinResponse : IScreen, ISpinResponseHistory, IMystery, IBomb, ILine
    {
        void setErrorCode(int code);
        int getErrorCode();
        int getUnfullCount();
        string getScore();
    }

    public interface IMystery
    {
        /// <summary>
        /// One value per cell index; 0 means no swap, any other value is the symbol index to show.
        /// </summary>
        List<int> getMysteryScreen();
    }

    public interface IBomb
    {
        /// <summary>
        /// Indexes of cells hit by bombs, in the order BombShow plays them; empty when there is
        /// none.
        /// </summary>
        List<int> getBombScreen();
    }

    public interface ILine
    {
        BOXINGLineResult getLine();
        /// <summary>
        /// Amount LineWin adds to slotMenu.Score after counting the lines.
        /// </summary>
        int getScore();
    }
}
