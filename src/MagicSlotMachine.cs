/*
 * Drives a reel spin by giving CurveSlotMachine two closures per reel. One picks the animation
 * curve for each turn; the other sets the sprite of the symbol image that just turned. Spin also
 * hands back setResult, which stores the server's per-reel queues of symbol codes, and setAllStop,
 * which cuts the remaining loop time. Each reel loops until its time is up and a result exists,
 * then runs seven more loops and a finish curve, dequeuing codes as it goes. When code 10 appears
 * on both reels 0 and 2, reel 4 spins longer on listenCurve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Serializable]
public class MagicSlotMachine
{
    public enum MagicSymbolEnum
    {
        鳥 = 0,
        書 = 1,
        藥 = 2,
        Ａ = 3,
        Ｋ = 4,
        Ｑ = 5,
        Ｊ = 6,
        十 = 7,
        九 = 8,
        臉 = 9,
        仗 = 10,
        人 = 11,
        Ｗ = 12,
    }

    [Serializable]
    public class Symbol<T>
    {
        public T id;
        public Sprite[] sprite;
    }

    [Serializable]
    public class MagicSymbol : Symbol<MagicSymbolEnum>
    {
    }

    public MagicSymbol[] symbols;
    ChildList<Image>[] m_symbolImages;

    /// <summary>
    /// Built lazily on first access, with one ChildList per reel over that reel's RectTransform.
    /// slotMachine must therefore have its slots before this is first read.
    /// </summary>
    public ChildList<Image>[] symbolImages
    {
        get
        {
            if (m_symbolImages == null)
            {
                m_symbolImages = new ChildList<Image>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbolImages.Length; i++)
                    m_symbolImages[i] = new ChildList<Image>(slotMachine.slots[i].rectTransform);
            }
            return m_symbolImages;
        }
    }

    public CurveSlotMachine slotMachine = new CurveSlotMachine();

    public AnimationCurve loopCurve; public AnimationCurve finishCurve; public AnimationCurve listenCurve;
    public float stopDelay = 2; public float stopRate = 0.5f;

    public UnityEvent onResult;
    public UnityEvent onEnd;

    /// <summary>
    /// Last symbol and sprite index shown on each reel, kept across spins so a new spin starts from
    /// what each reel showed; both are created sized for five reels.
    /// </summary>
    MagicSymbol[] symbolTemps;
    int[] symbolSpriteTemps;
    public IEnumerator[] Spin(Action onEnd, out Action<Queue<int>[]> setResult, out Action setAllStop,bool isBonusA = false)
    {
        // When slotMachine.speed is above 1, the listen, scatter and stop sounds are skipped.
        bool isSet = slotMachine.speed > 1;
        float startTime = Time.time;
        // Local copies captured by the closures, so setAllStop can zero them for this spin without
        // changing the configured fields.
        float stopDelay = this.stopDelay;
        float stopRate = this.stopRate;
        bool haveListen = false;
        float listenAddTime = 0;
        Func<AnimationCurve>[] turns = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] spins = new Action<bool, Transform>[slotMachine.SlotCount];
        Queue<int>[] results = null;
        symbolTemps = symbolTemps ?? new MagicSymbol[]{symbols[0],symbols[0],symbols[0],symbols[0],symbols[0]};
        symbolSpriteTemps = symbolSpriteTemps ?? new int[5];
        bool isListen = false;
        Sprite[] testArrid = symbols.Where(s => s.sprite.Length == 1).Select(s => s.sprite[0]).ToArray();
        bool[] haveBonusSymbol = new bool[3];
        for (int slotIndex = 0; slotIndex < slotMachine.SlotCount; slotIndex++)
        {
            var slotIndex2 = slotIndex;
            bool stopping = false, isFirst = true, isAudioed = false;
            // Called for each turn of the reel. Example with stopDelay 2 and stopRate 0.5: reel 0
            // loops for 2 s, reel 3 for 3.5 s, and reel 4 for 4 s, or 5 s once listenAddTime is 1.
            turns[slotIndex] = () =>
            {
                if (stopping)
                {//完成所有正常旋轉後開始轉結束
                    isFirst = true;//stop前準備設定第一次轉動，以便SetSprite時知道這次算第一次
                    // Once reel 2 has stopped, if the results hold code 10 on reels 0 and 2, reel
                    // 4 gets one extra second and uses listenCurve. The stopRate check skips this
                    // after setAllStop.
                    if (slotIndex2 == 2 && haveListen && stopRate>0)//第三軸為T，且是獎勵玩法
                    {
                        isListen = true;
                        listenAddTime = 1;
                        if (!isSet)
                            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Listen,false, 0f, 0.8f);
                    }
                    return null;
                }
                else if (Time.time - startTime < stopDelay + slotIndex2 * stopRate + (slotIndex2 == 4 ? listenAddTime : 0))//正常旋轉檢定(第一軸不判定stopRate)，有toring會用到listenAddTime
                {
                    if (slotIndex2 == 4 && isListen)//最後一軸且會獲得tring
                    {
                        return listenCurve;
                    }
                    return loopCurve;
                }
                else if (results == null)
                {//轉動時間超過設定值，但是ＳＥＲＶＥＲ尚未傳回結果時一樣持續旋轉
                    return loopCurve;
                }
                else
                {//每軸正常旋轉完後到結束前轉幾輪後停下
                    // Seven loops and then finishCurve; the reel lands during this curve, and the
                    // next call returns null.
                    var curve = new AnimationCurve();
                    for (int r = 0; r < 7; r++)
                        curve.AddCurve(isListen?listenCurve: loopCurve);//跑7次一般轉
                    curve.AddCurve(finishCurve);//最後一次停下
                    stopping = true;//一樣需要先轉到指定軸結尾後再回到第一軸，故設定stop=true
                    return curve;
                }
            };
            spins[slotIndex] = (turnDown, transform) =>
            {
                if (!turnDown) return;
                int r = -1;
                // Codes are dequeued only during the final curve, so each queue supplies the
                // symbols the reel lands on.
                if (stopping && results != null && results[slotIndex2].Count > 0)
                    r = results[slotIndex2].Dequeue();
                // The flag index is the reel index divided by 2: reels 0 and 1 share flag 0, reels
                // 2 and 3 share flag 1, and reel 4 uses flag 2.
                if (r == 10)//出現任
                    haveBonusSymbol[slotIndex2 / 2] = true;
                // Plays once per reel, when its queue empties. On an even reel whose flags up to
                // its own are all set, as on reel 2 after code 10 on reels 0 and 2, the
                // scatter-hit sound plays (the scatter sound on reel 4); any other reel plays the
                // stop sound.
                if (!isSet && results != null && results[slotIndex2].Count == 0 && !isAudioed)
                {
                    isAudioed = true;
                    if(slotIndex2 % 2 == 0&&!haveBonusSymbol.Select(l=>l).Take((slotIndex2 / 2)+1).Contains(false)&&stopRate > 0)
                    {
                        if(slotIndex2==4)
                            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Scatter,false);
                        else
                            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Scatter_Hit, false);
                    }
                    else 
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Stop, false);
                }

                MagicSymbol symbol;
                int index;
                // The first turn redraws the last shown sprite. While the stored index is above 0,
                // the same symbol steps down one sprite per turn. Otherwise a dequeued code picks
                // symbols[r] at its last sprite, so the array order must match the codes.
                if (isFirst)
                {
                    symbol = symbolTemps[slotIndex2];
                    index = symbolSpriteTemps[slotIndex2];
                }
                else if (symbolSpriteTemps[slotIndex2] > 0)
                {
                    symbol = symbolTemps[slotIndex2];
                    index = symbolSpriteTemps[slotIndex2] - 1;
                }
                else if (r >= 0)
                {
                    if(symbols.Length <= r)
                    {
                        Debuger.LogError("Server回傳了超出長度的代號");
                        symbol = symbols[0];
                        index = symbol.sprite.Length-1;
                    }
                    else
                    {
                        symbol = symbols[r];
                        index = symbol.sprite.Length - 1;
                    }
                }
                else
                {
                    // Range excludes its upper bound, so with 13 symbols this picks 0 to 9. One
                    // time in 20, unless isBonusA, it shows entry 10 on even reels or entry 11 on
                    // odd ones.
                    int randomOtherIndex = UnityEngine.Random.Range(0, symbols.Length - 3);
                    if (UnityEngine.Random.Range(0, 20) == 0&&!isBonusA)
                        randomOtherIndex = slotIndex2 % 2 == 0 ? 10 : 11;
                    symbol = symbols[randomOtherIndex];
                    index = symbol.sprite.Length - 1;
                }
                symbolImages[slotIndex2][transform].sprite = symbol.sprite[index];
                symbolTemps[slotIndex2] = symbol;
                symbolSpriteTemps[slotIndex2] = index;
                isFirst = false;
            };
        }//for
        // Needs one queue per reel; results[0] and results[2] are read right away.
        setResult = r =>
        {
            results = r;
            haveListen = results[0].ToList().Contains(10) && results[2].ToList().Contains(10);
            if (!isBonusA)
                onResult.Invoke();
        };
        // Zeroing the captured locals ends every reel's timed loop at once, apart from reel 4's
        // listen time.
        setAllStop = () => { stopDelay = stopRate = 0;};
        // The caller's onEnd runs first, then the onEnd UnityEvent.
        onEnd += () => { this.onEnd.Invoke(); };
        return slotMachine.Spin(turns, spins, onEnd);
    }
    public delegate bool OnTrySetResult(int[][] result,out Func<bool> TrySetAllStop);
}
