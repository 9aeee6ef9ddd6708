using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The 3x3 fruit board: nine SlotOld cells that spin together and stop one by one on the server's symbols (numbered from 1).
/// </summary>
public class FruitTraySlotMechine : MonoBehaviour
{
    public List<SlotOld> listSlot = new List<SlotOld>();
    public float stopDelay = 1f;
    public float stopRate = 0.15f;
    private bool m_isAllStop;

    public void TrySpinStart()
    {
        m_isAllStop = false;
        foreach (SlotOld slot in listSlot)
            slot.Spin();
    }

    public void SpinStop(int[] symbols, Action onEnd)
    {
        StartCoroutine(Stop(symbols, onEnd));
    }

    /// <summary>
    /// The reels still turning stop at once; a stop before the result arrives takes effect when it does.
    /// </summary>
    public void SpinAllStop(bool isAuto)
    {
        m_isAllStop = true;
    }

    /// <summary>
    /// The free game board: the centre cell shows the multiplier, the others the free-spin count.
    /// </summary>
    public void SpinFreeCount(int count, int mul, Action onEnd)
    {
        TrySpinStart();
        int[] symbols = Enumerable.Repeat(count, listSlot.Count).ToArray();
        if (symbols.Length > 4)
            symbols[4] = mul;
        SpinStop(symbols, onEnd);
    }

    public void SlotPlay(bool[] isPlay)
    {
        for (int i = 0; i < listSlot.Count && i < isPlay.Length; i++)
            listSlot[i].Play(isPlay[i]);
    }

    public void SlotPlay(int[] idx)
    {
        SlotPlay(Enumerable.Range(0, listSlot.Count).Select(idx.Contains).ToArray());
    }

    public void SymbolPlayAll(bool isPlay)
    {
        foreach (SlotOld slot in listSlot)
            slot.Play(isPlay);
    }

    public void SlotToBlack()
    {
        foreach (SlotOld slot in listSlot)
            slot.SetColor(Color.gray);
    }

    public void SlotToWhite()
    {
        foreach (SlotOld slot in listSlot)
            slot.SetColor(Color.white);
    }

    private IEnumerator Stop(int[] symbols, Action onEnd)
    {
        yield return Wait(stopDelay);
        for (int i = 0; i < listSlot.Count; i++)
        {
            listSlot[i].Stop(new int[] { symbols[i] - 1 });
            if (!m_isAllStop)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_stop, false, 0f, 0.8f);
                yield return Wait(stopRate);
            }
        }
        if (m_isAllStop)
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_stop, false, 0f, 0.8f);
        onEnd();
    }

    private IEnumerator Wait(float time)
    {
        for (float t = 0; t < time && !m_isAllStop; t += Time.deltaTime)
            yield return null;
    }
}
