/*
 * Runs the free-spin bonus round as one state of the slot controller. Begin caches the server's
 * bonus result and starts a coroutine. That coroutine can pause until the player clicks, plays the
 * intro banner, swaps the layout to bonus slots plus three reels, and launches the first spin.
 * Each spin then flows through StartSpin, AfterStartSpin, DelayStopAllSpin, one OnStopSpinFinished
 * per slot, ShowResult and finally AllDramaExecuteFinished. That last method advances m_bonusIndex
 * and either spins again or plays the ending and hands control to YzwzNormalState. m_bonusIndex
 * selects which freegame entry every step reads, and it is only advanced in
 * AllDramaExecuteFinished.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YzwzBonusState : YzwzStateBase
{
    //BonusState中使用
    private YZWZBounsResult m_bonusResult;
    /// <summary>
    /// Zero-based index of the free spin being played, advanced after each result presentation.
    /// </summary>
    private int m_bonusIndex;
    /// <summary>
    /// Free spins shown to the player: set from defreespinCount, decremented before each spin and
    /// raised by retriggers. It only feeds SetUnfullCount; the number of spins actually played is
    /// m_bonusCount.
    /// </summary>
    private int m_remainingCounts;
    /// <summary>
    /// Retrigger count of the current spin, filled by ShowBonusResultHandler and read by
    /// ShowResult.
    /// </summary>
    private int m_retriggleCount;
    private int m_bonusCount;

    /// <summary>
    /// Screen answer the state was entered with; entries from index 8 on seed the three reels
    /// before the first spin.
    /// </summary>
    private int[] m_initAnswer;

    /// <summary>
    /// Background index passed to ChangeBG when the bonus layout is set up.
    /// </summary>
    private readonly int BONUS_BG = 1;

    public YzwzBonusState(YzwzSlotMachine p_controller, YzwzUI p_ui) : base(p_controller, p_ui) { }

    public override void Begin(int[] p_answer)
    {
        m_initAnswer = p_answer;

        m_bonusResult = m_spinResponse.getBouns();
        m_bonusCount = m_bonusResult.freegame.Count; //要進到幾次免費遊戲
        // Everything else runs from this coroutine, so Begin returns immediately.
        m_controller.StartCoroutine(ShowBonusGameStartAnimation());
        m_controller.showInfoController.ResetInfo();
    }

    private IEnumerator ShowBonusGameStartAnimation()
    {
        GC.Collect();

        if (m_gameData.IsWaitingBonus)
        {
            m_UI.ChangeUIState(YZWZ_Game_State.BONUS_GAME_ONPAUSE);
        }

        // The pause overlay mirrors IsWaitingBonus, so it only appears when the round was queued
        // to wait.
        m_controller.bonusGameOnPause_obj.SetActive(m_gameData.IsWaitingBonus);
        m_controller.bonusGameOnPause_txt.text = StringTable_AMFConfig.instance.GetString(1901060);

        // Blocks only while both the auto-play bonus stop option and IsWaitingBonus are set. A
        // left or right click clears the flag and hides the overlay, and the loop ends at its next
        // check.
        while (m_gameData.AutoPlayData.isBonousOrFreestop && m_gameData.IsWaitingBonus)
        {
            //玩家點擊螢幕時會解除暫停
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            {
                m_gameData.IsWaitingBonus = false;

                m_controller.bonusGameOnPause_obj.SetActive(m_gameData.IsWaitingBonus);
                m_controller.bonusGameOnPause_txt.text = string.Empty;
            }

            yield return null;
        }

        //-------------------------------------

        //bonus開始前提示
        bool isWaiting = true;
        int _defreespinCount = m_spinResponse.getBouns().defreespinCount;
        // Maps the awarded spin count to the intro banner variant: 5 becomes enum value 0, 10
        // becomes 1, and any other count becomes 2.
        yzwzBonusShow.BonunsNum spinCount = (yzwzBonusShow.BonunsNum)(_defreespinCount == 5 ? 0 : _defreespinCount == 10 ? 1 : 2);
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Animation, false, 0, 0.8f);
        // The banner's completion callback clears isWaiting, and the loop below polls it every
        // frame.
        m_controller.bonusShow.BeginShow(spinCount, true, () => { isWaiting = false; });
        while (isWaiting)
        {
            yield return null;
        }

        m_remainingCounts = _defreespinCount;

        m_UI.SetUnfullCount("BONUS", _defreespinCount);
        float intervalTime = m_gameData.adjustData.alpha_mask_IntervalTime;
        // The flag is raised before the fade, and the loop waits until it goes false again; the
        // layout swap below happens only after that wait.
        m_isWaitAlphaMask = true;
        AlphaMaskUI.Instance.Toggle(false, intervalTime, AlphaMaskUI.MaskType.Normal, AlphaMaskCallback);
        while (m_isWaitAlphaMask)
        {
            yield return null;
        }

        m_controller.ChangeBG(BONUS_BG); //變更免費遊戲背景
        m_slotList = new List<YzwzSlot>();
        List<List<int>> symbolAnswerList = new List<List<int>>();

        // Chooses the bonus slots from the left-top and left-bottom fields. Only top positive
        // shows slot 1 and hides normal slots 4 to 7. Only bottom positive shows slot 0 and hides
        // 0 to 3. Neither positive shows both and hides all eight. When both are positive no bonus
        // slot is added, and each shown slot starts on symbol 12.
        if (m_bonusResult.leftTopBonusSymbol > 0 && m_bonusResult.leftBottomBonusSymbol > 0)
        {
        }
        else if (m_bonusResult.leftTopBonusSymbol > 0 && m_bonusResult.leftBottomBonusSymbol <= 0)
        {
            m_controller.BonusSlotList[1].transform.localScale = Vector3.one;
            m_slotList.Add(m_controller.BonusSlotList[1]);
            m_controller.BonusSlotList[1].SetSymbolListSprite(new int[] { 12 });
            //前半部不顯示
            for (int i = 4; i < 8; i++)
            {
                m_controller.NormalSlotList[i].gameObject.transform.localScale = Vector3.zero;
            }
        }
        else if (m_bonusResult.leftTopBonusSymbol <= 0 && m_bonusResult.leftBottomBonusSymbol > 0)
        {
            m_controller.BonusSlotList[0].transform.localScale = Vector3.one;
            m_slotList.Add(m_controller.BonusSlotList[0]);
            m_controller.BonusSlotList[0].SetSymbolListSprite(new int[] { 12 });
            //後半部不顯示
            for (int i = 0; i < 4; i++)
            {
                m_controller.NormalSlotList[i].gameObject.transform.localScale = Vector3.zero;
            }
        }
        else
        {
            m_controller.BonusSlotList[0].transform.localScale = Vector3.one;
            m_controller.BonusSlotList[1].transform.localScale = Vector3.one;

            m_slotList.AddRange(new List<YzwzSlot>(m_controller.BonusSlotList));

            m_controller.BonusSlotList[0].SetSymbolListSprite(new int[] { 12 });
            m_controller.BonusSlotList[1].SetSymbolListSprite(new int[] { 12 });
            for (int i = 0; i < 8; i++)
            {
                m_controller.NormalSlotList[i].gameObject.transform.localScale = Vector3.zero;
            }
        }
        // Bonus slots get indices from 0 before the common reels are appended, so they always
        // occupy the front of m_slotList.
        for (int i = 0; i < m_slotList.Count; i++)
        {
            m_slotList[i].Init(i, YZWZ_SMB.BONUS);
        }
        m_slotList.AddRange(new List<YzwzSlot>(m_controller.CommonSlotList));
        //-------------------------------------
        for (int i = 0; i < 3; i++)
        {
            symbolAnswerList.Add(new List<int>());
        }
        // Splits the answer entries from index 8 into three columns of six, using col = (i-8)/6
        // and row = (i-8)%6. For example, i = 15 gives column 1, row 1, and reads
        // m_initAnswer[15]. The answer can hold at most 26 entries, since index 26 would yield
        // column 3.
        for (int i = 8; i < m_initAnswer.Length; i++)
        {
            int col = (i - 8) / 6;
            int row = (i - 8) % 6;

            symbolAnswerList[col].Add(m_initAnswer[col * 6 + 8 + row]);
        }
        // The three column answers go to the last three slots, which are the ones appended from
        // CommonSlotList.
        int index = m_slotList.Count - 3;
        for (int i = 0; i < 3; i++)
        {
            m_slotList[i + index].SetSymbolListSprite(symbolAnswerList[i].ToArray());
        }
        // m_slotLen and each slot's index list bonus slots first, then reels; DelayStopAllSpin
        // builds its answers in this same order.
        m_slotLen = m_slotList.Count;
        for (int i = 0; i < m_slotLen; i++)
        {
            m_slotList[i].SetSlotIndex(i);
        }
        //-------------------------------------
        m_isWaitAlphaMask = true;
        // Second mask transition; the round's music and first spin wait until it reports back
        // through the flag.
        AlphaMaskUI.Instance.Toggle(true, intervalTime, AlphaMaskUI.MaskType.Normal, AlphaMaskCallback);
        while (m_isWaitAlphaMask)
        {
            yield return null;
        }

        AudioManager.instance.BGM_Change(BGM.BGM_Round_Table_FG, 0.7f, true);
        yield return new WaitForSeconds(m_gameData.adjustData.before_bonus_startspin_IntervalTime);
        // The first spin consumes one count before it starts; later spins decrement in
        // AllDramaExecuteFinished.
        m_remainingCounts--;
        m_UI.SetUnfullCount("BONUS", m_remainingCounts);

        StartSpin(m_gameData.BetCount);
    }

    public override void StartSpin(int p_betCount)
    {
        base.StartSpin(p_betCount);
        m_controller.StartCoroutine(AfterStartSpin());
    }

    //開始轉動後要做的事情
    protected override IEnumerator AfterStartSpin()
    {
        // Waits one frame after the base start before scheduling the stop sequence.
        yield return null;
        m_controller.StartCoroutine(DelayStopAllSpin());
    }

    //延遲依序停止每一個Slot
    protected override IEnumerator DelayStopAllSpin()
    {
        // When CheckSlotList fails no slot is stopped here, so OnStopSpinFinished is never reached
        // for this spin.
        if (!CheckSlotList())
        {
            yield break;
        }

        List<List<int>> answerAry = new List<List<int>>();
        YZWZBounsResult bonusResult = m_spinResponse.getBouns();
        // Screen of the current free spin, rearranged; the first eight entries feed the bonus
        // slots and the rest feed the reels.
        List<int> screenSymbol = RearrangeAllScreenSymbol(bonusResult.freegame[m_bonusIndex].screen); //免費遊戲剛開始的盤面
        int count = screenSymbol.Count;
        int index = 0;

        //-------------------------------------
        //顯示Bonus Symbol的Slot
        if (bonusResult.leftTopBonusSymbol <= 0 && bonusResult.leftBottomBonusSymbol <= 0)
        {
            answerAry.Add(new List<int>());
            index = answerAry.Count - 1;
            if (screenSymbol[0] == screenSymbol[1])
            {
                answerAry[index].Add(screenSymbol[0]);
            }
            else
            {
                answerAry[index].Add(screenSymbol[1]);
                answerAry[index].Add(screenSymbol[0]);
            }
            answerAry.Add(new List<int>());
            index = answerAry.Count - 1;
            if (screenSymbol[4] == screenSymbol[5])
            {
                answerAry[index].Add(screenSymbol[4]);
            }
            else
            {
                answerAry[index].Add(screenSymbol[5]);
                answerAry[index].Add(screenSymbol[4]);
            }
        }
        else if (bonusResult.leftTopBonusSymbol > 0 && bonusResult.leftBottomBonusSymbol <= 0)
        {
            answerAry.Add(new List<int>());
            index = answerAry.Count - 1;
            if (screenSymbol[4] == screenSymbol[5])
            {
                answerAry[index].Add(screenSymbol[4]);
            }
            else
            {
                answerAry[index].Add(screenSymbol[5]);
                answerAry[index].Add(screenSymbol[4]);
            }
        }
        else if (bonusResult.leftTopBonusSymbol <= 0 && bonusResult.leftBottomBonusSymbol > 0)
        {
            answerAry.Add(new List<int>());
            index = answerAry.Count - 1;
            if (screenSymbol[0] == screenSymbol[1])
            {
                answerAry[index].Add(screenSymbol[0]);
            }
            else
            {
                answerAry[index].Add(screenSymbol[1]);
                answerAry[index].Add(screenSymbol[0]);
            }
        }
        //-------------------------------------
        //處理彈跳相關的Slots
        for (int i = 0; i < 3; i++)
        {
            answerAry.Add(new List<int>());
        }

        // Reel answers start after however many bonus answers were added, so answerAry lines up
        // index for index with m_slotList.
        index = answerAry.Count - 3;
        for (int i = 8; i < count; i++)
        {
            int col = (i - 8) / 6;
            int row = (i - 8) % 6;

            answerAry[col + index].Add(screenSymbol[col * 6 + 8 + row]);
        }
        //-------------------------------------

        //偵測是否有Scatter
        int scatterCount = 0;
        listenList.Clear();
        listenList = new List<bool>(3);

        expectSoundList = new List<int>();
        for (int i = 0; i < m_slotLen; i++)
        {
            expectSoundList.Add(0);
        }

        checkBonus = new List<int>(3) { -1, -1, -1 };
        // For each of the three reel columns, records the client order of the first symbol 13 and
        // jumps i to the next column's first entry. A hit at i = 10 in column 0 sets checkBonus[0]
        // and moves i to 14. Columns without a hit keep -1.
        for (int i = 8; i < count;)
        {
            int col = (i - 8) / 6;
            int row = (i - 8) % 6;

            if (screenSymbol[i] == 13) //是Bonus Symbol
            {
                checkBonus[col] = m_ServerToClientOrder[i];
                i = 8 + (col + 1) * 6; //找到後，就直接不找這排剩下Symbol了
            }
            else
            {
                i++;
            }
        }

        //確認是否需要觸發語音
        for (int i = 0; i < checkBonus.Count; i++)
        {
            if (2 <= scatterCount)
            {
                listenList.Add(true);
            }
            else
            {
                listenList.Add(false);
            }
            if (0 < checkBonus[i])
            {
                scatterCount++;
            }

            int remainScatter = scatterCount + (2 - i);
            if (0 < checkBonus[i])
            {
                if (3 <= remainScatter)
                {
                    expectSoundList[m_slotLen - 3 + i] = scatterCount == 3 ? 2 : 1;
                }
                else
                {
                    expectSoundList[m_slotLen - 3 + i] = 0;
                    checkBonus[i] = -1;
                }
            }
            else
            {
                expectSoundList[m_slotLen - 3 + i] = 0;
                checkBonus[i] = -1;
            }
        }

        yield return new WaitForSeconds(m_gameData.adjustData.before_StopSlot_IntervalTime);

        float intervalTime = 0f; //等待下一個Slot轉動的時間

        for (int i = 0; i < m_slotLen; i++)
        {
            // Bonus slots stop with 3, true and no symbol callback; the last three reels use 7,
            // false and PlayBonusSymbolAnimation. Each slot must report through OnStopSpinFinished
            // before the next one is told to stop.
            m_slotList[i].StopSpin(answerAry[i].ToArray(), m_slotLen - i > 3 ? 3 : 7, m_slotLen - i > 3 ? true : false, OnStopSpinFinished, m_slotLen - i > 3 ? null : new Action<int>(PlayBonusSymbolAnimation));
            while (m_stopCount < i + 1)
            {
                yield return null;
            }

            // After the second-to-last slot stops, two scatters on the first two reels start the
            // anticipation sound and stretch the pause before the last reel to 1 second instead of
            // 0.1.
            if (i == m_slotLen - 2 && listenList[2])
            {
                m_controller.StartCoroutine(PlayExpectSoundEffect(0f));
                intervalTime = 1f;
            }
            else
            {
                intervalTime = 0.1f;
            }
            yield return new WaitForSeconds(intervalTime);
        }
    }

    protected override void OnStopSpinFinished(int idx)
    {
        m_stopCount++;

        // Scatter stops play effect 70033 plus the expect value, so values 1 and 2 select adjacent
        // effects; other stops play the normal stop sound.
        if (expectSoundList.Count > 0 && expectSoundList[idx] != 0)
        {
            AudioManager.instance.EffectSound_Play((EffectSound)(70033 + expectSoundList[idx]), false, 0, 0.8f);
        }
        else
        {
            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Stop, false, 0, 0.8f);
        }
        //如果index達最大值時表示全部Slot都停止轉動了
        if (m_stopCount == m_slotLen)
        {
            // Resetting the counter lets the next free spin count its stops from zero again.
            m_stopCount = 0;
            m_gameData.IsStartSpin = false;
            m_gameData.IsStopSpin = true;

            m_controller.StartCoroutine(ShowResult());
        }
    }

    protected override IEnumerator ShowResult()
    {
        //劃線、顯示中獎結果文字跟照亮中獎Slot、增加分數、Scatter動畫以免費遊戲Symbol動畫、免費遊戲次數、增加獎金以及播放音效
        ServerPacketsHandler();

        //等待Slot繼續結算演出
        float intervalTime = m_showLineController.lineCount > 0 ? m_gameData.adjustData.before_Show_IntervalTime : m_gameData.adjustData.before_NoShow_IntervalTime;
        yield return new WaitForSeconds(intervalTime);

        //Bonus遊戲中獎後的演出
        if (m_retriggleCount > 0)
        {
            //才開始不用跟劃線一起
            yield return new WaitForSeconds(1f);

            m_controller.StartCoroutine(PlayBonusSoundEffect(4f));
            yield return m_controller.StartCoroutine(ShowBonusSymbolAniamtion(4.5f));

            bool _isWaiting = true;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Retrigger, false, 0, 0.8f);
            m_controller.bonusShow.BeginShow(yzwzBonusShow.BonunsNum.Add_5, false, () => { _isWaiting = false; });
            while (_isWaiting)
            {
                yield return null;
            }
            m_remainingCounts += m_retriggleCount;

            m_UI.SetUnfullCount("BONUS", m_remainingCounts);
        }

        int _curScore = m_bonusResult.freegame[m_bonusIndex].score;
        // The roll time scales with the number of lines: a rate of 0.5 with 4 lines gives 2
        // seconds, and no lines gives 0.
        float _rollScoreTime = m_gameData.adjustData.bonus_DrawLineRate * m_showLineController.singleLines.Count;

        //累加獎金顯示，從0開始，Tween完成後會設定為該值
        m_controller.showInfoController.SetSpinInfo("0");
        _scoreTweener = null;
        // The getter parses the displayed text, so the roll starts from the 0 written just above.
        // On completion the tween stops the count loop sound and kills itself.
        _scoreTweener = DOTween.To(() => { return int.Parse(m_controller.showInfoController.GetSpinInfo()); },
                                  (i) => { m_controller.showInfoController.SetSpinInfo(i.ToString()); },
                                  _curScore, _rollScoreTime).OnComplete(() =>
                                  {
                                      AudioManager.instance.EffectSound_Stop(EffectSound.Play_UI_Count_Loop);
                                      _scoreTweener.Kill(false);
                                  });

        //顯示線中
        if (m_showLineController.lineCount > 0)
        {
            //顯示中線數量
            m_controller.showInfoController.SetPaidOnLines($"Paid On {m_showLineController.lineCount} Lines!");
            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Count_Loop, false, 0, 0.8f);
            yield return m_controller.StartCoroutine(DrawAllLine(m_gameData.adjustData.bonus_DrawLineRate, 0));
        }

        //累加與線中顯示
        m_controller.showInfoController.SetSpinInfo(_curScore.ToString());
        yield return new WaitForSeconds(1f);
        if (m_showLineController.lineCount > 0)
        {
            m_controller.showInfoController.PlayFX();
            yield return new WaitForSeconds(2.25f); //連線Paid on...文字出現時間過長，才延長等待
        }

        //清除線中顯示
        yield return m_controller.StartCoroutine(ClearAllLines(true));

        // Hands off to AllDramaExecuteFinished, which chooses between the next spin and the
        // ending.
        AllDramaExecuteFinished();
    }

    //server回傳資料整理
    private void ServerPacketsHandler()
    {
        // A null entry skips both handlers.
        YZWZBounsData bonusData = m_bonusResult.freegame[m_bonusIndex];
        if (bonusData != null)
        {
            ShowBonusResultHandler(bonusData);
            ShowAllLinesResultHandler(bonusData);
        }
    }

    //Scatter中獎得到額外Spin的處理
    private void ShowBonusResultHandler(YZWZBounsData p_bonusData)
    {
        m_retriggleCount = p_bonusData.retrigglecount;

        if (m_retriggleCount <= 0)
        {
            return;
        }
        // Builds a fresh bonusLines with three entries, one per reel, placed at
        // ReferencePoints[bonusSymbolIdx[0..2]] and tagged symbol 13. bonusSymbolIdx must hold at
        // least three indices.
        m_showLineController.mono = m_controller;
        m_showLineController.bonusLines = new YzwzSingleLine();
        m_showLineController.bonusLines.showSymbols.Clear();

        for (int i = 0; i < 3; i++)
        {
            m_showLineController.bonusLines.showSymbols.Add(showSymbol[i]);
            Vector3 pos = m_controller.ReferencePoints[p_bonusData.bonusSymbolIdx[i]];
            m_showLineController.bonusLines.targetPos.Add(pos);
            m_showLineController.bonusLines.onlyShowRect.Add(false);
            m_showLineController.bonusLines.symbolIds.Add(13);
        }
    }

    //全部線的結果
    private void ShowAllLinesResultHandler(YZWZBounsData p_bonusData)
    {
        // Missing line data logs an error and returns before the spin score is added to
        // m_gameData.Score.
        if (p_bonusData.lineResult == null || p_bonusData.lineResult.lines == null)
        {
            Debuger.LogError("Server回應的getLine() == null or getLine().lines == null");
            return;
        }

        YZWZLineResult _linResult = p_bonusData.lineResult;
        m_showLineController.mono = m_controller;
        m_showLineController.lineCount = _linResult.lines.Count;
        m_showLineController.singleLines.Clear();
        m_showLineController.singleLines = new List<YzwzSingleLine>();
        m_showLineController.lineIDs = new List<int>();
        for (int i = 0; i < _linResult.lines.Count; i++) //依照中獎線判定來跑的
        {
            YZWZBingoLine _singleLines = _linResult.lines[i];

            //算符號
            m_showLineController.singleLines.Add(new YzwzSingleLine());
            m_showLineController.singleLines[i].lineId = _linResult.lines[i].lineid;

            List<int> tmpSymbolIds = new List<int>();

            // screenidx[j] supplies both the on-screen position from ReferencePoints and the
            // symbol id from screen.
            for (int j = 0; j < _singleLines.count; j++) //通線長度，舉例：通3線就是連線長度為3
            {
                m_showLineController.singleLines[i].showSymbols.Add(showSymbol[j]);

                Vector3 pos = m_controller.ReferencePoints[_singleLines.screenidx[j]]; //該Symbol的位置
                m_showLineController.singleLines[i].targetPos.Add(pos);
                bool x = false;
                // Positions with x below 195 are flagged in onlyShowRect.
                if (pos.x < 195)
                {
                    x = true;
                }
                m_showLineController.singleLines[i].onlyShowRect.Add(x);
                tmpSymbolIds.Add(p_bonusData.screen[_singleLines.screenidx[j]]); //存取該Symbol的Id而已
            }
            //每一排通線資訊
            m_showLineController.singleLines[i].symbolIds = tmpSymbolIds;
            m_showLineController.singleLines[i].score = _linResult.lines[i].score; //依照第幾排獎金
            m_showLineController.lineIDs.Add(_linResult.lines[i].lineid); //存線的ID
        }

        //決定顯示Symbol前後順序
        m_showLineController.singleLines.Sort((p_compareOne, p_CompareTwo) => { return p_compareOne.lineId.CompareTo(p_CompareTwo.lineId); });
        m_showLineController.lineIDs.Sort();

        // Each free spin's total score is added to the game score once, here.
        m_gameData.Score += p_bonusData.score;
    }

    #region Override
    //劃線等結算演出流程播放完畢
    public override void AllDramaExecuteFinished()
    {
        //如果Bonus範圍遊戲還沒演完，就繼續演外面的範圍Bonus遊戲
        m_bonusIndex++;
        // The number of spins played is fixed by m_bonusCount; retriggers only change the
        // displayed counter.
        if (m_bonusIndex == m_bonusCount) //演完了
        {
            m_controller.StartCoroutine(ShowBonusGameEndAnimation());
        }
        else
        {
            // ResetSelf runs before the next spin to kill the score tween and clear the line text
            // and line data.
            ResetSelf();
            m_remainingCounts--;
            m_UI.SetUnfullCount("BONUS", m_remainingCounts);
            StartSpin(m_gameData.BetCount);
        }
    }

    private IEnumerator ShowBonusGameEndAnimation()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false, 0, 0.8f);
        yield return new WaitForSeconds(1.2f);

        Debuger.Log("顯示結算畫面");

        int allBonusScore = 0;
        // The end screen total is the sum of every freegame score, recomputed from the response.
        for (int i = 0; i < m_bonusCount; i++)
        {
            allBonusScore += m_spinResponse.getBouns().freegame[i].score;
        }

        m_controller.bonusUI.ShowBonusEndOpen(allBonusScore, null);
        AudioManager.instance.BGM_Change(BGM.BGM_Round_Table_Final, 0.8f, true);
        yield return new WaitForSeconds(4.0f);

        //遮罩
        AlphaMaskUI.Instance.Toggle(false, m_gameData.adjustData.alpha_mask_IntervalTime, AlphaMaskUI.MaskType.Normal, AlphaMaskCallback);
        m_isWaitAlphaMask = true;
        while (m_isWaitAlphaMask)
        {
            yield return null;
        }
        m_controller.bonusUI.ShowBonusEndClose(null);

        //重置Bonus秀出來的Slot
        for (int i = 0; i < m_controller.BonusSlotList.Length; i++)
        {
            m_controller.BonusSlotList[i].ResetSymbolPos();
        }

        m_controller.showInfoController.SetPaidOnLines(string.Empty);
        m_controller.showInfoController.SetLinePay(string.Empty);

        // Sends a marquee post request with an empty basic request and no callback before the
        // round is left.
        MessageHandler.instance.send(MessageTypeID.C_SLOT_MARQUEEPOST, new SlotBasicGameMessageRequest(), null);

        //結束Bonus並進入Normal State
        m_controller.SetState(new YzwzNormalState(m_controller, m_UI), m_spinResponse.getScreensymbol().ToArray(), m_spinResponse);
    }

    private void ResetSelf()
    {
        _scoreTweener.Kill(false);
        m_controller.showInfoController.SetPaidOnLines(string.Empty);
        m_controller.showInfoController.SetLinePay(string.Empty);

        m_showLineController.ResetSelf();
    }
    #endregion
}
