/*
 * Runs a five-reel slot display on top of CurveSlotMachine. slotsSpin builds a curve getter and a
 * symbol setter for each reel and passes them to slotMachine.Spin, and Spin starts the coroutines
 * that come back. Each reel's SpinShow picks the next motion curve and the symbol index to draw.
 * It loops on random symbols until a result stack arrives through setResult and the reel's delay
 * has run out, then queues one loop curve per result symbol plus a stop curve. The effect methods
 * address cells as reel*3+row and drive each cell's symbol animation and FireFarm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SangoSlotMachine : MonoBehaviour
{
    public CurveSlotMachine slotMachine;
    [SerializeField]
    public Sprite[] symbols;
    public AnimationCurve start;
    public AnimationCurve loop;
    public AnimationCurve stop;
    public AnimationCurve delay;
    public AnimationCurve listenCurve;
    public Sango_FireFarm[] FireFarms;

    ChildList<Sango_SymboAnimation>[] m_symbleAnimation;

    
    /// <summary>
    /// Built lazily on first access, with one child list per reel wrapping that slot's
    /// rectTransform, so slotMachine.slots must already be set up by then.
    /// </summary>
    public ChildList<Sango_SymboAnimation>[] SymbolAnims
    {
        get {
            if (m_symbleAnimation == null)
            {
                
                m_symbleAnimation = new ChildList<Sango_SymboAnimation>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbleAnimation.Length; i++)
                {
                    m_symbleAnimation[i] = new ChildList<Sango_SymboAnimation>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_symbleAnimation;
        }
    }

    /// <summary>
    /// Seconds between reel starts, so with 0.5 reel 3 starts 1.5s after the spin; the same value
    /// also staggers when reels may stop.
    /// </summary>
    public float startRate = 0.5f;
    /// <summary>
    /// Base seconds a reel keeps looping after its result arrives; stopRate adds that much per reel
    /// index, so 2 and 0.5 give reel 0 a delay of 2s and reel 4 a delay of 4s.
    /// </summary>
    public float stopDelay = 2f;
    public float stopRate = 0.5f;
    public float listenDelay = 2f;

    static Action ckm;

    public void Spin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        var coroutines = slotsSpin(onEnd, out setResult, out allStop);
        foreach (var c in coroutines) {
            StartCoroutine(c);
        }
    }

    /// <summary>
    /// With no result callback kept, no SpinShow ever gets a result, so the reels loop on random
    /// symbols and never queue a stop curve.
    /// </summary>
    public void Spin()
    {
        Action a;Action<Stack<int>[]> b;
        var coroutines = slotsSpin(() =>{}, out b, out a);
        foreach (var c in coroutines) {
            StartCoroutine(c);
        }
    }

    /// <summary>
    /// The tuning fields are copied into locals so that the callbacks handed out act on this spin
    /// only and leave the inspector values untouched.
    /// </summary>
    private IEnumerator[] slotsSpin(Action onEnd,out Action<Stack<int>[]> setResult,out Action allStop)
    {
        var startRate = this.startRate;
        var stopDelay = this.stopDelay;
        var stopRate = this.stopRate;
        var listenDelay = this.listenDelay;
        Stack<int>[] result = null;
        float startTime = Time.time;
        
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_reelrunning_1 , false , 0f , 0.8f);
        allStop = () => { stopDelay = stopRate = 0f;};

        var spinshows = new SpinShow[] {
            new SpinShow() { count = 3,loopcurve = loop, stopcurve = stop, delaycurve = delay, startdelay = startRate, slotidx = 0 }, new SpinShow() { count = 3, loopcurve = loop, stopcurve = stop, delaycurve = delay, startdelay = startRate, slotidx = 1 },
            new SpinShow() { count = 3, loopcurve = loop , stopcurve = stop, delaycurve = delay, startdelay = startRate, slotidx = 2}, new SpinShow() { count = 3, loopcurve = loop, stopcurve = stop, delaycurve = delay, startdelay = startRate , slotidx = 3 },
            new SpinShow() { count = 3,  loopcurve = loop , stopcurve = stop, delaycurve = delay, startdelay = startRate, slotidx = 4 } ,
        };

        Func<AnimationCurve>[] getters = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool,Transform>[] setters = new Action<bool, Transform>[slotMachine.SlotCount];
        
        // The result must hold a stack for each of the five reels. Setting starttime to now makes
        // each reel's delay count from the moment the result arrives; until then starttime is
        // float.MaxValue, so the elapsed time stays negative and no reel can stop.
        setResult = (r) => { result = r; };
        setResult = (r) =>
        {
            for (int z = 0; z < r.Length; z++)
            {
                var str = r[z].ToArray();
                for (int i = 0; i < spinshows.Length; i++)
                {
                    
                    spinshows[i].result = r[i];
                    var spinshow = spinshows[i].result.ToArray();
                    spinshows[i].starttime = Time.time;
                }
            }
            
        };
        // Zeroing the delay lets each reel stop as soon as a result is present, but the
        // startRate*slotidx stagger checked in Gets still applies, so reel 4 waits 2s when
        // startRate is 0.5.
        allStop = () => { for (int i = 0; i < spinshows.Length; i++) { spinshows[i].delay = 0; } };
        
        // spinshows has five entries, so SlotCount must not exceed five.
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            Func<int> symbolgetter = null;
            var slotidx = i;
            var spinshow = spinshows[i];
            spinshow.delay += stopDelay + i * stopRate;
            var childlist = SymbolAnims[i];
            symbolgetter = null;
            var isFirst = true;
            // Until slotidx*startRate seconds have passed the reel gets the delay curve, then the
            // start curve once, and after that whatever its SpinShow supplies. Each Get call also
            // replaces the symbolgetter that the setter reads.
            getters[i] = () =>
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
                var cv = spinshow.Get(out symbolgetter);
                if (cv == stop)
                {
                    AudioManager.instance.EffectSound_Play( EffectSound.Play_event_stop, false, 0f, 0.8f);
                    if (spinshow.slotidx == 4)
                    {
                        AudioManager.instance.EffectSound_Stop(EffectSound.Play_event_reelrunning_1);
                    }
                }
                return cv;
            };
            
            // symbolgetter stays null until the getter has reached spinshow.Get, so this setter
            // only works after that point. The index it returns, 0 to 12, must be a valid index
            // into symbols.
            setters[i] = (isDown, t) =>
            {
                var idx = symbolgetter();
                childlist[t].m_Image.sprite = symbols[idx];
                childlist[t].setSymbolId(idx);
            };


        }

        return slotMachine.Spin(getters, setters, onEnd);
    }

    #region Animation Effect
    //FireFarms
    private UnityEngine.Color[] LINE_COLOR =
    {
        new UnityEngine.Color(000/255f, 180/255f, 025/255f),
        new UnityEngine.Color(255/255f, 130/255f, 040/255f),
        new UnityEngine.Color(180/255f, 040/255f, 255/255f),
        new UnityEngine.Color(255/255f,000/255f, 045/255f),
        new UnityEngine.Color(255/255f, 090/255f, 190/255f),
        new UnityEngine.Color(255/255f, 235/255f, 050/255f),
        new UnityEngine.Color(120/255f, 080/255f, 255/255f),
        new UnityEngine.Color(020/255f, 190/255f, 255/255f),
        new UnityEngine.Color(072/255f, 255/255f, 000/255f)
    };

    /// <summary>
    /// Each entry is a cell number split as reel num/3 and row num%3, so 7 means reel 2, row 1.
    /// FireFarms is indexed by the same cell number, and colornum must be 0 to 8 to pick one of the
    /// nine LINE_COLOR entries.
    /// </summary>
    public void SymbolAnimPlay(int[] num, int colornum)
    {
        if (num == null || num.Length == 0)
            return;

        for (int i = 0; i < num.Length; i++)
        {
            SymbolAnims[num[i] / 3][num[i] % 3].PlayAnimation();
            FireFarms[(num[i])].SetFarmColor(LINE_COLOR[colornum]);
        }
    }

    public void SymbolAnimStop(int[] num, bool isBonus = false)
    {
        if (num == null || num.Length == 0)
            return;

        for (int i = 0; i < num.Length; i++)
        {
            SymbolAnims[num[i] / 3][num[i] % 3].StopAnimation(isBonus);
            FireFarms[(num[i])].gameObject.SetActive(false);
        }
    }
    public void SymbolAnimStop(int num)
    {
        SymbolAnims[num / 3][num % 3].StopAnimation(false);
        FireFarms[(num)].gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets all three rows of reel num to the last sprite in symbols and gives them that sprite's
    /// index as their id.
    /// </summary>
    public void SetWild(int num)
    {
        SymbolAnims[num][0].m_Image.sprite = symbols[symbols.Length - 1];
        SymbolAnims[num][0].setSymbolId(symbols.Length - 1);
        SymbolAnims[num][1].m_Image.sprite = symbols[symbols.Length - 1];
        SymbolAnims[num][1].setSymbolId(symbols.Length - 1);
        SymbolAnims[num][2].m_Image.sprite = symbols[symbols.Length - 1];
        SymbolAnims[num][2].setSymbolId(symbols.Length - 1);
    }
    #endregion

    public class SpinShow
    {
        public AnimationCurve loopcurve;
        public AnimationCurve stopcurve;
        public AnimationCurve delaycurve;
        public Stack<int> result = null;
        /// <summary>
        /// float.MaxValue keeps the stop checks false until setResult sets a real time.
        /// </summary>
        public float starttime = float.MaxValue;
        public int slotidx = -1;
        public float delay;
        public int count;


        bool isend = false;
        public float startdelay = 0f;
        

        int random;

        public Queue<AnimationCurve> tempCurves = new Queue<AnimationCurve>();

        Func<int> tempSymbolgetter;
        SymbolRandom m_random = new SymbolRandom(0,13);
        /// <summary>
        /// Once a result is present and delay has passed, the queued loop curves are dropped so the
        /// refill from Gets can switch straight to the result sequence. After the reel ends, Gets
        /// queues a single null, so every later call returns null with a random symbol getter.
        /// </summary>
        public AnimationCurve Get(out Func<int> symbolgetter)
        {
            if (Time.time - starttime > delay && result!=null && !isend)
            {
                tempCurves.Clear();
            }
            if (tempCurves.Count == 0)
            {

                tempCurves = new Queue<AnimationCurve>( Gets(out tempSymbolgetter) );
            }
            symbolgetter = tempSymbolgetter;
            if (tempCurves.Count > 0)
            {
                return tempCurves.Dequeue();
            }
            return null;

        }

        /// <summary>
        /// Adds the startdelay*slotidx stagger on top of delay. For a result stack of three, it
        /// yields loop, loop, loop, stop, and the getter pops the stack in LIFO order, falling back
        /// to random symbols once the stack is empty. isend then fixes every later refill to the
        /// null curve.
        /// </summary>
        public AnimationCurve[] Gets(out Func<int> symbolgetter)
        {
            List<AnimationCurve> curves = new List<AnimationCurve>();
            if (isend)
            {
                curves.Add(null);
                symbolgetter = () =>
                {
                    return m_random.Get();
                };
            }
            else if (Time.time - starttime > delay + startdelay * slotidx && result != null)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    curves.Add(loopcurve);
                }
                curves.Add(stopcurve);
                symbolgetter = () =>
                {
                    return result.Count > 0 ? result.Pop(): m_random.Get();
                };
                isend = true;
            }
            else
            {
                curves.Add(loopcurve);
                symbolgetter = () =>
                {
                    return m_random.Get();
                };
            }
            return curves.ToArray();
        }
        
    }

    public class SymbolRandom
    {
        private int min;
        private int max;

        public SymbolRandom( int min, int max)
        {
            this.min = min;
            this.max = max;
        }
        /// <summary>
        /// UnityEngine.Random.Range with ints excludes max, so (0,13) gives 0 to 12. The stack is
        /// popped only when isDown is true and the stack is not empty; calls with no arguments
        /// always return a random value.
        /// </summary>
        public int Get(bool isDown = false, Stack<int> result = null)
        {
            if (!isDown)
            {
                return UnityEngine.Random.Range(min, max);
            }
            if (result == null || result.Count == 0)
            {
                return UnityEngine.Random.Range(min, max);
            }
            return result.Pop();
        }
    }
}
