/*
 * Drives reel spins from inspector data. Each Spin picks a TurnGroup, which is a list of eased
 * Turns, and sets per reel whether to run, how many loops to wait, and which events to raise.
 * OnChange either starts the given Spin on idle reels or queues it behind a reel's current spin.
 * Play runs one Turn at a time as a DOTween tween of the reel's turnPercent, and its completion
 * decides whether to switch to a queued spin, repeat, advance or finish. OnValidate sizes the
 * per-reel arrays to the reel count and writes the setup to JSON or reads it back.
 */
using DG.Tweening;
using General;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// One spin setup. Enable, DelayTurn and TurnGroupsEvent are indexed by reel, and a negative
/// DelayTurn leaves that reel out. Stack skips reels that are idle. Insert and Add join only reels
/// that already have a queued spin or whose current spin's group ends in a looping Turn; Insert
/// also replaces anything queued.
/// </summary>
[System.Serializable]
public class Spin
{
    public string Name;
    /// <summary>
    /// Names the TurnGroups array that this index refers to.
    /// </summary>
    [Name("TurnGroups")]
    public int TurnGroupIndex;
    public bool Stack;
    public bool Insert;
    public bool Add;
    public bool[] Enable;
    public int[] DelayTurn;
    public UnityEvent OnStart;
    public UnityEvent OnEnd;
    public TurnGroupEvent[] TurnGroupsEvent;

    public Spin Clone()
    {
        // The JSON round trip copies the plain fields. The event fields are then set to the
        // original objects, so the clone shares them.
        Spin spin = JsonConvert.DeserializeObject<Spin>(JsonConvert.SerializeObject(this));
        spin.OnStart = OnStart;
        spin.OnEnd = OnEnd;
        spin.TurnGroupsEvent = TurnGroupsEvent;
        return spin;
    }
}
[System.Serializable]
public class TurnGroupEvent
{
    public UnityEvent OnStart;
    public UnityEvent OnEnd;
    public TurnEvent[] TurnsEvent;
}
[System.Serializable]
public class TurnEvent
{
    public UnityEvent OnStart;
    public UnityEvent OnEnd;
}
[System.Serializable]
public class TurnGroup
{
    public string Name;
    public Turn[] Turns;
}
/// <summary>
/// One eased step of a reel. Speed is used as the tween duration in seconds, so a larger value is
/// slower. Overshoot multiplies DOTween's default back overshoot of 1.70158.
/// </summary>
[System.Serializable]
public class Turn
{
    public Ease Ease;
    public float Speed;
    public bool Loop;
    public float Overshoot = 1;
}
/// <summary>
/// Holds an array name and a selected index for an editor drawer to read.
/// </summary>
[System.Serializable]
public class NameAttribute : PropertyAttribute
{
    public int selected;
    public string arrayName;
    public NameAttribute(string arrayName)
    {
        this.arrayName = arrayName;
    }
}

public class SpinAnimator : Gears<Spin>
{
    public bool Enable;
    public UnityEngine.Events.UnityEvent OnEnd;
    public TurnGroup[] TurnGroups;

    [Name("array")]
    public int Spin;

    public SlotMachine SlotMachine;
    public string Output;
    public bool InputEnable;
    public string Input;

    /// <summary>
    /// Spins queued per reel, oldest first.
    /// </summary>
    List<Spin>[] spinsWaiting;
    /// <summary>
    /// The spin running on each reel, or null when the reel is idle.
    /// </summary>
    Spin[] spinsPlaying;
    /// <summary>
    /// Per-reel result symbols; Start fills five queues with 0 to 3. Play dequeues one only under
    /// the condition checked before CreatTurn.
    /// </summary>
    public Queue<int>[] result = new Queue<int>[5];
     
    private Queue<Spin>queueSpin = new Queue<Spin>();
    void Start()
    {
        result[0] = new Queue<int>(new int[] { 0, 1, 2, 3 });
        result[1] = new Queue<int>(new int[] { 0, 1, 2, 3 });
        result[2] = new Queue<int>(new int[] { 0, 1, 2, 3 });
        result[3] = new Queue<int>(new int[] { 0, 1, 2, 3 });
        result[4] = new Queue<int>(new int[] { 0, 1, 2, 3 });
    }

    public override void OnChange(Spin spin)
    {
        // Resizing keeps existing entries, so queued and playing spins survive a change in reel
        // count.
        Array.Resize(ref spinsWaiting, SlotMachine.Slots.Length);
        Array.Resize(ref spinsPlaying, SlotMachine.Slots.Length);

        for (int i = 0; i < spinsWaiting.Length; i++)
            spinsWaiting[i] = spinsWaiting[i] ?? new List<Spin>();

        Spin spinNow = spin;
        // Bounded by Enable's length, which OnValidate sizes to the reel count.
        for (int i = 0; i < spinNow.Enable.Length; i++)
        {
            // The spin this one would follow on reel i: the last one queued, else the one playing.
            Spin spinFoward = spinsWaiting[i].Count > 0 ? spinsWaiting[i][spinsWaiting[i].Count - 1] : spinsPlaying[i];
            int ii = i;

            if (!spinNow.Enable[i])
                continue;

            if (spinNow.DelayTurn[i] < 0)
                continue;

            if (spinNow.Stack && spinsPlaying[i] == null)
                continue;

            // spinFoward is null when the reel is idle with nothing waiting; such a reel is skipped
            // here.
            if ((spinNow.Insert || spinNow.Add) && spinsWaiting[i].Count == 0 && (spinFoward == null || !TurnGroups[spinFoward.TurnGroupIndex].Turns[TurnGroups[spinFoward.TurnGroupIndex].Turns.Length-1].Loop))
                continue ;

            // An idle reel starts the spin at once.
            if (spinsPlaying[i] == null)
            {
                Play(spinNow, i);
            }
            else if (spinNow.Insert && spinsWaiting[i].Count > 0)
            {
                // Insert drops everything already queued on this reel and takes its place.
                spinsWaiting[i].Clear();
                spinsWaiting[i].Add(spinNow);
            }
            else
            {
                // Queued behind; Play switches to it once enough loops of the current Turn have
                // passed to meet its DelayTurn for this reel.
                spinsWaiting[i].Add(spinNow);
            }
            
        }
    }

    void Play(Spin spin, int slotIndex, int turnIndex = 0, int turnLoop = 0)
    {
        // turnIndex selects the Turn within the group; turnLoop counts repeats of that Turn while
        // a queued spin waits out its delay.
        TurnGroup turnGroup = TurnGroups[spin.TurnGroupIndex];
        Turn turn = turnGroup.Turns[turnIndex];
        TurnGroupEvent timeGroupEvent = spin.TurnGroupsEvent[slotIndex];
        TurnEvent turnEvent = timeGroupEvent.TurnsEvent[turnIndex];

        // Also true when a looping first Turn repeats with turnLoop 0, so the group's OnStart is
        // raised again on each such repeat.
        bool start = turnIndex == 0 && turnLoop == 0;
        spinsPlaying[slotIndex] = spin;
        // index is read before the start events and compared after them; if a handler changed it,
        // a queued spin whose delay is already met takes over before any tween starts.
        int index = this.index;

        if (start) {
            timeGroupEvent.OnStart.Invoke();
        }
        if (index != this.index)
        {
            var nextSpin = spinsWaiting[slotIndex].Count > 0 ? spinsWaiting[slotIndex][0] : null;
            if(nextSpin!=null&&turnLoop >= nextSpin.DelayTurn[slotIndex])
            {
                spinsWaiting[slotIndex].RemoveAt(0);
                Play(nextSpin, slotIndex);
                return;
            }
        }

        turnEvent.OnStart.Invoke();
        // A result symbol is used only when the group ends in a non-looping Turn, the reel has no
        // more children than the group has Turns, and this reel's queue is not empty. Otherwise
        // CreatTurn gets -1 and picks a random symbol.
        if(!turnGroup.Turns[turnGroup.Turns.Length - 1].Loop && SlotMachine.Slots[slotIndex].transform.childCount <= turnGroup.Turns.Length&& slotIndex < result.Length && result[slotIndex] != null && result[slotIndex].Count > 0)
        {
            SlotMachine.TurnCreators[slotIndex](result[slotIndex].Dequeue());
        } else
        {
            SlotMachine.TurnCreators[slotIndex](-1);
        }
        

        // CreatTurn has just reset turnPercent to 0, so this tweens it to 1 over turn.Speed
        // seconds. An Overshoot of 1 gives DOTween's default 1.70158 for back eases.
        DOTween.To(() => SlotMachine.TurnGetters[slotIndex](), (float percent) => SlotMachine.TurnSetters[slotIndex](percent), 1, turn.Speed)
        .SetEase(turn.Ease, overshoot:turn.Overshoot* 1.70158f)
        .OnComplete(() => {
            // Cleared before the branches; every branch that continues calls Play, which sets it
            // again.
            spinsPlaying[slotIndex] = null;
            turnEvent.OnEnd.Invoke();

            var nextSpin = spinsWaiting[slotIndex].Count > 0 ? spinsWaiting[slotIndex][0] : null;
            // A queued spin whose delay has been met takes over. Example: with DelayTurn 2,
            // completions at turnLoop 0 and 1 repeat the same Turn, and the completion at turnLoop
            // 2 switches.
            if (nextSpin != null && turnLoop >= nextSpin.DelayTurn[slotIndex] )
            {
                    spinsWaiting[slotIndex].RemoveAt(0);
                    Play(nextSpin, slotIndex);
                return;
            }

            // While a queued spin waits, the current Turn repeats and turnLoop counts up, even if
            // the Turn does not loop.
            if (nextSpin != null && turnLoop < nextSpin.DelayTurn[slotIndex])
            {
                Play(spin, slotIndex, turnIndex, ++turnLoop);
                return;
            }

            // From here on nothing is queued for this reel, so a looping Turn repeats without
            // counting.
            if (turn.Loop)
            {
                Play(spin, slotIndex, turnIndex, turnLoop);
                return;
            }
            // Advances to the next Turn with turnLoop back at 0; turnIndex above 0 keeps the group
            // OnStart from firing.
            if (++turnIndex < turnGroup.Turns.Length)
            {
                Play(spin, slotIndex, turnIndex);
                return;
            }
            var playings = spinsPlaying;
           
            // The last Turn is done. The group's end is raised, and the animator's OnEnd is raised
            // once no reel is still playing.
            timeGroupEvent.OnEnd.Invoke();
            if (spinsPlaying.Where(playing => playing!=null).Count() == 0 && OnEnd != null)
            {
                OnEnd.Invoke();
            }
        });
    }

    /// <summary>
    /// Editor hook, active only when Enable is set. It sizes each spin's per-reel arrays to the
    /// reel count, and each reel's TurnsEvent to the Turn count of the spin's group. It then
    /// serializes TurnGroups and the spins into Output.
    /// </summary>
    public void OnValidate()
    {
        base.OnValidate();

        if (!Enable)
            return;

        foreach (var spin in array)
        {
            Array.Resize(ref spin.Enable, SlotMachine.Slots.Length);
            Array.Resize(ref spin.DelayTurn, SlotMachine.Slots.Length);
            Array.Resize(ref spin.TurnGroupsEvent, SlotMachine.Slots.Length);
            foreach (var timeGroupEvent in spin.TurnGroupsEvent)
            {
                Array.Resize(ref timeGroupEvent.TurnsEvent, TurnGroups[spin.TurnGroupIndex].Turns.Length);
            }
        }
        base.OnValidate();
        SpinAnimatorJsonObject spinAnimatorJsonObject = new SpinAnimatorJsonObject { TurnGroups = TurnGroups, Spins = array };
        Output = JsonConvert.SerializeObject(spinAnimatorJsonObject);

        if (InputEnable)
        {
            // Cleared first so that one tick of the checkbox imports Input once.
            InputEnable = false;
            spinAnimatorJsonObject = JsonConvert.DeserializeObject<SpinAnimatorJsonObject>(Input);
            TurnGroups = spinAnimatorJsonObject.TurnGroups;
            // Input must hold at least as many spins as array. Events are not read from JSON; each
            // imported spin takes the events of the spin at the same position.
            for (int i = 0; i < array.Length; i++)
            {
                spinAnimatorJsonObject.Spins[i].OnStart = array[i].OnStart;
                spinAnimatorJsonObject.Spins[i].OnEnd = array[i].OnEnd;
                spinAnimatorJsonObject.Spins[i].TurnGroupsEvent = array[i].TurnGroupsEvent;
            }
            array = spinAnimatorJsonObject.Spins;
        }
    }

    /// <summary>
    /// Shape of the JSON written to Output and read from Input.
    /// </summary>
    public class SpinAnimatorJsonObject
    {
        public TurnGroup[] TurnGroups;
        public Spin[] Spins;
    }
}
