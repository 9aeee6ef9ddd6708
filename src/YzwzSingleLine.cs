/*
 * Plays the highlight for one winning line across several YzwzShowSymbol objects. showSymbols,
 * symbolIds and onlyShowRect are read by index alongside targetPos, so each needs at least
 * targetPos.Count entries. PlayShow runs as a coroutine: it starts every symbol and waits
 * p_showTime seconds of frame time, then invokes the callback and stops. StopShow sets a flag that
 * ends a running PlayShow early, and then the callback is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YzwzSingleLine {
    public int lineId = -1;
    public List<YzwzShowSymbol> showSymbols;
    public List<Vector3> targetPos;
    public List<int> symbolIds;
    public List<bool> onlyShowRect;
    public int score;

    private bool m_isStop = true;

    public YzwzSingleLine()
    {
        lineId = -1;
        showSymbols = new List<YzwzShowSymbol>();
        targetPos = new List<Vector3>();
        symbolIds = new List<int>();
        onlyShowRect = new List<bool>();
        score = 0;

        m_isStop = true;
    }

    /// <summary>
    /// 播放動畫效果
    /// </summary>
    public IEnumerator PlayShow(float p_showTime, bool isFlashRect, Action p_callback)
    {
        m_isStop = false;
        for (int i = 0; i < targetPos.Count; i++) {
            showSymbols[i].PlayAnimation(symbolIds[i], onlyShowRect[i],
                isFlashRect, lineId, targetPos[i]);
        }

        float delayTime = p_showTime;

        // 播放秒數結束後，停止播放
        while (delayTime > 0)
        {
            delayTime -= Time.deltaTime;
            if (m_isStop)
            {
                StopShow();
                yield break;
            }
            yield return null;
        }

        p_callback?.Invoke();
        StopShow(); //停止動畫
    }

    public void StopShow()
    {
        m_isStop = true;
        for (int i = 0; i < targetPos.Count; i++)
        {
            showSymbols[i].StopAnimation();
        }
    }
}
