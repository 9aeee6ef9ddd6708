/*
 * Drives a five-reel, three-row slot display: it builds per-reel spin animation curves with
 * staggered starts and stops and extra delay once scatters appear, then plays win animations on
 * copied symbols. The spin method returns the reel coroutines together with a setResult delegate,
 * which must be given each reel's result stack before the reels can settle, and an allStop
 * delegate that drops the remaining stop delays. Symbol positions are numbered reel * 3 + row,
 * from 0 to 14. SymbolAnimPlay moves copies of chosen cells into a reusable pool, FarmPlay and
 * FarmEnd animate those copies, and SymbolAnimStop puts the grid back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ElfSlotMachine : OLD_SlotMachineNormal
{
    public ElfGamemain gamemain;

    public GameObject symbol;

    public GameObject SymbolPool;

    /// <summary>
    /// Next free slot in SymbolPoolList; SymbolAnimStop resets it to 0 so pooled objects are reused
    /// on the next play.
    /// </summary>
    int SymbolPoolCount;

    /// <summary>
    /// Lazily built by SymbolAnims: one child list per reel, indexed by row.
    /// </summary>
    ChildList<ElfSymbolChild>[] m_symbleAnimation;

    List<ElfSymbolChild> SymbolPoolList = new List<ElfSymbolChild>();

    /// <summary>
    /// Maps a grid position to the pooled copy that stands in for it, so the same position is never
    /// copied twice.
    /// </summary>
    Dictionary<int, ElfSymbolChild> SymbolPoolDic = new Dictionary<int, ElfSymbolChild>();

    public GridLayoutGroup[] gridLayoutGroup;

    public float FarmTime = 0.5f;

    public ChildList<ElfSymbolChild>[] SymbolAnims
    {
        get
        {
            if (m_symbleAnimation == null)
            {
                m_symbleAnimation = new ChildList<ElfSymbolChild>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbleAnimation.Length; i++)
                {
                    // Each list wraps the children of that reel's rectTransform, so
                    // SymbolAnims[reel][row] addresses the on-screen symbol.
                    m_symbleAnimation[i] = new ChildList<ElfSymbolChild>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_symbleAnimation;
        }
    }

    #region 轉輪旋轉

    public override IEnumerator[] _slotsSpinShow(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop, bool isFreeGame = false)
    {
        float startRate = this.startRate;
        float stopDelay = this.stopDelay;
        float stopRate = this.stopRate;
        float listenDelay = this.listenDelay;
        float startTime = Time.time;
        AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_spin_long_loop, 0.8f, false, 0.0f);
        int scatterCount = 0;
        bool isListen = false;
        int ListenIndex = 0;

        // Exactly five entries, so the loop below, which indexes this array by reel number,
        // assumes SlotCount is five.
        SpinShow[] spinshows = new SpinShow[5] {
            new SpinShow(){
               count=3, loopcurve = loop,  stopcurve = stop, delaycurve = delay, startdelay = startRate, slotidx = 0,
               SymbolRandomGet = SymbolRandomGet},
            new SpinShow(){
               count=3, loopcurve = loop,  stopcurve = stop, delaycurve = delay,startdelay = startRate, slotidx = 1,
               SymbolRandomGet = SymbolRandomGet},
            new SpinShow(){
               count=3, loopcurve = loop, stopcurve = stop, delaycurve = delay,startdelay = startRate, slotidx = 2,
               SymbolRandomGet = SymbolRandomGet},
            new SpinShow(){
               count=3, loopcurve = loop,  stopcurve = stop, delaycurve = delay,startdelay = startRate, slotidx = 3,
               SymbolRandomGet = SymbolRandomGet},
            new SpinShow(){
               count=3, loopcurve = loop, stopcurve = stop, delaycurve = delay,startdelay = startRate, slotidx = 4,
               SymbolRandomGet = SymbolRandomGet},
        };

        Func<AnimationCurve>[] funcs = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] actions = new Action<bool, Transform>[slotMachine.SlotCount];
        // Stack.ToArray yields top first, so j = 0 is row 2; the scatter position is reel * 3 + (2
        // - j). For example, a scatter at j = 0 on reel 1 is position 5. The scatter ID is the
        // last entry of SymbolesIDs.
        setResult = delegate (Stack<int>[] r)
        {
            for (int i = 0; i < r.Length; i++)
            {
                int[] symbols = r[i].ToArray();
                spinshows[i].result = r[i];
                spinshows[i].starttime = Time.time;
                //! Scatter特效用
                for (int j = 0; j < symbols.Length; j++)
                {
                    if (symbols[j] == SymbolesIDs[SymbolesIDs.Count - 1])
                    {
                        scatterCount = scatterCount + 1;
                        spinshows[i].ScatterNum = (i * 3) + (2 - j);
                    }
                    // The first reel (0 to 3) on which the running scatter total reaches two
                    // becomes ListenIndex. For example, scatters on reels 0 and 1 give ListenIndex
                    // = 1, so reels 2 to 4 later wait longer.
                    if (scatterCount >= 2 && i <= 3 && !isListen)
                    {
                        ListenIndex = i;
                        isListen = true;
                    }
                }
            }
        };
        // Clears every reel's accumulated stop delay, which includes any listen delay added after
        // results arrived.
        allStop = delegate ()
        {
            for (int i = 0; i < spinshows.Length; i++)
            {
                spinshows[i].delay = 0;
            }
        };
        // Counts scatters as reels actually stop, separately from scatterCount, which counts them
        // when results arrive; it drives the stop sounds and the final music change.
        int scattercount = 0;
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            SpinShow spinshow = spinshows[i];
            // Stops are staggered by reel. For example, stopDelay 1 and stopRate 0.2 give reel 3 a
            // delay of 1.6.
            spinshow.delay += (stopDelay + (i * stopRate));
            ChildList<ElfSymbolChild> childlist = SymbolAnims[i];
            Func<int> symbolgetter = null;
            int slotidx = i;
            bool isFirst = true;
            bool isScatter = false;
            // Curve provider for this reel. It returns the delay curve until slotidx * startRate
            // seconds have passed since the spin began, then the start curve once, then whatever
            // spinshow.Get supplies.
            funcs[i] = () =>
            {

                if (Time.time - startTime < slotidx * startRate)
                {
                    return delay;
                }
                if (isFirst)
                {
                    isFirst = false;
                    return start;
                }

                AnimationCurve animation = spinshow.Get(out symbolgetter);

                if (animation == stop)
                {
                    // Reels 0 to 2 count every scatter. A third or later scatter plays the bigger
                    // spin sound.
                    if ((slotidx <= 2) && (spinshow.ScatterNum != -1))
                    {
                        isScatter = true;
                        scattercount = scattercount + 1;
                        if (scattercount > 2)
                        {
                            AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_scatter_spin3, 0.8f, false, 0.0f);
                        }
                        else
                        {
                            AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_scatter_spin, 0.8f, false, 0.0f);
                        }
                    }
                    else if (spinshow.ScatterNum != -1)
                    {
                        if (scattercount == 1)
                        {
                            // On reel 4 a second scatter cannot make three, so it is neither
                            // counted nor sounded.
                            if (slotidx != 4)
                            {
                                isScatter = true;
                                scattercount = scattercount + 1;
                                AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_scatter_spin, 0.8f, false, 0.0f);
                            }
                        }
                        else if (scattercount >= 2)
                        {
                            isScatter = true;
                            scattercount = scattercount + 1;
                            AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_scatter_spin3, 0.8f, false, 0.0f);
                        }
                    }
                    // When the listen reel stops, each later reel j gets listenDelay * (j -
                    // ListenIndex) extra delay and switches to listenCurve, and the roll loop
                    // sound starts.
                    if (isListen && slotidx == ListenIndex)
                    {
                        for (int j = (ListenIndex + 1); j < spinshows.Length; j++)
                        {
                            spinshows[j].delay += listenDelay * (j - ListenIndex);
                            spinshows[j].loopcurve = listenCurve;
                        }
                        AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_scatter_roll_loop, 0.8f, false, 0.0f);
                    }
                    else if (isListen && slotidx > ListenIndex)
                    {
                        AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_scatter_roll_loop, 0.8f, false, 0.0f);
                    }
                    // The last reel ends the roll loop. Three or more counted scatters outside
                    // free games change the background music.
                    if (spinshow.slotidx == 4)
                    {
                        AudioManager.instance.EffectSound_Stop(EFFECTSOUNDS.sys_bg_ele_scatter_roll_loop);
                        if ((scattercount >= 3) && !isFreeGame)
                        {
                            AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f);
                        }
                    }
                    AudioManager.instance.EffectSound_Play(EFFECTSOUNDS.sys_bg_ele_stop, 0.8f, false, 0.0f);
                }
                else if ((animation == null) && isScatter)
                {
                    gamemain.scatters.setScatter(spinshow.ScatterNum);
                }
                return animation;
            };
            // symbolgetter is only assigned by spinshow.Get inside funcs[i], so this action relies
            // on that call having happened first. It maps the symbol ID to its sprite through its
            // index in SymbolesIDs and highlights the frame when the ID equals ChooseSymbolID.
            actions[i] = (isDown, t) =>
            {

                int id = symbolgetter();
                childlist[t].setSymbol(symbols[SymbolesIDs.IndexOf(id)], id == gamemain.ChooseSymbolID);
            };
        }
        return slotMachine.Spin(funcs, actions, onEnd);

    }
    #endregion

    /// <summary>
    /// Each entry of num is a grid position. For example, 7 is reel 2, row 1. A pooled copy takes
    /// that cell's sprite and frame state and its position, and the original cell is hidden. Empty
    /// or null input does nothing.
    /// </summary>
    public void SymbolAnimPlay(int[] num, bool isPlay = false)
    {
        if (num == null || num.Length == 0)
        {
            return;
        }
        for (int i = 0; i < num.Length; i++)
        {
            if (SymbolPoolDic.ContainsKey(num[i]))
            {
                continue;
            }
            ElfSymbolChild child;
            if (SymbolPoolCount >= SymbolPoolList.Count)
            {
                child = CreatSymbol();
            }
            else
            {
                child = SymbolPoolList[SymbolPoolCount];
            }
            SymbolPoolCount++;
            SymbolPoolDic.Add(num[i], child);
            // The reel's layout group is turned off so that hiding the original cell does not make
            // the layout rearrange its siblings.
            gridLayoutGroup[num[i] / 3].enabled = false;
            ElfSymbolChild symbol = SymbolAnims[num[i] / 3][num[i] % 3];
            child.Index = num[i];
            child.m_Image.sprite = symbol.m_Image.sprite;
            child.m_Rectbase.gameObject.SetActive(symbol.m_Rectbase.gameObject.activeSelf);
            // Parenting to the cell with zero local position and unit scale puts the copy on the
            // cell. Reparenting to SymbolPool with Unity's default world-position-keeping
            // SetParent holds it there.
            child.transform.SetParent(symbol.transform);
            child.transform.localScale = Vector3.one;
            child.transform.localPosition = Vector3.zero;
            child.transform.SetParent(SymbolPool.transform);
            child.gameObject.SetActive(true);
            symbol.gameObject.SetActive(false);
            if (isPlay)
            {
                child.SymbolPlay();
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab with no parent and appends it to the pool list; SymbolAnimPlay
    /// parents it right after.
    /// </summary>
    ElfSymbolChild CreatSymbol()
    {
        GameObject child = GameObject.Instantiate(symbol);
        ElfSymbolChild ElfChild = child.GetComponent<ElfSymbolChild>();
        SymbolPoolList.Add(ElfChild);
        return ElfChild;
    }

    /// <summary>
    /// Undoes SymbolAnimPlay: it stops and hides every pooled copy, shows the hidden cells again
    /// and turns the layout groups back on. Pool objects are kept; only the count and the map are
    /// reset.
    /// </summary>
    public void SymbolAnimStop()
    {
        for (int i = 0; i < SymbolPoolList.Count; i++)
        {
            SymbolPoolList[i].SymbolStop();
            SymbolPoolList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < SymbolAnims.Length; i++)
        {
            for (int j = 0; j < SymbolAnims[i].dic.Count; j++)
            {
                if (!SymbolAnims[i][j].gameObject.activeSelf)
                {
                    SymbolAnims[i][j].gameObject.SetActive(true);
                }
            }
        }
        for (int i = 0; i < gridLayoutGroup.Length; i++)
        {
            if (!gridLayoutGroup[i].enabled)
            {
                gridLayoutGroup[i].enabled = true;
            }
        }
        SymbolPoolCount = 0;
        SymbolPoolDic.Clear();
    }

    /// <summary>
    /// Spreads the animation outward from the lowest pooled position round by round; a round-r
    /// symbol starts after r * FarmTime. It expects at least one pooled symbol, since FarmTarget[0]
    /// is read directly.
    /// </summary>
    public IEnumerator FarmPlay()
    {
        List<ElfSymbolChild> FarmTarget = new List<ElfSymbolChild>(SymbolPoolDic.Values.ToList().OrderBy(e => e.Index));
        int round = 0;
        int startIndex = FarmTarget[0].Index;
        float time = round * FarmTime;
        FarmTarget[0].FarmPlay(time);
        var circle = new Dictionary<int, List<ElfSymbolChild>>();
        circle.Add(round, new List<ElfSymbolChild> { FarmTarget[0] });
        FarmTarget.RemoveAt(0);
        round++;
        while (FarmTarget.Count > 0)
        {
            var farm = new List<ElfSymbolChild>();
            for (int i = 0; i < circle[round - 1].Count; i++)
            {
                startIndex = circle[round - 1][i].Index;
                for (int j = 0; j < FarmTarget.Count; j++)
                {
                    // Neighbours for each row, with index reel * 3 + row. Row 0 reaches +1 (row
                    // below) and +3/+4 (next reel, same row and one lower). Row 1 reaches -1/+1
                    // and +2/+3/+4. Row 2 reaches -1 and +2/+3. The spread therefore only moves
                    // within a reel or to the next reel.
                    if ((startIndex % 3) == 0)
                    {
                        if ((FarmTarget[j].Index == startIndex + 1) || (FarmTarget[j].Index == startIndex + 3) || (FarmTarget[j].Index == startIndex + 4))
                        {
                            farm.Add(FarmTarget[j]);
                            farmplay(FarmTarget[j], round);
                        }
                    }
                    else if ((startIndex % 3) == 1)
                    {
                        if ((FarmTarget[j].Index == startIndex + 1) || (FarmTarget[j].Index == startIndex - 1) || (FarmTarget[j].Index == startIndex + 2) || (FarmTarget[j].Index == startIndex + 3) || (FarmTarget[j].Index == startIndex + 4))
                        {
                            farm.Add(FarmTarget[j]);
                            farmplay(FarmTarget[j], round);
                        }
                    }
                    else
                    {
                        if ((FarmTarget[j].Index == startIndex - 1) || (FarmTarget[j].Index == startIndex + 2) || (FarmTarget[j].Index == startIndex + 3))
                        {
                            farm.Add(FarmTarget[j]);
                            farmplay(FarmTarget[j], round);
                        }
                    }
                }
            }
            // If nothing touches the last round, the spread jumps to every remaining position on
            // the reel of the lowest remaining index.
            if (farm.Count == 0)
            {
                int firstIndex = FarmTarget[0].Index;
                for (int i = 0; i < FarmTarget.Count; i++)
                {
                    if ((FarmTarget[i].Index / 3) == (firstIndex / 3))
                    {
                        farm.Add(FarmTarget[i]);
                        farmplay(FarmTarget[i], round);
                    }
                }
            }
            for (int i = 0; i < farm.Count; i++)
            {
                FarmTarget.Remove(farm[i]);
            }
            circle.Add(round, farm);
            round++;
        }
        // round now equals the number of rounds. For example, pooled 0, 4 and 8 play at 0, 0.5 and
        // 1.0 with FarmTime 0.5, and the wait is 3 * 0.5 + 1 = 2.5 seconds.
        yield return new WaitForSeconds(round * FarmTime + 1);
    }

    void farmplay(ElfSymbolChild chlid, int round)
    {
        chlid.FarmPlay(round * FarmTime);
    }

    /// <summary>
    /// Ends the animation on every pooled copy; isQuick is passed through to each one.
    /// </summary>
    public void FarmEnd(bool isQuick = false)
    {
        List<ElfSymbolChild> child = new List<ElfSymbolChild>(SymbolPoolDic.Values.ToList());
        if (child.Count == 0)
        {
            return;
        }
        for (int i = 0; i < child.Count; i++)
        {
            child[i].FarmEnd(isQuick);
        }
    }
}
