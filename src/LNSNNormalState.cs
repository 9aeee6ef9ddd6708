/*
 * Runs one normal spin. StartSpin clears the per-spin data, resizes the reels and sends a spin
 * request, or builds a canned response in test mode. It then starts AfterStartSpin, which waits
 * until ReceiveResponse stores spinResponse, plays any dragon animation, fills showWildAry and
 * listenList, and starts the delayed stop. ShowResult queues show-all, win-type and way dramas on
 * dramaController and sets the score. When those dramas finish, AllDramaExecuteFinished waits for
 * a manual collect, auto-spins again, or hands over to LNSNBonusState. Screen indices map index /
 * 5 to a slotList entry and index % 5 to the symbol within it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LNSNNormalState : LNSNStateBase
{
    /// <summary>
    /// Holds the auto-play option last built by TestSendRequest; the server path builds a fresh
    /// option for each request instead.
    /// </summary>
    LNSNOption option = new LNSNOption();
    /// <summary>
    /// Counter that goes up by one on every test spin and is passed to the canned response's
    /// setUnfullCount.
    /// </summary>
    int fakeUnfullCount = 0;

    
    public LNSNNormalState(LNSNSlotMachine controller, LnsnUI ui)
        : base(controller, ui)
    {

    }

    /// <summary>
    /// 進入狀態
    /// </summary>
    /// <param name="answer">結果陣列</param>
    public override void Begin(int[] answer, List<LNSNDragonInfo> dragonList)
    {
        base.Begin(answer, dragonList);

        // Every reel background goes back to the first sprite whenever this state is entered.
        for (int i = 0; i < slotAryBG_Image.Length; i++)
        {
            slotAryBG_Image[i].sprite = slotAryBG_Sprite[0];
        }

        //check wild effect
        if (dragonList != null && dragonList[2].showild)
        {
            // Only reel 2 gets the wild effect here, driven by dragonList[2], so a non-null list
            // needs at least three entries.
            slotList[2].SetWildEffect(true);
        }
        else
        {
            slotList[2].SetWildEffect(false);
        }

        AudioManager.instance.BGM_Change(BGM.BGM_Dragon_Main, 0.9f, true);
    }

    /// <summary>
    /// 開始Spin
    /// </summary>
    /// <param name="betCount"></param>
    public override void StartSpin(int betCount)
    {
        if (isStartSpin)
            return;                            //避免已經收到Response 且正在轉動時再次呼叫StartSpin

        // Per-spin results are cleared before the request goes out. spinResponse must be null here
        // so that AfterStartSpin waits for this spin's response rather than reusing the previous
        // one.
        isStopSpin = false;
        // Five fresh flags, one per reel, which AfterStartSpin later fills from the dragon info.
        showWildAry = new bool[5];
        spinResponse = null;
        m_gameData.IsBonus = false;
        m_gameData.TempScore = 0;
        m_gameData.Score = 0;
        lnsnUI.m_dataScoreMoneyUpdate = null;

        // Sets the reels to 3, 4, 5, 4 and 3 cells before base.StartSpin runs.
        ResizeSlotGrid(new int[] { 3, 4, 5, 4, 3 });

        base.StartSpin(betCount);

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Start, false, 0f, 0.8f);

        // isNeedTestResult selects a canned response built locally; both paths end in the same
        // ReceiveResponse coroutine.
        if (isNeedTestResult)
            TestSendRequest(betCount);
        else
            SendRequestToServer(betCount);

        lnsnUI.waitDebit = true;

        //因應自動轉的需求 先開始呼叫StartSpin
        _controller.StartCoroutine(AfterStartSpin());
    }

    //測試假資料
    void TestSendRequest(int betCount)
    {
        // The option is built only while auto-play is on. Each threshold is set only when its
        // switch is on, so disabled thresholds keep LNSNOption's defaults, whereas
        // LNSNOptionHandler sends 0 for them.
        if (autoPlayData.IsAutoPlay)
        {
            //AutoPlayData 自動轉參數
            LNSNOption option = new LNSNOption();
            option.setRound(autoPlayData.playcount);

            if (autoPlayData.isCoinOver)
                option.setStopMaxMoney(autoPlayData.valueCoinOver);

            if (autoPlayData.isCoinLess)
                option.setStopMinMoney(autoPlayData.valueCoinLess);

            if (autoPlayData.isScoreover)
                option.setBigScoreMoney(autoPlayData.valueScoreover);

            option.setIsfastStop(m_gameData.AutoPlayData.isAutoAllStop);
            option.setStopJP(m_gameData.AutoPlayData.isJPWinStop);
            option.setIsbounsgame(m_gameData.AutoPlayData.isBonousOrFreestop);
            option.setOfflinespin(m_gameData.AutoPlayData.isOfflineAutoPlay);

            this.option = option;
        }

        //假資料
        SLNSNSpinResponse aaaa = new SLNSNSpinResponse();
        aaaa.setErrorCode(0);
        // Twenty-five symbols, five per reel by the index / 5 rule. None of them is 11, so
        // wildCount stays 0 and IsBonus ends false.
        List<int> screensymbol = new List<int> { 8, 5, 6, 0, 0, 8, 5, 6, 7, 0, 8, 1, 8, 7, 8, 5, 10, 7, 8, 9, 6, 9, 10, 7, 8 };
        aaaa.setScreensymbol(screensymbol);

        //是否顯示 WILD
        int wildCount = 0;
        List<bool> wildList = new List<bool>() { false, false, false, false, false };
        // wildList marks each reel (index / 5) that holds at least one symbol 11; for example,
        // index 18 marks reel 3.
        for (int i = 0; i < screensymbol.Count; i++)
        {
            int row = i / 5;

            if (screensymbol[i] == 11)
            {
                wildList[row] = true;
            }
        }

        // A reel is flagged when exactly two earlier reels were marked, because the count is
        // checked before reel i is added. With marks on reels 0, 1 and 3, reels 2 and 3 are
        // flagged, and reel 4 is not, since the count has reached 3.
        for (int i = 0; i < wildList.Count; i++)
        {
            if (wildCount == 2)
            {
                listenList.Add(true);
            }
            else
            {
                listenList.Add(false);
            }
            if (wildList[i] == true)
                wildCount++;
        }

        // Three or more marked reels set IsBonus for the test spin.
        m_gameData.IsBonus = wildCount >= 3 ? true : false;
        aaaa.setJackpot(null);
        aaaa.setDragon(LNSNDragonInfoHandler());
        aaaa.setWay(LNSNWayResultHandler());
        LNSNBounsResult bouns = new LNSNBounsResult();
        bouns.screenidx = new List<int> { 0, 5, 10 };
        bouns.bounstype = "BOUNS_343";
        List<LNSNBounsData> freegame = new List<LNSNBounsData>();

        for (int i = 0; i < 2; i++)
        {
            LNSNBounsData bonusData = new LNSNBounsData();
            List<LNSNDragonInfo> dragon = new List<LNSNDragonInfo>();
            for (int k = 0; k < 5; k++)
            {
                dragon.Add(new LNSNDragonInfo());
                dragon[k].addsize = 0;
                dragon[k].wheelidx = 0;
                dragon[k].showild = UnityEngine.Random.Range(0, 1) == 1 ? true : false;
            }
            bonusData.screen = screensymbol;
            bonusData.way = LNSNWayResultHandler().way;
            bonusData.dragon = dragon;
            bonusData.score = 10000;
            freegame.Add(bonusData);
        }

        LNSNBounsData bonusData1 = new LNSNBounsData();
        List<LNSNDragonInfo> dragon1 = new List<LNSNDragonInfo>();
        for (int k = 0; k < 5; k++)
        {
            dragon1.Add(new LNSNDragonInfo());
            dragon1[k].addsize = 0;
            dragon1[k].wheelidx = 0;
            dragon1[k].showild = UnityEngine.Random.Range(0, 1) == 1 ? true : false;
        }
        bonusData1.screen = screensymbol;
        bonusData1.dragon = dragon1;
        bonusData1.score = 0;
        freegame.Add(bonusData1);

        bouns.freegame = freegame;
        aaaa.setBouns(null);
        // The canned score is a string, like the server's, and later code reads it with int.Parse
        // or int.TryParse.
        aaaa.setScore("30000");
        fakeUnfullCount++;
        aaaa.setUnfullCount(fakeUnfullCount);

        // The canned response runs through the same ReceiveResponse coroutine as a server reply.
        _controller.StartCoroutine(ReceiveResponse(aaaa));
    }
    //假資料 Dragon
    List<LNSNDragonInfo> LNSNDragonInfoHandler()
    {
        // Five entries, one per reel (wheelidx 0 to 4), none with addsize above 0 or showild set,
        // so CheckDragonInfo reports no dragon for the test response.
        List<LNSNDragonInfo> jArray = new List<LNSNDragonInfo>();

        LNSNDragonInfo jObject = new LNSNDragonInfo();
        jObject.addsize = 0;
        jObject.wheelidx = 0;
        jObject.showild = false;
        jArray.Add(jObject);

        jObject = new LNSNDragonInfo();
        jObject.addsize = 0;
        jObject.wheelidx = 1;
        jObject.showild = false;
        jArray.Add(jObject);

        jObject = new LNSNDragonInfo();
        jObject.addsize = 0;
        jObject.wheelidx = 2;
        jObject.showild = false;
        jArray.Add(jObject);

        jObject = new LNSNDragonInfo();
        jObject.addsize = 0;
        jObject.wheelidx = 3;
        jObject.showild = false;
        jArray.Add(jObject);

        jObject = new LNSNDragonInfo();
        jObject.addsize = 0;
        jObject.wheelidx = 4;
        jObject.showild = false;
        jArray.Add(jObject);

        return jArray;
    }
    //假資料
    LNSNWayResult LNSNWayResultHandler()
    {
        // Six canned ways whose screen indices follow the index / 5, index % 5 layout; for
        // example, index 18 is slotList[3], symbol 3.
        LNSNWayResult jObject = new LNSNWayResult();

        List<LNSNBingoWay> wayList = new List<LNSNBingoWay>();

        LNSNBingoWay way = new LNSNBingoWay();
        way.symbolid = 8;
        way.screenidx = new List<int> { 0, 5, 10, 18 };
        way.score = 5000;
        wayList.Add(way);

        way = new LNSNBingoWay();
        way.symbolid = 8;
        way.screenidx = new List<int> { 0, 5, 11, 18 };
        way.score = 5000;
        wayList.Add(way);

        way = new LNSNBingoWay();
        way.symbolid = 8;
        way.screenidx = new List<int> { 0, 5, 12, 18 };
        way.score = 5000;
        wayList.Add(way);

        way = new LNSNBingoWay();
        way.symbolid = 8;
        way.screenidx = new List<int> { 0, 5, 14, 18 };
        way.score = 5000;
        wayList.Add(way);

        way = new LNSNBingoWay();
        way.symbolid = 5;
        way.screenidx = new List<int> { 1, 6, 11, 15 };
        way.score = 5000;
        wayList.Add(way);

        way = new LNSNBingoWay();
        way.symbolid = 6;
        way.screenidx = new List<int> { 2, 7, 11 };
        way.score = 5000;
        wayList.Add(way);

        jObject.way = wayList;

        return jObject;
    }

    /// <summary>
    /// 傳送封包與Server要求Spin結果
    /// </summary>
    /// <param name="betCount"></param>
    void SendRequestToServer(int betCount)
    {
        CLNSNSpinRequest request = new CLNSNSpinRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setBetcount(betCount);
        request.setHalltype(User.instance.GameType);
        // The option is rebuilt from the auto-play data on every request.
        request.setOption(LNSNOptionHandler(GameData.AutoPlayData));

        // A game card serial is attached only while a card is in use; after the send, that card's
        // cancel button is closed.
        if (ItemBoxController.Instance.IsUseGameCard == true)
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);

        // On reply, the response goes to whatever state slotMachine holds at that moment, cast to
        // LNSNNormalState, and its ReceiveResponse runs as a coroutine on the slot machine. The
        // request times out after 20 seconds with TIMEOUT_RETURN_LOBBY.
        MessageHandler.instance.send(MessageTypeID.C_LNSN_SLOT_SPIN, MessageTypeID.S_LNSN_SLOT_SPIN, request, (object response) =>
        {
            LnsnUI ui = UIManager.instance.GetUI<LnsnUI>(true);
            ui.slotMachine.StartCoroutine(((LNSNNormalState)ui.slotMachine.currentState).ReceiveResponse(response));
        },
        (object obj) =>
        {
            LNSNTimeoutCallback(obj);
        }, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20f);

        //更新道具卡狀態
        if (ItemBoxController.Instance.IsUseGameCard == true)
            ItemBoxController.Instance.CloseCancelGameCardBtn(true);
        Debuger.Log("----- C_LNSN_SLOT_SPIN content -----\n" + request.ToString());
    }
    void LNSNTimeoutCallback(object go)
    {
        CLNSNSpinRequest Request = (CLNSNSpinRequest)go;
        Request.ToString();
    }
    /// <summary>
    /// 自動轉參數設定
    /// </summary>
    /// <param name="p_data"></param>
    /// <returns></returns>
    LNSNOption LNSNOptionHandler(LNSNAutoPlayData p_data)
    {
        // Disabled thresholds are sent as 0; for example, with isCoinOver false and valueCoinOver
        // 5000, StopMaxMoney is 0.
        LNSNOption option = new LNSNOption();
        option.setRound(p_data.playcount);
        option.setStopMaxMoney(p_data.isCoinOver ? p_data.valueCoinOver : 0);
        option.setStopMinMoney(p_data.isCoinLess ? p_data.valueCoinLess : 0);
        option.setBigScoreMoney(p_data.isScoreover ? p_data.valueScoreover : 0);
        option.setIsfastStop(p_data.isAutoAllStop);
        option.setStopJP(p_data.isJPWinStop);
        option.setIsbounsgame(p_data.isBonousOrFreestop);
        option.setOfflinespin(p_data.isOfflineAutoPlay);
        return option;
    }

    /// <summary>
    /// 處理來自Server回傳的資訊
    /// </summary>
    /// <param name="response"></param>
    /// <returns></returns>
    IEnumerator ReceiveResponse(object response)
    {
        // A null response is logged and dropped without touching spinResponse.
        if (response == null)
        {
            Debuger.LogError("LNSN SLNSNSpinResponse is null");
            yield break;
        }

        yield return new WaitForEndOfFrame();

        SLNSNSpinResponse _response = (SLNSNSpinResponse)response;
        // spinResponse is stored before the error-code check, so AfterStartSpin resumes whether or
        // not the server reported success.
        spinResponse = _response;

        //顯示資料最新一筆紀錄
        MagicRecord.SetOneData<SLNSNSpinResponse, SLNSNHistoryDataResponse>(_response, ref UIManager.instance.GetUI<LnsnUI>(true).mOneRecordHistoryData);

        // Only a successful reply updates UnfullCount; the rest of this block logs the dragon
        // entries, the screen symbols and the parsed score.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(spinResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            m_gameData.UnfullCount = spinResponse.getUnfullCount();
            List<LNSNDragonInfo> DragonArray = spinResponse.getDragon();
            if (DragonArray != null)
            {
                for (int i = 0; i < DragonArray.Count; i++)
                {
                    string value = string.Empty;
                    value += string.Format("index : {0} info = addsoze : {1}、 showwild : {2}、 wheelid : {3}", i, DragonArray[i].addsize, DragonArray[i].showild, DragonArray[i].wheelidx);
                    Debuger.Log("DragonInfo : " + value);
                }
            }

            string spinResult = string.Empty;
            for (int i = 0; i < spinResponse.getScreensymbol().Count; i++)
            {
                spinResult += spinResponse.getScreensymbol()[i] + ",";
            }
            Debuger.Log("getScreensymbol : " + spinResult);
            Debuger.Log("Score : " + int.Parse(spinResponse.getScore()));
        }
    }

    /// <summary>
    /// 搖晃預期列
    /// </summary>
    /// <param name="p_answer">快開結果陣列</param>
    void CheckListenCards(List<int> p_answer)
    {
        // Both lists are rebuilt with one entry per reel, five in all. A reel that already shows a
        // wild in showWildAry is neither counted nor flagged.
        listenList.Clear();
        expectSoundList.Clear();

        int wildCount = 0;
        List<bool> wildList = new List<bool>() { false, false, false, false, false };
        List<int> answer = new List<int>(p_answer);
        int len = answer.Count;
        for (int i = 0; i < len; i++)
        {
            int row = i / 5;

            if (answer[i] == 11)
            {
                wildList[row] = true;
            }
        }

        for (int i = 0; i < wildList.Count; i++)
        {
            // A reel is flagged once at least two earlier reels that show no wild hold symbol 11.
            if (wildCount >= 2 && showWildAry[i] == false)
            {
                listenList.Add(true);
            }
            else
            {
                listenList.Add(false);
            }

            if (wildList[i] == true && showWildAry[i] == false)
                wildCount++;

            // wildCount plus the reels still to come (4 - i) tells whether three marked reels can
            // still be reached. With marks on reels 0 and 1, at i = 1 wildCount is 2 and 2 + 3 = 5
            // >= 3, so entry 1 is 2. A mark on reel 4 after one earlier mark gives 2 + 0 = 2, so
            // entry 4 is 0.
            int wildCountTmp = wildCount + (4 - i);
            if (wildList[i] == true && wildCountTmp >= 3)
                expectSoundList.Add(wildCount);
            else
                expectSoundList.Add(0);
        }
    }

    /// <summary>
    /// The score is compared with multiples of one bet (BetCount × ONE_BET_MONEY), and a score that
    /// fails to parse counts as 0.
    /// </summary>
    private void LNSNWinTypeHandle()
    {
        int finalScore = 0;
        int.TryParse(spinResponse.getScore(), out finalScore);

        // At 50 bets or more the kind is MegaWin, at 80 SuperWin, at 120 EpicWin and at 150
        // RAINBOW_WIN. With BetCount 10 and ONE_BET_MONEY 100, one bet is 1000, so 90000 gives
        // SuperWin. Below 50 bets a plain script is queued; both scripts call CheckAutoGetScore
        // when done.
        if (finalScore >= m_gameData.BetCount * lnsnUI.ONE_BET_MONEY * 50)
        {
            WinType kind = finalScore >= m_gameData.BetCount * lnsnUI.ONE_BET_MONEY * 150 ? WinType.RAINBOW_WIN :
                        finalScore >= m_gameData.BetCount * lnsnUI.ONE_BET_MONEY * 120 ? WinType.EpicWin :
                        finalScore >= m_gameData.BetCount * lnsnUI.ONE_BET_MONEY * 80 ? WinType.SuperWin : WinType.MegaWin;

            dramaController.DramaScriptList.Add(new WinTypeDramaScript(dramaController, m_gameData.TempScore, kind, CheckAutoGetScore));
        }
        else
        {
            dramaController.DramaScriptList.Add(new WinTypeDramaScript(dramaController, CheckAutoGetScore));
        }
    }

    private void LNSNShowAllResultHandler()
    {
        // Each break array has its own running index, which advances by one for each winning
        // symbol of that id, so those counts must stay within the arrays' lengths.
        int wildBreakSymbolIndex = 0;
        int jasperBreakSymbolIndex = 0;
        int dragonBreakSymbolIndex = 0;

        //邏輯
        m_gameData.TempScore = 0;
        // TempScore is reset and then takes the combined way's score; ShowResult and
        // AllDramaExecuteFinished read it to choose the score path.
        ShowAllDrama drama = new ShowAllDrama(dramaController, false, PlayNormalShowAllSoundEffect);
        LNSNBingoWay combineWay = CombineAllWayToOne(spinResponse.getWay().way);
        m_gameData.TempScore += combineWay.score;
        drama.LnsnSymbolList = new List<SymbolBase>();

        int[] slot = spinResponse.getScreensymbol().ToArray();
        int count = combineWay.screenidx.Count;
        for (int i = 0; i < count; i++)
        {
            int row = combineWay.screenidx[i] / 5;
            int col = combineWay.screenidx[i] % 5;

            // Reels that already show a wild are skipped, so their symbols get neither a break
            // transform nor a highlight.
            if (showWildAry[row])
                continue;

            // Symbol ids 2, 1 and 11 each take the next transform from their own array; any other
            // symbol is only added to the highlight list.
            if (slot[row * 5 + col] == 2)
            {
                drama.dragonRectTransform.Add(dragonBreakSymbol_RectTransformAry[dragonBreakSymbolIndex]);
                dragonBreakSymbolIndex++;
            }
            else if (slot[row * 5 + col] == 1)
            {
                drama.breakRectTransform.Add(wildBreakSymbol_RectTransformAry[wildBreakSymbolIndex]);
                wildBreakSymbolIndex++;
            }
            else if (slot[row * 5 + col] == 11)
            {
                drama.breakRectTransform.Add(jasperBreakSymbol_RectTransformAry[jasperBreakSymbolIndex]);
                jasperBreakSymbolIndex++;
            }
            drama.LnsnSymbolList.Add(slotList[row].psdnSymbolAry[col]);
        }

        // Bonus cells always use the jasper array, continuing its index after the way cells.
        if (spinResponse.getBouns() != null)
        {
            for (int i = 0; i < spinResponse.getBouns().screenidx.Count; i++)
            {
                int row = spinResponse.getBouns().screenidx[i] / 5;
                int col = spinResponse.getBouns().screenidx[i] % 5;
                drama.LnsnSymbolList.Add(slotList[row].psdnSymbolAry[col]);
                drama.breakRectTransform.Add(jasperBreakSymbol_RectTransformAry[jasperBreakSymbolIndex]);
                jasperBreakSymbolIndex++;
            }

        }

        drama.extraSp = extraSprite;

        // Show-all runs with IsLoop false; LNSNWayResultHandler sets it true if ways are queued
        // after it.
        dramaController.IsLoop = false;
        dramaController.DramaScriptList.Add(drama);
    }

    private void PlayNormalShowAllSoundEffect()
    {
        // Plays the win sound only for a positive score; int.Parse throws if the score string is
        // not numeric.
        if (int.Parse(spinResponse.getScore()) > 0)
        {
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Win, false, 0f, 0.8f);
        }
    }

    //自動吃分，條件是automode且未達停止條件
    private void CheckAutoGetScore()
    {
        // Given as the callback to every WinTypeDramaScript, it passes straight on to
        // AllDramaExecuteFinished.
        AllDramaExecuteFinished();
    }

    private void LNSNWayResultHandler(LNSNWayResult result)
    {
        List<LNSNBingoWay> way = result.way;
        if (way == null || way.Count == 0)
            return;

        // Each way left after CheckAndCombineSameWay gets its own WayDramaScript. Unlike the
        // show-all pass, whole break arrays are handed over rather than one transform per symbol.
        List<LNSNBingoWay> wayResults = CheckAndCombineSameWay(way);
        for (int i = 0; i < wayResults.Count; i++)
        {
            WayDramaScript WayDrama = new WayDramaScript(dramaController);
            WayDrama.WayScore = wayResults[i].score;
            WayDrama.WayScore_RectTransform = WayScore_RectTransform;
            WayDrama.WayScoreText = WayScoreText;

            WayDrama.LnsnSymbolList = new List<SymbolBase>();

            int[] slot = spinResponse.getScreensymbol().ToArray();
            for (int j = 0; j < wayResults[i].screenidx.Count; j++)
            {
                int row = wayResults[i].screenidx[j] / 5;
                int col = wayResults[i].screenidx[j] % 5;

                if (showWildAry[row])
                    continue;

                SymbolBase p_symbol = slotList[row].psdnSymbolAry[col];

                if (slot[row * 5 + col] == 2)
                {
                    WayDrama.dragonRectTransform = dragonBreakSymbol_RectTransformAry;
                }
                else if (slot[row * 5 + col] == 1)
                {
                    WayDrama.wildBreakRectTransform = wildBreakSymbol_RectTransformAry;
                }
                else if (slot[row * 5 + col] == 11)
                {
                    WayDrama.jasperBreakRectTransform = jasperBreakSymbol_RectTransformAry;
                }
                WayDrama.LnsnSymbolList.Add(p_symbol);
            }

            WayDrama.extraSp = extraSprite;

            // Left true after the loop, so when ways are shown the final IsLoop setting in
            // ShowResult comes from here.
            dramaController.IsLoop = true;
            dramaController.DramaScriptList.Add(WayDrama);
        }
    }

    /// <summary>
    /// 牛魔王
    /// </summary>
    /// <param name="result"></param>
    private void LNSNBounsResultHandler(LNSNBounsResult result)
    {
        // Setting IsBonus sends ShowResult into its bonus score branch and makes
        // AllDramaExecuteFinished switch to LNSNBonusState. That method is also hooked directly as
        // the finished callback.
        m_gameData.IsBonus = true;
        dramaController.IsLoop = false;
        dramaController.OnAllDramaExecuteFinished = AllDramaExecuteFinished;
    }

    protected override IEnumerator AfterStartSpin()
    {
        // Polls once per frame until ReceiveResponse stores a response.
        while (spinResponse == null)
            yield return new WaitForEndOfFrame();

        //做龍的處理
        List<LNSNDragonInfo> infoList = spinResponse.getDragon();
        isDragon = CheckDragonInfo(infoList);
        // When the dragon info has changes, the swim animation plays and its callback clears
        // isDragon; otherwise the UI moves straight to RECEIVE_RESPONSE.
        if (isDragon)
        {
            //有龍跑龍邏輯 + 播放跑龍聲音
            _controller.StartCoroutine(PlaySwimDragonAnimation(spinResponse.getDragon(), PlaySwimDragonFinished_Callback));
        }
        else
            lnsnUI.ChangeUIState(LNSN_Game_State.RECEIVE_RESPONSE);

        int showWildLen = showWildAry.Length;
        for (int i = 0; i < showWildLen; i++)
        {
            // A null dragon list shows no wild; otherwise it must have at least five entries, one
            // per reel, and a shorter list throws here.
            showWildAry[i] = infoList != null && infoList[i].showild;
        }
        // Runs after showWildAry is filled, because reels that show a wild are left out of the
        // listen count.
        CheckListenCards(spinResponse.getScreensymbol());
        //做假滾輪效果+展示兩秒
        _controller.StartCoroutine(DelayStopAllSpin());
    }

    void PlaySwimDragonFinished_Callback()
    {
        isDragon = false;
    }

    bool CheckDragonInfo(List<LNSNDragonInfo> p_info)
    {
        // A null p_info leaves infoList null, so no dragon is reported.
        List<LNSNDragonInfo> infoList = p_info != null ? new List<LNSNDragonInfo>(p_info) : null;
        if (infoList != null)
        {
            for (int i = 0; i < infoList.Count; i++)
            {
                // Any entry with addsize above 0 or showild set counts as a dragon; an empty or
                // null list gives false.
                if (infoList[i].addsize > 0 || infoList[i].showild)
                    return true;
            }
        }
        return false;
    }

    protected override IEnumerator ShowResult()
    {
        // After half a second the show-all drama is queued, then either the bonus hook (the
        // response has a bonus and IsBonus is not yet set) or the win-type and way dramas. The
        // score branch follows, and the dramas start only at the end.
        yield return new WaitForSeconds(0.5f);

        //播放結果動畫
        LNSNShowAllResultHandler();

        if (spinResponse.getBouns() != null && !m_gameData.IsBonus)
        {
            LNSNBounsResultHandler(spinResponse.getBouns());
        }
        else if (spinResponse.getWay() != null)
        {
            m_gameData.IsBonus = false;
            LNSNWinTypeHandle();
            LNSNWayResultHandler(spinResponse.getWay());
        }


        lnsnUI.SetUnbonusCount(m_gameData.UnfullCount);
        //沒中獎時打分數
        if (m_gameData.IsBonus == false && m_gameData.TempScore == 0)
        {
            // If the score string fails to parse, Score keeps the 0 set in StartSpin.
            int val = 0;
            bool isParsed = int.TryParse(spinResponse.getScore(), out val);
            if (isParsed)
            {
                m_gameData.Score = val;
            }
            lnsnUI.SetScore(m_gameData.Score);
        }
        //大於30倍押分時自動吃分
        else if (m_gameData.IsBonus == false && m_gameData.TempScore > 0)
        {
            m_gameData.Score = m_gameData.TempScore;
            lnsnUI.SetScore(m_gameData.Score);
            // Outside auto-play, a score below 30 bets switches the UI to GetSCORE; with 1000 per
            // bet, 25000 does and 30000 does not.
            if (m_gameData.AutoPlayData.IsAutoPlay == false && (int.Parse(spinResponse.getScore()) < (m_gameData.BetCount * lnsnUI.ONE_BET_MONEY * 30)))
            {
                lnsnUI.ChangeUIState(LNSN_Game_State.GetSCORE);
            }
        }
        else
        {
            // In the bonus case TempScore is shown, and the drama start waits for
            // PlayBonusEffectSound, about four seconds.
            lnsnUI.SetScore(m_gameData.TempScore);
            yield return _controller.StartCoroutine(PlayBonusEffectSound());
        }

        dramaController.OnDramaStart();
    }

    IEnumerator PlayBonusEffectSound()
    {
        yield return new WaitForEndOfFrame();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Trigger_Bonus, false, 0f, 0.8f);

        yield return new WaitForSeconds(4.0f);
    }

    public void BonusCallback()
    {
        // Restores each reel's size from GridSizeAry and redoes the reel-2 wild effect before this
        // response's win-type and way dramas are queued.
        for (int i = 0; i < slotLen; i++)
        {
            slotList[i].SetGridSize(m_gameData.GridSizeAry[i]);
        }

        if (spinResponse.getDragon() != null && spinResponse.getDragon()[2].showild)
        {
            slotList[2].SetWildEffect(true);
        }
        else
        {
            slotList[2].SetWildEffect(false);
        }

        // Score takes the full response score here rather than TempScore.
        m_gameData.Score = int.Parse(spinResponse.getScore());
        LNSNWinTypeHandle();
        LNSNWayResultHandler(spinResponse.getWay());
        m_gameData.IsBonus = false;

        // Clearing the hook keeps these dramas from calling AllDramaExecuteFinished through
        // OnAllDramaExecuteFinished when they end.
        dramaController.OnAllDramaExecuteFinished = null;
        dramaController.OnDramaStart();
    }

    public override void AllDramaExecuteFinished()
    {
        //沒中任何獎項
        if (!m_gameData.IsBonus && m_gameData.TempScore == 0 && m_gameData.Score == 0)
        {
            dramaController.ResetSelf();
            if (_controller.gameData.AutoPlayData.IsAutoPlay && !_controller.CheckAutoPlayStopCondition())
            {
                // After 0.5 s the next spin is checked and the latest record is merged into the
                // history data.
                _controller.StartCoroutine(AutoGetScore(0.5f, () =>
                {
                    _controller.CheckCanStartSpin();
                    //更新歷史資料紀錄
                    MagicRecord.Record_OneDataUpdate<SLNSNHistoryDataResponse, LNSNDayHistory>(ref UIManager.instance.GetUI<LnsnUI>(true).mOneRecordHistoryData, ref UIManager.instance.GetUI<LnsnUI>(true).mRecordHistoryData);
                }));
            }
            else
            {
                m_gameData.AutoPlayData.IsAutoPlay = false;
                lnsnUI.ChangeUIState(LNSN_Game_State.NOT_STARTED);
            }
        }
        //自動吃分
        else if (m_gameData.IsBonus || (!m_gameData.IsBonus && (m_gameData.TempScore > 0 || m_gameData.Score > 0)))
        {
            if (!m_gameData.IsBonus)
            {
                if (_controller.gameData.AutoPlayData.IsAutoPlay && !_controller.CheckAutoPlayStopCondition())
                {
                    // A win waits 1.0 s before the next auto spin and the history update.
                    _controller.StartCoroutine(AutoGetScore(1.0f, () =>
                    {
                        _controller.CheckCanStartSpin();
                        //更新歷史資料紀錄
                        MagicRecord.Record_OneDataUpdate<SLNSNHistoryDataResponse, LNSNDayHistory>(ref UIManager.instance.GetUI<LnsnUI>(true).mOneRecordHistoryData, ref UIManager.instance.GetUI<LnsnUI>(true).mRecordHistoryData);
                    }));
                }
                else
                {
                    m_gameData.AutoPlayData.IsAutoPlay = false;
                    // In manual play the UI waits in GetSCORE for the player to collect.
                    lnsnUI.ChangeUIState(LNSN_Game_State.GetSCORE);
                }
            }
            else
            {
                int[] screensymbol = spinResponse.getScreensymbol().ToArray();
                // The bonus case passes the screen symbols and the whole response to a new
                // LNSNBonusState.
                _controller.SetState(new LNSNBonusState(_controller, lnsnUI), screensymbol, null, spinResponse);
            }
        }
    }
}
