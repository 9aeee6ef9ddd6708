/*
 * Drives a six-reel slot display. Spin starts the reel coroutines that CurveSlotMachine.Spin
 * builds, and each reel pulls its next animation curve and symbol from a SpinShow. The out
 * delegates let the caller hand in the final per-reel results (setResult) and cut every remaining
 * delay (allStop). Reels are paired (0–1, 2–3, 4–5), and each pair shares one SymbolRandom, whose
 * left and right stacks supply filler symbols while a reel waits for its result. setTempScreen,
 * called before a spin, turns a flat board into per-reel stacks that the next spin uses to seed
 * those filler stacks. Bonus and clue symbols found in results drive scatter and clue displays and
 * a 'listen' slowdown of reels 4 and 5, and the Spine region pools effect objects keyed by cell
 * index reel*6+row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class HolmesSlotMachine : MonoBehaviour
{
    public HolmesGameMain gamemain;
    public CurveSlotMachine slotMachine;
    public float startRate = 0.5f;
    /// <summary>
    /// One entry per reel pair, indexed by slotidx / 2 when a Bonus symbol stops.
    /// </summary>
    public HolmesScatter[] Scatters;//Scatter
    /// <summary>
    /// Filled in the order of gamemain.ClueCount as clue symbols stop in the free game; clues
    /// beyond its length only advance the count.
    /// </summary>
    public HolmesScatter[] Clues;//線索

    /// <summary>
    /// Indexed by cell index (reel*6+row); pooled Spine effects are aligned inside these cells
    /// before they move under SpineAnim.
    /// </summary>
    public Animator[] SymbolEffects;//輪子動畫
    public GameObject SpineAnim; //Spine動畫
    /// <summary>
    /// Fixed pool for Big-symbol effects; once all are in use, further Big requests are ignored
    /// until SymbolSpineAnimStop without isLineLoop resets the count.
    /// </summary>
    public Holmes_SpinController[] SymbolSpineAnims;
    public Holmes_SmallSymbol SymbolSpineAnim_small;
    /// <summary>
    /// Indexed by a symbol's _SymbolID.
    /// </summary>
    public spinedata[] SpineAnimData; //Spine資源
    /// <summary>
    /// Maps a cell index (reel*6+row) to the symbol number whose effect covers it; it blocks a
    /// second effect in the same cell and lets LineLoopAnimPlay find small symbols again.
    /// </summary>
    Dictionary<int, int> SymbolSpineDic = new Dictionary<int, int>();
    /// <summary>
    /// Base wait, in seconds after setResult, before a reel may stop; the reel's pair number times
    /// stopRate is added on top.
    /// </summary>
    public float stopDelay = 2;
    public float stopRate = 0.5f;

    /// <summary>
    /// Extra seconds added to reels 4 and 5 when reels 0 and 2 both hold a Bonus.
    /// </summary>
    public float listenDelay = 2;

    [SerializeField]
    public Sprite[] symbols;
    private ChildList<Image>[] m_symbleAnimation;
    /// <summary>
    /// Built lazily on first access, one ChildList per slot from its rectTransform, so slotMachine
    /// must be assigned by then; setSymbols indexes it by the Transform handed in.
    /// </summary>
    public ChildList<Image>[] SymbolAnims
    {
        get
        {
            if (m_symbleAnimation == null)
            {
                m_symbleAnimation = new ChildList<Image>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbleAnimation.Length; i++)
                {
                    m_symbleAnimation[i] = new ChildList<Image>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_symbleAnimation;
        }
    }

    /// <summary>
    /// 開始Spin的Curve
    /// </summary>
    public AnimationCurve start;
    /// <summary>
    /// loop的Curve
    /// </summary>
    public AnimationCurve loop;
    /// <summary>
    /// Stop的Curve
    /// </summary>
    public AnimationCurve stop;
    /// <summary>
    /// 第幾個要Delay
    /// </summary>
    public AnimationCurve delay;

    /// <summary>
    /// 暫存的等待新的盤面
    /// </summary>
    private Stack<int>[] Temp_Screen;

    /// <summary>
    /// Builds the per-reel state for one spin and returns the coroutines from slotMachine.Spin. The
    /// out delegates close over local state: setResult writes into spinshows and restarts every
    /// reel's delay clock at the moment it is called, and allStop zeroes the delays. startcurves[j]
    /// has to run before setSymbols[j], because it is what assigns the symbolgetter that setSymbols
    /// reads.
    /// </summary>
    private IEnumerator[] slotsSpin(Action onEnd, bool isFreeGame, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        Func<AnimationCurve>[] startcurves = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] setSymbols = new Action<bool, Transform>[slotMachine.SlotCount];
        SpinShow[] spinshows = null;
        // isListen is set by setResult and read when reels 2 and 4 stop; isAllstop suppresses the
        // listen-curve swap.
        var isListen = false;
        var isAllstop = false;
        setResult = r =>
        {
            // Counts even reels (0, 2, 4) whose result holds a Bonus; only even reels are scanned,
            // so odd reels keep BonusIndex at -1.
            int LeftBonus = 0;

            for (int i = 0; i < r.Length; i++)
            {

                // Stack.ToArray lists entries in pop order, so k[0] is the top and k[Length-1] the
                // first pushed.
                var k = r[i].ToArray();

                if ((i % 2) == 0)
                {

                    if (!isFreeGame)
                    {
                        // Scans from the first-pushed entry upward and stops at the first Bonus;
                        // k[0] and k[1], the two entries popped first, are never checked.
                        for (int j = k.Length - 1; j > 1; j--)
                        {
                            if (k[j] == 20 || k[j] == 2001)
                            {
                                int num = k[j];
                                // Cell index is reel*6 plus the entry's distance from the bottom
                                // of the stack: reel 2 with five entries and a match at j=3 gives
                                // 12 + (4-3) = 13.
                                spinshows[i].BonusIndex = i * 6 + (k.Length - 1 - j);
                                spinshows[i].BonusNum = num;
                                break;
                            }

                        }
                        if (spinshows[i].BonusIndex != -1)
                            LeftBonus++;

                        // Checked only at i == 2, so this fires when reels 0 and 2 both have a
                        // Bonus; it marks reel 2 as listening and pushes back the stop of reels 4
                        // and 5 by listenDelay.
                        if (LeftBonus >= 2)
                        {
                            if (i == 2)
                            {
                                spinshows[i].listen = true;
                                isListen = true;
                                spinshows[4].delay += listenDelay;
                                spinshows[5].delay += listenDelay;
                            }

                        }
                    }
                    else
                    {
                        // In the free game the same bottom-up scan looks for clue symbols instead
                        // and records their cell index the same way.
                        for (int j = k.Length - 1; j > 1; j--)
                        {
                            if (k[j] == 9 || k[j] == 901 || k[j] == 902)
                            {
                                int num = k[j];
                                spinshows[i].ClueIndex = i * 6 + (k.Length - 1 - j);
                                spinshows[i].ClueNum = num;
                                break;
                            }
                        }
                    }
                }
                // Setting starttime here starts each reel's delay countdown from the moment the
                // result arrives; before this, starttime is float.MaxValue and the reel keeps
                // looping.
                spinshows[i].result = r[i];
                spinshows[i].starttime = Time.time;
            }
        };
        //spin動畫加速結束 ==========
        allStop = () =>
        {
            // Zeroing delay makes each SpinShow.Get drop its queued loops and build the stop
            // sequence on its next call, as soon as a result exists.
            foreach (var s in spinshows)
            {
                s.delay = 0;
            }
            isAllstop = true;
        };
        //================

        var symbolrandom = new SymbolRandom(isFreeGame);
        var symbolrandom2 = new SymbolRandom(isFreeGame);
        var symbolrandom3 = new SymbolRandom(isFreeGame);
        // Reels 0–1, 2–3 and 4–5 share one SymbolRandom, so the even reel of a pair reads its left
        // stack and the odd reel its right stack, and two-sided symbols are split across the pair.
        spinshows = new SpinShow[]
                    {
                        new SpinShow {count = 6, loop = loop, stop = stop, slotidx = 0, m_random = symbolrandom },
                        new SpinShow {count = 6, loop = loop, stop = stop, slotidx = 1, m_random = symbolrandom },
                        new SpinShow {count = 6, loop = loop, stop = stop, slotidx = 2, m_random = symbolrandom2 },
                        new SpinShow {count = 6, loop = loop, stop = stop, slotidx = 3, m_random = symbolrandom2 },
                        new SpinShow {count = 6, loop = loop, stop = stop, slotidx = 4, m_random = symbolrandom3 },
                        new SpinShow {count = 6, loop = loop, stop = stop, slotidx = 5, m_random = symbolrandom3 },
                    };
        // Seeds each reel's side stack with the board prepared by setTempScreen; reel i writes
        // side i % 2 of its pair's generator. The stacks are assigned, not copied, so popping them
        // during the spin also empties the stacks held in Temp_Screen.
        if (Temp_Screen != null && Temp_Screen.Length > 0)
        {
            for (int i = 0; i < spinshows.Length; i++)
            {
                spinshows[i].m_random.Total_RanDomSymbol[i%2] = this.Temp_Screen[i];
            }
        }

        // Pair number per reel; with stopDelay 2 and stopRate 0.5, reels 0–1 may stop 2 s after
        // setResult, 2–3 at 2.5 s and 4–5 at 3 s.
        int[] testReel = new int[6] { 0, 0, 1, 1, 2, 2 };
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            // Copied so each closure captures its own reel index rather than the shared loop
            // variable.
            var j = i;
            var spinshow = spinshows[j];

            spinshow.delay += stopDelay + testReel[j] * stopRate;
            var childlist = SymbolAnims[j];
            // Shared by the two closures below: startcurves assigns it from SpinShow.Get, and
            // setSymbols calls it for every symbol drawn on the reel.
            Func<int> symbolgetter = null;
            // slotIdx <= 1 holds only for reel 0, which is why reel 0 shows its scatter without
            // the listen check.
            int slotIdx = j * 2;
            startcurves[j] = () =>
            {
                var curve = spinshow.Get(out symbolgetter);

                // The stop curve is queued once per reel, when it comes to rest on its result, so
                // the scatter, clue and stop sounds fire here once per reel.
                if (curve == stop)
                {
                    if (!isFreeGame)
                    {
                        if (spinshow.BonusIndex != -1)
                        {
                            // Reel 0's Bonus always shows; reels 2 and 4 show theirs only when
                            // setResult flagged a listen.
                            if (slotIdx <= 1)
                            {
                                this.Scatters[spinshow.slotidx / 2].setScatterIndex(spinshow.BonusIndex, HolmesSymbolData.getSymbolDataDic[spinshow.BonusNum]);
                                AudioManager.instance.EffectSound_Play(180026, 0.8f);
                            }
                            else
                            {
                                if (isListen == true)
                                {
                                    this.Scatters[spinshow.slotidx / 2].setScatterIndex(spinshow.BonusIndex, HolmesSymbolData.getSymbolDataDic[spinshow.BonusNum]);
                                    AudioManager.instance.EffectSound_Play(spinshow.slotidx == 2 ? 180026 : 180027, 0.8f);
                                }

                            }
                        }
                    }
                    else
                    {
                        if (spinshow.ClueIndex != -1)
                        {
                            // ClueCount picks the next clue slot; it keeps rising past
                            // Clues.Length, so later clues still update the count and setClue but
                            // place no marker.
                            if (gamemain.ClueCount < Clues.Length)
                            {
                                Clues[gamemain.ClueCount].setScatterIndex(spinshow.ClueIndex, HolmesSymbolData.getSymbolDataDic[spinshow.ClueNum], true);

                            }
                            //用來設定Clues的位置,如果超出Limit就不再執行,讓Clue剛好停在指定位置
                            gamemain.ClueCount++;
                            gamemain.setClue(gamemain.ClueCount);
                            AudioManager.instance.EffectSound_Play(180031, 0.8f);
                        }
                    }

                    AudioManager.instance.EffectSound_Play(180025, 0.8f);
                    // Reels 4 and 5 end the listen sound that starts when reel 2 finishes.
                    if (spinshow.slotidx == 4 || spinshow.slotidx == 5)
                    {
                        AudioManager.instance.EffectSound_Stop(180029);
                    }
                }
                else if (curve == null)
                {
                    // A null curve comes back once a reel's stop sequence is used up; for a
                    // listening reel 2 that switches reels 4 and 5 to listenCurve for the loops
                    // they build afterward, unless allStop was called.
                    if (spinshow.listen && spinshow.slotidx == 2 && !isAllstop)
                    {
                        spinshows[4].loop = listenCurve;
                        spinshows[5].loop = listenCurve;
                        AudioManager.instance.EffectSound_Play(180029, 0.8f);
                    }
                }
                return curve;
            };


            setSymbols[j] = (isDown, t) =>
            {

                // Draws the reel's next symbol number: a filler from the pair's SymbolRandom while
                // looping, an entry popped from the result while stopping, or 0 once the reel has
                // ended.
                int y = symbolgetter();

                HolmesSymbolData.SymbolData symbol;
                int spriteindex = 0;
                if (HolmesSymbolData.getSymbolDataDic.ContainsKey(y))
                {
                    symbol = HolmesSymbolData.getSymbolDataDic[y];
                    // Symbols without their own sprite use sprite 0; the Bonus ID maps to the last
                    // sprite in the array.
                    spriteindex = symbol.isNeedSprite ? symbol._SymbolID : 0;
                    childlist[t].sprite = symbols[spriteindex == HolmesSymbolData.SymbolBonus ? symbols.Length - 1 : spriteindex];
                    childlist[t].SetNativeSize();
                    setSpritePos(symbol._Postype, childlist[t]);
                }
                else
                {
                    // Numbers missing from the symbol table show sprite 0, centred.
                    childlist[t].sprite = symbols[0];
                    setSpritePos(HolmesSymbolData.PosType.Mid, childlist[t]);
                }               

            };
        }
        // Hands the per-reel curve and symbol delegates to CurveSlotMachine; Spin starts each
        // returned enumerator as a coroutine.
        return slotMachine.Spin(startcurves, setSymbols, onEnd);

    }
    /// <summary>
    /// Aligns a symbol image by its position type through SetAlign: Up uses (0, 1), Mid (0.5, 0.5)
    /// and Down (0, 0); any other value leaves the image as it was.
    /// </summary>
    public void setSpritePos(HolmesSymbolData.PosType _Postype, Image image)
    {
        switch (_Postype)
        {
            case HolmesSymbolData.PosType.Up:
                image.rectTransform.SetAlign(0, 1);
                break;
            case HolmesSymbolData.PosType.Mid:
                image.rectTransform.SetAlign(0.5f, 0.5f);
                break;
            case HolmesSymbolData.PosType.Down:
                image.rectTransform.SetAlign(0, 0);
                break;
        }
    }
    /// <summary>
    /// 開始Spin
    /// </summary>
    /// <param name="onEnd">當結束後 呼叫的Function</param>
    /// <param name="isFreeGame"></param>
    /// <param name="setResult">設定結果</param>
    /// <param name="allStop">滾到停止設定</param>
    public void Spin(Action onEnd, bool isFreeGame, out Action<Stack<int>[]> setResult, out Action allStop)
	{
        AudioManager.instance.EffectSound_Play(180024, 0.8f);

		// Each enumerator becomes its own coroutine, so the reels animate in parallel; setResult
		// and allStop can be called as soon as this returns.
		foreach (IEnumerator i in slotsSpin(onEnd, isFreeGame, out setResult, out allStop))
			StartCoroutine(i);
    }
    public void Spin()
    {
    }
    public void SymbolAnimPlay(int[] num)
    {
    }
    public void SymbolAnimStop(int[] num)
    {
    }



    /// <summary>
    /// 設定暫時的盤面
    /// </summary>
    /// <param name="screen"></param>
    public void setTempScreen(List<int> screen, bool isFreeGame)
    {
        if (screen == null || screen.Count == 0)
        {
            return;
        }
        // Maps a flat board index to its reel: indices 0–5 are reel 0, 6–11 reel 1, and so on.
        int[] order = new int[]
        {
            0, 0, 0, 0, 0, 0,
            1, 1, 1, 1, 1, 1,
            2, 2, 2, 2, 2, 2,
            3, 3, 3, 3, 3, 3,
            4, 4, 4, 4, 4, 4,
            5, 5, 5, 5, 5, 5
        };

        // Groups the board by reel and keeps each reel's numbers in board order, so
        // _timrandom[i][0] is the reel's first number.
        var _timrandom = screen.Select((x, i) => new { Value = x, Index = i })
                                           .GroupBy(x => order[x.Index])
                                           .Select(x => x.Select(v => v.Value).ToList())
                                           .ToList();
        var _timpscreen = new List<int>();
        var _TimpList = new List<List<int>>()
        {
            new List<int>(),
            new List<int>(),
            new List<int>(),
            new List<int>(),
            new List<int>(),
            new List<int>()
        };

        for (int i = 0; i < _timrandom.Count; i++)
        {
            if (_TimpList[i] == null)
            {
                _TimpList[i] = new List<int>();
            }

            // Free game: if the reel's first number sits partway through a 3-entry block of its
            // table, the earlier entries of that block are added; table index 5 adds entries 3 and
            // 4, and index 1 adds entry 0.
            if (isFreeGame)//在freegame檢查
            {
                int SymbolNum = _timrandom[i][0];
                HolmesSymbolData.SymbolData _Symbol = HolmesSymbolData.getSymbolDataDic[SymbolNum];
                var _SymbolList = HolmesSymbolData.symbleTable[_Symbol._SymbolID].ToList();
                var _index = _SymbolList.IndexOf(SymbolNum);
                //體型到連線符
                if (_index % 3 != 0)
                {
                    _TimpList[i].AddRange(_SymbolList.GetRange(_index - _index % 3, _index % 3));//補足上方                       
                }
                //體型符在左右圖才執行
                else if (_index == 0)
                {
                    // When the first number opens its table (index 0), a random Big symbol is
                    // placed instead, with entries 0–2 on this reel and 3–5 on the next. Index 3
                    // matches neither branch and adds nothing.
                    int[] _SymbolIndex = HolmesSymbolData.SymbolSpeciesTable[HolmesSymbolData.SymbolSpecies.Big];
                    SymbolRandom _symbolrandom = new SymbolRandom(true);
                    int symbolnum = _symbolrandom.RandomSymbolId(_SymbolIndex, false);
                    var _SymbolIndexlist = HolmesSymbolData.symbleTable[symbolnum].ToList();
                    _TimpList[i].AddRange(_SymbolIndexlist.GetRange(0, 3));
                    _TimpList[i+1].AddRange(_SymbolIndexlist.GetRange(3, 3));
                }
            }
            else
            {
                // Outside the free game each reel gets at least two leading entries; _additem puts
                // a random Small symbol at the front.
                while (_TimpList[i].Count < 2)
                {
                    Action _additem = () =>
                    {                                             
                        int[] _SymbolIndex = HolmesSymbolData.SymbolSpeciesTable[HolmesSymbolData.SymbolSpecies.Small];
                        SymbolRandom _symbolrandom = new SymbolRandom(false);
                        int symbolnum = _symbolrandom.RandomSymbolId(_SymbolIndex, false);
                        _TimpList[i].Insert(0, symbolnum);
                    };

                    //只有1就順便補一個
                    if (_TimpList[i].Count == 1)
                    {
                        // A single entry is topped up to two with a filler; a Big at table index
                        // 1, for example, adds entry 0 and then one filler in front of it.
                        _additem();
                        continue;
                    }


                    // Reached only while the list is empty, so the reel's first number decides
                    // what completes it.
                    int SymbolNum = _timrandom[i][0];
                    HolmesSymbolData.SymbolData _Symbol = HolmesSymbolData.getSymbolDataDic[SymbolNum];
                    var _SymbolList = HolmesSymbolData.symbleTable[_Symbol._SymbolID].ToList();
                    switch (_Symbol._Species)
                    {
                        //體型
                        case HolmesSymbolData.SymbolSpecies.Big:
                            // Index 2 or 5 adds the two earlier block entries and ends the loop;
                            // index 1 or 4 adds one, and the next pass adds a filler; a block
                            // start gets a filler.
                            var _index = _SymbolList.IndexOf(SymbolNum);
                            //體型到連線符
                            if (_index % 3 != 0)
                            {
                                _TimpList[i].AddRange(_SymbolList.GetRange(_index - _index % 3, _index % 3));//補足上方                       
                            }
                            //體型符在左圖才執行
                            else
                            {
                                _additem();
                            }
                            break;
                        //BonusBall
                        case HolmesSymbolData.SymbolSpecies.Bonus:
                            // An odd table index is the right half of a Bonus pair, so the entry
                            // before it is added; an even index gets a filler.
                            var _index2 = _SymbolList.IndexOf(SymbolNum);
                            //右邊的Bonus
                            if (_index2 % 2 != 0)
                            {
                                _TimpList[i].AddRange(_SymbolList.GetRange(_index2 - 1, 1));//補足上方                       
                            }
                            //左邊的Bonus
                            else
                            {
                                _additem();
                            }
                            break;
                        //連線，只會有一半,因為右圖是左圖的鏡像
                        case HolmesSymbolData.SymbolSpecies.Straight:
                            // Only table index 1 has a partner before it, entry 0; other indices
                            // get a filler.
                            var _index3 = _SymbolList.IndexOf(SymbolNum);
                            if (_index3 == 1)
                            {
                                _TimpList[i].Add(_SymbolList[0]);
                            }
                            else
                            {
                                _additem();
                            }
                            break;
                        case HolmesSymbolData.SymbolSpecies.Small:
                            _additem();
                            break;
                    }

                }
            }
        }

        // Flattens the per-reel lists and records each entry's reel in _order, so the regrouping
        // below rebuilds one stack per non-empty reel list.
        List<int> _order = new List<int>();

        for (int i = 0; i < _TimpList.Count; i++)
        {
            _timpscreen.AddRange(_TimpList[i]);
            for (int j = 0; j < _TimpList[i].Count; j++)
            {
                _order.Add(i);
            }
        }

        // new Stack<int>(array) pushes in array order, so the last list entry is popped first,
        // working back toward the prepended fillers.
        var screenresult = _timpscreen.Select((x, i) => new { Value = x, Index = i })
                                   .GroupBy(x => _order[x.Index])
                                   .Select(x => new Stack<int>(x.Select(v => v.Value).ToArray()))
                                   .ToArray();
        this.Temp_Screen = screenresult;
    }

    #region Spine動畫播放
    List<Holmes_SmallSymbol> SpinAnim_SmallList = new List<Holmes_SmallSymbol>();
    /// <summary>
    /// 把Spin動畫指定到對應的Symbol
    /// </summary>
    /// <param name="index"></param>
    /// <param name="symbolnum"></param>
    public void SymbolSpineAnimPlay(int index, int symbolnum)
    {
        if (!HolmesSymbolData.getSymbolDataDic.ContainsKey(symbolnum))
            return;
        HolmesSymbolData.SymbolData SymbolData = HolmesSymbolData.getSymbolDataDic[symbolnum];
        var _SymbolList = HolmesSymbolData.symbleTable[SymbolData._SymbolID].ToList();
        var _index = _SymbolList.IndexOf(symbolnum);
        if (SymbolSpineDic.ContainsKey(index))
            return;
        switch (SymbolData._Species)
        {
            case HolmesSymbolData.SymbolSpecies.Big:
                // A Big covers the rest of its 3-entry block in this reel and the matching cells
                // six positions on, in the next reel. Table index 0 fills index..index+2 and
                // index+6..index+8; index 1 fills two cells in each reel.
                for (int i = 0; i < 3-_index%3; i++)
                {
                    if (!SymbolSpineDic.ContainsKey(index+i))
                        SymbolSpineDic[index+i] = _SymbolList[i];
                    if (!SymbolSpineDic.ContainsKey(index+i+6))
                        SymbolSpineDic.Add(index+i+6, _SymbolList[i+3]);
                }
                SymbolSpinePool(true, index, SymbolData);
                break;
            case HolmesSymbolData.SymbolSpecies.Straight:
                break;
            case HolmesSymbolData.SymbolSpecies.Small:
                // Add cannot hit a duplicate key here, because the ContainsKey check above already
                // returned for a recorded cell.
                SymbolSpineDic.Add(index, _SymbolList[0]);
                SymbolSpinePool(false, index, SymbolData);
                break;
        }

    }
    /// <summary>
    /// 停止所有動畫播放
    /// </summary>
    public void SymbolSpineAnimStop(bool isLineLoop = false) 
    {
        // Small effects are always hidden and their pool count reset. With isLineLoop the cell map
        // and Big effects are kept, so LineLoopAnimPlay can replay small effects on the same
        // cells.
        for (int i = 0; i < SpinAnim_SmallList.Count; i++)
        {
            SpinAnim_SmallList[i].gameObject.SetActive(false);
        }
        SpinePoolCount_Small = 0;

        if (isLineLoop)
            return;
        SymbolSpineDic.Clear();
        for (int i = 0; i < SymbolSpineAnims.Length; i++)
        {
            SymbolSpineAnims[i].gameObject.SetActive(false);
        }
        SpinePoolCount_Big = 0;
    }
    /// <summary>
    /// 連線時需要執行的動畫---小圖特效
    /// </summary>
    /// <param name="index"></param>
    public void LineLoopAnimPlay(int index)
    {
        // Replays a small effect only for cells recorded by SymbolSpineAnimPlay that hold a Small
        // symbol; Big cells and unrecorded cells are skipped.
        if (!SymbolSpineDic.ContainsKey(index))
            return;
        HolmesSymbolData.SymbolData SymbolData = HolmesSymbolData.getSymbolDataDic[SymbolSpineDic[index]];
        if (SymbolData._Species != HolmesSymbolData.SymbolSpecies.Small )
            return;
        SymbolSpinePool(false, index, SymbolData);
    }
    /// <summary>
    /// 控制生成大符號的圖示(特殊符號)
    /// </summary>
    int SpinePoolCount_Small = 0;
    int SpinePoolCount_Big = 0;
    /// <summary>
    /// Takes the next effect from the Big or Small pool, aligns it inside the SymbolEffects cell,
    /// then moves it under SpineAnim. SetParent keeps world position by default, so the effect
    /// stays over the cell. The counters advance on each use and are reset by SymbolSpineAnimStop.
    /// </summary>
    private void SymbolSpinePool(bool isBig, int index, HolmesSymbolData.SymbolData SymbolData)
    {   
        if (isBig)        
        {
            if (SpinePoolCount_Big >= SymbolSpineAnims.Length)
                return;
            SymbolSpineAnims[SpinePoolCount_Big].transform.SetParent(SymbolEffects[index].transform);
            switch (SymbolData._Postype)
            {
                case HolmesSymbolData.PosType.Up:
                    SymbolSpineAnims[SpinePoolCount_Big].GetComponent<Image>().rectTransform.SetAlign(0, 1);
                    break;
                case HolmesSymbolData.PosType.Mid:
                    // Mid here aligns to (0, 0.5), unlike setSpritePos, which centres at (0.5,
                    // 0.5).
                    SymbolSpineAnims[SpinePoolCount_Big].GetComponent<Image>().rectTransform.SetAlign(0, 0.5f);
                    break;
                case HolmesSymbolData.PosType.Down:
                    SymbolSpineAnims[SpinePoolCount_Big].GetComponent<Image>().rectTransform.SetAlign(0, 0);
                    break;
                default:
                    break;
            }
            SymbolSpineAnims[SpinePoolCount_Big].transform.SetParent(SpineAnim.transform);
            SymbolSpineAnims[SpinePoolCount_Big].setSpinedata(SpineAnimData[SymbolData._SymbolID]);
            SymbolSpineAnims[SpinePoolCount_Big].gameObject.SetActive(true);
            SpinePoolCount_Big++;
        }
        else 
        {
            // The small pool grows on demand: a new copy of SymbolSpineAnim_small is instantiated
            // when every existing one is in use.
            if (SpinePoolCount_Small >= SpinAnim_SmallList.Count) 
            {
                var smallimage = GameObject.Instantiate(SymbolSpineAnim_small.gameObject);
                SpinAnim_SmallList.Add(smallimage.GetComponent<Holmes_SmallSymbol>());
            }
            SpinAnim_SmallList[SpinePoolCount_Small].gameObject.transform.SetParent(SymbolEffects[index].transform);
            // Local position and scale are reset while the effect is a child of the cell, so it
            // sits at the cell's origin before the reparent.
            SpinAnim_SmallList[SpinePoolCount_Small].gameObject.transform.localPosition = Vector3.zero;
            SpinAnim_SmallList[SpinePoolCount_Small].gameObject.transform.localScale = Vector3.one;
            SpinAnim_SmallList[SpinePoolCount_Small].gameObject.transform.SetParent(SpineAnim.transform);
            SpinAnim_SmallList[SpinePoolCount_Small].SetSprite(SymbolData._SymbolID);
            SpinAnim_SmallList[SpinePoolCount_Small].gameObject.SetActive(true);
            SpinePoolCount_Small++;
        }
    }
    #endregion

    #region Scatter Loop
    /// <summary>
    /// ScatterLoop
    /// </summary>
    public void ScatterLoop()
    {
        for (int i = 0; i < Scatters.Length; i++)
        {
            Scatters[i].PlayLoop();
        }

    }
    /// <summary>
    /// 隱藏多餘的單一Scatter
    /// </summary>
    public void HideScatter()
    {
        for (int i = 0; i < Scatters.Length; i++)
        {
            Scatters[i].HideScatter();
        }
    }
    #endregion
    /// <summary>
    /// Per-reel spin state that picks the reel's next curve and symbol source. It loops on filler
    /// until setResult supplies result and delay has passed since starttime. It then queues one
    /// loop per result entry plus the stop curve, and after that returns only null.
    /// </summary>
    public class SpinShow
    {
        public AnimationCurve loop, stop;
        public Stack<int> result;
        public float delay;
        /// <summary>
        /// float.MaxValue keeps Time.time - starttime negative, so the delay cannot expire before
        /// setResult sets starttime.
        /// </summary>
        public float starttime = float.MaxValue;
        public int count;
        bool isend;
        public int BonusIndex = -1, BonusNum = -1;
        public int ClueIndex = -1, ClueNum = -1;
        public bool FinalAudio;
        public bool listen;
        public int slotidx = -1;
        public SymbolRandom m_random;
        public Queue<AnimationCurve> tempCurves = new Queue<AnimationCurve>();
		public AnimationCurve Get(out Func<int> symbolgetter)
		{
			// Once the delay expires, queued curves are dropped so the stop sequence is built on
			// this call instead of after the remaining loops; isend keeps this from repeating.
			if (Time.time - starttime > this.delay && result != null && isend == false)//不回轉
			{
                tempCurves.Clear();

            }
			if (tempCurves.Count == 0)
			{
                // Refilling also replaces tempSymbolgetter, and every call hands out the latest
                // getter, so drawn symbols follow the current source.
                tempCurves = new Queue<AnimationCurve>(Gets(out tempSymbolgetter));
			}
			symbolgetter = tempSymbolgetter;
            if (tempCurves.Count > 0)
                return tempCurves.Dequeue();
            else
                return null;
		}
        Func<int> tempSymbolgetter;
        public AnimationCurve[] Gets(out Func<int> symbolgetter)
		{
            var results = new List<AnimationCurve>();
            if (isend)
            {
                results.Add(null);
                symbolgetter = () => 0;
                return results.ToArray();
            }
            // After the delay, filler still left on this reel's side of the shared generator is
            // drained one loop at a time before the result is used, so a seeded or partly used
            // filler block finishes first.
            if (Time.time - starttime > delay && result != null)
			{
                if (m_random.IsTotal_RanDomSymbolEnd(slotidx) > 0)
                {

                    results.Add(loop);
                    symbolgetter = () => m_random.Get(slotidx);
                }
                else
                {
                    // One loop per result entry, then stop: a result of 6 gives six loops and a
                    // stop. The getter pops result and returns 0 once it is empty.
                    for (int i = 0; i < result.Count; i++)
                    {
                        results.Add(loop);
                    }
                    results.Add(stop);
                    symbolgetter = () => result.Count > 0 ? result.Pop() : 0;
                    isend = true;
                }
                
            }
            else
            {
                results.Add(loop);
                symbolgetter = () => m_random.Get(slotidx);
            }
            return results.ToArray();
        }
    }
    /// <summary>
    /// Filler source for a reel pair: Total_RanDomSymbol[0] feeds the even reel and [1] the odd
    /// reel (slotidx % 2). When the requested side is empty, a fresh batch is generated for both
    /// sides. RanDomSymbol tracks only that batch's sizes, so generation can stop once each side
    /// has at least three.
    /// </summary>
    public class SymbolRandom
    {
        private bool isFreeGame;
        /// <summary>
        /// Set once a Bonus species is drawn and never cleared, so later first draws by this
        /// instance are limited to the values 0 and 1.
        /// </summary>
        private bool isHaveBonus;
        public Stack<int>[] Total_RanDomSymbol = { new Stack<int>(), new Stack<int>() };
        private Stack<int>[] RanDomSymbol = { new Stack<int>(), new Stack<int>() };

        public SymbolRandom(bool isFreeGame)
        {
            this.isFreeGame = isFreeGame;
        }
        public int Get(int slotidx,bool isDown=false ,Stack<int> result = null)
        {
            

            // Refills when this side is empty even if the other side still holds entries; those
            // entries stay, and the new batch is pushed on top of them.
            if (Total_RanDomSymbol == null || Total_RanDomSymbol[slotidx % 2].Count == 0)
            {
                RanDomSymbol[0] = new Stack<int>();
                RanDomSymbol[1] = new Stack<int>();

                //盤面固定為體型
                if (isFreeGame)
                {
                    // A free game batch is always one Big symbol: table entries 0–2 on the left
                    // side, 3–5 on the right.
                    var _SymbolSpecies = HolmesSymbolData.SymbolSpecies.Big;
                    var temp_isleft = true;
                    var _SymbolIndex = HolmesSymbolData.SymbolSpeciesTable[_SymbolSpecies];
                    var _SymbolId = RandomSymbolId(_SymbolIndex, false);
                    SetRanDomSymbol(_SymbolSpecies, _SymbolId, temp_isleft);
                }
                else
                {
                    // Non-free batch: a random species for the first draw, then Small symbols
                    // added to the shorter side (left on a tie) until both sides hold three. A
                    // Straight first gives left 2, right 0, then right, right, left, right, ending
                    // at 3 and 3.
                    while (RanDomSymbol[0].Count < 3 || RanDomSymbol[1].Count < 3)
                    {
                        HolmesSymbolData.SymbolSpecies _SymbolSpecies = HolmesSymbolData.SymbolSpecies.Small;
                        bool temp_isleft = true;

                        //先隨機得到一個座標第一筆後的必為Small/Connect
                        if (RanDomSymbol[0].Count == 0)
                        {
                            // UnityEngine.Random.Range with int bounds excludes the upper bound,
                            // so the draw below covers enum values 0 to 2, and this branch only 0
                            // or 1.
                            if (isHaveBonus)
                            {
                                //有Bonus時只會得到小圖與連線
                                _SymbolSpecies = RandomSymbolSpecies(0, 2);
                            }
                            else
                            {
                                _SymbolSpecies = RandomSymbolSpecies(0, 3);
                            }
                            if (_SymbolSpecies == HolmesSymbolData.SymbolSpecies.Bonus)
                            {
                                isHaveBonus = true;
                            }

                            temp_isleft = true;
                        }
                        else if (RanDomSymbol[0].Count > RanDomSymbol[1].Count)//如果左邊符號已經比右邊大,則一次出兩個右邊的符號
                        {
                            _SymbolSpecies = HolmesSymbolData.SymbolSpecies.Small;
                            temp_isleft = false;
                        }
                        else if (RanDomSymbol[0].Count < RanDomSymbol[1].Count)
                        {
                            _SymbolSpecies = HolmesSymbolData.SymbolSpecies.Small;
                            temp_isleft = true;
                        }
                        else
                        {
                            _SymbolSpecies = HolmesSymbolData.SymbolSpecies.Small;
                            temp_isleft = true;
                        }


                        var _SymbolIndex = HolmesSymbolData.SymbolSpeciesTable[_SymbolSpecies];
                        var _SymbolId = RandomSymbolId(_SymbolIndex, false);

                        SetRanDomSymbol(_SymbolSpecies, _SymbolId, temp_isleft);
                    }
                }
            }

            // The default path pops filler for this side; with isDown the supplied result is
            // popped instead, or 0 when it is null or empty.
            if (!isDown)//Spline使用.
            {
                return Total_RanDomSymbol[slotidx % 2].Pop();
            }
            else
            {
                if (result == null || result.Count == 0)
                {
                    return 0;
                }
                    
                return result.Pop();
            }
        }
        //確認是否盤面己經結束
        public int IsTotal_RanDomSymbolEnd(int slotidx)
        {
            // A count, not a flag: SpinShow keeps draining filler while it is above zero.
            return Total_RanDomSymbol[slotidx % 2].Count;
        }

        /// <summary>
        /// 返回類型
        /// </summary>
        /// <returns></returns>
        private HolmesSymbolData.SymbolSpecies RandomSymbolSpecies(int min, int Max)
        {
            // Casts the int from Range(min, Max), with Max excluded, straight to the species enum.
            HolmesSymbolData.SymbolSpecies _SymbolSpecies = (HolmesSymbolData.SymbolSpecies)UnityEngine.Random.Range(min, Max);
            return _SymbolSpecies;
        }

        /// <summary>
        /// Picks a uniform entry from SymbolIndex; when the flag is false it rerolls while the pick
        /// is 8 or 9, so the array must then hold some other value or the loop never ends.
        /// </summary>
        public int RandomSymbolId(int[] SymbolIndex, bool isFreemGame)
        {
            int PickNum = UnityEngine.Random.Range(0, SymbolIndex.Length);
            if (!isFreemGame)
            {
                while (SymbolIndex[PickNum] == 8 ||
                    SymbolIndex[PickNum] == 9)
                {
                    PickNum = UnityEngine.Random.Range(0, SymbolIndex.Length);
                }
            }
            return SymbolIndex[PickNum];
        }
        /// <summary>
        /// Pushes table entries in order onto both the batch counter and the filler stacks, so Pop
        /// returns them in reverse: a Big's left side yields entry 2, then 1, then 0. Straight and
        /// Small go to the chosen side; Big and Bonus always fill both sides.
        /// </summary>
        private void SetRanDomSymbol(HolmesSymbolData.SymbolSpecies species, int SymbolId, bool isLeft)
        {

            int[] _Symbol = HolmesSymbolData.symbleTable[SymbolId];
            switch (species)
            {
                case HolmesSymbolData.SymbolSpecies.Big:
                    RanDomSymbol[0].Push(_Symbol[0]);
                    RanDomSymbol[0].Push(_Symbol[1]);
                    RanDomSymbol[0].Push(_Symbol[2]);
                    RanDomSymbol[1].Push(_Symbol[3]);
                    RanDomSymbol[1].Push(_Symbol[4]);
                    RanDomSymbol[1].Push(_Symbol[5]);
                    Total_RanDomSymbol[0].Push(_Symbol[0]);
                    Total_RanDomSymbol[0].Push(_Symbol[1]);
                    Total_RanDomSymbol[0].Push(_Symbol[2]);
                    Total_RanDomSymbol[1].Push(_Symbol[3]);
                    Total_RanDomSymbol[1].Push(_Symbol[4]);
                    Total_RanDomSymbol[1].Push(_Symbol[5]);
                    break;
                case HolmesSymbolData.SymbolSpecies.Straight:
                    if (isLeft)
                    {
                        RanDomSymbol[0].Push(_Symbol[0]);
                        RanDomSymbol[0].Push(_Symbol[1]);
                        Total_RanDomSymbol[0].Push(_Symbol[0]);
                        Total_RanDomSymbol[0].Push(_Symbol[1]);
                    }
                    else
                    {
                        RanDomSymbol[1].Push(_Symbol[0]);
                        RanDomSymbol[1].Push(_Symbol[1]);
                        Total_RanDomSymbol[1].Push(_Symbol[0]);
                        Total_RanDomSymbol[1].Push(_Symbol[1]);
                    }

                    break;
                case HolmesSymbolData.SymbolSpecies.Small:
                    if (isLeft)
                    {
                        RanDomSymbol[0].Push(_Symbol[0]);
                        Total_RanDomSymbol[0].Push(_Symbol[0]);
                    }
                    else
                    {
                        RanDomSymbol[1].Push(_Symbol[0]);
                        Total_RanDomSymbol[1].Push(_Symbol[0]);
                    }

                    break;
                case HolmesSymbolData.SymbolSpecies.Bonus:
                    RanDomSymbol[0].Push(_Symbol[0]);
                    RanDomSymbol[0].Push(_Symbol[1]);
                    RanDomSymbol[1].Push(_Symbol[2]);
                    RanDomSymbol[1].Push(_Symbol[3]);
                    Total_RanDomSymbol[0].Push(_Symbol[0]);
                    Total_RanDomSymbol[0].Push(_Symbol[1]);
                    Total_RanDomSymbol[1].Push(_Symbol[2]);
                    Total_RanDomSymbol[1].Push(_Symbol[3]);
                    break;
            }
        }
    }

    /// <summary>
    /// Loop curve given to reels 4 and 5 once a listening reel 2 has stopped.
    /// </summary>
    public AnimationCurve listenCurve;
}
