/*
 * Drives each round of a mining slot machine from a Unity MonoBehaviour. Spin(SlotMenu) starts the
 * Play coroutine, which runs Process once for a manual spin and again for every auto-play round.
 * Process sends the spin request while the reels animate, loads the first server screen into the
 * reels, and then Wins replays the base ways, any extra explosive stages and, if there are any, a
 * free game. The free game first runs a door-picking bomb sequence built by
 * FreeGameGetBombListData, whose values add up to the free spin count. It then replays each free
 * stage that the server sent. Round state lives in fields that the coroutines set and read in
 * turn, and the isPlaying guard keeps a second round from starting while one is still running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using P31RestKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the reel view, menu, explosive meter and free game scene references, all set in the
/// Inspector. Spin, free game and bomb picking run as coroutines on this component.
/// </summary>
public class MinerGameMain : MonoBehaviour
{
        /// <summary>
        /// Backing field for inst. It is filled the first time inst is read and reused after that.
        /// </summary>
        private static MinerGameMain minst;

        public Text mUnBonusCountLab;
        public MinerExplosiveBarControl mExplosiveBarCtrl;
        public MinerSlotBox slotBox;
        public MinerBigExplosiveContrl mBigExplosiveCtrl;
        public SlotMenu slotMenu;
        public GameObject mSlotMachineParentObj;
        public Text mWinScore;
        public Text mShowResultLab;
        public GameObject mShowResultGameobject;
        public GameObject mAniSymbolPoolObj;
        public MinerSlotMachine slotMachine;
        public CanvasGroup mSlotMachineCanvasGroup;
        public MinerAniSymbolC mAniSymbolPrefab;
        public Animator mSceneControl;
        public Animator mSlotMachinePosCtrl;
        public GameObject mFreeGameBombTouch1;
        public GameObject mFreeGameBombTouch2;
        public GameObject mFreeGameBombTouch3;
        public Text mFreeGame_FreeSpinCount;
        public Text mFreeGame_FackZero;
        public GameObject mFreeGame_FreeSpinCount_effect;
        public GameObject mFreeGame_Reciprocal_Obj;
        public Text mFreeGame_ReciprocalLab;
        public GameObject[] mBombMoneyHall;
        public GameObject[] mBombFinishData;

        /// <summary>
        /// Maps a free spin count (3 to 20) to the smallest and largest number of bomb stages,
        /// including the final zero stage, that FreeGameGetBombListData may produce.
        /// </summary>
        private Dictionary<int, FreeFamePlayCountData> mFreeGameBombCountData;
        /// <summary>
        /// Set in Spin for every spin from the response's briratra data, and read in FreeGameMain
        /// when the zero-value bomb stage is reached.
        /// </summary>
        private bool isExtraBonus = false;
        private long mExtraBonusScore = 0;

        public Text mFreeSpinCountLab;
        public GameObject mFreeSpinCountLab_Ani_Obj;
        public Text mFreeSpinCountLab_Ani;
        public Animator mFreeSpinEndObj;
        public Text mFreeSpinEndText;
        public Text mFreeSpinEndText_Light;
        public bool isOffline = false;
        public List<int> mFreeGameData = null;
        /// <summary>
        /// Index into the bomb list that FreeGameMain is currently playing. It is also reset to 0
        /// by FreeGameResetAll.
        /// </summary>
        private int mNowFreeGameStage;
        /// <summary>
        /// Door picked for the current bomb stage: 1 to 3 from TouchBombBtn, or 2 when auto-play is
        /// on or the countdown runs out.
        /// </summary>
        private int mNowFreeGameBombSelect;
        /// <summary>
        /// True once a door has been picked for the current stage. While it is true, TouchBombBtn
        /// ignores further taps, so only the first pick counts until the flag is cleared again.
        /// </summary>
        private bool isSelectBomb;

        /// <summary>
        /// Min/max pair for the bomb stage count. The constructor takes min first, while the fields
        /// are declared max first.
        /// </summary>
        public struct FreeFamePlayCountData
        {
                public int MaxCount;
                public int MinCount;

                public FreeFamePlayCountData(int min, int max)
                {
                        MaxCount = max;
                        MinCount = min;
                }
        }

        /// <summary>
        /// Looks up the MinerUI through UIManager on first use, and again only when the cached
        /// reference has become null.
        /// </summary>
        public static MinerGameMain inst
        {
                get
                {
                        if (minst == null)
                        {
                                minst = UIManager.instance.GetUI<MinerUI>(true).gameMain;
                        }
                        return minst;
                }
        }


        /// <summary>
        /// Extra wait in seconds before auto all-stop fires during Spin.
        /// </summary>
        public float autoAllstopWait = 0.5f;
        /// <summary>
        /// Pause in seconds between auto-play rounds in Play.
        /// </summary>
        public float autopalyRate = 0.5f;
        /// <summary>
        /// Delay in seconds in ExplosiveAni between setting the big explosive level and updating
        /// the meter.
        /// </summary>
        public float bukutime = 0.2f;

        /// <summary>
        /// True from the start to the end of Play. Spin(SlotMenu) refuses to start while it is set.
        /// </summary>
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Reusable animated symbols. SetAniSymbol picks the first one that is not playing and only
        /// instantiates a new one when every entry is busy.
        /// </summary>
        private List<MinerAniSymbolC> mAniSymbolPool = new List<MinerAniSymbolC>();


        /// <summary>
        /// Links the three touch targets to doors 1, 2 and 3, and fills the bomb stage table. Add
        /// throws on a duplicate key, so each spin count may appear only once.
        /// </summary>
        private void Awake()
        {
                EventTriggerListener.Get(mFreeGameBombTouch1).onClick += (GameObject a) => { TouchBombBtn(1); };
                EventTriggerListener.Get(mFreeGameBombTouch2).onClick += (GameObject a) => { TouchBombBtn(2); };
                EventTriggerListener.Get(mFreeGameBombTouch3).onClick += (GameObject a) => { TouchBombBtn(3); };


                mFreeGameBombCountData = new Dictionary<int, FreeFamePlayCountData>();
                mFreeGameBombCountData.Add(3, new FreeFamePlayCountData(2, 2));
                mFreeGameBombCountData.Add(4, new FreeFamePlayCountData(3, 3));
                mFreeGameBombCountData.Add(5, new FreeFamePlayCountData(3, 3));
                mFreeGameBombCountData.Add(6, new FreeFamePlayCountData(3, 4));
                mFreeGameBombCountData.Add(7, new FreeFamePlayCountData(3, 4));
                mFreeGameBombCountData.Add(8, new FreeFamePlayCountData(3, 4));
                mFreeGameBombCountData.Add(9, new FreeFamePlayCountData(3, 5));
                mFreeGameBombCountData.Add(10, new FreeFamePlayCountData(3, 5));
                mFreeGameBombCountData.Add(11, new FreeFamePlayCountData(4, 5));
                mFreeGameBombCountData.Add(12, new FreeFamePlayCountData(4, 6));
                mFreeGameBombCountData.Add(13, new FreeFamePlayCountData(4, 6));
                mFreeGameBombCountData.Add(14, new FreeFamePlayCountData(5, 7));
                mFreeGameBombCountData.Add(15, new FreeFamePlayCountData(5, 7));
                mFreeGameBombCountData.Add(16, new FreeFamePlayCountData(5, 8));
                mFreeGameBombCountData.Add(17, new FreeFamePlayCountData(5, 8));
                mFreeGameBombCountData.Add(18, new FreeFamePlayCountData(5, 8));
                mFreeGameBombCountData.Add(19, new FreeFamePlayCountData(6, 9));
                mFreeGameBombCountData.Add(20, new FreeFamePlayCountData(6, 9));
        }

        /// <summary>
        /// A manual spin runs only when auto-play is off and CheckMoney passes. The loop then
        /// repeats rounds for as long as CheckAutoPlay allows. After a manual spin, CheckAutoPlay
        /// decides whether auto-play continues.
        /// </summary>
        IEnumerator Play()
        {
                isPlaying = true;

                if (slotMenu.isAutoPlay == false && slotMenu.CheckMoney() == true)
                {
                        yield return Process();
                }

                while (slotMenu.CheckAutoPlay())
                {
                        yield return Process();
                        // A count of int.MaxValue is never decremented, so that count never runs
                        // down.
                        if (slotMenu.AutoCount < int.MaxValue)
                        {
                                slotMenu.AutoCount--;
                        }
                        yield return new WaitForSeconds(autopalyRate);
                }

                slotMenu.Idle();
                isPlaying = false;
        } 
        
        /// <summary>
        /// One full round: reset the score, spin, play all wins, then wait for the menu to finish
        /// counting up the score.
        /// </summary>
        IEnumerator Process()
        {
                MainStage.ResetGameScore();

                IMinerSlotResponse response = null;
                // The lambda stores the response; Spin calls it once the server has replied.
                yield return Spin((object r) => response = (IMinerSlotResponse) r);

                System.GC.Collect();

                yield return Wins(response);

                yield return slotMenu.WaitScore();


                // slotBox.index is raised above zero by ExplosiveAni during extra stages. Once the
                // round is over, the meter, the big explosive level and the BGM go back to their
                // base state.
                if (slotBox.index > 0)
                {
                        slotBox.index = 0;
                        mBigExplosiveCtrl.SetExplosiveLv(0);
                        mExplosiveBarCtrl.SetExplosiveLineStage(0);
                        AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 11, 0.8f);
                        AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 1);
                }

                System.GC.Collect();
        }

        /// <summary>
        /// Builds the spin request from the current bet, seat and hall type. Auto-play settings are
        /// attached only when autoPlayData exists, and a game card serial only when a card is in
        /// use. onRecv runs when the matching server message arrives.
        /// </summary>
        private void SendSpin(System.Action<object> onRecv)
        {
                CMINERSpinRequest request = new CMINERSpinRequest();
                MINEROption option = slotMenu.autoPlayData == null ? null : new MINEROption(slotMenu.autoPlayData);
                request.setBetcount(slotMenu.SlotBet.Bet);
                request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
                request.setHalltype(User.instance.GameType);
                request.setOption(option);

                if (ItemBoxController.Instance.IsUseGameCard)
                {
                        request.setItemSn(ItemBoxController.Instance.GetGameCardSn);
                }

                MessageHandler.instance.send(MessageTypeID.C_MINER_SLOT_SPIN, MessageTypeID.S_MINER_SLOT_SPIN, request,
                        (object r) => { onRecv.Invoke(r); });
        }

        /// <summary>
        /// Starts the reel animation before the request is sent, so the reels spin while the reply
        /// is on its way. slotMachine.Spin returns, through out parameters, a delegate that
        /// supplies the stop screen and the all-stop action the menu button will call.
        /// </summary>
        IEnumerator Spin(System.Action<object> setResponse)
        {
                mExplosiveBarCtrl.SetExplosiveLineStage(0);
                bool isSpining = true;
                System.Action<Stack<int>[]> setScreen;
                slotMachine.Spin(() => isSpining = false, out setScreen, out slotMenu.onAllstop);

                SMINERSpinResponse response = null;
                SendSpin((object r) => response = (SMINERSpinResponse) r);

                // Polls each frame until the reply callback has stored a response.
                yield return new WaitWhile(() => response == null);
                
                SBriraTraData _briratra = null;
                _briratra = response.getBriratra();
                // The extra bonus only counts when briratra data exists and reports a bingo. In
                // every other case the flag is cleared, so a flag left over from an earlier spin
                // never carries into this one.
                if (_briratra != null)
                {
                        if (_briratra.getBingo())
                        {
                                isExtraBonus = true;
                                mExtraBonusScore = _briratra.getBriratraScore();
                        }
                        else
                        {
                                isExtraBonus = false;
                        }
                }
                else
                {
                        isExtraBonus = false;
                }

                // Waits here, frame by frame, for as long as the error code check returns false.
                // The reels keep spinning during that time.
                while (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(),
                               MessageBoxPos.Msg) == false)
                {
                        yield return null;
                }
                
                // Gives the reels the screen of stage 0. The stop animation can only land once
                // this screen is known.
                setScreen.Invoke(((IMinerSlotResponse) response).getStages()[0].getScreen());

                setResponse((object) response);

                // A single history record is stored only for spins without free stages.
                if (response.getFreeStages() == null || response.getFreeStages().Length == 0)
                {
                        MagicRecord.SetOneData<SMINERHistoryDataResponse>(response, ref slotMenu.mOneRecordData);
                }


                if (slotMenu.isAutoAllstop == true)
                {
                        yield return new WaitForSeconds(autoAllstopWait);
                }

                // Runs once per frame until the reel stop callback clears isSpining. During a
                // manual spin the all-stop button is shown; with auto all-stop on, onAllstop is
                // called each frame.
                yield return new WaitWhile(() => {

                        if (slotMenu.isAutoPlay == false && response != null)
                        {
                                slotMenu.ShowAllstopBtn();
                        }

                        if (slotMenu.isAutoAllstop == true)
                        {
                                slotMenu.onAllstop();
                        }

                        return isSpining;
                });

                slotMenu.LockAllstopBtn();
        }

        /// <summary>
        /// Plays the wins in a fixed order: base stage ways, stages from index 1 on, then the free
        /// game. The unbonus counter is updated only after all of these.
        /// </summary>
        IEnumerator Wins(IMinerSlotResponse response)
        {
                yield return WayWin(response.getStages()[0]);

                System.GC.Collect();

                yield return StagesWin(response);

                System.GC.Collect();

                yield return FreeStagesWin(response);

                System.GC.Collect();                
                mUnBonusCountLab.text = response.getUnfullCount().ToString();
                // Big-win threshold is 50 times the bet shown on the menu, and both values are
                // parsed as integers. Example: bet 100 and score 5000 meet the threshold, so the
                // BGM is changed after BigWin. BigWin is awaited in both branches.
                if (int.Parse(((SMINERSpinResponse)response).getScore()) >= int.Parse(slotMenu.getBetMoneyText.text) * 50)
                {
                        yield return slotMenu.BigWin();
                        AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 1);
                }
                else
                {
                        yield return slotMenu.BigWin();
                }
        }

        /// <summary>
        /// Dims the reels to half opacity while the ways are shown. For each way it animates the
        /// matching symbols, waits 0.4 s, adds the way's score to the menu, shows the result text
        /// and waits 0.8 s, then restores full opacity.
        /// </summary>
        IEnumerator WayWin(IMinerStage stage)
        {
                mSlotMachineCanvasGroup.alpha = 0.5f;


                foreach (IWay way in stage.getWays())
                {
                        AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 9, 0.8f);
                        foreach (int index in way.getScreenidx())
                        {
                                // Server screen indices go through getChangeWayIndex first. The
                                // result is then split into row newIndex / 5 and column newIndex %
                                // 5 + 1; for example 7 maps to Symbols[1][3].
                                int newIndex = MINERBingoScoreInfo.getChangeWayIndex(index);
                                slotMachine.Symbols[newIndex / 5][newIndex % 5 + 1].Play();
                        }

                        yield return new WaitForSeconds(0.4f);
                        slotMenu.Score += way.getScore();
                        ShowResult(way.getCount(), way.getScore());

                        yield return new WaitForSeconds(0.8f);
                }
                
                HideResult();

                mSlotMachineCanvasGroup.alpha = 1;
        }

        /// <summary>
        /// Stage 0 has already been played by Wins through WayWin, so this loop starts at index 1.
        /// </summary>
        IEnumerator StagesWin(IMinerSlotResponse response)
        {
                for (int stage = 1; stage < response.getStages().Length ; stage++)
                {
                        yield return StageWin(response.getStages()[stage]);
                }
        }

        /// <summary>
        /// Returns at once when there are no free stages. Otherwise it runs the whole free game:
        /// explosive animation, bomb door picking from the free spin reply, replay of each free
        /// stage, and the end score panel.
        /// </summary>
        IEnumerator FreeStagesWin(IMinerSlotResponse response)
        {
                if (response.getFreeStages() == null || response.getFreeStages().Length <= 0)
                {
                        yield break;
                }

                // Auto-play stop stays locked from here until the free game has finished and the
                // full score is set.
                slotMenu.LockAutoPlayStop(true);

                // With more than three stages, the explosive animation plays level 6. Otherwise it
                // plays level 7 through the item path, which also shakes the machine. The
                // animation is started in parallel and not awaited.
                if (response.getStages().Length > 3)
                {
                        StartCoroutine(ExplosiveAni(6));
                }
                else
                {
                        StartCoroutine(ExplosiveAni(7,true));
                }

                yield return slotMenu.CheckAutoPlayBonusStop();
                slotMenu.Score = 0;

                mSceneControl.SetTrigger("Bomb_Start");
                yield return new WaitForSeconds(1);
                AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 4);
                yield return new WaitForSeconds(3);

                // Slides the menu down to y = -140 over one second. The position is set back to 0
                // after FreeGameMain.
                DOTween.To((float x) => slotMenu.gameObject.transform.SetLocalPositionY(x),
                        slotMenu.gameObject.transform.localPosition.y, -140f, 1).SetEase(Ease.Linear);

                yield return new WaitForSeconds(1.5f);
                SMINERFreeSpinResponse r = null;
                // Asks the server for the free spins with the order id from the base spin. The
                // number of processed stages it returns drives both the bomb list and the replay
                // loop below.
                yield return testfree(response.getFreegameMax(), response.getOrderId(), slotMenu.isAutoPlay,
                        (SMINERFreeSpinResponse res) => r = res);
                int responseCount = r.getProcessStages();

                GameObjectUtil.SetGobjActive(slotBox.gameObject, false);
                mBigExplosiveCtrl.SetExplosiveLv(0);
                yield return StartCoroutine(FreeGameMain(r));

                //因為特殊大運 移動了盤面需要復位
                slotMenu.gameObject.transform.SetLocalPositionY(0);

                mSceneControl.SetTrigger("FreeGame");
                FreeGameResetAll();
                // Plays one free stage for each processed stage, so the response must hold at
                // least responseCount free stages. The label counts down: with 3 stages it first
                // reads X3, then X2 after the first second, and so on.
                for (int stageIndex = 0; stageIndex < responseCount; stageIndex++)
                {
                        mFreeSpinCountLab.text = "FREE SPIN   X   " + (responseCount - stageIndex);
                        mFreeSpinCountLab_Ani.text = "X" + (responseCount - stageIndex);
                        GameObjectUtil.SetGobjActive(mFreeSpinCountLab_Ani_Obj, true);
                        AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 16, 0.8f);
                        yield return new WaitForSeconds(1);
                        GameObjectUtil.SetGobjActive(mFreeSpinCountLab_Ani_Obj, false);
                        mFreeSpinCountLab.text = "FREE SPIN   X   " + (responseCount - stageIndex - 1);

                        // isfreegame = true, so StageWin does not move the explosive meter while
                        // the free stages replay.
                        yield return StageWin(response.getFreeStages()[stageIndex], true);
                        yield return new WaitForSeconds(0.3f);
                }

                yield return new WaitForSeconds(0.5f);
                AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 6);
                GameObjectUtil.SetGobjActive(mFreeSpinEndObj.gameObject,true);
                mFreeSpinEndText.text = r.getFreeSpinScore().ToString("N0");
                mFreeSpinEndText_Light.text = r.getFreeSpinScore().ToString("N0");
                yield return new WaitForSeconds(3);

                mUnBonusCountLab.text = response.getUnfullCount().ToString();

                // The menu score is replaced by the full score from the free spin reply, not added
                // to it.
                slotMenu.Score = (int) r.getFullScore();
                slotMenu.LockAutoPlayStop(false);

                mSceneControl.SetTrigger("MainGame");
                yield return new WaitForSeconds(0.5f);
                mFreeSpinEndObj.SetTrigger("End");
                yield return new WaitForSeconds(0.5f);
                GameObjectUtil.SetGobjActive(mFreeSpinEndObj.gameObject, false);

                mExplosiveBarCtrl.SetExplosiveLineStage(7);
                // Below the 50x threshold the base BGM returns here. At or above it, Wins changes
                // the BGM after BigWin.
                if (int.Parse(((SMINERSpinResponse)response).getScore()) < int.Parse(slotMenu.getBetMoneyText.text) * 50)
                {
                        AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 1);
                }
                yield return new WaitForSeconds(2);
        }

        /// <summary>
        /// Sends one free spin request for max stages under the given order id, waits each frame
        /// for the reply, and passes it to setResponse. isAutoplay is not used in the request.
        /// </summary>
        IEnumerator testfree(int max, string orderID, bool isAutoplay, System.Action<SMINERFreeSpinResponse> setResponse)
        {
                CMINERFreeSpinRequest request = new CMINERFreeSpinRequest()
                {
                        stages = max,
                        orderID = orderID,
                        halltype = User.instance.GameType,
                };

                SMINERFreeSpinResponse r = null;
                MessageHandler.instance.send(MessageTypeID.C_MINER_FREE_SPIN_REQUEST
                        , MessageTypeID.S_MINER_FREE_SPIN_RESPONSE, request, (object o) => r = (SMINERFreeSpinResponse) o);

                yield return new WaitWhile(() => r == null);

                setResponse(r);
        }

        /// <summary>
        /// Replays one stage whose screen is already known. Outside the free game it first starts
        /// the explosive animation for the stage index, and it plays the ways only when the stage
        /// has any.
        /// </summary>
        IEnumerator StageWin(IMinerStage stage, bool isfreegame = false)
        {
                if (isfreegame == false)
                {
                        StartCoroutine(ExplosiveAni(stage.getStageIndex()));
                }

                // Only stage indexes 1 and 3 change the BGM; other indexes keep the current track.
                switch (stage.getStageIndex())
                {
                        case 1:
                                AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 2);
                                break;
                        case 3:
                                AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 3);
                                break;
                }

                bool isSpining = true;

                System.Action<Stack<int>[]> setScreen;
                // The screen is handed over right after the spin starts, so the reels stop on it
                // without waiting for a server reply.
                slotMachine.Spin(() => isSpining = false, out setScreen, out slotMenu.onAllstop);
                setScreen(stage.getScreen());



                yield return new WaitWhile(() => isSpining);

                if (stage.getWays() != null && stage.getWays().Count > 0)
                {
                        yield return WayWin(stage);
                }
        }

        /// <summary>
        /// With isUseItem the big explosive is set to level 7 and the machine always shakes.
        /// Otherwise levels above 6 show as 0, and the shake fires only for levels 1 to 5. In both
        /// cases slotBox.index is capped at 6; for example, stage 7 gives index 6.
        /// </summary>
        IEnumerator ExplosiveAni(int stageLv,bool isUseItem = false)
        {
                if (isUseItem == true)
                {
                        mBigExplosiveCtrl.SetExplosiveLv(7);
                }
                else
                {
                        mBigExplosiveCtrl.SetExplosiveLv(stageLv > 6 ? 0 : stageLv);
                }

                yield return new WaitForSeconds(bukutime);

                AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 10, 0.8f);
                slotBox.index = stageLv > 6 ? 6 : stageLv;
                mExplosiveBarCtrl.SetExplosiveLineStage(slotBox.index);

                if (isUseItem == true)
                {
                        mSlotMachinePosCtrl.SetTrigger("Shock");
                }
                else
                {
                        if (stageLv > 0 && stageLv < 6)
                        {
                                mSlotMachinePosCtrl.SetTrigger("Shock");
                        }
                }
        }

        /// <summary>
        /// Builds the bomb list from the free spin count and plays one door pick for each entry. A
        /// non-zero entry adds spins to the running total, and the final zero entry ends the
        /// sequence.
        /// </summary>
        private IEnumerator FreeGameMain(SMINERFreeSpinResponse freegameData)
        {
                //設定免費遊戲炸彈選項分配
                List<int> bomblist = FreeGameGetBombListData(freegameData.getProcessStages());
                mNowFreeGameStage = 0;
                isSelectBomb = false;
                while (mNowFreeGameStage < bomblist.Count)
                {
                        AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 20);

                        // In auto-play, door 2 is picked at once, so the wait below passes on the
                        // first frame.
                        if (slotMenu.isAutoPlay == true)
                        {
                                mNowFreeGameBombSelect = 2;
                                isSelectBomb = true;
                        }

                        // Five-second countdown that picks door 2 if nothing has been picked. It
                        // is stopped right after any pick, so its callback only runs when the time
                        // runs out.
                        var waitselect_ie = StartCoroutine(WaitSelectExplosive(() =>
                        {
                                mNowFreeGameBombSelect = 2;
                                isSelectBomb = true;
                        }));

                        //等待號碼按下去 接續下一個
                        yield return new WaitWhile(() =>
                        {
                                bool a = true;
                                return !(isSelectBomb == a);
                        });

                        AudioManager.instance.Close_BGM_Sound();
                        StopCoroutine(waitselect_ie);
                        GameObjectUtil.SetGobjActive(mFreeGame_Reciprocal_Obj, false);

                        string triggername = "Bomb_In_" + mNowFreeGameBombSelect;
                        mSceneControl.SetTrigger(triggername);

                        AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 13, 0.8f);
                        yield return new WaitForSeconds(0.2f);
                        AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 14, 0.8f);

                        //蓋門
                        yield return new WaitForSeconds(0.75f);
                        AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 12, 0.8f);
                        // Completing any running tween on the scene transform first keeps shakes
                        // from stacking.
                        mSceneControl.transform.DOKill(true);
                        mSceneControl.transform.DOShakePosition(0.7f, 30, 20, 40);

                        yield return new WaitForSeconds(0.75f);
                        //設定倍率
                        SetBombResult(mNowFreeGameBombSelect, bomblist[mNowFreeGameStage],
                                mNowFreeGameStage == 0 ? true : false);

                        yield return new WaitForSeconds(1);
                        // Shows the running total of spins won so far. Example: for the list [2,
                        // 4, 1, 0], stages 0, 1 and 2 show 2, 6 and 7.
                        if (bomblist[mNowFreeGameStage] != 0)
                        {
                                int totalspincount = 0;
                                for (int i = 0; i <= mNowFreeGameStage; i++)
                                {
                                        totalspincount += bomblist[i];
                                }

                                mFreeGame_FreeSpinCount.text = totalspincount.ToString();
                                GameObjectUtil.SetGobjActive(mFreeGame_FreeSpinCount_effect, false);
                                GameObjectUtil.SetGobjActive(mFreeGame_FreeSpinCount_effect, true);
                                mFreeGame_FackZero.text = "X";
                                AudioManager.instance.EffectSound_Play(AudioManager.SeatBsaseId + 15, 0.8f);
                                yield return new WaitForSeconds(2);
                        }
                        //倍率0且打開額外大運
			     if (bomblist[mNowFreeGameStage] == 0)
                        {
                                yield return new WaitForSeconds(1);
                                // The extra bonus popup appears only on the zero stage and only
                                // when this spin's briratra reported a bingo. The loop waits until
                                // the popup's callback reports that it has finished.
                                if (isExtraBonus)
                                {
                                        bool isExtraBonusPopupFinish = false;
                                        ExtraBonusPopup.Show((int) mExtraBonusScore, transform, 3f,
                                                () => isExtraBonusPopupFinish = true, true);


                                        yield return new WaitWhile(() =>
                                        {
                                                bool a = true;
                                                return !(isExtraBonusPopupFinish == a);
                                        });

                                        yield return new WaitForSeconds(0.5f);
                                }
                        }
                        
                        //退場等待
                        mSceneControl.SetTrigger("Bomb_Out");
                        if (bomblist[mNowFreeGameStage] == 0)
                        {
                                AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 5);
                        }

                        yield return new WaitForSeconds(1);
                        // Only non-zero stages reset the doors and clear isSelectBomb for the next
                        // pick. The zero stage is the last entry, so the loop ends after it.
                        if (bomblist[mNowFreeGameStage] != 0)
                        {
                                mSceneControl.SetTrigger("Bomb_Re");
                                foreach (var a in mBombFinishData)
                                {
                                        GameObjectUtil.SetGobjActive(a, false);
                                }

                                yield return new WaitForSeconds(1.25f);
                                isSelectBomb = false;
                        }
                        //不能先++ 會導致idx不同
                        mNowFreeGameStage++;
                }
        }

        /// <summary>
        /// Ignores the call and logs an error while a round is already playing; otherwise it starts
        /// Play. The menu argument is not used.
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

        /// <summary>
        /// Draws a saved screen onto the reels. At most 25 symbol ids are used, with index i going
        /// to row i / 5 and column i % 5 + 1.
        /// </summary>
        public void SetSeatData(int machineNum, int unbonusCount, List<int> screen)
        {
                slotMenu.SetMachineNum(machineNum);
                mUnBonusCountLab.text = unbonusCount.ToString();
                for (int i = 0; i < (screen.Count > 25 ? 25 : screen.Count); i++)
                {
                        slotMachine.Symbols[i / 5][(i % 5) + 1].SetSprite(slotMachine.symbols[screen[i]]);
                }
        }

        /// <summary>
        /// Plays symbolID at thisObj's position using the first idle pooled symbol. When all are
        /// busy, it instantiates one under the pool object, adds it, and calls itself again to
        /// search the enlarged pool.
        /// </summary>
        public void SetAniSymbol(int symbolID, GameObject thisObj)
        {
                for (int i = 0; i < mAniSymbolPool.Count; i++)
                {
                        if (mAniSymbolPool[i].isPlay == false)
                        {
                                mAniSymbolPool[i].SetSymbolPlay(symbolID, thisObj, 1.1f);
                                mAniSymbolPool[i].gameObject.transform.position = thisObj.transform.position;
                                return;
                        }
                }

                var newSymbol = Instantiate(mAniSymbolPrefab);
                newSymbol.transform.SetParent(mAniSymbolPoolObj.transform);
                newSymbol.transform.localScale = Vector3.one;
                mAniSymbolPool.Add(newSymbol);
                SetAniSymbol(symbolID, thisObj);
        }

        /// <summary>
        /// Turning the score label off and on again makes components that react to being enabled
        /// start over each time a score is shown.
        /// </summary>
        public void ShowResult(int ways, int score)
        {
                mShowResultLab.text = string.Format("Paid On {0} Ways Won {1}!", ways, score);
                mShowResultGameobject.SetActive(true);
                mWinScore.text = score.ToString();
                mWinScore.gameObject.SetActive(false);
                mWinScore.gameObject.SetActive(true);
        }

        public void HideResult()
        {
                mWinScore.gameObject.SetActive(false);
                mShowResultGameobject.SetActive(false);
        }

        private void ExtraBonus()
        {

        }

        /// <summary>
        /// Places the three objects at x = -240, 0 and 240, shows only the picked one (selectValue
        /// 1 to 3), and shows all three after 0.5 s. It expects at least three objects.
        /// </summary>
        private IEnumerator FreeGameSetHallAnswer(int selectValue, params GameObject[] no1Obj)
        {
                no1Obj[0].transform.SetLocalPositionX(-240);
                no1Obj[1].transform.SetLocalPositionX(0);
                no1Obj[2].transform.SetLocalPositionX(240);

                no1Obj[0].transform.SetLocalPositionY(0);
                no1Obj[1].transform.SetLocalPositionY(0);
                no1Obj[2].transform.SetLocalPositionY(0);

                foreach (var obj in no1Obj)
                {
                        GameObjectUtil.SetGobjActive(obj, false);
                }

                GameObjectUtil.SetGobjActive(no1Obj[selectValue - 1], true);

                yield return new WaitForSeconds(0.5f);

                foreach (var obj in no1Obj)
                {
                        GameObjectUtil.SetGobjActive(obj, true);
                }
        }

        /// <summary>
        /// Hides every money hall, then shows the one for door 1, 2 or 3. Any other value, such as
        /// 0 from FreeGameResetAll, leaves all of them hidden.
        /// </summary>
        public void FreeGameSetHallView(int openNum)
        {
                foreach (var obj in mBombMoneyHall)
                {
                        GameObjectUtil.SetGobjActive(obj, false);
                }

                switch (openNum)
                {
                        case 1:
                                GameObjectUtil.SetGobjActive(mBombMoneyHall[0], true);
                                break;
                        case 2:
                                GameObjectUtil.SetGobjActive(mBombMoneyHall[1], true);
                                break;
                        case 3:
                                GameObjectUtil.SetGobjActive(mBombMoneyHall[2], true);
                                break;
                        default:
                                break;
                }
        }

        /// <summary>
        /// Splits bombCount spins into random stage values of 1 to 5 that add up to exactly
        /// bombCount, with the stage count kept inside the table's min/max. A trailing 0 is
        /// appended as the end marker. Counts missing from the table return null.
        /// </summary>
        public List<int> FreeGameGetBombListData(int bombCount)
        {
                List<int> tempResultList = new List<int>();
                mFreeGameData = new List<int>();
                int maxStage = 0;
                int minStage = 0;
                if (mFreeGameBombCountData.ContainsKey(bombCount))
                {
                        maxStage = mFreeGameBombCountData[bombCount].MaxCount;
                        minStage = mFreeGameBombCountData[bombCount].MinCount;
                }
                else
                {
                        Debug.LogError("免費次數不在表內 : " + bombCount);
                        return null;
                }

                int tryCount = 0;
                for (; tryCount < 500; tryCount++)
                {
                        tempResultList = new List<int>();
                        int useSpinTime = 0;

                        // At most maxStage - 1 non-zero values are drawn, so with the trailing 0
                        // the list never has more than maxStage entries.
                        for (int i = 0; i < maxStage - 1; i++)
                        {
                                int nowBombValue = UnityEngine.Random.Range(1, 6);

                                // A roll that would reach or pass the target is cut down to the
                                // remaining amount. Example: bombCount 7, rolls 2 and 4 give a sum
                                // of 6, so a roll of 3 becomes 1 and the list is [2, 4, 1].
                                if (nowBombValue + useSpinTime >= bombCount && bombCount - useSpinTime > 0)
                                {
                                        int thisValue = bombCount - useSpinTime;
                                        useSpinTime += thisValue;
                                        tempResultList.Add(thisValue);
                                }
                                else
                                {
                                        useSpinTime += nowBombValue;
                                        tempResultList.Add(nowBombValue);
                                }

                                // Only the +100 below can push the sum past bombCount, because
                                // rolls are capped at the remainder. Going past the target ends
                                // the attempt as a failure.
                                if (useSpinTime > bombCount)
                                {
                                        break;
                                }

                                if (useSpinTime == bombCount)
                                {
                                        // Stops when the target is reached after at least minStage
                                        // - 1 values. Reaching it sooner adds 100 so the attempt
                                        // is rejected and a new one is drawn.
                                        if (i + 1 >= minStage - 1)
                                        {
                                                break;
                                        }
                                        else
                                        {
                                                //強制走完剩餘炸彈
                                                useSpinTime += 100;
                                                continue;
                                        }
                                }
                        }

                        if (useSpinTime == bombCount)
                        {
                                break;
                        }
                }

                // After 500 failed attempts the last attempt is returned as it is, with the 0
                // still appended.
                if (tryCount < 500)
                {
                        Debug.LogError("try count USE : " + tryCount + " times");
                }
                else
                {
                        Debug.LogError("try count USE : " + tryCount + " times!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }

                string tempResultStr = bombCount + " data list = ";
                for (int j = 0; j < tempResultList.Count; j++)
                {
                        tempResultStr = tempResultStr + " " + tempResultList[j] + " +";
                }

                tempResultList.Add(0);
                Debug.LogError(tempResultStr);
                return tempResultList;
        }

        /// <summary>
        /// Records the tapped door and marks the pick as made. Taps are ignored until FreeGameMain
        /// or FreeGameResetAll clears isSelectBomb.
        /// </summary>
        public void TouchBombBtn(int touchNum)
        {
                if (isSelectBomb == true)
                        return;

                mNowFreeGameBombSelect = touchNum;
                isSelectBomb = true;
        }

        /// <summary>
        /// Hides every result object, then fills three doors. Index 3 shows "+bombValue", and index
        /// 4 is used when the value is 0, in which case the money hall for bombNum is shown. The
        /// real result is moved into the picked door's slot.
        /// </summary>
        public void SetBombResult(int bombNum, int bombValue, bool ifFirst = false)
        {
                List<GameObject> tempGobjList = new List<GameObject>();
                foreach (var a in mBombFinishData)
                {
                        GameObjectUtil.SetGobjActive(a, false);
                }

                if (bombValue == 0)
                {
                        FreeGameSetHallView(bombNum);
                }
                else
                {
                        GameObjectUtil.FindChildGameObjectByName(mBombFinishData[3], "Text").GetComponent<Text>().text =
                                "+" + bombValue;
                }

                //第一次需要特別處理 傳0的情況
                if (ifFirst)
                {
                        // On the first stage, objects 0 and 1 get random numbers. Object 1 is
                        // given the max value returned by object 0's setup.
                        tempGobjList.Add(bombValue == 0 ? mBombFinishData[4] : mBombFinishData[3]);
                        int maxValue = 0;
                        maxValue = mBombFinishData[0].GetComponent<MinerDoorNumRandom>().setRandTextCount(bombValue);
                        tempGobjList.Add(mBombFinishData[0]);
                        mBombFinishData[1].GetComponent<MinerDoorNumRandom>().setRandTextCount(bombValue, maxValue);
                        tempGobjList.Add(mBombFinishData[1]);
                }
                else
                {
                        //設定 正常排列數字
                        int so = UnityEngine.Random.Range(1, 3) % 2;
                        tempGobjList.Add(bombValue == 0 ? mBombFinishData[4] : mBombFinishData[3]);
                        mBombFinishData[0].GetComponent<MinerDoorNumRandom>().setRandTextCount(bombValue);
                        tempGobjList.Add(so == 0 ? mBombFinishData[0] : mBombFinishData[2]);
                        tempGobjList.Add(so == 1 ? mBombFinishData[0] : mBombFinishData[2]);
                }

                // Swaps the real result (entry 0) into slot bombNum - 1. Example: for bombNum 3,
                // the list [R, A, B] becomes [B, A, R], so R is placed at x = 240 and revealed
                // first.
                if (bombNum != 0)
                {
                        GameObject tempOBJ = tempGobjList[bombNum - 1];
                        tempGobjList[bombNum - 1] = tempGobjList[0];
                        tempGobjList[0] = tempOBJ;
                }

                StartCoroutine(FreeGameSetHallAnswer(bombNum, tempGobjList.ToArray()));
        }

        /// <summary>
        /// Clears the pick flag, stage and selected door, hides the result objects and money halls,
        /// and resets both counter labels. Run before the free stages replay.
        /// </summary>
        public void FreeGameResetAll()
        {
                isSelectBomb = false;
                foreach (var a in mBombFinishData)
                {
                        GameObjectUtil.SetGobjActive(a, false);
                }

                mNowFreeGameStage = 0;
                mNowFreeGameBombSelect = 0;

                FreeGameSetHallView(0);
                mFreeGame_FreeSpinCount.text = "X0";
                GameObjectUtil.SetGobjActive(mFreeGame_FreeSpinCount_effect, false);
                mFreeGame_FackZero.text = "X0";
        }

        /// <summary>
        /// Counts down from 5 to 1, one second per step, then hides the countdown and calls
        /// endCallBack. A null callback would throw here.
        /// </summary>
        private IEnumerator WaitSelectExplosive(Action endCallBack = null)
        {
                GameObjectUtil.SetGobjActive(mFreeGame_Reciprocal_Obj, true);
                for (int i = 0; i < 5; i++)
                {
                        mFreeGame_ReciprocalLab.text = (5 - i).ToString();
                        AudioManager.instance.EffectSound_Play(20029, 0.8f);
                        yield return new WaitForSeconds(1);
                }

                GameObjectUtil.SetGobjActive(mFreeGame_Reciprocal_Obj, false);

                endCallBack();
        }

        /// <summary>
        /// Switches the BGM to the base track each time this component is enabled.
        /// </summary>
        private void OnEnable()
        {
                AudioManager.instance.BGM_Change(AudioManager.SeatBsaseId + 1);
        }
}
