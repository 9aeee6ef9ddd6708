/*
 * Base class for slot-game states. It lays out the starting symbols, starts every slot spinning,
 * counts slot stops, draws and clears paylines, cycles through winning lines, and collects the
 * score before the next autoplay spin. The controller sets game data, line objects, flash lines
 * and shader, then calls Begin. Spinning works through flags: StartSpin sets IsStartSpin, and
 * StopAllSpin sets IsStopSpin once a response has arrived. OnStopSpinFinished counts each slot's
 * stop; after the last one it resets the counter and IsStartSpin and starts ShowResult on the
 * controller, because this class cannot run coroutines itself. ShowResult and DelayStopAllSpin do
 * nothing here beyond their checks.
 */
using System.Collections;
using System.Collections.Generic;
using CallbackDefs;
using DG.Tweening;
using UCSS;
using UnityEngine;

public abstract class YzwzStateBase
{
    protected YzwzUI m_UI;
    protected YzwzSlotMachine m_controller;
    protected YzwzGameData m_gameData;

    /// <summary>
    /// 停輪數
    /// </summary>
    protected int m_stopCount;

    protected SYZWZSpinResponse m_spinResponse;

    /// <summary>
    /// Set only in Begin, so CheckSlotList fails until Begin has run with a filled m_slotList.
    /// </summary>
    protected int m_slotLen;
    [SerializeField] protected List<YzwzSlot> m_slotList;
    protected RectTransform slotMachineGroup;

    public YzwzStateBase(YzwzSlotMachine p_controller, YzwzUI p_ui)
    {
        m_controller = p_controller;
        m_UI = p_ui;
    }

    public YzwzGameData GameData
    {
        get { return m_gameData; }
        set { m_gameData = value; }
    }

    public SYZWZSpinResponse SpinResponse
    {
        get { return m_spinResponse; }
        set { m_spinResponse = value; }
    }

    public List<YzwzSlot> slotList
    {
        get { return m_slotList; }
        set { m_slotList = value; }
    }

    public AutoPlayData AutoPlayData
    {
        get { return autoPlayData; }
        set { autoPlayData = value; }
    }

    public RectTransform SlotMachineGroup
    {
        get { return slotMachineGroup; }
        set { slotMachineGroup = value; }
    }

    public GameObject m_lineGroup;
    public GameObject m_lineObj;

    public List<YzwzShowSymbol> showSymbol;
    public List<FlashLine> flashLines;

    protected YzwzSingleLine m_currentSingleLine;
    protected FlashLine m_currentFlashLine;

    protected Tweener _scoreTweener;

    public bool m_isWaitAlphaMask;

    public Shader shader;

    protected Coroutine m_turnPlay;

    public abstract void AllDramaExecuteFinished();

    /// <summary>
    /// RearrangeAllScreenSymbol takes output position i from the input index at entry i. For
    /// example, output[1] is input[5] and output[4] is input[10]. The input may hold at most 26
    /// values.
    /// </summary>
    protected List<int> m_ServerToClientOrder = new List<int>
    {
        0, 5, 1, 6, 10,
        15, 11, 16, 2, 7,
        12, 17, 20, 23, 3,
        8, 13, 18, 21, 24,
        4, 9, 14, 19, 22, 25
    };

    /// <summary>
    /// The inverse of m_ServerToClientOrder: for each i, the entry at m_ServerToClientOrder[i] is
    /// i. It maps an index in the original list to its position in the rearranged one; for example,
    /// 5 maps to 1 and 1 maps to 2.
    /// </summary>
    protected List<int> m_ServerToClient_IndexOrder = new List<int>
    {
        0, 2, 8, 14, 20,
        1, 3, 9, 15, 21,
        4, 6, 10, 16, 22,
        5, 7, 11, 17, 23,
        12, 18, 24, 13, 19, 25
    };

    protected AutoPlayData autoPlayData = new AutoPlayData();
    protected List<bool> listenList = new List<bool>();

    protected List<int> expectSoundList = new List<int>();
    /// <summary>
    /// The 3 here is only a capacity, so the list starts empty; PlayBonusSymbolAnimation returns
    /// early until entries are added.
    /// </summary>
    protected List<int> checkBonus = new List<int>(3);

    protected List<bool> stopSE = new List<bool>();

    protected YzwzShowLineController m_showLineController = new YzwzShowLineController();

    /// <summary>
    /// Each slot's index is set to its position in the list. The first eight answer values go one
    /// per slot to slots 0 to 7, and later values go six per slot from slot 8 on: answer[8..13]
    /// fill slot 8 and answer[14..19] fill slot 9. The answer needs at least 8 values, and there
    /// must be enough slots for the extra values.
    /// </summary>
    public virtual void Begin(int[] answer)
    {
        if (answer == null)
        {
            Debuger.LogError("Class - YzwzStateBase && Function - Begin : answer is null");
            return;
        }

        List<List<int>> screenSymbols = new List<List<int>>();
        m_slotLen = m_slotList.Count;
        for (var i = 0; i < m_slotLen; i++)
        {
            screenSymbols.Add(new List<int>());
            m_slotList[i].SetSlotIndex(i);
        }

        //主圖slot SymbolListSprite設定
        for (var i = 0; i < 8; i++)
        {
            screenSymbols[i].Add(answer[i]);
        }

        //延伸圖slot SymbolListSprite設定
        for (var i = 8; i < answer.Length; i++)
        {
            var idx = (i - 8) / 6;
            var jdx = (i - 8) % 6;
            // idx * 6 + 8 + jdx always equals i, so values are taken in answer order.
            screenSymbols[idx + 8].Add(answer[idx * 6 + 8 + jdx]);
        }

        for (var i = 0; i < m_slotLen; i++)
        {
            m_slotList[i].SetSymbolListSprite(screenSymbols[i].ToArray());
        }
    }

    public virtual void StartSpin(int p_betCount)
    {
        // Refuses a new spin while one is still running; OnStopSpinFinished clears the flag.
        if (m_gameData.IsStartSpin == true)
            return;
        m_gameData.IsStartSpin = true;

        SpinAllSlot();
    }

    protected bool CheckSlotList()
    {
        if (m_slotList == null || m_slotLen == 0)
        {
            Debuger.LogError("PsdnSlotMahine slotList is null.");
            return false;
        }

        return true;
    }

    protected virtual void SpinAllSlot()
    {
        if (!CheckSlotList())
        {
            return;
        }

        for (int i = 0; i < m_slotLen; i++)
        {
            if (i != 0)
            {
                // Every slot after the first receives its predecessor's ReceiveChangeSpriteTime,
                // which chains each slot to the one before it.
                m_slotList[i].StartSpin(m_gameData.IsBonus, m_slotList[i - 1].ReceiveChangeSpriteTime);
            }
            else
            {
                m_slotList[i].StartSpin(m_gameData.IsBonus);
            }
        }
    }

    protected List<int> RearrangeAllScreenSymbol(List<int> p_screenSymbol)
    {
        List<int> retList = new List<int>();
        for (int i = 0; i < p_screenSymbol.Count; i++)
        {
            retList.Add(p_screenSymbol[m_ServerToClientOrder[i]]);
        }

        return retList;
    }

    protected int RearrangeScreenSymbol(int p_symbolIndex)
    {
        return m_ServerToClient_IndexOrder[p_symbolIndex];
    }

    protected virtual IEnumerator AfterStartSpin()
    {
        // Polls every 0.1 seconds until a response is assigned, then waits another 0.5 seconds
        // before asking the slots to stop.
        while (m_spinResponse == null)
        {
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.5f);
        StopAllSpin();
    }

    public virtual void StopAllSpin()
    {
        // Only sets the stop flag, and only during a spin that is not already stopping; the slots
        // react to the flag.
        if (m_gameData.IsStartSpin == true && m_gameData.IsStopSpin == false)
            m_gameData.IsStopSpin = true;
    }

    protected virtual IEnumerator DelayStopAllSpin()
    {
        if (!CheckSlotList())
        {
            yield break;
        }
    }

    protected virtual void OnStopSpinFinished(int idx)
    {
        m_stopCount++;

        // Slots stopping one by one, with no manual stop and no automatic all-stop, play a sound
        // each when stopSE allows it. A non-zero entry in expectSoundList picks an expectation
        // sound; otherwise the plain stop sound plays.
        if (!m_gameData.IsStopSpin && !m_gameData.AutoPlayData.isAutoAllStop && stopSE[idx]) //自動停全部跟手動停
        {
            if (expectSoundList.Count > 0 && expectSoundList[idx] != 0)
            {
                AudioManager.instance.EffectSound_Play((EffectSound) (70033 + expectSoundList[idx]), false, 0f, 0.8f);
            }
            else
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Stop, false, 0f, 0.8f);
            }
        }

        if (m_stopCount == m_slotLen)
        {
            // For a manual or automatic all-stop, one stop sound plays after the last slot,
            // replacing the per-slot sounds, and the listening loop is cut.
            if (m_gameData.IsStopSpin || m_gameData.AutoPlayData.isAutoAllStop) //自動停全部跟手動停
            {
                AudioManager.instance.EffectSound_Stop(EffectSound.Play_UI_Listen);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Stop, false, 0f, 0.8f);
            }

            // The counter and IsStartSpin are cleared before ShowResult starts, so the next spin
            // counts from zero and StartSpin accepts it.
            m_stopCount = 0;
            m_UI.ChangeUIState(YZWZ_Game_State.STOP_ALL_SLOT);
            m_gameData.IsStartSpin = false;
            m_controller.StartCoroutine(ShowResult());
        }
    }
    

    protected virtual void PlayBonusSymbolAnimation(int p_idx)
    {
        // Maps one of the last three slots to entries 0 to 2. With 10 slots, slot 7 gives 0, slot
        // 8 gives 1 and slot 9 gives 2. An entry of -1 means no bonus effect for that slot; any
        // other entry is an index into ReferencePoints.
        int idex = 3 - (m_slotLen - p_idx);
        if (checkBonus.Count == 0) return;
        if (checkBonus[idex] == -1) return;
        Vector3 pos = m_controller.ReferencePoints[checkBonus[idex]];
        showSymbol[idex].PlayBonusSE(pos);
    }

    protected virtual IEnumerator ShowResult()
    {
        yield return null;
    }

    protected virtual IEnumerator ShowBonusSymbolAniamtion(float p_showTime)
    {
        m_currentSingleLine = m_showLineController.bonusLines;
        // Waits for the bonus line show to finish before stopping it.
        yield return m_controller.StartCoroutine(m_currentSingleLine.PlayShow(p_showTime, true, null));
        m_currentSingleLine.StopShow();
    }

    protected IEnumerator DrawAllLine(float p_drawLineRate, int p_drawStartIndex = 0)
    {
        for (int i = 0; i < m_showLineController.lineCount; i++)
        {
            DrawLine(m_showLineController.singleLines[i].lineId, p_drawStartIndex);

            // When IsDrawLineToEnd is set, all lines are drawn in the same frame with no pause
            // between them.
            if (!m_gameData.adjustData.IsDrawLineToEnd)
            {
                yield return new WaitForSeconds(p_drawLineRate);
            }
        }
    }

    protected void DrawLine(int p_lineIndex, int p_drawStartIndex = 0)
    {
        string lineName = $"Line ({p_lineIndex})";
        // Each call makes a new line object and a new material under m_lineGroup; ClearAllLines
        // destroys them.
        GameObject _current_line = new GameObject(lineName, typeof(RectTransform));
        RectTransform _current_RT = _current_line.GetComponent<RectTransform>();
        _current_RT.SetParent(m_lineGroup.transform, false);
        _current_RT.localScale = Vector3.one;
        _current_RT.localPosition = Vector3.zero;
        _current_RT.localEulerAngles = Vector3.zero;

        UIMeshLine meshLine = _current_line.AddComponent<UIMeshLine>();

        meshLine.fillLineJoint = true;
        meshLine.fillDivideAngle = 1f;
        meshLine.fillRatio = 0.5f;
        meshLine.eachWidth = true;

        string _key = "Line_" + p_lineIndex.ToString().Trim();
        LineData lineData = m_controller.DrawLineData.Lines[_key];

        for (int _i = 0, _len = lineData.m_points.Count; _i < _len; _i++)
        {
            // Points before p_drawStartIndex are skipped; ShowSingleLineTurnPlay passes 1, so the
            // line starts at its second point.
            if (_i < p_drawStartIndex) continue;
            LinePoint point = new LinePoint(lineData.m_points[_i].m_finalPos);

            point.isNextCurve = false;
            point.isPrvCurve = false;
            point.nextCurveOffset = Vector3.zero;
            point.prvCurveOffset = Vector3.zero;
            point.isFold = false;
            point.nextCurveDivideCount = 1;
            point.width = 6.5f;
            point.angle = 0;

            meshLine.AddPoint(point);
        }

        Material mat = new Material(shader);
        // The top and bottom colours are the line colour plus or minus a fixed grey, which gives a
        // three-band gradient around the middle colour.
        mat.SetColor("_ColorTop", lineData.m_color + new Color(203f / 255f, 203f / 255f, 203f / 255f));
        mat.SetColor("_ColorMid", lineData.m_color);
        mat.SetColor("_ColorBot", lineData.m_color - new Color(165f / 255f, 165f / 255f, 165f / 255f));
        mat.SetFloat("_Middle", 0.4f);
        // 3000 is Unity's Transparent render queue.
        mat.renderQueue = 3000;
        meshLine.material = mat;
    }

    protected IEnumerator ClearAllLines(bool isGC = true)
    {
        while (m_lineGroup.transform.childCount > 0)
        {
            // Destroys at most ten children per frame to spread the cost. It always takes child 0,
            // because DestroyImmediate removes it from the hierarchy at once.
            int _count = m_lineGroup.transform.childCount > 10 ? 10 : m_lineGroup.transform.childCount;
            while (_count > 0)
            {
                Object.DestroyImmediate(m_lineGroup.transform.GetChild(0).gameObject, false);
                _count--;
            }

            yield return null;
        }

        // The optional asset unload and garbage collection run only after every line is gone.
        if (isGC)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    protected IEnumerator ShowSingleLineTurnPlay()
    {
        m_gameData.IsKeepShow = true;
        int _lineCount = m_showLineController.lineCount;
        int i = 0;
        Coroutine _flashLineCoroutine = null;

        while (_lineCount > 0)
        {
            int _lineId = m_showLineController.singleLines[i].lineId;

            DrawLine(_lineId, 1);
            m_currentFlashLine = _lineId <= 50 ? flashLines[0] : flashLines[1];
            int _id = (_lineId - 1) % 50;

            _flashLineCoroutine = m_controller.StartCoroutine(m_currentFlashLine.Flash(_id, 6, 0.5f, Color.white));
            int _score = m_showLineController.singleLines[i].score;
            m_controller.showInfoController.SetLinePay("Line " + _lineId + " Pays " + _score);
            m_currentSingleLine = m_showLineController.singleLines[i];
            if (m_UI.IsScoreUpdate)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Normal_Link, false, 0f, 0.8f);
            }

            // ClearLine is the completion callback, so the drawn line is removed without garbage
            // collection. The flash coroutine is then awaited before the next line starts.
            yield return m_controller.StartCoroutine(m_currentSingleLine.PlayShow(0.5f, false, ClearLine));
            yield return _flashLineCoroutine;
            i = i == _lineCount - 1 ? 0 : i + 1;

            if (!m_gameData.IsKeepShow)
            {
                _lineCount = 0;
            }
        }
    }

    private void ClearLine()
    {
        m_controller.StartCoroutine(ClearAllLines(false));
    }
    
    /// <summary>
    /// A pending score is sent to the UI, and the method waits until the UI reports the update.
    /// Score and TempScore are then zeroed, followed by a one-second pause. Outside autoplay the UI
    /// returns to NOT_STARTED and p_callback is never called, so a manual spin only collects the
    /// score.
    /// </summary>
    public IEnumerator AutoGetScore(System.Action<int> p_callback, int p_value)
    {
        if (m_gameData.Score > 0)
        {
            m_UI.Score(null);

            while (!m_UI.IsScoreUpdate)
            {
                yield return null;
            }

            m_gameData.Score = 0;
            m_gameData.TempScore = 0;

            yield return new WaitForSeconds(1f);
        }

        UIManager.instance.GetUI<YzwzUI>(true).Record_OneDataUpdate();
        if (!CheckIsAutoPlay())
        {
            m_UI.ChangeUIState(YZWZ_Game_State.NOT_STARTED);
            yield break;
        }

        if (p_callback == null)
        {
            yield break;
        }

        p_callback.Invoke(p_value);
    }

    public bool CheckIsAutoPlay()
    {
        return m_gameData.IsAutoPlay;
    }

    /// <summary>
    /// Same tail as AutoGetScore after an optional delay; a delay of zero skips the wait entirely.
    /// </summary>
    protected IEnumerator DelayBeforeNextSpin(float delayTime, System.Action<int> p_callback, int p_value)
    {
        if (delayTime != 0f)
        {
            yield return new WaitForSeconds(delayTime);
        }

        UIManager.instance.GetUI<YzwzUI>(true).Record_OneDataUpdate();
        if (!CheckIsAutoPlay())
        {
            m_UI.ChangeUIState(YZWZ_Game_State.NOT_STARTED);
            yield break;
        }

        if (p_callback == null)
        {
            yield break;
        }

        p_callback.Invoke(p_value);
    }

    protected void AlphaMaskCallback()
    {
        m_isWaitAlphaMask = false;
    }

    public virtual void End()
    {
    }

    /// <summary>
    /// Plays the bonus trigger sound first and then waits, while PlayExpectSoundEffect waits first
    /// and then plays.
    /// </summary>
    protected IEnumerator PlayBonusSoundEffect(float p_WaitTime)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Trigger_Bonus, false, 0f, 0.8f);
        yield return new WaitForSeconds(p_WaitTime);
    }

    protected IEnumerator PlayExpectSoundEffect(float p_WaitTime)
    {
        yield return new WaitForSeconds(p_WaitTime);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Listen, false, 0f, 0.8f);
    }
}
