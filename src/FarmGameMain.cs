/*
 * Drives a farm slot round. Spin starts the Play coroutine unless one is already running. Play
 * runs one manual round if money allows, then repeats rounds while autoplay continues. Each
 * Process resets the game score, spins through the server or a fixed offline response, and plays
 * wins in order: base ways, extra stages, the apple-tree free game, then the big-win check. The
 * slot and star boxes follow the stage index, capped at 6, and return to 0 after a round that
 * advanced them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TextVAnchor = UnityEngine.TextAnchor;
public class FarmGameMain : MonoBehaviour {
    public SlotMenu slotMenu;
    public ResourcePrefab normalGamePrefab;
    FarmNormalGame normalGame;
    /// <summary>
    /// 離線測試用
    /// </summary>
    public bool isOffline;
    public bool isPlaying { get; private set; }
    /// <summary>
    /// Delay in seconds before auto all-stop fires during a spin.
    /// </summary>
    public float autoAllstopWait = 0.5f;
    /// <summary>
    /// Pause in seconds between autoplay rounds.
    /// </summary>
    public float autopalyRate = 0.5f;
    void Awake() {
        normalGame = normalGamePrefab.Load<FarmNormalGame>();
    }

    /// <summary>
    /// A manual round runs only when autoplay is off and CheckMoney passes; the loop then handles
    /// autoplay rounds. An AutoCount equal to int.MaxValue is never decremented.
    /// </summary>
    IEnumerator Play()
    {
        isPlaying = true;
        if (slotMenu.isAutoPlay == false && slotMenu.CheckMoney())
        {
            yield return Process();
        }

        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();
            if (slotMenu.AutoCount < int.MaxValue)
                slotMenu.AutoCount--;

            yield return new WaitForSeconds(autopalyRate);
        }
        slotMenu.Idle();
        isPlaying = false;
    }

    IEnumerator Process() {
        MainStage.ResetGameScore();
        IFarmSlotResponse response = null;
        yield return Spin(r => response = (IFarmSlotResponse)r);
        System.GC.Collect();
        yield return Wins(response);
        yield return slotMenu.WaitScore();
        // An index above 0 means stages advanced the boxes this round. Resetting returns to the
        // base stage and to BGM 130001, the same track OnEnable starts.
        if (normalGame.slotBox.index > 0)
        {
            normalGame.slotBox.index = 0;
            normalGame.starBox.index = 0;
            AudioManager.instance.EffectSound_Play(130010, 0.8f);
            AudioManager.instance.BGM_Change(130001);
        }

        System.GC.Collect();
    }
    /// <summary>
    /// 送訊息
    /// </summary>
    /// <param name="onRecv">收到回應時呼叫，回傳該回應</param>
    private void SendSpin(System.Action<object> onRecv)
    {
        // Offline, the callback runs synchronously with a test response carrying error code 1, so
        // Spin's wait ends at once.
        if (isOffline)
        {
            var response = new testSpinResponse();
            response.setErrorCode(1);
            onRecv(response);            
        }
        else
        {
            var request = new CFARMSpinRequest();
            // Autoplay options are attached only when autoPlayData is set, and the game card
            // serial only when a card is in use.
            FARMOption option = slotMenu.autoPlayData != null ? new FARMOption(slotMenu.autoPlayData) : null;
            request.setBetcount(slotMenu.SlotBet.Bet);
            request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
            request.setHalltype(User.instance.GameType);
            request.setOption(option);

            if (ItemBoxController.Instance.IsUseGameCard)
                request.setItemSn(ItemBoxController.Instance.GetGameCardSn);

            MessageHandler.instance.send(MessageTypeID.C_FARM_SLOT_SPIN, MessageTypeID.S_FARM_SLOT_SPIN, request, delegate (object r) { onRecv(r); });
        }
    }

    /// <summary>
    /// 送訊息並廣播轉
    /// </summary>
    /// <param name="setResponse">設定收到的回應</param>

    IEnumerator Spin(System.Action<object> setResponse)
    {
        normalGame.StarPlay(0);
        bool isSpining = true;
        //設定轉軸的事件
        System.Action<Stack<int>[]> setScreen;
        // The reels start before the request is sent, so the server round trip overlaps the spin.
        // The out parameters return the stop-screen setter and the all-stop action, which is
        // stored on slotMenu.
        normalGame.slotMachine.Spin(() => isSpining = false, out setScreen, out slotMenu.onAllstop);
        //等待Response回來
        SFARMSpinResponse response = null;
        SendSpin(r => response = (SFARMSpinResponse)r);
        yield return new WaitWhile(() => response == null);
        //等待API回應
        while (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
            yield return null;
        //設定轉軸停下時的螢幕
        setScreen(((IFarmSlotResponse)response).getStages()[0].getScreen());
        setResponse(response);
        // History is recorded here only for rounds with no free stages.
        if (response.getFreeStages() == null || response.getFreeStages().Length == 0) {
            MagicRecord.SetOneData<SFARMHistoryDataResponse>((ISpinResponseHistory)response, ref slotMenu.mOneRecordData);
        }
        //如果在自動停止時停等停止後經過了一段時間就立刻停止
        if (slotMenu.isAutoAllstop) {
            yield return new WaitForSeconds(autoAllstopWait);
        }
        // Runs every frame while the reels spin: it shows the all-stop button in manual play and,
        // in auto all-stop mode, keeps calling onAllstop until the stop callback clears isSpining.
        yield return new WaitWhile(() =>
        {
            if (slotMenu.isAutoPlay == false && response != null)
            {
                slotMenu.ShowAllstopBtn();
            }
            if (slotMenu.isAutoAllstop)
            {
                slotMenu.onAllstop();
            }
            return isSpining;
        });
        slotMenu.LockAllstopBtn();
    }

    IEnumerator Wins(IFarmSlotResponse response)
    {
        // Order: base ways on stage 0, the remaining stages, free stages, then the unfull count
        // and the big-win check.
        yield return WayWin(response.getStages()[0]);
        System.GC.Collect();
        yield return StagesWin(response);
        System.GC.Collect();
        yield return FreeStagesWin(response);
        System.GC.Collect();

        normalGame.unbonusCount.text = response.getUnfullCount().ToString();
        yield return slotMenu.BigWin();
    }

    /// <summary>
    /// For each way, plays every symbol at its screen index, where i maps to row i / 5 and column i
    /// % 5 + 1; for example, 12 maps to Symbols[2][3]. The score is added after 0.4 s, and the
    /// result stays shown for 0.8 s.
    /// </summary>
    IEnumerator WayWin(IFarmStage stage)
    {
        foreach (IWay way in stage.getWays())
            {
                AudioManager.instance.EffectSound_Play(130008,0.8f);
                foreach (var i in way.getScreenidx())
                {
                    normalGame.slotMachine.Symbols[i / 5][i % 5 + 1].Play();
                }
                yield return new WaitForSeconds(0.4f);
                slotMenu.Score += way.getScore();
                normalGame.ShowResult(way.getCount(), way.getScore());
                yield return new WaitForSeconds(0.8f);
            }
        normalGame.HideResult();
    }

    IEnumerator StagesWin(IFarmSlotResponse response)
    {
        // Stages after index 0 are replayed one at a time as extra spins.
        for (int i = 1; i < response.getStages().Length; i++)
        {
            yield return StageWin(response.getStages()[i]);
        }
    }

    /// <summary>
    /// Runs only when the response lists free stages. Autoplay stop is locked for the whole free
    /// game and unlocked at the end.
    /// </summary>
    IEnumerator FreeStagesWin(IFarmSlotResponse response) {
        if (response.getFreeStages().Length <= 0)
            yield break;

        slotMenu.LockAutoPlayStop(true);
        yield return slotMenu.CheckAutoPlayBonusStop();
        normalGame.slotBox.index = 6;
        normalGame.starBox.index = 6;
        slotMenu.Score = 0;
        yield return normalGame.ToAppleTree();
        SFARMFreeSpinResponse r = null;
        yield return normalGame.freegame.ShakeAppleTree(response.getFreegameMax(), response.getOrderId(), slotMenu.isAutoPlay, (SFARMFreeSpinResponse res) => r = res);
        AudioManager.instance.BGM_Change(130005);
        int responseCount = r.getProcessStages();
        normalGame.treeEnd.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        normalGame.treeEnd.SetActive(false);
        normalGame.gearsAnimator.index = 1;
        yield return new WaitForSeconds(1.5f);
        // Replays only the first getProcessStages free stages, and the counter shows how many
        // remain: with 3 stages it shows 2, 1, 0.
        for (int i = 0; i < responseCount; i++)
        {
            normalGame.freegame.count.text = (responseCount - i - 1).ToString();
            yield return StageWin(response.getFreeStages()[i]);            
        }
        yield return new WaitForSeconds(1.5f);
        AudioManager.instance.BGM_Change(130006);
        normalGame.freeGameScore.text = r.getFreeSpinScore().ToString("N0");
        normalGame.freeGameEnd.SetActive(true);
        yield return new WaitForSeconds(3f);
        AudioManager.instance.BGM_Change(130005);
        normalGame.freeGameEnd.SetActive(false);
        normalGame.unbonusCount.text = response.getUnfullCount().ToString();
        normalGame.gearsAnimator.index = 2;
        yield return new WaitForSeconds(1.5f);
        // The score is set to the free spin response's full score after the stages have added
        // their way scores.
        slotMenu.Score = (int)r.getFullScore();
        slotMenu.LockAutoPlayStop(false);
    }

    IEnumerator StageWin(IFarmStage stage)
    {
        // The box index is the stage index capped at 6. StarPlay gets index / 2 below 6 and 2
        // otherwise, since 5 / 2 is 2 in integer math; for example, stage 3 gives 1 and stage 8
        // gives 2.
        normalGame.slotBox.index = stage.getStageIndex() > 6 ? 6 : stage.getStageIndex();
        normalGame.starBox.index = normalGame.slotBox.index;
        AudioManager.instance.EffectSound_Play(130009, 0.8f);
        switch (stage.getStageIndex()) {
            case 1: AudioManager.instance.BGM_Change(130002); break;
            case 3: AudioManager.instance.BGM_Change(130003); break;
        }          

        bool isSpining = true;
        normalGame.StarPlay(stage.getStageIndex() < 6 ? stage.getStageIndex() / 2 : 5 / 2);
        //設定轉軸的事件
        System.Action<Stack<int>[]> setScreen;
        normalGame.slotMachine.Spin(() => isSpining = false, out setScreen, out slotMenu.onAllstop);
        //設定轉軸停下時的螢幕        
        setScreen(stage.getScreen());
        yield return new WaitWhile(() => isSpining);

        // Ways are optional for these stages; a null or empty list skips the win display.
        if (stage.getWays() != null && stage.getWays().Count > 0)
        {
            yield return WayWin(stage);
        }
    }

    /// <summary>
    /// Ignores menu. A second call while a round is playing is logged and dropped.
    /// </summary>
    public void Spin(SlotMenu menu)
    {
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }

    public void SetSeatData(int machineNum, int unbonusCount, List<int> screen) {
        slotMenu.SetMachineNum(machineNum);

        normalGame.unbonusCount.text = unbonusCount.ToString();

        // Fills at most 25 cells of the 5-column grid, with each screen value indexing the symbol
        // sprite table; any extra values are ignored.
        for (int i = 0; i < (screen.Count > 25 ? 25 : screen.Count); i++)
        {
            normalGame.slotMachine.Symbols[i / 5][i % 5 + 1].SetSprite(normalGame.slotMachine.symbols[screen[i]]);
        }
    }

    private void OnEnable()
    {
        AudioManager.instance.BGM_Change(130001);
    }

    /// <summary>
    /// Offline stage with a fixed screen of five stacks, each built from 1 to 5, and no ways.
    /// </summary>
    public class testStage : IFarmStage {
        public int stageIndex;
        public Stack<int>[] getScreen()
        {
            return new Stack<int>[] { new Stack<int>(new int[] { 1, 2, 3, 4, 5 }),
                    new Stack<int>(new int[] { 1, 2, 3, 4, 5 }),
                    new Stack<int>(new int[] { 1, 2, 3, 4, 5 }),
                    new Stack<int>(new int[] { 1, 2, 3, 4, 5 }),
                    new Stack<int>(new int[] { 1, 2, 3, 4, 5 })};
        }

        public int getStageIndex()
        {
            return stageIndex;
        }

        public System.Collections.IList getWays()
        {
            return new FARMBingoWay[0];
        }
    }

    /// <summary>
    /// Offline response with stages indexed 0 to 5, free stages 6 to 11, a free game max of 20 and
    /// an empty order id.
    /// </summary>
    public class testSpinResponse : SFARMSpinResponse {
        public int getFreegameMax()
        {
            return 20;
        }

        public int getFreegameMin()
        {
            return 3;
        }

        public IFarmStage[] getFreeStages()
        {
            return new IFarmStage[] { new testStage { stageIndex = 6 }, new testStage { stageIndex = 7 }, new testStage { stageIndex = 8 }, new testStage { stageIndex = 9 }, new testStage { stageIndex = 10 }, new testStage { stageIndex = 11 }};
        }

        public string getOrderId()
        {
            return string.Empty;
        }

        public IFarmStage[] getStages()
        {
            return new IFarmStage[] { new testStage { stageIndex = 0 }, new testStage { stageIndex = 1 }, new testStage { stageIndex = 2 }, new testStage { stageIndex = 3 }, new testStage { stageIndex = 4 }, new testStage { stageIndex = 5 }};
        }

        public int getUnfullCount()
        {
            return 0;
        }
    }
}
