/*
 * Plays a list of DramaScript entries in order, calling Begin on one at a time. Each
 * PlayNextDramaScirpt call advances dramaIndex and steps over entries flagged isPlayOnce. Running
 * off the end raises OnAllDramaExecuteFinished on the first pass, and with IsLoop set, play wraps
 * to the start while playCycle counts the passes. ResetSelf resets every script and empties the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DramaController : MonoBehaviour
{
    private bool isLoop = false;
    public bool IsLoop
    {
        get
        {
            return isLoop;
        }
        set
        {
            isLoop = value;
        }
    }

    /// <summary>
    /// -1 means nothing has played yet, so the first increment lands on index 0; OnDramaEnd
    /// restores -1 so that a new start begins at 0 again.
    /// </summary>
    private int dramaIndex = -1;
    private int playCycle;

    private List<DramaScript> dramaScriptList = new List<DramaScript>();
    public List<DramaScript> DramaScriptList
    {
        get
        {
            return dramaScriptList;
        }
        set
        {
            dramaScriptList = value;
        }
    }

    private DramaScript curDrama;
    private DramaScript preDrama;

    /// <summary>
    /// Called when [all drama execute finished].
    /// </summary>
    public System.Action OnAllDramaExecuteFinished;

    void Start()
    {

    }

    /// <summary>
    /// Call this function when drama start.
    /// </summary>
    public void OnDramaStart()
    {
        PlayNextDramaScirpt();
    }

    /// <summary>
    /// Call this method when drama end.
    /// </summary>
    public void OnDramaEnd()
    {
        dramaIndex = -1;

        if (OnAllDramaExecuteFinished == null)
        {
            return;
        }

        OnAllDramaExecuteFinished.Invoke();
    }

    /// <summary>
    /// Plays the next drama scirpt.
    /// </summary>
    public void PlayNextDramaScirpt()
    {
        dramaIndex++;

        if (dramaIndex == dramaScriptList.Count)
        {
            // Only the first pass fires the finish event. Example with 3 scripts and looping: the
            // fourth call sees index 3, fires the event, then restarts at 0 with playCycle 1, so
            // later wraps stay silent.
            if (playCycle < 1)
            {
                OnDramaEnd();
            }

            if (isLoop)
            {
                dramaIndex = 0;
                playCycle++;
                dramaIndex %= dramaScriptList.Count;

                while (dramaScriptList[dramaIndex].isPlayOnce)
                {
                    dramaIndex++;
                    dramaIndex %= dramaScriptList.Count;
                }

                curDrama = dramaScriptList[dramaIndex];
                curDrama.Begin();
            }
        }
        else
        {
            // Flagged entries are skipped; if they run to the end of the list, the modulo wraps
            // the search back to index 0.
            while (dramaScriptList[dramaIndex].isPlayOnce)
            {
                dramaIndex++;
                dramaIndex %= dramaScriptList.Count;
            }

            curDrama = dramaScriptList[dramaIndex];
            curDrama.Begin();
        }
    }

    /// <summary>
    /// Resets the self.
    /// </summary>
    public void ResetSelf()
    {
        curDrama = null;
        preDrama = null;
        isLoop = false;
        dramaIndex = -1;
        playCycle = 0;

        for (int i = 0; i < dramaScriptList.Count; i++)
        {
            dramaScriptList[i].ResetSelf(true);
        }

        dramaScriptList.Clear();

        // The finish callback is dropped too, so the next run needs a new listener.
        OnAllDramaExecuteFinished = null;
    }
}
