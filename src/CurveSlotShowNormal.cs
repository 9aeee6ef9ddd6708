/*
 * Drives the reel symbols by running CurveShowState components in a chain for each slot. GetShow
 * resets the start time, every state and each slot's place in the chain, then returns a getter.
 * Each getter call moves a slot forward through curveShows until some state returns a curve, so a
 * slot passes to the next state whenever the current one returns null. The class also sets random
 * or fixed sprites on symbol images and maps an image back to its sprite index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CurveSlotShowNormal : CurveSlotShow
{
    [SerializeField]
    private Sprite[] symbolSprites;



    [SerializeField]
    private CurveShowState[] curveShows;
    public Sprite[] GetSprites()
    {
        return symbolSprites;
    }

    Dictionary<int,ChildList<Image>> symbols = new Dictionary<int, ChildList<Image>>();
    float startTime;

    float DeltaTime()
    {
        return Time.time - startTime;
    }

	public override CurveSlotShowGetter GetShow()
	{
        startTime = Time.time;
        foreach (var item in curveShows)
        {
            item.Init();
        }

        // Clears each slot's place in the chain so every slot starts again at the first state.
        slotsStates.Clear();
		return new CurveSlotShowGetter (GetShow);
	}

    Dictionary<int, int> slotsStates = new Dictionary<int, int>();
    /// <summary>
    /// Returns the current state's curve along with the symbol setter that state provided. When
    /// every state is finished, it returns null with a null setter, which ends the slot.
    /// </summary>
    private AnimationCurve GetShow(int slotIndex,out Action< Transform> symbolSetter)
    {
        if (!slotsStates.ContainsKey(slotIndex))
        {
            slotsStates[slotIndex] = 0;
        }

        while (slotsStates[slotIndex]<curveShows.Length)
        {
            var c = curveShows[slotsStates[slotIndex]].GetCurve(slotIndex, DeltaTime(),out symbolSetter);
            if (c==null)
            {
                slotsStates[slotIndex]++;
            }
            else
            {
                return c;
            }
        }
      
        symbolSetter = null;
        return null;
    }

    public void SymbolRandom(Transform t, int slotindex)
    {
        // The random pool is built once and excludes null entries and the sprites at indices 0, 20
        // and 21. Those special sprites appear only through the 1% rolls below: index 20 on slots
        // 1 to 3, and index 21 on slots 0 and 4.
        randomList = randomList ?? new List<Sprite>(symbolSprites.Where(s => s != null && s != symbolSprites[0] && s != symbolSprites[21] && s != symbolSprites[20]));
        t.GetComponentInChildren<Image>().sprite =randomList[UnityEngine.Random.Range(0,randomList.Count)];
        if (slotindex == 1 || slotindex == 2 || slotindex == 3)
        {
            if (UnityEngine.Random.Range(0f, 1f) < 0.01f)
            {
                t.GetComponentInChildren<Image>().sprite = symbolSprites[20];
            }
        }
        else if (slotindex == 0 || slotindex == 2 || slotindex == 4)
        {
            if (UnityEngine.Random.Range(0f, 1f) < 0.01f)
            {
                t.GetComponentInChildren<Image>().sprite = symbolSprites[21];
            }
        }
    }

    List<Sprite> randomList;

    public override void SetSymbol(Transform symbolTransform, int symbolID, bool isSetStart)
    {
        symbolTransform.GetComponentInChildren<Image>().sprite = symbolSprites[symbolID];
    }

	/// <summary>
	/// Returns -1 when the image's sprite is not in symbolSprites.
	/// </summary>
	public override int GetSymbol(Transform transform)
	{
		return new List<Sprite>(symbolSprites).IndexOf( transform.GetComponentInChildren<Image>().sprite);
	}
}
