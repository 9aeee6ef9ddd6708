/*
 * Turns reel results into animation for a CurveSlotMachine. For each reel, Spin builds a function
 * that returns the next AnimationCurve and a callback that sets each symbol image as it rolls,
 * then passes both to slotMachine.Spin and returns its coroutines. Through out parameters the
 * caller gets setResult, which supplies per-reel stacks of final codes, and allStop, which removes
 * the remaining stop delays. Each reel's curve goes from delay to start, then loop or listenCurve,
 * then one stop curve once a result exists and its time is up. GetSprtie turns integer codes into
 * sprites via SimpleType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Ball_SlotMachine : MonoBehaviour
{
    [SerializeField]
    Sprite[] symbols;

    public int ListenCount = 10;
    public float startRate = 0.5f;
    public float stopDelay = 2;
    public float stopRate = 0.5f;
    public float wildDelay = 15;
    #region ForQuery
    public List<int> Rolling;
    public CurveSlotMachine slotMachine;
    /// <summary>
    /// Per-reel wild-roll state for five reels, reset at the start of each Spin.
    /// </summary>
    bool[] isWildroll = new bool[5];
    int[] MaxRollCount = new int[5];
    int[] MinRollCount = new int[5];
    #endregion
    public GameObject slotObj;
    #region Curve
    public AnimationCurve loop;
    public AnimationCurve stop;
    public AnimationCurve start;
    public AnimationCurve delay;
    public AnimationCurve listenCurve;
    public bool isFastStop;
    public bool isBigWild;
    public bool isFakeWild;
    public float BigWildHide;
    public List<int> nextScreen = new List<int>();
    #endregion

    #region Methods

#pragma warning disable
    /// <summary>
    /// Built on first access, with one ChildList per reel taken from each slot's rectTransform, so
    /// slotMachine must be set by then.
    /// </summary>
    ChildList<Image>[] m_symbolImages;
    public ChildList<Image>[] symbolImages
    {
        get
        {
            if (m_symbolImages == null)
            {
                m_symbolImages = new ChildList<Image>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbolImages.Length; i++)
                {
                    m_symbolImages[i] = new ChildList<Image>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_symbolImages;
        }
    }
    Dictionary<SimpleType, Sprite> symbols_dir = new Dictionary<SimpleType, Sprite>();
#pragma warning restore
    /// <summary>
    /// Cell i goes to reel i/3, child 2-(i%3): i=5 lands on reel 1, child 0. A list with more than
    /// three cells per reel runs past the reel array.
    /// </summary>
    public void SetImage(List<int> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            symbolImages[i / 3][2 - (i % 3)].sprite = GetSprtie(list[i]);
        }
    }

    public float startTime;
    public float ServerLagTime;
    int[] Wildroll;
    int ScatterNum = 0;
    public IEnumerator[] Spin(Action onEnd, out Action<System.Collections.Generic.Stack<int>[]> setResult, out Action allStop)
    {
        MaxRollCount = new int[5];
        MinRollCount = new int[5];
        isWildroll = new bool[5];

        // Local copies let allStop zero these values for this spin without changing the inspector
        // fields.
        float startRate = this.startRate;
        float stopDelay = this.stopDelay;
        float stopRate = this.stopRate;
        float listRate = 0;
        System.Collections.Generic.Stack<int>[] result = null;
        ScatterNum = 0;
        BigWildHide = 0;
        float addRate = 1;
        // After allStop, a reel waits only for wildDelay (if a wild was seen) plus listRate and
        // ServerLagTime, and listening adds no further time.
        allStop = () => { stopDelay = stopRate = addRate = 0; };
        // Stores the result stacks and, for each reel in Rolling, turns on wild rolling with a
        // random window: Max in 10–29 and Min in 3–9. Rolling entries must lie in 0–4.
        setResult = (r) =>
        {
            result = r;
          
          
                for(int a = 0; a < Rolling.Count; a++)
            {
                isWildroll[Rolling[a]] = true;
                MaxRollCount[Rolling[a]] = UnityEngine.Random.Range(10, 30);
                MinRollCount[Rolling[a]] = UnityEngine.Random.Range(3, 10);
            }
        };
       

        Func<AnimationCurve>[] funcs = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] onRoll = new Action<bool, Transform>[slotMachine.SlotCount];
        Wildroll = new int[5];
        int times= int.MaxValue;
        times = ListenCount;
        bool isBigWildTemp=false;
        bool isLitsen = false;
        for (int i = 0; i < slotMachine.SlotCount; ++i)
        {
            int i0 = i;
            bool isStoping = false;
            bool isFirst = true;
            // isStoping and isFirst belong to one reel, while isBigWildTemp, isLitsen and listRate
            // are shared by every reel of this spin.
            funcs[i] = () =>
            {
                if (!isStoping)
                {
                    // startTime is not set in this class; it must already hold the spin's start.
                    // Reel i0 waits i0*startRate, so with 0.5 reel 3 begins after 1.5 s.
                    if (Time.time - startTime < i0 * startRate)
                    {
                        return delay;
                    }
                    else if (isFirst)
                    {
                        isFirst = false;
                        return start;
                    }
                    else
                    {
                        // While isBigWild or isFakeWild is set, every reel loops regardless of
                        // time. Once either is seen, isBigWildTemp stays set for the rest of the
                        // spin, switching the base stop time from stopDelay to wildDelay.
                        if ((isBigWild) || isFakeWild)
                        {
                            isBigWildTemp = true;
                        }
                        if ((isBigWild) || isFakeWild)
                        {
                            return loop;
                        }
                        else if (result == null || ((Time.time - startTime+ BigWildHide) < (isBigWildTemp ? wildDelay : stopDelay) + (i0 * stopRate+ listRate+ServerLagTime)))
                        {
                            // Looping continues until a result exists and elapsed time plus
                            // BigWildHide reaches the stop time. With the defaults and nothing
                            // added, reel 2 stops after 2 + 2*0.5 = 3 s, or after 15 + 1 = 16 s
                            // once a wild was seen.
                            return isLitsen ? listenCurve : loop;
                        }
                    }
                }
                if (!isStoping)
                {
                    // Adding stopRate to BigWildHide makes every later reel's stop check pass that
                    // much sooner.
                    if (UIManager.instance.GetUI<BallUI>().Ball_gameMain.getBigWildIgnore(i0)  )
                    {
                        BigWildHide += stopRate;
                    }
                    // The stop curve is three copies of loop followed by stop and is handed out
                    // once; isStoping then sends later calls to the else branch.
                    AnimationCurve temp = new AnimationCurve();
                    for (int a = 0; a < 3; a++)
                    {
                        temp.AddCurve(loop);
                    }
                    temp.AddCurve(stop);
                    isStoping = true;
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Stop,false,0,0.8f);
                    return temp;
                }
                else
                {
                    // Listening starts when enough scatters are counted: at least 2 for reels 0–2,
                    // exactly 2 at reel 3, or exactly 3 at reel 4. The reel must also be outside
                    // WildPos and the bonus title must be active.
                    if ((i0 < 3 && ScatterNum >= 2) || (i0 == 3 && ScatterNum == 2) || (i0 == 4 && ScatterNum == 3))
                    {
                        if (!UIManager.instance.GetUI<BallUI>().Ball_gameMain.WildPos.Contains(i0)&& UIManager.instance.GetUI<BallUI>().Ball_gameMain.Bouns.Title.activeInHierarchy)
                        {
                            isLitsen = true;
                        }
                    }
                    if (isLitsen)
                    {
                        // Each run of this branch on a reel other than the last adds addRate to
                        // listRate, pushing back every waiting reel's stop.
                        if (!isFastStop && i0 != slotMachine.SlotCount - 1)
                        {
                            listRate += addRate;
                            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Listen, false, 0, 0.8f);
                        }
                        
                    }
                }
                return null;
            };

            onRoll[i] = (isDown, transform) =>
           {
                    // The top of the stack is placed first, and row is the count left after
                    // popping, so a three-item stack fills rows 2, 1, 0. Code 11 is SimpleType.地圖;
                    // row 2 on reel 1 targets cell 1*3+0 = 3.
                    if (isStoping&& result[i0].Count > 0)
                    {
                        int res = result[i0].Pop();
                        int row = result[i0].Count;
                        symbolImages[i0][transform].sprite = GetSprtie(res);
                        if (res == 11)
                        {
                            var main = UIManager.instance.GetUI<BallUI>().Ball_gameMain;
                            if (main.Bouns.Title.gameObject.activeInHierarchy)
                            {
                                ScatterNum+=1;
                                new InvokeCoroutine(this,0.12f + row*0.01f, () =>
                                 {
                                     // ScatterNum is read when the delayed call fires, 0.12 s plus
                                     // 0.01 s per row later, not when the call was scheduled.
                                     if (( i0 < 3 ) || (i0 == 3 && ScatterNum == 2) || (i0 == 4 && ScatterNum == 3))
                                     {
                                       
                                         AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Scatter);
                                         main.ShowScatterEffect(i0 * 3 + (2 - row));
                                     }
                                 });
                            }
                        }
                    }
                    else if (isWildroll[i0])
                    {
                        Wildroll[i0] += 1;
                        // Strictly between the two counts the reel shows code 10
                        // (SimpleType.Wild): with Min 5 and Max 12, rolls 6 to 11 show it, and
                        // other rolls show a random sprite.
                        if (Wildroll[i0] < MaxRollCount[i0] && Wildroll[i0] > MinRollCount[i0])
                        {
                            symbolImages[i0][transform].sprite = GetSprtie(10);
                        }
                        else
                            symbolImages[i0][transform].sprite = symbols[UnityEngine.Random.Range(0, symbols.Length)];
                    }
                    else
                    {
                        // This picks an array position, not a symbol code; position 10 is swapped
                        // for position 1 on reels 0 and 1.
                        int temp = UnityEngine.Random.Range(0, symbols.Length);
                        if (temp == 10 && i0 < 2)
                            temp = 1;

                        symbolImages[i0][transform].sprite = symbols[temp];

                        List<int> temp2 = nextScreen;
                        // Once this reel's result stack is empty, a nonzero nextScreen entry for
                        // the reel replaces the random sprite.
                        if (nextScreen.Count > i0 && result != null &&result[i0]!=null && result[i0].Count == 0 && nextScreen[i0] != 0)
                        {
                            symbolImages[i0][transform].sprite = GetSprtie(nextScreen[i0]);
                        }
                    }
            };
        }
        return slotMachine.Spin(funcs, onRoll, onEnd);
    }
    #endregion

    /// <summary>
    /// On the first call the lookup is built from sprite names with "symbol_" removed. Names not
    /// listed map to None, and Dictionary.Add throws if two sprites map to one type. A None entry
    /// holding null is added if absent, so code 0 returns null.
    /// </summary>
    public Sprite GetSprtie(int index)
    {
        #region 初始化
        {
            if (symbols_dir.Count == 0)
            {
                for (int i = 0; i < symbols.Length; i++)
                {

                    var name = symbols[i].name.Replace("symbol_", string.Empty);
                    SimpleType type = SimpleType.None;
                    switch (name)
                    {
                        case "9":
                            type = SimpleType.九;
                            break;

                        case "JackieChan":
                            type = SimpleType.成龍;
                            break;

                        case "hawk":
                            type = SimpleType.老鷹;
                            break;

                        case "gun":
                            type = SimpleType.手槍;
                            break;

                        case "A":
                            type = SimpleType.A;
                            break;

                        case "K":
                            type = SimpleType.K;
                            break;

                        case "Q":
                            type = SimpleType.Q;
                            break;

                        case "J":
                            type = SimpleType.J;
                            break;

                        case "10":
                            type = SimpleType.十;
                            break;

                        case "wild":
                            type = SimpleType.Wild;
                            break;

                        case "map":
                            type = SimpleType.地圖;
                            break;
                    }
                    symbols_dir.Add(type, symbols[i]);
                }
                if (!symbols_dir.ContainsKey(SimpleType.None))
                {
                    symbols_dir.Add(SimpleType.None, null);
                }
            }
        }
        #endregion
        // Values above 12 only log an error; the lookup still runs, and any code without an entry
        // throws KeyNotFoundException.
        if (index > 12)
        {
            Debug.LogError("獲取Symbol圖片失敗  原因: 不正確的參數 ? " + index);
        }
        SimpleType t = (SimpleType)index;
        return symbols_dir[t];
    }
    static Dictionary<string, int> blw;
    /// <summary>
    /// GetSprtie casts an int straight to this enum, so these values are the symbol codes used in
    /// result stacks, SetImage and nextScreen.
    /// </summary>
    public enum SimpleType
    {
        None = 0,
        九 = 9,
        十 = 8,
        J = 7,
        Q = 6,
        K = 5,
        A = 4,
        成龍 = 1,
        老鷹 = 2,
        地圖 = 11,
        Wild = 10,
        手槍 = 3,
        地圖Sactter = 12
    }
}
