/*
 * Runs the Halloween slot's timed presentation steps as coroutines and passes control back to the
 * HalloweenController singleton when each one ends. The steps are the jackpot win window, the
 * shrinking jackpot TV, the cycling display of winning lines, the flash of all lines, the entry
 * fade and the frame tint. The line loop uses the controller's LineLooping flag as its run switch.
 * The flash keeps its completion callback in FlashAllLineEnd and uses it once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HalloweenAnimation : MonoBehaviour
{
    #region JPWIN

    public void AnimJPMovieEnd()
    {
        StartCoroutine( StartJPWin() );
    }
    IEnumerator StartJPWin()
    {
        // The jackpot score arrives as a string, and int.Parse throws unless it is a whole number.
        JPWinUI jpwin = JPWinUI.ShowWin(WinType.Jackpot,int.Parse( HalloweenController.Instance.SpinResult.getJackpot().score ), null);
        // Checks once a second until the window stops updating, then holds one more second before
        // hiding it and reporting the jackpot TV end.
        while (jpwin.IsUpdating)
        {
            yield return new WaitForSeconds(1.0f);
        }
        yield return new WaitForSeconds(1.0f);
        if(!jpwin.IsHide())
            jpwin.hideUI();
        HalloweenController.Instance.JPTVEndPlay();
    }
    #endregion

    #region Overall

    public void OverallEnd()
    {
        HalloweenController.Instance.OverallToNext();
    }

    #endregion

    #region ENVY TV LightPumpkin
    VoidDelegate FlashAllLineEnd;
    public void AnimJPEnd()
    {
        HalloweenController.Instance.LineLoop();
    }

    public void AnimBigWinEnd()
    {
        if (HalloweenController.Instance.JPTVisEnable)
        {
            HalloweenController.Instance.LineLoop();
        }
        else
        {
            HalloweenController.Instance.LineLoop();
        }
    }

    #region JPTV
    public void StartJPTVEnd()
    {
        StartCoroutine(JPTVEnd());
    }
    /// <summary>
    /// Scale and alpha drop by 0.1 each step: 0.9, 0.8 and so on to 0.3, then 0.2, which is not
    /// above 0.25. So eight steps leave the TV at 20% size and 0.2 alpha before the line loop
    /// starts.
    /// </summary>
    private IEnumerator JPTVEnd()
    {
        RectTransform rectJPTV = HalloweenController.Instance.JPTV.GetComponent<RectTransform>();
        float fOneFrameGap = 0.1f;
        float fLastSize = 1.0f;

        float fOringinalWidth = rectJPTV.sizeDelta.x;
        float fOringinalHeight = rectJPTV.sizeDelta.y;
        while (fLastSize > 0.25f)
        {
            fLastSize -= fOneFrameGap;
            rectJPTV.sizeDelta = new Vector2(fOringinalWidth * fLastSize, fOringinalHeight * fLastSize);
            HalloweenController.Instance.JPTV.color = new Color(1f, 1f, 1.0f, fLastSize);
            yield return new WaitForSeconds(Time.deltaTime);
        }

        HalloweenController.Instance.LineLoop();
    }
    #endregion

    #region LineLoop

    public void StartLineLoop()
    {
        HalloweenController.Instance.LineLooping = true;
        StartCoroutine(LineLoopCoroutine());
    }
    /// <summary>
    /// Clearing LineLooping ends a running loop, because the loop checks the flag before each line.
    /// </summary>
    public void StopLineLoop()
    {
        HalloweenController.Instance.LineLooping = false;
        StopCoroutine(LineLoopCoroutine());
    }
    private IEnumerator LineLoopCoroutine()
    {
        yield return new WaitForSeconds(0.06f);
        List<Slot3X3HalloweenBingoLineData> listNonMixLines = GetNonMixLine(HalloweenController.Instance.SpinResult.getBingos());
        // Autoplay cycles only the lines that are not mixed lines. Otherwise every bingo line
        // cycles.
        List<Slot3X3HalloweenBingoLineData> listLines = HalloweenController.Instance.IsAutoplay ? listNonMixLines : HalloweenController.Instance.SpinResult.getBingos();
        for (int i = 0; HalloweenController.Instance.LineLooping && i < listLines.Count; i++)
        {
            HalloweenController.Instance.CloseAllLineAndLineScoreAndStopSlotAnim();
            if(i > 0)
                yield return new WaitForSeconds(0.1f);
            HalloweenController.Instance.ShowOneLine(listLines[i].line, listLines[i].score, listLines[i].hasdouble, listLines[i].doubleIcon);
            HalloweenController.Instance.PlaySlotAnim(HalloweenController.Instance.GetLineSlotIndex(listLines[i].line));
            // In autoplay, the first line shown also marks the autoplay line loop as ended after
            // 1.17 seconds.
            if (HalloweenController.Instance.IsAutoplay && i == 0)
            {
                yield return new WaitForSeconds(1.17f);
                HalloweenController.Instance.AutoPlayState = HalloweenUI.HWAutoPlayState._LineLoop_End;
                HalloweenController.Instance.CloseAllLineAndLineScoreAndStopSlotAnim();
            }
            // Resetting i to -1 at the last line makes the loop wrap. With three lines it shows 0,
            // 1, 2, 0, 1 and so on, each held 1.3 seconds, until LineLooping turns false.
            if (i == listLines.Count - 1)
                i = -1;
            yield return new WaitForSeconds(1.3f);
        }
        // Treats "-1" as no score. If there is a jackpot or overall score, or if every bingo line
        // was a mixed line so nothing cycled, the autoplay state moves to the line loop end.
        if (HalloweenController.Instance.SpinResult.getJackpot().score != "-1")//大奖TV
            HalloweenController.Instance.AutoPlayState = HalloweenUI.HWAutoPlayState._LineLoop_End;
        else if (HalloweenController.Instance.SpinResult.getOverall().score != "-1")//overall
            HalloweenController.Instance.AutoPlayState = HalloweenUI.HWAutoPlayState._LineLoop_End;
        else if (HalloweenController.Instance.SpinResult.getBingos().Count != 0 && listLines.Count == 0)//仅混合线情况
            HalloweenController.Instance.AutoPlayState = HalloweenUI.HWAutoPlayState._LineLoop_End;
        HalloweenController.Instance.CloseAllLineAndLineScoreAndStopSlotAnim();
    }


    /// <summary>
    /// StartCoroutine runs FlashAllLine up to its first yield before onFinish is stored, so this
    /// run reads onFinish only if iFlashTimes is at least 1.
    /// </summary>
    public void StartFlashAllLine(int iFlashTimes, VoidDelegate onFinish)
    {
        StartCoroutine(FlashAllLine(iFlashTimes));
        FlashAllLineEnd = onFinish;
    }

    /// <summary>
    /// Matches on the enum name as text and keeps the input order; an empty list gives an empty
    /// list.
    /// </summary>
    private List<Slot3X3HalloweenBingoLineData> GetNonMixLine(List<Slot3X3HalloweenBingoLineData> list)
    {
        List<Slot3X3HalloweenBingoLineData> result = new List<Slot3X3HalloweenBingoLineData>();
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].bingotype.ToString().Contains("MIX_LINE"))
                result.Add(list[i]);
        }
        return result;
    }
    /// <summary>
    /// Each pass hides the lines, waits 0.15 seconds except on the first pass, shows them and holds
    /// 0.4 seconds. Three flashes therefore take 0.4 + 0.55 + 0.55 = 1.5 seconds, and the callback
    /// fires once with null.
    /// </summary>
    private IEnumerator FlashAllLine(int iFlashTimes)
    {
        for(int i = 0; i < iFlashTimes; i++)
        {
                
            HalloweenController.Instance.EnableLineObject(false);
            
            if (i > 0)
                yield return new WaitForSeconds(0.15f);
            HalloweenController.Instance.EnableLineObject(true);
           
            yield return new WaitForSeconds(0.40f);
        }
        HalloweenController.Instance.EnableLineObject(true);
        if (FlashAllLineEnd != null)
        {
            FlashAllLineEnd(null);
            FlashAllLineEnd = null;
        }
    }

    #endregion

    #region EnterGameAnimation

    public void EnterGameFadeIn()
    {
        transform.Find("Frame1").DOFadeIn(0.5f);
        transform.Find("Frame2").DOFadeIn(0.5f);
        transform.Find("LightPumpkin").DOFadeIn(0.5f);
        transform.Find("Slot").DOFadeIn(0.5f);
        transform.Find("DoubleLight").DOFadeIn(0.5f);
    }
    /// <summary>
    /// Sets the same five children that EnterGameFadeIn fades to a starting value of 0, so call it
    /// before the fade.
    /// </summary>
    public void EnterGameFadeInit()
    {
        transform.Find("Frame1").DOSetFadeInit(0);
        transform.Find("Frame2").DOSetFadeInit(0);
        transform.Find("LightPumpkin").DOSetFadeInit(0);
        transform.Find("Slot").DOSetFadeInit(0);
        transform.Find("DoubleLight").DOSetFadeInit(0);
    }

    #endregion

    #region FrameColorChange
    /// <summary>
    /// Known names give a half-transparent tint; any other string keeps opaque white.
    /// </summary>
    public void SetFrameColor(string _type)
    {
        Color color = Color.white;
        switch (_type)
        {
            case "Witch": color = new Color(0, 0.9176471f, 1, 0.5f); break;
            case "Vampire": color = new Color(1, 0.06666667f, 0.06666667f, 0.5f); break;
            case "Scarecrow": color = new Color(0.7058824f, 0.3294118f, 0.1254902f, 0.5f); break;
            case "Zombie": color = new Color(0.03921569f, 0.4431373f, 0.1254902f, 0.5f); break;
            default: break;
        }
        // For Frame1 to Frame9, tints the first material of two mesh renderers and the start
        // colour of two particle systems. A missing child makes Find return null, and the
        // GetComponent call then throws.
        for (int i = 1; i <= 9; i++)//框边
        {
            transform.Find("Frame" + i + "/O").GetComponent<MeshRenderer>().materials[0].SetColor("_TintColor", color);
            transform.Find("Frame" + i + "/O/OnePlane").GetComponent<MeshRenderer>().materials[0].SetColor("_TintColor", color);
            var main1 = transform.Find("Frame" + i + "/O/L").GetComponent<ParticleSystem>().main;
            var main2 = transform.Find("Frame" + i + "/O/L (1)").GetComponent<ParticleSystem>().main;
            main1.startColor= new ParticleSystem.MinMaxGradient(color);
            main2.startColor = new ParticleSystem.MinMaxGradient(color);
        }
    }
    #endregion
    #endregion
}
