/*
 * Runs a five-reel spin on the curve slot machine and decides when and how each reel stops.
 * slotsSpin gives each reel a SpinShow and two delegates: one hands the machine its next animation
 * curve, and the other writes that curve's symbol into a reel image. Results arrive later through
 * the returned setResult action, which fills each SpinShow and may add mystery times, longer stop
 * delays and a listen effect; allStop clears the delays. All of these share closure state, so
 * setResult and allStop act only on the spin that produced them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;
using DG.Tweening;
using JetBrains.Annotations;

public class BoxingSlotMachine : MonoBehaviour
{
    public BoxingGameMain gamemain;
    public CurveSlotMachine slotMachine;
    public Transform[] BonusEffects;

    public float startRate = 0.5f;

    public float stopDelay = 2f;
    public float stopRate = 0.5f;

    public float listenDelay = 2f;

    public float mysteryline0;
    public float mysteryline1 = 0.95f;
    public float mysteryRateMin = 0.6f;
    public float mysteryRateMax = 1f;

    public Transform fires;

    [SerializeField]
    public Sprite[] symbols;

    public AnimationCurve start;
    public AnimationCurve loop;
    public AnimationCurve stop;
    public AnimationCurve delay;

    public float scater = 0.1f;
    public AnimationCurve listen;

    private ChildList<Image>[] m_symbolImages;
    public bool isBomb;

    /// <summary>
    /// Built on first read as one child list per slot, over that slot's rect transform, and reused
    /// after that.
    /// </summary>
    public ChildList<Image>[] Symbols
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
    private Queue<Sprite> tempScreen = new Queue<Sprite>();
    private IEnumerator[] slotsSpin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        foreach (var x in BonusEffects)
        {
            x.gameObject.SetActive(false);
        }
        isBomb = false;
        // Reel sizes 3, 3, 4, 4 and 5 match the column layout used by the line classes. Only reels
        // 2 to 4 get a scater chance.
        SpinShow[] spinshows = new SpinShow[]
        {
            new SpinShow
            {
                    count=3,
                    loop=loop,
                    stop=stop
            },
            new SpinShow
            {
                 count=3,
                loop=loop,
                stop=stop
            },
            new SpinShow
            {
                count=4,
                loop=loop,
                stop=stop,
                scater=scater
            },
            new SpinShow
            {
                count=4,
                loop=loop,
                stop=stop,
                scater=scater
            },
            new SpinShow
            {
                count=5,
                loop=loop,
                stop=stop,
                scater=scater
            },
        };
        var symgols = new Func<AnimationCurve>[slotMachine.SlotCount];
        var wheels = new Action<bool, Transform>[slotMachine.SlotCount];
        bool isListen = false;
        int scaterlisten = 0;
        float mysteryline = 0f;
        setResult = (r) =>
        {
            var indexs = new List<int>(new int[] { 0, 1, 2, 3, 4 });
            for (int i = 0; i < spinshows.Length; i++)
            {
                var x = i;
                // starttime moves from float.MaxValue to the current time, so the time checks in
                // Gets can pass only from this point on.
                spinshows[x].result = r[x];
                spinshows[x].starttime = Time.time;
            }

            if (!isBomb)
            {
                // Reels are visited in random order without repeats. A reel whose result holds 9
                // may take a mystery time added onto a running total, so such reels get rising
                // times, for example 0.8 and then 0.8 + 0.7 = 1.5 with the default range.
                for (int i = 0; i < spinshows.Length; i++)
                {
                    var rr = indexs[UnityEngine.Random.Range(0, indexs.Count)];
                    indexs.Remove(rr);

                    if (UnityEngine.Random.Range(0f, 1f) < mysteryline0)
                    {
                        spinshows[rr].mystery = UnityEngine.Random.Range(0f, stopDelay);
                    }
                    if (new List<int>(r[rr]).Contains(9) && UnityEngine.Random.Range(0f, 1f) < mysteryline1)
                    {
                        spinshows[rr].mystery = mysteryline += UnityEngine.Random.Range(mysteryRateMin, mysteryRateMax);
                    }

                    spinshows[rr].tempCurves = new Queue<AnimationCurve>();
                }
            }

            // delay ends up as the largest mystery time that was set. If one was set, every reel
            // waits that long plus one more second, so reel 3 (default delay 3.5) with a 1.5
            // mystery time stops after 6.
            float delay = 0;
            for (int i = 0; i < spinshows.Length; i++)
            {
                if (spinshows[i].mystery < float.MaxValue && spinshows[i].mystery > delay)
                {
                    delay = spinshows[i].mystery;
                    spinshows[i].mysteryAudio = true;
                }
            }

            if (delay > 0f)
            {
                foreach (var item in spinshows)
                {
                    item.delay += delay + 1f;
                }
            }

            int[] mistery = new[] { 0, 3, 6, 10, 14 };
            for (int i = 2; i < 5; i++)
            {
                // Reversing the stack's list gives the values in the order they were pushed. The
                // position of 10 in that list, plus the column start from mistery, picks the
                // matching BombEffects child.
                var id = new List<int>(r[i]).Reverse<int>().ToList().IndexOf(10);

                // The scan stops at the first of reels 2 to 4 that has no 10 or whose effect child
                // is already active. So scaterlisten is the last reel of an unbroken run starting
                // at reel 2, or it stays 0.
                if (id < 0)
                {
                    break;
                }
                if (gamemain.BombEffects.GetChild(mistery[i] + id).gameObject.activeSelf)
                {

                    break;
                }
                scaterlisten = i;
            }

            for (int i = 2; i <= scaterlisten; i++)
            {
                spinshows[i].scaterAudio = true;
            }
            // When reels 2 and 3 both qualify, reel 4 waits listenDelay longer, and isListen lets
            // reel 3's end switch reel 4 to the listen curve.
            if (scaterlisten >= 3)
            {
                spinshows[4].delay += listenDelay;
                isListen = true;
            }
        };
        allStop = () =>
        {
            for (int i = 0; i < spinshows.Length; i++)
            {
                spinshows[i].delay = 0;
            }
            isListen = false;
        };

        Queue<Transform> btemp = new Queue<Transform>(BonusEffects);
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            var spinshow = spinshows[i];
            // Base stop times step by stopRate. With the defaults, reels wait 2, 2.5, 3, 3.5 and 4
            // seconds after their results arrive.
            spinshow.delay = stopDelay + (i * stopRate);
            ChildList<Image> childlist = Symbols[i];
            Func<int> symbolgetter = null;
            var slotidx = i;
            // This provider fills symbolgetter, so the machine must ask a reel for a curve before
            // it calls that reel's wheel action.
            symgols[i] = () =>
            {
                var curve = spinshow.Get(out symbolgetter, fires.GetChild(slotidx).gameObject);
                // A null curve means the reel has finished its stop sequence. The next bonus
                // effect is then attached to the first of the reel's count images that shows
                // symbols[10], and it is switched off and on to restart it.
                if (curve == null)
                {
                    if (slotidx >= 2 && slotidx <= scaterlisten)
                    {
                        for (int j = 0; j < spinshow.count; j++)
                        {
                            if (childlist[j].sprite == symbols[10])
                            {
                                var btr = btemp.Dequeue();
                                btr.SetParent(childlist[j].transform);
                                btr.localPosition = Vector3.zero;
                                btr.gameObject.SetActive(false);
                                btr.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                    // After this, the batches built for reel 4 use the listen curve.
                    if (isListen && slotidx == 3)
                    {
                        spinshows[4].loop = listen;

                        AudioManager.instance.EffectSound_Play(150007, 0.8f);
                    }
                }
                return curve;
            };
            wheels[i] = (isDown, t) =>
            {
                childlist[t].sprite = symbols[symbolgetter()];
            };
        }

        return slotMachine.Spin(symgols, wheels, onEnd);
    }
    public void Spin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        AudioManager.instance.EffectSound_Play(150017, 0.8f);
        foreach (var x in slotsSpin(onEnd, out setResult, out allStop))
        {
            StartCoroutine(x);
        }
    }

    /// <summary>
    /// This overload drops setResult and allStop, so no result ever reaches the SpinShow objects
    /// and Get keeps serving random batches.
    /// </summary>
    public void Spin()
    {
        Action b;
        Action<Stack<int>[]> c;
        foreach (var x in slotsSpin(() => { }, out c, out b))
        {
            StartCoroutine(x);
        }
    }

    /// <summary>
    /// Snapshots every sprite column by column. ReTempScreen restores them in the same order and
    /// needs an earlier snapshot of the same size, because Dequeue throws on an empty queue.
    /// </summary>
    public void TempScreen()
    {
        tempScreen.Clear();
        foreach (var x in Symbols)
        {
            for (int i = 0; i < x.Count; i++)
            {
                tempScreen.Enqueue(x[i].sprite);
            }
        }
    }
    public void ReTempScreen()
    {
        foreach (var x in Symbols)
        {
            for (int i = 0; i < x.Count; i++)
            {
                x[i].sprite = tempScreen.Dequeue();
            }
        }
    }
    /// <summary>
    /// Holds one reel's state for a spin. Get serves curves one at a time from batches built by
    /// Gets, and each batch comes with the getter for its symbol.
    /// </summary>
    public class SpinShow
    {
        public AnimationCurve loop;
        public AnimationCurve stop;
        public Stack<int> result;
        public float delay;
        public int count;
        public float scater;
        public float starttime = float.MaxValue;
        public float mystery = float.MaxValue;
        public bool mysteryAudio = true;
        public Queue<AnimationCurve> tempCurves = new Queue<AnimationCurve>();
        private bool isend;
        public bool scaterAudio;
        public bool listenAudio;
        private int random;

        public AnimationCurve Get(out Func<int> symbolgetter, GameObject fire)
        {

            // Once results are due, the queued random batch is dropped, so the stop sequence
            // starts without waiting for that batch to run out.
            if (Time.time - starttime > delay && result != null && !isend)
            {
                tempCurves.Clear();
            }
            if (tempCurves.Count == 0)
            {
                tempCurves = new Queue<AnimationCurve>(Gets(out tempSymbolgetter, fire));
            }
            symbolgetter = tempSymbolgetter;
            if (tempCurves.Count > 0)
            {
                return tempCurves.Dequeue();
            }
            return null;
        }
        Func<int> tempSymbolgetter;
        public AnimationCurve[] Gets(out Func<int> symbolgetter, GameObject fire)
        {
            var curves = new List<AnimationCurve>();
            // The branches are tried in order: finished, result due, mystery time passed, scater
            // chance, plain random symbol. Once finished, every call yields a single null curve.
            if (isend)
            {
                curves.Add(null);
                symbolgetter = () => 0;
                fire.SetActive(false);
            }
            else if (Time.time - starttime > delay && result != null)
            {
                if (scaterAudio && (count == 5))
                {
                    AudioManager.instance.EffectSound_Play(150014, 0.8f);
                }
                else if (scaterAudio)
                {
                    AudioManager.instance.EffectSound_Play(150012, 0.8f);
                }
                else
                {
                    AudioManager.instance.EffectSound_Play(150018, 0.8f);
                }
                // Adds one loop curve per remaining result value and then the stop curve, so a
                // three-value result gives loop, loop, loop, stop. The getter pops one value per
                // call and returns 0 once the stack is empty.
                for (int i = 0; i < result.Count; i++)
                {
                    curves.Add(loop);
                }
                curves.Add(stop);
                symbolgetter = () => result.Count > 0 ? result.Pop() : 0;
                isend = true;
            }
            else if (Time.time - starttime > mystery)
            {
                // Before results are due, a reel past its mystery time spins on symbol 9 one loop
                // at a time and plays its sound only once.
                curves.Add(loop);
                symbolgetter = () => 9;

                if (mysteryAudio)
                {
                    AudioManager.instance.EffectSound_Play(150011, 0.8f);
                    mysteryAudio = false;
                }
                fire.SetActive(true);
            }
            else if (random != 10 && UnityEngine.Random.Range(0f, 1f) < scater)
            {
                // random holds the previous batch's symbol, so this branch never chooses 10 twice
                // in a row.
                curves.Add(loop);
                symbolgetter = () => 10;
                random = 10;
            }
            else
            {
                // Range(1, 9) yields 1 to 8. A roll at or above the previous symbol moves up by
                // one, so with a previous 3, a roll of 3 gives 4 and a roll of 2 stays 2. After a
                // 10 the roll is kept as is, and a result of 9 becomes 1.
                int symbol = UnityEngine.Random.Range(1, 9);
                //如果有重複的symbol或連續相同的symbol...
                symbol = random = random == 10 ? symbol : symbol < random ? symbol : symbol + 1;
                symbol = random = symbol == 9 ? 1 : symbol;
                symbolgetter = () => symbol;
                random = random == 9 ? 0 : random;
                // The batch repeats that one symbol for a random number of loops, at least one,
                // since Range(1, count) never returns less than 1.
                for (int i = 0; i < UnityEngine.Random.Range(1, count); i++)
                {
                    curves.Add(loop);
                }
            }
            return curves.ToArray();
        }
    }


}
