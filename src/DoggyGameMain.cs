/*
 * Runs one round of a five-reel ways slot in Unity. A spin request goes to the server while the
 * reels start turning. The returned screen sets the end-of-reel sounds and is pushed out through
 * setResult. The round then plays, in order, an optional dog walk, the bonus wheel with its
 * free-spin and dig follow-ups, and the win-way display. Play repeats rounds while slotMenu
 * reports auto-play, and isPlaying blocks overlapping rounds. Screen cells 0–16 form five columns
 * of 4, 3, 3, 3 and 4 cells, and the index tables in Spin and Walk map cells to these columns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using UnityEngine.Events;
using System.Linq;

public partial class DoggyGameMain : MonoBehaviour
{
    /// <summary>
    /// Seconds waited after each auto-play round and after each free spin.
    /// </summary>
    public float autoPalyRate = 0.5f;
    /// <summary>
    /// Seconds LoopWay pauses after showing one way, before it clears that way and moves to the
    /// next.
    /// </summary>
    public float autoplayWinDelay = 1f;
    /// <summary>
    /// Score uses this wait when slotMenu reports a big win and the result has at least one way;
    /// the next field is used when there are no ways.
    /// </summary>
    public float waitBigwinWitchWayTime = 7;
    public float waitBigwinTime = 4;
    /// <summary>
    /// Seconds the dog takes to cross 1600 units. Each leg in Walk scales this by its own distance,
    /// so the first leg from -800 to -430 takes 370/1600*4 = 0.925 s.
    /// </summary>
    public float walkTime = 4f;
    /// <summary>
    /// Seconds Walk waits after the dog jumps on a column listed in the mestory cover.
    /// </summary>
    public float jumpTime = 0.5f;
    /// <summary>
    /// Anchored x positions where the dog stops, one per column in walk order. Walk also uses each
    /// index to pick entries from its five-entry column tables, so the count must stay at five or
    /// fewer.
    /// </summary>
    public List<float> slotXs = new List<float>() { -430, -250, -70, 110, 290 };
    public Text unbonusCount;
    public Text freeSpinCount;
    public Text scoreMidText;
    public SlotMenu slotMenu;
    public SlotMachineController slotMachine;

    public float spinDelay;
    public float wheelDelay;
    public float winDelay;
    [Serializable]
    public class SetResult : UnityEvent<IEnumerable<int>> { }

    /// <summary>
    /// Receives the final screen of every base spin and every free spin.
    /// </summary>
    public SetResult setResult;
    public UnityEvent onAllStop;

    public TurnTable turntableBase;
    public DoggySpinePool spinePool;
    public DoggySymbolPool symbolPool;
    public BigWinLoader freeGame;
    public BigWinLoader bonusGame;
    public BigWinLoader totoscore;
    public BigWinLoader scatter;

    public Transform turn;
    public LoaderComponent bonusDig;
    public LoaderComponent freeGameScreenLoader;
    public GearsGameObject gearsTop;
    public GameObject normalGame;
    public CurveShowStateCount listen;
    public CurveSlotShow slotShow;
    public RectTransformPool changeFramePool;

    /// <summary>
    /// Clone of turntableBase made in Turn. FreeSpin or BonusDig destroys it, or Turn does when
    /// bonusType is -3.
    /// </summary>
    private TurnTable turnTable;

    public GearsGameObject gearsStart;

    public Button turnButton;
    /// <summary>
    /// Countdown coroutine that presses the wheel button on its own; OnTurnClick stops it.
    /// </summary>
    private Coroutine turnwaitcoroutine;
    public Text turnCountText;
    /// <summary>
    /// TurnWaitSecound counts from this value down to 0 inclusive, so 8 gives nine one-second
    /// ticks.
    /// </summary>
    public int turnWaitTime = 8;
    Tweener turnWaitTweener;
    public Text paid;

    /// <summary>
    /// Sound played by OnSlotEnd for each reel. Spin resets every entry to 190019 and then upgrades
    /// some even columns.
    /// </summary>
    private int[] slotEndAudioID = new int[5];

    /// <summary>
    /// Set in Spin when at least two cells among 0–9 hold symbol 21. It makes OnSlotStart play
    /// 190021 when reel 4 starts.
    /// </summary>
    bool haveListen;

    public float autoplayWaitScore = 0.5f;

    public bool isPlaying { get; private set; }
    public string paidString = "Paid On {0} Ways Won {1}!";

    void Start()
    {
        
        // Forwards slotMenu's all-stop to the public onAllStop event. Spin's wait loop can call
        // slotMenu.onAllstop, so that path also raises onAllStop.
        slotMenu.onAllstop = () =>
        {

            onAllStop.Invoke();

        };
    }

    /// <summary>
    /// Shows the seat's saved screen and its unfull counter. The cast throws InvalidCastException
    /// if doSeatResponse does not implement ISeatResponse.
    /// </summary>
    public void SetSeatData(int machineNum, object doSeatResponse)
    {
        slotMenu.SetMachineNum(machineNum);

        var response = (ISeatResponse)doSeatResponse;

        unbonusCount.text = response.getUnfull().ToString();
        slotMachine.SetScreen(response.GetResult());
        unbonusCount.text = response.getUnfull().ToString();
    }

    public void Spin()
    {
        // A second call while a round is running is logged and ignored.
        if (isPlaying) { Debuger.LogError("重複Spin"); return; }
        StartCoroutine(Play());
    }

    /// <summary>
    /// The manual round runs only when auto-play is off and CheckMoney passes. The loop then keeps
    /// running rounds for as long as CheckAutoPlay returns true.
    /// </summary>
    IEnumerator Play()
    {
        isPlaying = true;

        if (!slotMenu.isAutoPlay && slotMenu.CheckMoney())
        {
            yield return Process();
        }
        while (slotMenu.CheckAutoPlay())
        {
            AudioManager.instance.EffectSound_Play(190010, 0.8f);
            yield return Process();

            // An AutoCount of int.MaxValue is never decremented, so that value means endless
            // auto-play.
            if (slotMenu.AutoCount < int.MaxValue) slotMenu.AutoCount--;
            yield return new WaitForSeconds(autoPalyRate);
        }
        slotMenu.Idle();

        isPlaying = false;
    }

    IEnumerator Process()
    {
        // The request is built and handed off before the reels start, and Spin waits on it.
        var spin = SendSpin();
        paid.text = "GOOD LUCK !";
        paid.gameObject.SetActive(true);
        yield return this.Spin(spin);
        slotMenu.LockAllstopBtn();
        // The bonus data is reached only through the concrete response type. The cast throws if
        // the result is of another type.
        var spinResult = (SDOGGYSpinResponse)(object)spin.result;


        {
            var bonusScreen = spin.result.GetResult();
            if (spin.result.GetCover() != null)
            {
                // A walk needs a cover and all four cells of column 0 equal to the same dog value
                // 1, 2 or 3. For example, [2,2,2,2,…] walks dog 2, while [2,2,3,2,…] walks no dog.
                for (int i = 1; i <= 3; i++)
                {
                    int bonus = bonusScreen.Take(4).Where(r => r == i).Count();
                    if (bonus == 4)
                    {
                        yield return this.Walk(i, spin.result.GetCover(), spin.result.GetMestoryCover(),false);
                        break;
                    }
                }
            }
        }

        paid.gameObject.SetActive(false);


        if (spinResult.getBouns() != null)
        {
            // Auto-play may be stopped here, before the bonus wheel shows.
            yield return slotMenu.CheckAutoPlayBonusStop();
            yield return this.Turn(spinResult.getBouns());
            if (spinResult.getBouns().freeGame != null)
            {
                yield return this.FreeSpin(spinResult.getBouns().freeGame, spinResult.getBouns().multiple, spin.result.GetResult(), spinResult.getBouns().totalScore);
            }
            if (((SDOGGYSpinResponse)(object)spin.result).getBouns().digGame != null)
            {
                yield return this.BonusDig(spinResult.getBouns().digGame, spinResult.getBouns().multiple, spinResult.getBouns().totalScore);
            }
            slotMenu.Score = ((SDOGGYSpinResponse)(object)spin.result).getBouns().totalScore;
        }

        unbonusCount.text = spin.result.getUnfull().ToString();
        // Stores this round in slotMenu's history record.
        MagicRecord.SetOneData<SDOGGYHistoryDataResponse>(spin.result, ref slotMenu.mOneRecordData);
        // int.Parse throws FormatException if the server score is not a plain integer.
        slotMenu.Score = int.Parse(spin.result.getScore());
        // Shows the winning ways until slotMenu finishes counting the score.
        yield return this.Score(spin.result.getWayResult());

        // Frees unused assets and forces a garbage collection after every round.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    IEnumerator Spin(MessageHandler.Send<ISpinResponse> send)
    {
        MainStage.ResetGameScore();
        // The reels start at once; the server result is only needed to decide where they stop.
        StartCoroutine(slotMachine.Spin());

        yield return send;
        var result = send.result.GetResult();

        var count = 0;
        // Cells 0–9 are the first three columns (4+3+3). For example, symbol 21 at cells 1 and 8
        // gives count 2, so haveListen becomes true.
        for (int i = 0; i < 10; i++)
        {
            if (result[i] == 21)
            {
                count++;
            }
        }

        this.haveListen = count >= 2;

        if (count < 2)
        {
            this.listen.SetAllStop();
        }

        // Cell lists for columns 0, 2 and 4. Only even columns are checked, and column i uses row
        // i/2.
        var order = new int[][]{
            new int[]{0, 1, 2, 3},
            new int[]{7, 8, 9},
            new int[]{13, 14, 15, 16},
        };
        for (int i = 0; i < this.slotEndAudioID.Length; i++)
        {
            this.slotEndAudioID[i] = 190019;
        }
        // An even column with any 21 gets 190020, or 190022 for column 4. The first even column
        // without a 21 ends the loop. For example, with 21 in columns 0 and 4 but not in column 2,
        // only column 0 changes.
        for (int i = 0; i < this.slotEndAudioID.Length; i++)
        {
            if (i % 2 == 0)
            {
                foreach (var r in order[(i / 2)])
                {
                    if (result[r] == 21)
                    {
                        this.slotEndAudioID[i] = (i == 4) ? 190022 : 190020;
                    }
                }
                if (this.slotEndAudioID[i] == 190019) break;
            }
        }

        // Listeners get the screen before the reels stop, so they can land on it.
        setResult.Invoke(result);

        // Runs every frame until the slot machine stops. Each frame it re-shows the all-stop
        // button in manual play, and with auto all-stop it triggers slotMenu.onAllstop, which also
        // raises onAllStop.
        yield return new WaitWhile(() =>
        {
            if (!slotMenu.isAutoPlay)
            {
                slotMenu.ShowAllstopBtn();
            }


            if (slotMenu.isAutoAllstop)
            {
                slotMenu.onAllstop();
            }

            return slotMachine.isSpining;
        });

    }

    /// <summary>
    /// The dog runs from x -800 to 800 and stops at each slotXs entry. Frames are placed on covered
    /// cells first and released when the dog reaches their column. A column listed in mestoryCover
    /// gets a jump and turns entirely into the dog. Otherwise only the covered cells of that column
    /// change.
    /// </summary>
    IEnumerator Walk(int dogID, ISlot.IGetCover<List<int>> walkCover, ISlot.IGetCover<List<int>> mestoryCover, bool isFreeGame)
    {


        // Maps a cell to its column: 0–3 give 0, 4–6 give 1, 7–9 give 2, 10–12 give 3 and 13–16
        // give 4. A cover index outside 0–16 throws IndexOutOfRangeException.
        int[] order = new int[17] { 0, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 4 };

        // One list per column, so each column's frames can be released when the dog reaches it.
        var changeFrameTemp = new List<RectTransform>[5] { new List<RectTransform>(),
        new List<RectTransform>(),
        new List<RectTransform>(),
        new List<RectTransform>(),
        new List<RectTransform>()};

        if (walkCover != null)
        {
            if (walkCover.GetCoverIdx() != null)
            {
                foreach (var index in walkCover.GetCoverIdx())
                {
                    var symbol = slotMachine.GetSymbol(index);
                    var slotIndex = order[index];
                    var changeFrame = changeFramePool.Get();
                    // The frame stays hidden while its sprite index and parent are set.
                    // SetAsFirstSibling draws it behind the symbol's other children, and dogID - 1
                    // turns dog 1–3 into sprite index 0–2.
                    changeFrame.gameObject.SetActive(false);
                    changeFrame.GetComponent<GearsSprite>().index = dogID - 1;
                    changeFrame.SetParent(symbol, false);
                    changeFrame.SetAsFirstSibling();
                    changeFrame.gameObject.SetActive(true);
                    changeFrameTemp[slotIndex].Add(changeFrame);
                }
            }
        }

        // This frame sits on the container two levels above cell 0 and stays until the walk ends.
        var firstSlot = slotMachine.GetSymbol(0).parent.parent;
        var firstChangeFrame = changeFramePool.Get();
        firstChangeFrame.GetComponent<GearsSprite>().index = dogID - 1;
        firstChangeFrame.gameObject.SetActive(false);
        firstChangeFrame.SetParent(firstSlot, false);

        firstChangeFrame.gameObject.SetActive(true);
        firstChangeFrame.SetAsFirstSibling();
        AudioManager.instance.EffectSound_Play(190026, 0.8f);
        var spine = spinePool.Get();
        spine.dogID = dogID - 1;
        spine.transform.SetParent(this.transform, false);
        ((RectTransform)spine.transform).anchoredPosition = new Vector2(-800, -180);
        spine.Run();
        AudioManager.instance.EffectSound_Play(190027, 0.8f);
        for (var slotIndex = 0; slotIndex < slotXs.Count; slotIndex++)
        {
            // Duration is proportional to the remaining distance. For example, the leg from 110 to
            // 290 takes 180/1600*4 = 0.45 s. Coroutine() lets the walk wait for the tween to
            // finish.
            yield return ((RectTransform)spine.transform).DOAnchorPos(new Vector2(slotXs[slotIndex], -180), (float)(slotXs[slotIndex] - ((RectTransform)spine.transform).anchoredPosition.x) / 1600 * walkTime).SetEase(Ease.Linear).Coroutine();

            foreach (var changeFrame in changeFrameTemp[slotIndex])
            {
                changeFrame.gameObject.SetActive(false);
                changeFramePool.Return(changeFrame);
                AudioManager.instance.EffectSound_Play(190036, 0.8f);
            }
            // mestoryCover holds column numbers 0–4, not cell indices, so it is compared with
            // slotIndex.
            if (mestoryCover != null && mestoryCover.GetCoverIdx() != null && mestoryCover.GetCoverIdx().Contains(slotIndex))
            {
                {
                    var temp = slotIndex;
                    // First cell of each column; its grandparent hosts this column's frame.
                    var orderM = new int[5] { 0, 4, 7, 10, 13 };
                    var mestorySlot = slotMachine.GetSymbol(orderM[slotIndex]).parent.parent;
                    var mestoryChangeFrame = changeFramePool.Get();
                    mestoryChangeFrame.GetComponent<GearsSprite>().index = dogID - 1;
                    firstChangeFrame.gameObject.SetActive(false);
                    mestoryChangeFrame.SetParent(mestorySlot, false);
                    mestoryChangeFrame.SetAsFirstSibling();
                    mestoryChangeFrame.gameObject.SetActive(true);
                    spine.Jump();
                    AudioManager.instance.EffectSound_Play(190028, 0.8f);
                    yield return new WaitForSeconds(jumpTime);
                    // Every cell of each column, so the whole reached column becomes the dog.
                    var oo = new int[][]{
                                        new int[]{0,1,2,3},
                                        new int[]{4,5,6},
                                        new int[]{7,8,9},
                                        new int[]{10,11,12},
                                        new int[]{13,14,15,16},
                                    };
                    var idxs = new List<int>(oo[temp]);
                    if (idxs.Count > 0)
                    {
                        var doggySymbolShowStop = DoggySymbolShow(idxs, false, dogID);
                        // The overlay is removed and the cells are set to dogID later, through
                        // InvokeAction, while the dog keeps walking.
                        InvokeAction.InvokeCoroutine(this, () =>
                        {

                            doggySymbolShowStop();
                            foreach (var r in idxs)
                            {
                                slotMachine.SetSymbol(r, dogID);
                            }

                        }, 1);
                    }
                    mestoryChangeFrame.gameObject.SetActive(false);
                    changeFramePool.Return(mestoryChangeFrame);
                    AudioManager.instance.EffectSound_Play(190036, 0.8f);

                    spine.Run();
                }
            }
            else if (walkCover != null)
            {
                if (walkCover.GetCoverIdx() != null)
                {
                    // Only the covered cells that lie in the column just reached.
                    var idxs = walkCover.GetCoverIdx().Where(idx => order[idx] == slotIndex).ToList();
                    if (idxs.Count > 0)
                    {
                        var doggySymbolShowStop = DoggySymbolShow(idxs, false, dogID);
                        InvokeAction.InvokeCoroutine(this, () =>
                        {

                            doggySymbolShowStop();
                            foreach (var r in idxs)
                            {
                                slotMachine.SetSymbol(r, dogID);
                            }

                        }, 1);
                    }
                }
            }
        }
        // The final leg runs to x 800. The dog and the column-0 frame then go back to their pools.
        yield return ((RectTransform)spine.transform).DOAnchorPos(new Vector2(800, -180), (float)(800 - ((RectTransform)spine.transform).anchoredPosition.x) / 1600 * walkTime).SetEase(Ease.Linear).Coroutine();
        spine.gameObject.SetActive(false);
        spinePool.Return(spine);

        firstChangeFrame.gameObject.SetActive(false);
        changeFramePool.Return(firstChangeFrame);
    }

    /// <summary>
    /// Puts a pooled DoggySymbol over each cell and hides the cell's own image. When change is
    /// above 0, the overlay also gets slotShow's sprite at index change. The returned action shows
    /// the images again and returns the overlays to the pool.
    /// </summary>
    System.Action DoggySymbolShow(IEnumerable<int> idxs, bool onlyLoop = false, int change = 0)
    {
        List<DoggySymbol> symbolList = new List<DoggySymbol>();
        foreach (var r in idxs)
        {
            var symbol = slotMachine.GetSymbol(r);
            var image = symbol.GetComponentInChildren<Image>();
            var doggySymbol = symbolPool.Get();
            doggySymbol.transform.SetParent(symbol, false);
            doggySymbol.transform.localPosition = Vector3.zero;
            // SetParent without false keeps the world position. The overlay stays over the cell
            // but sits under slotMachine instead.
            doggySymbol.transform.SetParent(slotMachine.transform);
            if (change > 0)
            {
                // The cast throws InvalidCastException if slotShow is not a CurveSlotShowNormal.
                doggySymbol.Set(image.sprite, onlyLoop, ((CurveSlotShowNormal)slotShow).GetSprites()[change]);
            }
            else
            {
                doggySymbol.Set(image.sprite, onlyLoop, null);
            }
            image.enabled = false;
            symbolList.Add(doggySymbol);
        }
        return () =>
        {
            foreach (var r in idxs)
            {
                var symbol = slotMachine.GetSymbol(r);
                var image = symbol.GetComponentInChildren<Image>();
                image.enabled = true;
            }
            foreach (var r in symbolList)
            {
                r.gameObject.SetActive(false);
                symbolPool.Return(r);
            }
        };
    }

    /// <summary>
    /// Only cells showing symbol 1, 2, 3 or 20 get a win spine. Symbols 1–3 become dogID 0–2, and
    /// symbol 20 becomes 3. The returned action re-enables each cell's image and returns the spines
    /// to the pool.
    /// </summary>
    System.Action DoggySpineShow(IEnumerable<int> idxs)
    {
        List<DoggySpine> spineList = new List<DoggySpine>();
        foreach (var r in idxs)
        {
            var symbol = slotMachine.GetSymbol(r);
            var symbolIdx = slotShow.GetSymbol(symbol);
            switch (symbolIdx)
            {
                case 1:
                case 2:
                case 3:
                case 20:
                    DoggySpine spine = spinePool.Get();
                    spine.transform.SetParent(symbol, false);
                    spine.transform.localPosition = Vector3.zero;
                    spine.transform.SetParent(slotMachine.transform);
                    spine.dogID = (symbolIdx == 20) ? 3 : (symbolIdx - 1);
                    spine.SymbolWin();
                    spineList.Add(spine);
                    break;
            }
        }
        return () =>
        {
            foreach (var r in idxs)
            {
                var symbol = slotMachine.GetSymbol(r);
                var image = symbol.GetComponentInChildren<Image>();
                image.enabled = true;
            }
            foreach (var r in spineList)
            {
                r.gameObject.SetActive(false);
                spinePool.Return(r);
            }
        };
    }

    IEnumerator Way(ISlot.IWayResult wayResult, Action<Action, Action> outStop = null)
    {

        // A HashSet means a cell shared by several ways gets only one overlay.
        var idxs = new HashSet<int>();
        foreach (var r in wayResult.getWays())
        {
            foreach (var r2 in r.GetScreenIdx())
            {
                idxs.Add(r2);
            }
        }

        AudioManager.instance.EffectSound_Play(190024, 0.8f);
        scoreMidText.text = wayResult.getScore().ToString();
        paid.text = string.Format("<color=\"yellow\">YOU WON {0} !</color>", wayResult.getScore());
        paid.gameObject.SetActive(true);
        scoreMidText.gameObject.SetActive(true);
        var doggySymbolShowStop = DoggySymbolShow(idxs);
        // outStop is called twice: first with only the symbol stop, then with both stops after the
        // spines appear. The caller can therefore always clean up whatever is currently shown.
        if (outStop != null)
        {
            outStop(doggySymbolShowStop, null);
        }
        yield return new WaitForSeconds(1);
        var doggySpineShowStop = DoggySpineShow(idxs);
        if (outStop != null)
        {
            outStop(doggySymbolShowStop, doggySpineShowStop);
        }
        // The overlay shows for 1 s and then with the spines for 2.5 s before both are cleared.
        // The paid text stays visible.
        yield return new WaitForSeconds(2.5f);
        scoreMidText.gameObject.SetActive(false);
        doggySpineShowStop();
        doggySymbolShowStop();
        doggySymbolShowStop = doggySpineShowStop = null;
    }

    /// <summary>
    /// Stops the countdown and its tweener, starts the wheel, and locks the button against a second
    /// press.
    /// </summary>
    public void OnTurnClick()
    {
        turnWaitTweener.Kill();
        turnTable.StartTurn();
        turnButton.interactable = false;
        turnCountText.gameObject.SetActive(false);
        AudioManager.instance.EffectSound_Play(190010, 0.8f);
        if (turnwaitcoroutine != null) StopCoroutine(turnwaitcoroutine);
    }

    IEnumerator TurnWaitSecound()
    {
        // Plays a tick and shows the count each second, then presses the button itself.
        for (var i = turnWaitTime; i >= 0; i--)
        {
            AudioManager.instance.EffectSound_Play(190016, 0.8f);
            turnCountText.text = i.ToString();
            turnCountText.gameObject.SetActive(true);
            yield return new WaitForSeconds(1f);
        }
        turnButton.onClick.Invoke();
    }

    /// <summary>
    /// Highlights the bonus cells for one second and sets the wheel's target angles. It then clones
    /// the wheel, plays the scatter animation three times, and starts the wheel on a press or on
    /// its own. After the wheel finishes, bonusType -3 shows the total and returns to the normal
    /// game here.
    /// </summary>
    IEnumerator Turn(DOGGYBonusResult result)
    {
        AudioManager.instance.EffectSound_Play(190023, 0.8f);
        var symbolShow = DoggySymbolShow(result.GetScreenIdx());

        yield return new WaitForSeconds(1f);
        symbolShow();
        var idxs = new List<int>() { 9, 10, 11 };

        // Both rings first get two full backward turns (-720 degrees) and then an offset.
        turntableBase.rotate.endValueV3 = new Vector3(0, 0, 360) * -2;
        turntableBase.rotateX.endValueV3 = new Vector3(0, 0, 360) * -2;
        // Each award index adds 13.846154 degrees (360/26). Index 2 gives -720 + 27.69 = -692.31.
        turntableBase.rotate.endValueV3 += new Vector3(0, 0, result.rouletteAwardIdx * 13.846154f);
        // Index 3 gives -720 + 180 + 108 = -432.
        turntableBase.rotateX.endValueV3 += new Vector3(0, 0, 180 + (result.rouletteScoreMultipleIdx * 36));
        
        // Negative awards show as blank text.
        turntableBase.SetTexts(result.rouletteAwards.Select(s => (s < 0) ? string.Empty : s.ToString()).ToArray());
        // The base is hidden before cloning, so the clone stays inactive until it is shown after
        // the second scatter animation.
        turntableBase.gameObject.SetActive(false);

        turnTable = Instantiate<TurnTable>(turntableBase, turn, false);



        var scater = scatter.Load(scatter.transform, false);

        AudioManager.instance.EffectSound_Play(190007, 0.8f);
        // The animation index is the position in idxs of the last of cells 9, 10 and 11 found in
        // screenidx. For example, with 10 and 11 present, the index is 2.
        foreach (var r in idxs)
        {
            if (result.screenidx.Contains(r))
            {
                scater.GetComponent<GearsAnimation>().index = idxs.IndexOf(r);
            }
        }

        yield return scater.ShowWin(WinType.BigWin);
        AudioManager.instance.EffectSound_Play(190008, 0.8f);

        normalGame.SetActive(false);
        yield return scater.ShowWin(WinType.BigWin);
        turnTable.gameObject.SetActive(true);
        AudioManager.instance.EffectSound_Play(190009, 0.8f);
        yield return scater.ShowWin(WinType.BigWin);
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f);
        scatter.Destroy();
        gearsStart.index = 4;
        turnButton.interactable = true;
        // In auto-play the wheel starts at once; otherwise the countdown runs.
        if (slotMenu.isAutoPlay)
        {
            turnWaitTweener = null;
            turnButton.onClick.Invoke();
        }
        else
        {
            turnwaitcoroutine = StartCoroutine(TurnWaitSecound());
        }

        yield return turnTable.Wait();
        AudioManager.instance.EffectSound_Play(190012, 0.8f);
        AudioManager.instance.EffectSound_Play(190013, 0.8f);
        yield return new WaitForSeconds(2);
        if (result.bonusType == -3)
        {
            yield return TotalScore(result.money, result.multiple, result.totalScore, true, () => { });
            Destroy(turnTable.gameObject);
            normalGame.SetActive(true);
            AudioManager.instance.BGM_Change(190001, 0.8f);
        }
    }

    /// <summary>
    /// Plays the free-game intro, swaps in the free-game screen, then replays each server-computed
    /// entry in result.freeGames. Each entry spins, lands on its screen, may walk a dog and adds
    /// and shows its ways. After the total, the outro restores baseScreen.
    /// </summary>
    IEnumerator FreeSpin(DOGGYFreeGame result, int multiple, List<int> baseScreen, int totalScore)
    {
        var freegame = freeGame.Load(freeGame.transform, false);
        freegame.GetComponent<Animator>().SetTrigger("Start");

        AudioManager.instance.BGM_Change(190006, 0.8f);
        yield return freegame.ShowWin(WinType.BigWin);
        gearsTop.index = 1;
        freeSpinCount.text = 5.ToString();
        Destroy(turnTable.gameObject);
        freeGameScreenLoader.Load(freeGameScreenLoader.transform, false);
        normalGame.SetActive(true);
        AudioManager.instance.EffectSound_Play(190015, 0.8f);
        yield return freegame.ShowWin(WinType.BigWin);
        AudioManager.instance.BGM_Change(190002, 0.8f);
        freeGame.Destroy();

        // Free spins skip Spin's screen check, so the end sounds and listen flag are reset to
        // their defaults here.
        for (var i = 0; i < this.slotEndAudioID.Length; i++)
        {
            this.slotEndAudioID[i] = 190019;
        }
        this.haveListen = false;

        // The counter starts at 5 and drops by one per entry.
        var leftSpin = 5;
        WaitWhile wait = null;

        foreach (var data in result.freeGames)
        {
            leftSpin--;
            freeSpinCount.text = leftSpin.ToString();
            this.StartCoroutine(slotMachine.Spin(), out wait);
            listen.SetAllStop();
            setResult.Invoke(data.GetResult());
            yield return wait;
            // All four cells must equal i, so at most one i can start a walk.
            for (var i = 1; i <= 3; i++)
            {
                int bonus = data.GetResult().Take(4).Where(r => r == i).Count();
                if (bonus == 4)
                {
                    yield return this.Walk(i, data.GetCover(), data.GetMestoryCover(), true);
                }
            }
            if (data.getWayResult() != null)
            {
                if (data.getWayResult().getWays().Count > 0)
                {
                    // Score grows only for entries that have at least one way.
                    this.slotMenu.Score += int.Parse(data.getScore());

                    yield return null;
                    yield return Way(data.getWayResult());

                }
            }
            yield return new WaitForSeconds(autoPalyRate);
        }

        // needClose is false, so the total panel stays up until totoscore.Destroy below.
        yield return TotalScore(result.totalScore, multiple, totalScore, false);

        freegame = freeGame.Load(freeGame.transform, false);
        freegame.GetComponent<Animator>().SetTrigger("End");
        AudioManager.instance.BGM_Change(190035, 0.8f);
        yield return freegame.ShowWin(WinType.BigWin);
        gearsTop.index = 1;
        totoscore.Destroy();
        freeGameScreenLoader.Destroy();

        gearsTop.index = 0;
        slotMachine.SetScreen(baseScreen);
        normalGame.SetActive(true);
        yield return freegame.ShowWin(WinType.BigWin);

        freeGame.Destroy();
    }

    /// <summary>
    /// Sets the menu score and shows score × multiple = total. For example, 120, 3 and 360 give
    /// "120X3" and "=360". With needClose, onChange runs, the panel plays again and closes;
    /// otherwise the caller closes it.
    /// </summary>
    IEnumerator TotalScore(int score, int multiple, int totalScore, bool needClose, Action onChange = null)
    {
        this.slotMenu.Score = totalScore;
		AudioManager.instance.BGM_Change(190033, 0.8f);
        var anim = totoscore.Load(totoscore.transform, false);
        anim.gameObject.GetComponent<DoggyTotalScore>().Set(
            new string[]{
                string.Format("{0}X{1}", score, multiple),
                string.Format("={0}", totalScore)
            }
        );

        yield return anim.ShowWin(WinType.BigWin, totalScore);
        if (needClose)
        {
            if (onChange != null) onChange();
            yield return anim.ShowWin(WinType.BigWin, totalScore);
            totoscore.Destroy();
        }
    }

    IEnumerator BonusDig(DOGGYDigGame digData, int multiple, int totalScore)
    {
        // Same intro, game, total and outro pattern as FreeSpin, with the dig game in the middle.
        var anim = bonusGame.Load(bonusGame.transform, false);
        anim.GetComponent<Animator>().SetTrigger("Start");
        AudioManager.instance.BGM_Change(190005, 0.8f);
        yield return anim.ShowWin(WinType.BigWin);
        Destroy(turnTable.gameObject);
        var dig = bonusDig.Load<DoggyBonusDig>(bonusDig.transform, false);
        AudioManager.instance.EffectSound_Play(190037, 0.8f);
        yield return anim.ShowWin(WinType.BigWin);
        AudioManager.instance.BGM_Change(190003, 0.8f);
        bonusGame.Destroy();
        // The dig game runs by itself when auto-play is on.
        yield return dig.StartGame(digData, slotMenu.isAutoPlay);
        yield return TotalScore(digData.totalScore, multiple, totalScore, false);

        anim = bonusGame.Load(bonusGame.transform, false);
        anim.GetComponent<Animator>().SetTrigger("End");
        AudioManager.instance.BGM_Change(190034, 0.8f);
        yield return anim.ShowWin(WinType.BigWin);
        bonusDig.Destroy();
        normalGame.SetActive(true);
        totoscore.Destroy();
        yield return anim.ShowWin(WinType.BigWin);
		AudioManager.instance.BGM_Change(190001, 0.8f);
        bonusGame.Destroy();
    }

    IEnumerator Score(ISlot.IWayResult wayResult)
    {
        Action stop = null;
        // StartCoroutine runs LoopWay up to its first yield, so stop is already assigned when this
        // method continues.
        var coroutine = StartCoroutine(this.LoopWay(wayResult, s => { stop = s; }));
        if (slotMenu.HaveBigWin())
        {
            if (wayResult.getWays().Count > 0)
                yield return new WaitForSeconds(this.waitBigwinWitchWayTime);
            else
                yield return new WaitForSeconds(this.waitBigwinTime);
        }

        // In auto-play a won score gets a short extra pause.
        if (slotMenu.Score > 0 && slotMenu.isAutoPlay)
        {
            yield return new WaitForSeconds(autoplayWaitScore);
        }


        yield return slotMenu.WaitScore();

        BackMainGameAudio();
        if (coroutine != null)
        {
            // Stopping the loop can leave overlays from a way in progress; stop clears them.
            StopCoroutine(coroutine);

            if (stop != null)
            {
                stop();
            }
        }
    }

    private void BackMainGameAudio()
    {
        // BGM changes only when the main-game track is not already playing.
        if (AudioManager.instance.getNowBGMState != "Play_event_doggy_maingame")
        {
            AudioManager.instance.BGM_Change(190001, 0.8f);
        }
    }

    /// <summary>
    /// Loops over the ways until Score stops the coroutine (it ends at once when there are none). The
    /// cleanup action is handed out before the loop so that Score always has it.
    /// </summary>
    IEnumerator LoopWay(ISlot.IWayResult wayResult, Action<Action> stop)
    {
        // The first two stops are never assigned here, so full mainly clears the text and the
        // overlays of the way in progress.
        Action doggySymbolShowStop = null, doggySpineShowStop = null, doggySymbolWayShowStop = null,
                doggySpineWayShowStop = null;
        Action full = () =>
        {
            if (doggySymbolShowStop != null)
            {
                doggySymbolShowStop();
            }
            if (doggySpineShowStop != null)
            {
                doggySpineShowStop();
            }
            paid.gameObject.SetActive(false);
            scoreMidText.gameObject.SetActive(false);
            if (doggySymbolWayShowStop != null)
            {
                doggySymbolWayShowStop();
            }
            if (doggySpineWayShowStop != null)
            {
                doggySpineWayShowStop();
            }
        };
        stop(full);
        // Without ways the loop below would never yield.
        if (wayResult.getWays().Count == 0)
            yield break;
        while (true)
        {
            foreach (var way in wayResult.getWays())
            {
                // Each way is shown alone by wrapping it in a one-way WayResult.
                yield return Way(new WayResult() { way = new List<ISlot.IWay>() { way } }, (stopSymbol, stopSpine) =>
                {
                    doggySymbolWayShowStop = stopSymbol;
                    doggySpineWayShowStop = stopSpine;
                });
                // Way has already run its own stop actions by the time it returns.
                doggySymbolWayShowStop = doggySpineWayShowStop = null;
                // The shown way stays for autoplayWinDelay, and then full clears its text.
                yield return new WaitForSeconds(autoplayWinDelay);
                full();
            }
        }

    }

    MessageHandler.Send<ISpinResponse> SendSpin()
    {
        var sendData = new CDOGGYSpinRequest();

        // The request carries bet, seat, hall type, the auto-play option and, when a game card is
        // in use, its serial.
        sendData.setBetcount(slotMenu.SlotBet.Bet);
        sendData.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        sendData.setHalltype(User.instance.GameType);
        sendData.setOption(slotMenu.GetAutoPlayData<DOGGYOption>());
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            sendData.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        // Pairs the client and server spin message IDs, with timeout 20 and a return to the lobby
        // on timeout.
        var send = new MessageHandler.Send<ISpinResponse>(
            MessageTypeID.C_DOGGY_SLOT_SPIN,
            MessageTypeID.S_DOGGY_SLOT_SPIN,
            sendData,
            false, ModuleIDType.DYNAMIC,
             string.Empty,
            TimeoutState.TIMEOUT_RETURN_LOBBY, 20);
        return send;
    }

    void OnEnable()
    {
        // The main BGM restarts every time this component is enabled.
        AudioManager.instance.BGM_Change(190001, 0.8f);
    }

    public void OnSlotStart(Transform t, int slotindex)
    {
        // haveListen comes from the last Spin; FreeSpin resets it to false.
        if (this.haveListen && slotindex == 4)
        {
            AudioPlay(190021);
        }
    }

    public void OnSlotEnd(Transform t, int slotindex)
    {
        // slotindex must be 0–4, or the array access throws.
        AudioManager.instance.EffectSound_Play(this.slotEndAudioID[slotindex], 0.8f);
    }

    public void AudioPlay(int id)
    {
        AudioManager.instance.EffectSound_Play(id, 0.8f);
    }


    /// <summary>
    /// The spin result view used here: screen, ways, score, error code, history and unfull count,
    /// plus the two covers that Walk reads.
    /// </summary>
    public interface ISpinResponse : ISlot.IGetRessult<List<int>>, ISlot.IGetWayResult, ISlot.IGetScore, IErrorCode, ISpinResponseHistory, ISlot.IGetUnfull
    {
        ISlot.IGetCover<List<int>> GetCover();
        ISlot.IGetCover<List<int>> GetMestoryCover();
    }
}
