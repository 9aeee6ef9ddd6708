/*
 * Runs one normal round. StartSpin resets the round and sends the request, and ReceiveResponse
 * stores the reply in m_spinResponse. AfterStartSpin polls until the reply arrives, then starts
 * DelayStopAllSpin. ShowResult draws the lines and any bonus symbols. AllDramaExecuteFinished then
 * either switches to YzwzBonusState or calls FinishRound. m_spinResponse is null from StartSpin
 * until a successful reply arrives; Begin uses a non-null value to finish a round on return from
 * the bonus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Regular-spin state: sends C_YZWZ_SLOT_SPIN, stops the reels on the reply, shows the winning lines and hands over
/// to YzwzBonusState when the reply carries a bonus.
/// </summary>
public class YzwzNormalState : YzwzStateBase
{
    /// <summary>
    /// Background index passed to ChangeBG.
    /// </summary>
    private readonly int NORMAL_BG = 0;

    public YzwzNormalState(YzwzSlotMachine p_controller, YzwzUI p_ui) : base(p_controller, p_ui) { }

    public override void Begin(int[] answer)
    {
        m_controller.ChangeBG(NORMAL_BG);
        // Bonus reels are hidden by scaling them to zero; normal reels are set back to full size.
        foreach (YzwzSlot slot in m_controller.BonusSlotList)
            slot.transform.localScale = Vector3.zero;
        foreach (YzwzSlot slot in m_controller.NormalSlotList)
            slot.transform.localScale = Vector3.one;
        // Normal reels come first and common reels after. DelayStopAllSpin gives answers[i] to
        // m_slotList[i] and treats the last three entries as the six-row columns.
        m_slotList = new List<YzwzSlot>(m_controller.NormalSlotList);
        m_slotList.AddRange(m_controller.CommonSlotList);
        // A given answer is put into client order before the base state uses it; null passes
        // through as null.
        base.Begin(answer == null ? null : RearrangeAllScreenSymbol(new List<int>(answer)).ToArray());
        AudioManager.instance.BGM_Change(BGM.BGM_Round_Table_NG, 0.8f, true);

        // Back from the bonus: its score is added to m_gameData.Score, so the round ends here.
        if (m_spinResponse != null)
        {
            m_gameData.IsBonus = false;
            m_UI.SetUnfullCount("NORMAL", m_spinResponse.getUnfullCount());
            FinishRound();
        }
    }

    public override void StartSpin(int p_betCount)
    {
        if (m_gameData.IsStartSpin)
            return;
        // Ends the line-by-line display still running from the previous round.
        if (m_turnPlay != null)
            m_controller.StopCoroutine(m_turnPlay);
        m_controller.StartCoroutine(ClearAllLines(false));
        m_showLineController.ResetSelf();
        m_controller.showInfoController.ResetInfo();
        // Null marks the reply as not yet received; AfterStartSpin polls on this.
        m_spinResponse = null;
        m_gameData.IsStopSpin = false;
        m_gameData.IsBonus = false;
        m_gameData.Score = 0;
        m_gameData.TempScore = 0;
        m_gameData.adjustData.IsDrawLineToEnd = false;
        // Counted before the spin: a playcount of 1 becomes 0 here, and FinishRound then ends
        // auto-play after this round.
        if (m_gameData.IsAutoPlay)
            m_UI.autoPlayCount = --m_gameData.AutoPlayData.playcount;

        m_UI.ChangeUIState(YZWZ_Game_State.STARTED);
        base.StartSpin(p_betCount);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Spin, false, 0f, 0.8f);
        // In test mode the reply arrives synchronously inside this call; AfterStartSpin still
        // finds it because it only checks m_spinResponse.
        SendRequest(p_betCount);
        // The bet's debit, the first coin update after the spin, shows at once; the win waits for the score.
        m_UI.waitDebit = true;
        m_controller.StartCoroutine(AfterStartSpin());
    }

    private void SendRequest(int p_betCount)
    {
        if (m_gameData.IsNeedTestResult)
        {
            // The test reply is built from the configured draw lines, and no message is sent.
            ReceiveResponse(YzwzVirtualServer.VirsualServerResponse(m_controller.DrawLineData.Lines));
            return;
        }

        CYZWZSpinRequest request = new CYZWZSpinRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);
        request.setBetcount(p_betCount);
        // Auto-play options go with the request only while auto-play is on.
        request.setOption(m_gameData.IsAutoPlay ? new YZWZOption(m_gameData.AutoPlayData) : null);
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);
            ItemBoxController.Instance.CloseCancelGameCardBtn(true);
        }

        MessageHandler.instance.send(MessageTypeID.C_YZWZ_SLOT_SPIN, MessageTypeID.S_YZWZ_SLOT_SPIN, request, ReceiveResponse, null,
            false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20f);
    }

    private void ReceiveResponse(object response)
    {
        SYZWZSpinResponse _response = (SYZWZSpinResponse)response;
        // The UI receives the reply before the error check, so failed replies reach it too.
        m_UI.GetOneDataFromSpin(_response);
        if (MessageErrorCodeManager.instance.CheckReturnSucess(_response.getErrorCode().ToString()))
        {
            m_spinResponse = _response;
            return;
        }

        // Clearing IsStartSpin makes AfterStartSpin stop waiting; auto-play is switched off as
        // well.
        m_gameData.IsStartSpin = false;
        m_gameData.IsAutoPlay = false;
        m_UI.ChangeUIState(YZWZ_Game_State.NOT_STARTED);
    }

    protected override IEnumerator AfterStartSpin()
    {
        while (m_spinResponse == null)
        {
            if (!m_gameData.IsStartSpin)
                yield break;
            yield return null;
        }

        // The UI state only moves on from STARTED; any state set in the meantime is kept.
        if (m_gameData.State == YZWZ_Game_State.STARTED)
            m_UI.ChangeUIState(YZWZ_Game_State.RECEIVE_RESPONSE);
        m_controller.StartCoroutine(DelayStopAllSpin());
    }

    /// <summary>
    /// Stops the reels one by one (all at once after an all-stop) and marks the scatters (13) of the three common
    /// reels for the expect sounds, as the bonus state does.
    /// </summary>
    protected override IEnumerator DelayStopAllSpin()
    {
        if (!CheckSlotList())
            yield break;

        // In client order the first 8 entries fill the single-symbol reels, and entries 8 to 25
        // form three columns of 6; column 1, for example, is GetRange(14, 6).
        List<int> screen = RearrangeAllScreenSymbol(m_spinResponse.getScreensymbol());
        List<int[]> answers = new List<int[]>();
        for (int i = 0; i < 8; i++)
            answers.Add(new int[] { screen[i] });
        for (int col = 0; col < 3; col++)
            answers.Add(screen.GetRange(8 + col * 6, 6).ToArray());

        // One entry per common column: the client-order position of that column's first scatter,
        // or -1 when it has none.
        checkBonus = new List<int> { -1, -1, -1 };
        for (int col = 0; col < 3; col++)
        {
            int row = answers[8 + col].ToList().IndexOf(13);
            if (row >= 0)
                checkBonus[col] = m_ServerToClientOrder[8 + col * 6 + row];
        }

        stopSE = Enumerable.Repeat(true, m_slotLen).ToList();
        expectSoundList = Enumerable.Repeat(0, m_slotLen).ToList();
        listenList = new List<bool>();
        int scatterCount = 0;
        for (int i = 0; i < 3; i++)
        {
            // listenList[i] is true when the columns before i already hold two scatters.
            listenList.Add(scatterCount >= 2);
            if (checkBonus[i] < 0)
                continue;
            scatterCount++;
            // An expect sound is kept only if three scatters are still possible. A scatter in
            // column 0 gives 1 + 2 = 3 and keeps it. A first scatter in column 1 gives 1 + 1 = 2
            // and is dropped. A third scatter gets level 2.
            if (scatterCount + (2 - i) >= 3)
                expectSoundList[m_slotLen - 3 + i] = scatterCount == 3 ? 2 : 1;
            else
                checkBonus[i] = -1;
        }

        yield return new WaitForSeconds(m_gameData.adjustData.before_StopSlot_IntervalTime);

        for (int i = 0; i < m_slotLen; i++)
        {
            // Every reel except the last three is a big slot; those get 3 and no bonus callback,
            // while the last three get 7 and PlayBonusSymbolAnimation.
            bool isBigSlot = m_slotLen - i > 3;
            m_slotList[i].StopSpin(answers[i], isBigSlot ? 3 : 7, isBigSlot, OnStopSpinFinished, isBigSlot ? null : new Action<int>(PlayBonusSymbolAnimation));
            // After an all-stop or under auto all-stop, every stop call is issued at once without
            // waiting.
            if (m_gameData.IsStopSpin || m_gameData.AutoPlayData.isAutoAllStop)
                continue;
            // m_stopCount rises as reels report through OnStopSpinFinished; the loop waits until
            // reel i has stopped.
            while (m_stopCount < i + 1)
                yield return null;

            // When the second common reel stops with two scatters already shown, the expect sound
            // plays and the last reel waits 1 s instead of 0.1 s.
            bool isListen = i == m_slotLen - 2 && listenList[2];
            if (isListen)
                m_controller.StartCoroutine(PlayExpectSoundEffect(0f));
            yield return new WaitForSeconds(isListen ? 1f : 0.1f);
        }
    }

    protected override IEnumerator ShowResult()
    {
        YZWZBounsResult bonus = m_spinResponse.getBouns();
        m_gameData.IsBonus = bonus != null;
        // The bonus total is taken off, so the base game shows only its own pay: a score of 500
        // with a 300 bonus leaves 200.
        m_gameData.Score = int.Parse(m_spinResponse.getScore()) - (bonus != null ? bonus.totalscore : 0);
        m_UI.SetUnfullCount("NORMAL", m_spinResponse.getUnfullCount());
        SetLines(m_spinResponse.getLine(), m_spinResponse.getScreensymbol());

        // The pause before the result depends on whether any line won.
        yield return new WaitForSeconds(m_showLineController.lineCount > 0 ? m_gameData.adjustData.before_Show_IntervalTime : m_gameData.adjustData.before_NoShow_IntervalTime);

        if (m_showLineController.lineCount > 0)
        {
            m_UI.ChangeUIState(YZWZ_Game_State.SHOW_RESULT);
            m_controller.showInfoController.SetPaidOnLines($"Paid On {m_showLineController.lineCount} Lines!");
            m_controller.showInfoController.SetSpinInfo(m_gameData.Score.ToString());
            yield return m_controller.StartCoroutine(DrawAllLine(m_gameData.adjustData.normal_DrawLineRate));
            m_gameData.adjustData.IsDrawLineToEnd = true;
            m_controller.showInfoController.PlayFX();
            yield return new WaitForSeconds(1f);
            yield return m_controller.StartCoroutine(ClearAllLines(true));
        }
        // Set in both branches, so the flag is true even when no line was drawn.
        m_gameData.adjustData.IsDrawLineToEnd = true;

        if (m_gameData.IsBonus)
        {
            m_showLineController.mono = m_controller;
            m_showLineController.bonusLines = new YzwzSingleLine();
            // Bounded by both lists, so extra bonus positions beyond the available show symbols
            // are dropped.
            for (int i = 0; i < bonus.screenidx.Count && i < showSymbol.Count; i++)
            {
                m_showLineController.bonusLines.showSymbols.Add(showSymbol[i]);
                m_showLineController.bonusLines.targetPos.Add(m_controller.ReferencePoints[bonus.screenidx[i]]);
                m_showLineController.bonusLines.onlyShowRect.Add(false);
                m_showLineController.bonusLines.symbolIds.Add((int)YZWZ_SMB.BONUS);
            }
            // The sound runs alongside; only the symbol animation is awaited.
            m_controller.StartCoroutine(PlayBonusSoundEffect(4f));
            yield return m_controller.StartCoroutine(ShowBonusSymbolAniamtion(4.5f));
        }

        AllDramaExecuteFinished();
    }

    private void SetLines(YZWZLineResult p_line, List<int> p_screen)
    {
        m_showLineController.mono = m_controller;
        m_showLineController.singleLines.Clear();
        m_showLineController.lineIDs.Clear();
        m_showLineController.lineCount = 0;
        if (p_line == null || p_line.lines == null)
            return;

        // Sorted by line id, and lineIDs is filled in the same order as singleLines.
        foreach (YZWZBingoLine bingo in p_line.lines.OrderBy(l => l.lineid))
        {
            YzwzSingleLine line = new YzwzSingleLine { lineId = bingo.lineid, score = bingo.score };
            for (int j = 0; j < bingo.count; j++)
            {
                Vector3 pos = m_controller.ReferencePoints[bingo.screenidx[j]];
                line.showSymbols.Add(showSymbol[j]);
                line.targetPos.Add(pos);
                // Cells whose reference point lies left of x = 195 show only their frame.
                line.onlyShowRect.Add(pos.x < 195);
                // Positions and symbols both use the reply's screen index, since p_screen is the
                // unreordered reply screen.
                line.symbolIds.Add(p_screen[bingo.screenidx[j]]);
            }
            m_showLineController.singleLines.Add(line);
            m_showLineController.lineIDs.Add(bingo.lineid);
        }
        m_showLineController.lineCount = m_showLineController.singleLines.Count;
    }

    public override void AllDramaExecuteFinished()
    {
        if (m_gameData.IsBonus)
        {
            // The bonus state gets the screen in client order along with the whole reply.
            m_controller.SetState(new YzwzBonusState(m_controller, m_UI), RearrangeAllScreenSymbol(m_spinResponse.getScreensymbol()).ToArray(), m_spinResponse);
            return;
        }
        FinishRound();
    }

    /// <summary>
    /// Auto-play collects the score and spins again until its count or a coin limit ends it; otherwise the player
    /// takes the score (while the winning lines show in turn) or the screen goes back to idle.
    /// </summary>
    private void FinishRound()
    {
        m_UI.SetScore(m_gameData.Score);
        // Auto-play ends once its count is used up or the controller's stop condition holds, and
        // the auto-play message is closed.
        if (m_gameData.IsAutoPlay && (m_gameData.AutoPlayData.playcount <= 0 || m_controller.CheckAutoPlayStopCondition()))
        {
            m_gameData.IsAutoPlay = false;
            UIManager.instance.GetUI<MessageLineUI>(true).AutopPlayMessage(false);
        }

        if (m_gameData.IsAutoPlay)
        {
            // After the score is collected, the next spin starts only if the player still has
            // enough coins.
            m_controller.StartCoroutine(AutoGetScore(p_betCount =>
            {
                if (m_UI.CheckPlayerCoinEnough())
                    StartSpin(p_betCount);
            }, m_gameData.BetCount));
        }
        else if (m_gameData.Score > 0)
        {
            m_UI.ChangeUIState(YZWZ_Game_State.GetSCORE);
            // The coroutine is kept so the next StartSpin can stop it.
            if (m_showLineController.lineCount > 0)
                m_turnPlay = m_controller.StartCoroutine(ShowSingleLineTurnPlay());
        }
        else
        {
            m_UI.ChangeUIState(YZWZ_Game_State.NOT_STARTED);
            // With no win, the record updates right away because there is no score to take.
            m_UI.Record_OneDataUpdate();
        }
    }

    public override void End()
    {
        m_gameData.IsKeepShow = false;
    }
}
