/*
 * Gives per-reel access to the child Slot components as arrays of delegates: a getter and a setter
 * for each reel's turnPercent, and a creator that calls CreatTurn with a symbol. Each array is
 * built on first access and then cached, so reels added or removed later are not reflected.
 * SpinAnimator tweens reels by index through these delegates.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachine : MonoBehaviour
    {
        private Slot[] slots;
        public Slot[] Slots
        {
            get {
                if (slots != null)
                    return slots;
                // Hierarchy order of the Slot children defines the reel index used by every
                // delegate array.
                slots = GetComponentsInChildren<Slot>();
                return slots;
            }
        }

        Func<float>[] getters;
        public Func<float>[] TurnGetters
        {
            get
            {
                if (getters != null) 
                    return getters;
                getters = new Func<float>[Slots.Length];
                for (int i = 0; i < Slots.Length; i++)
                {
                    // A per-iteration copy, so each lambda keeps its own reel index instead of the
                    // loop's final value.
                    int ii = i;
                    getters[ii] = () => Slots[ii].turnPercent;
                }
                return getters;
            }
        }
        Action<float>[] setters;
        public Action<float>[] TurnSetters
        {
            get
            {
                if (setters != null)
                    return setters;
                setters = new Action<float>[Slots.Length];
                for (int i = 0; i < Slots.Length; i++)
                {
                    int ii = i;
                    setters[ii] = p => Slots[ii].turnPercent = p;
                }
                return setters;
            }
        }
        Action<int>[] endders;
        public Action<int>[] TurnCreators
        {
            get
            {
                if (endders != null)
                    return endders;
                endders = new Action<int>[Slots.Length];
                for (int i = 0; i < Slots.Length; i++)
                {
                    int ii = i;
                    // A negative answer makes CreatTurn pick a random symbol.
                    endders[ii] = (answer) => Slots[ii].CreatTurn(answer);
                }
                return endders;
            }
        }

        public void SetSymbol(int[][] symbols)
        {
            // Row i goes to reel i; rows beyond the reel count are skipped.
            for (int i = 0; i < symbols.Length; i++)
            {
                if (i >= Slots.Length)
                    break;
                Slots[i].SetSymbol(symbols[i]);
            }
        }
    }
