/*
 * Shared base for the LNSN slot-machine states. It is a plain class that drives reels, dragons and
 * result playback through the LNSNSlotMachine controller, which also runs its coroutines. A spin
 * begins with StartSpin, which clears wilds and spins every reel. AfterStartSpin waits for
 * spinResponse and raises isStopSpin, while DelayStopAllSpin splits the response into five-symbol
 * columns and stops the reels one at a time. Each reel reports back through OnStopSpinFinished,
 * which counts stops and, after the last reel, switches the UI and starts the drama sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary> LNSN狀態 </summary>
public abstract class LNSNStateBase
{
    /// <summary>
    /// One flag per dragon entry, filled by PlaySwimDragonAnimation; it holds up to five entries.
    /// </summary>
    protected bool[] showWildAry = new bool[5];

    protected LnsnUI lnsnUI = null;                                     //ui物件
    protected LNSNSlotMachine _controller = null;                       //控制中心物件
    protected LNSNGameData m_gameData = null;                   // 遊戲資料
    protected LNSNAutoPlayData autoPlayData = new LNSNAutoPlayData();         // 自動遊玩資料
    protected bool isStartSpin = false;                                 //是否開始轉動
    protected bool isStopSpin = false;                                  //是否停止轉動
    protected int stopCount = 0;                                        //停止次數
    public bool isDragon = false;                                      //是否有飛龍
    protected SLNSNSpinResponse spinResponse = null;                          //玩家spin回應        
    public bool isNeedTestResult = true;                            //是否需要測試答案
    /// <summary>
    /// Set only by the SlotList setter; every reel loop and CheckSlotList read this count rather
    /// than slotList.Length.
    /// </summary>
    protected int slotLen = 0;                                          //輪軸長度
    [SerializeField]
    protected LNSNSlot[] slotList = null;                       // 輪軸  
    protected RectTransform[] slotAryBG_RectTransform = null;           //輪軸背景框
    protected Image[] slotAryBG_Image = null;                           //輪軸背景圖
    protected Sprite[] slotAryBG_Sprite = null;                         //輪軸背景圖
    [SerializeField]
    protected LNSNSprite[] dragonSpriteAry = null;                             //Dragon 物件
    protected List<RectTransform> jasperBreakSymbol_RectTransformAry = null;                  //JasperBreak 物件
    protected List<RectTransform> wildBreakSymbol_RectTransformAry = null;                    //WildBreak 物件
    protected List<RectTransform> dragonBreakSymbol_RectTransformAry = null;                  //DragonBreak 物件
    public LNSNSprite extraSprite = null;                                 //飛龍後蓋上去的圖動畫

    /// <summary>
    /// Indexed by reel. A true entry gives that reel a one-second wait before it stops. It must
    /// hold at least slotLen entries when DelayStopAllSpin runs.
    /// </summary>
    protected List<bool> listenList = new List<bool>();                 //需要滾久一點的軸的清單
    /// <summary>
    /// Indexed by stopCount in OnStopSpinFinished. Zero selects the plain stop sound; a nonzero
    /// value is added to 70001 to pick the effect id.
    /// </summary>
    protected List<int> expectSoundList = new List<int>();              //快開的聲音ID
    protected DramaController dramaController = null;                     //戲劇控制

    private RectTransform wayScore_RectTransform = null;                //殘影分數背景       
    private Text wayScoreText = null;                                   //殘影分數文字                   


    #region 特別的獎勵
    protected int _betCount;                                          //現在押注歸零得來的數字  

    protected RectTransform slotMachineGroup = null;                    //輪軸群組

    protected Animator bonusGameStart = null;                           //bonus開始動畫
    protected Animator bonusGameStart_Word = null;                           //boss開始文字動畫

    protected RectTransform bonusComboGroup = null;                     //bonus連擊群組
    protected RectTransform bonusComboImage = null;                     //bonus連擊圖
    protected Text bonusComboIndexText = null;                          //bonus連擊次數
    protected Text bonusComboScoreText = null;                          //bonus連擊分數

    public GameObject waitingBonusObj;                       //等待bonus物件
    public Image waitingImage;                          //等待bonus圖
    public Sprite[] waitingSprite;                      //等待bonus表情圖

    protected RectTransform bonusGameEnd_Transparent = null;            //bonusEnd背景       
    protected RectTransform bonusGameEnd_Word = null;                   //bonusEnd文字           
    protected Text bonusGameEnd_Text = null;                            //bonusEnd分數文字

    public Animator dragonGod = null;                                        //龍神出現

    #endregion
    #region 固定基礎屬性
    /// <summary> LNSN遊戲資料設定/取得 </summary>
    public LNSNGameData GameData { get { return m_gameData; } set { m_gameData = value; } }
    /// <summary> Spin回應 </summary>
    public SLNSNSpinResponse SpinResponse { get { return spinResponse; } set { spinResponse = value; } }
    /// <summary> 輪軸陣列 </summary>
    public LNSNSlot[] SlotList { get { return slotList; } set { slotList = value; slotLen = slotList.Length; } }
    /// <summary> 每個輪軸的背景框 </summary>
    public RectTransform[] SlotAryBG_RectTransform { get { return slotAryBG_RectTransform; } set { slotAryBG_RectTransform = value; } }
    /// <summary> 每個輪軸的背景圖片 </summary>
    public Image[] SlotAryBG_Image { get { return slotAryBG_Image; } set { slotAryBG_Image = value; } }
    /// <summary> 每個輪軸的背景圖片 </summary>
    public Sprite[] SlotAryBG_Sprite { get { return slotAryBG_Sprite; } set { slotAryBG_Sprite = value; } }
    /// <summary> 飛龍陣列 </summary>
    public LNSNSprite[] DragonSpriteAry { get { return dragonSpriteAry; } set { dragonSpriteAry = value; } }
    /// <summary> 顯示wild陣列 </summary>
    public bool[] ShowWildAry { get { return showWildAry; } set { showWildAry = value; } }
    /// <summary>被打破的JasperBreak Symbol</summary>
    public List<RectTransform> JasperBreakSymbol_RectTransformAry { get { return jasperBreakSymbol_RectTransformAry; } set { jasperBreakSymbol_RectTransformAry = value; } }
    /// <summary>被打破的WildBreakSymbol</summary>
    public List<RectTransform> WildBreakSymbol_RectTransformAry { get { return wildBreakSymbol_RectTransformAry; } set { wildBreakSymbol_RectTransformAry = value; } }
    /// <summary>被打破的DragonBreakSymbol</summary>
    public List<RectTransform> DragonBreakSymbol_RectTransformAry { get { return dragonBreakSymbol_RectTransformAry; } set { dragonBreakSymbol_RectTransformAry = value; } }
    /// <summary> 戲劇控制 </summary>
    public DramaController DramaController { get { return dramaController; } set { dramaController = value; } }
    /// <summary> 殘影分數背景 </summary>
    public RectTransform WayScore_RectTransform { get { return wayScore_RectTransform; } set { wayScore_RectTransform = value; } }
    /// <summary> 殘影分數文字 </summary>
    public Text WayScoreText { get { return wayScoreText; } set { wayScoreText = value; } }
    /// <summary> 自動遊玩資料 </summary>
    public LNSNAutoPlayData AutoPlayData { get { return autoPlayData; } set { autoPlayData = value; } }

    /// <summary> 押注次數 </summary>
    public int BetCount { get { return _betCount; } set { _betCount = value; } }
    /// <summary> 輪軸群組 </summary>
    public RectTransform SlotMachineGroup { get { return slotMachineGroup; } set { slotMachineGroup = value; } }

    /// <summary> bonus動畫 </summary>
    public Animator BonusGameStart { get { return bonusGameStart; } set { bonusGameStart = value; } }
    /// <summary> boss開始文字 </summary>
    public Animator BonusGameStart_Word { get { return bonusGameStart_Word; } set { bonusGameStart_Word = value; } }
    /// <summary> bonus連擊群組 </summary>
    public RectTransform BonusComboGroup { get { return bonusComboGroup; } set { bonusComboGroup = value; } }
    /// <summary> bonus連擊底圖 </summary>
    public RectTransform BonusComboImage { get { return bonusComboImage; } set { bonusComboImage = value; } }
    /// <summary> bonus連擊次數 </summary>
    public Text BonusComboIndexText { get { return bonusComboIndexText; } set { bonusComboIndexText = value; } }
    /// <summary> bonus連擊分數 </summary>
    public Text BonusComboScoreText { get { return bonusComboScoreText; } set { bonusComboScoreText = value; } }
    /// <summary> bonus連擊結束透明底圖 </summary>
    public RectTransform BonusGameEnd_Transparent { get { return bonusGameEnd_Transparent; } set { bonusGameEnd_Transparent = value; } }
    /// <summary>  會動的文字</summary>
    public RectTransform BonusGameEnd_Word { get { return bonusGameEnd_Word; } set { bonusGameEnd_Word = value; } }
    /// <summary> 分數文字 </summary>
    public Text BonusGameEnd_Text { get { return bonusGameEnd_Text; } set { bonusGameEnd_Text = value; } }
    #endregion

    /// <summary> 建構 </summary>
    public LNSNStateBase( LNSNSlotMachine controller, LnsnUI ui )
    {
        _controller = controller;
         lnsnUI = ui;
    }

    #region 解析Server回應
    /// <summary> 解析起始盤面的牌面 </summary>
    public virtual void Begin( int[] answer, List<LNSNDragonInfo> dragonList )
    {
        // A null answer leaves every reel unchanged.
        if (answer == null)
        {
            return;
        }

        var ansList = new List<List<int>>();
        for (int i = 0; i < slotLen; i++)
        {
            ansList.Add(new List<int>());
        }

        for (int i = 0; i < answer.Length; i++)
        {
            // Answers are laid out five cells per reel; for example, i = 12 maps to reel 2, cell
            // 2.
            int widx = i / 5;   //輪軸index
            int sidx = i % 5;   //格子index

            // Only reel 2 is checked. When dragon entry 2 shows a wild, symbol id 11 is written
            // back as 8 in the caller's own array. A non-null dragonList needs at least three
            // entries.
            if (widx == 2 && dragonList != null)
            {
                if (dragonList[widx].showild)
                {
                    if (answer[i] == 11)
                    {
                        answer[i] = 8;
                    }
                }              
            }
            // This is the same element as answer[i], read after any rewrite above.
            ansList[widx].Add(answer[widx * 5 + sidx]);
        }

        for (int i = 0; i < slotLen; i++)
        {
            slotList[i].SetSymbolListSprite(ansList[i].ToArray());
        }

        // Reel 2 is the only reel whose wild effect is set here.
        if (dragonList != null && dragonList[2].showild)
        {
            slotList[2].SetWildEffect(true);
        }
        else
        {
            slotList[2].SetWildEffect(false);
        }
    }
    #endregion

    /// <summary> 開始轉 </summary>
    public virtual void StartSpin( int betCount )
    {
        // Repeated calls are ignored until DelayStopAllSpin clears isStartSpin after every reel
        // has been told to stop.
        if (isStartSpin)
        {
            return;
        }

        _betCount = betCount;
        isStartSpin = true;
        isDragon = false;
        // Wilds from the previous spin are turned off before the reels start, and isDragon is
        // reset so stop timing begins without a dragon.
        CloseAllSlotWild();
        SpinAllSlot();
    }

    /// <summary> 關閉所有輪軸的wild效果 </summary>
    private void CloseAllSlotWild()
    {
        for (int i = 0; i < slotLen; i++)
        {
            // The state is not a MonoBehaviour, so its coroutines must be started on the
            // controller.
            _controller.StartCoroutine(slotList[i].PlayWildEffect(false));
        }
    }

    /// <summary>
    /// Also fails when slotList was assigned without going through SlotList, because slotLen then
    /// stays 0.
    /// </summary>
    protected bool CheckSlotList()
    {
        if (slotList == null || slotLen == 0)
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

        for (int w = 0; w < slotLen; w++)
        {
            // Each reel is told whether the bonus game is active.
            slotList[w].StartSpin(m_gameData.IsBonus);
        }
    }

    protected virtual IEnumerator PlaySwimDragonAnimation(List<LNSNDragonInfo> infoList, Action callback)
    {
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < infoList.Count; i++)
        {
            // Entry i describes one dragon. A growing dragon adds its addsize to GridSizeAry[i]
            // and to the reel named by wheelidx, while a wild dragon only marks that reel as wild.
            showWildAry[i] = infoList[i].showild;
            if (!infoList[i].showild)
            {
                m_gameData.GridSizeAry[i] += infoList[i].addsize;
                slotList[infoList[i].wheelidx].AddGridSize(true, infoList[i].addsize);
            }
            else
            {
                slotList[infoList[i].wheelidx].IsWild = true;
            }
        }

        var isNeedPalySound = false;
        //每招龍
        for (int j = 0; j < infoList.Count; j++)
        {
            // Dragons with no growth and no wild stay hidden. Every other dragon plays and
            // receives the same callback, so the callback can run once per dragon shown, since
            // each non-looping sprite reports its own finish.
            if (infoList[j].addsize == 0 && !infoList[j].showild)
            {
                continue;
            }
            dragonSpriteAry[j].PlaySpriteAnimation();
            dragonSpriteAry[j].OnAnimationFinished = callback;
            isNeedPalySound = true;
        }
        // The appear sound plays once, however many dragons are shown.
        if (isNeedPalySound)
        {
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Appear);
        }

        // After 0.4 seconds, every reel applies its pending extension or wild.
        yield return new WaitForSeconds(0.4f);
        TriggerSlotExtendOrWild();
    }

    protected virtual void TriggerSlotExtendOrWild()
    {
        for (int i = 0; i < slotLen; i++)
        {
            SlotList[i].StartExtendOrWild();
        }
    }

    protected virtual IEnumerator AfterStartSpin()
    {
        // Polls every 0.1 seconds until a response arrives, then waits half a second before
        // requesting the stop.
        while (spinResponse == null)
        {
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.5f);
        StopAllSpin();
    }

    /// <summary> 所有輪軸停止 </summary>
    public virtual void StopAllSpin()
    {
        // Only raises the flag. DelayStopAllSpin reads it to cut its waits, and OnStopSpinFinished
        // reads it to play a single stop sound at the end.
        if (isStartSpin && !isStopSpin)
        {
            isStopSpin = true;
        }
    }

    /// <summary> 將所有賠率線集成一條 </summary>
    protected LNSNBingoWay CombineAllWayToOne(List<LNSNBingoWay> bingoWayList)
    {
        // 獲取出來的賠率線數量
        int bingWayCount = bingoWayList.Count;
        // 複製一份出來排序
        List<LNSNBingoWay> tempBingoWayCopy = new List<LNSNBingoWay>(bingoWayList);
        // 按 symbol id 排序
        tempBingoWayCopy = tempBingoWayCopy.OrderBy(x => x.symbolid).ToList();
        // 宣告賠率線陣列
        LNSNBingoWay tempBingoWay = new LNSNBingoWay();
        // 宣告數值線上索引陣列
        tempBingoWay.screenidx = new List<int>();
        // 把賠率線的數值都相加
        for (int i = 0; i < bingWayCount; i++)
        {
            // Every way's cells are concatenated and their scores summed. For example, cells [3,8]
            // scoring 10 and [8,12] scoring 5 become [3,8,12] scoring 15 after the pass below. The
            // result keeps default symbolid and bingoKey.
            tempBingoWay.screenidx.AddRange(bingoWayList[i].screenidx);
            tempBingoWay.score += bingoWayList[i].score;
        }

        for (int i = 0; i < tempBingoWay.screenidx.Count; i++)
        {
            // Scans backward so RemoveAt does not shift indices still to be compared; the first
            // occurrence of each cell is kept.
            for (int j = tempBingoWay.screenidx.Count - 1; j > i; j--)
            {
                if (tempBingoWay.screenidx[i] == tempBingoWay.screenidx[j])
                {
                    tempBingoWay.screenidx.RemoveAt(j);
                }
            }
        }

        tempBingoWay.screenidx.Sort();
        return tempBingoWay;
    }

    /// <summary> 檢查賠率線 並合併相同的線 </summary>
    protected List<LNSNBingoWay> CheckAndCombineSameWay(List<LNSNBingoWay> bingoWayList)
    {
        // 獲取出來的賠率線數量
        int bingWayCount = bingoWayList.Count;

        // --------------------------------------------------------------------------

        // 複製一份出來排序
        List<LNSNBingoWay> tempBingoWayCopy = new List<LNSNBingoWay>(bingoWayList);
        // 按 symbol id 排序
        tempBingoWayCopy = tempBingoWayCopy.OrderBy(x => x.symbolid).ToList();

        // --------------------------------------------------------------------------

        // 宣告賠率線陣列
        var tempBingoWayList = new List<LNSNBingoWay>();

        // 重疊次數
        int overlapCount = 0;

        // 統計重疊次數並合併相同賠率線
        for (int i = 0; i < bingWayCount; i += overlapCount)
        {
            // 設重疊次數 = 1
            overlapCount = 1;

            // 新增 LNSNBingoWay 物件
            tempBingoWayList.Add(new LNSNBingoWay());

            // 初始化 symbolid、bingoKey、screenidx、score
            tempBingoWayList[tempBingoWayList.Count - 1].symbolid = tempBingoWayCopy[i].symbolid;
            // Each group takes its symbolid, bingoKey, cell list and starting score from its first
            // way in sorted order.
            tempBingoWayList[tempBingoWayList.Count - 1].bingoKey = tempBingoWayCopy[i].bingoKey;
            tempBingoWayList[tempBingoWayList.Count - 1].screenidx = tempBingoWayCopy[i].screenidx;
            tempBingoWayList[tempBingoWayList.Count - 1].score = tempBingoWayCopy[i].score;

            // 一一比對是否為相同賠率線
            for (int j = i + 1; j < bingWayCount; j++)
            {
                // The copy is sorted by symbolid, so equal ids are adjacent and the first
                // different id ends the group. The outer index then jumps by the group size; for
                // example, ids [3,3,5] give a pair at i = 0 and a single at i = 2.
                if (tempBingoWayCopy[i].symbolid == tempBingoWayCopy[j].symbolid)
                {
                    // 累加重疊次數
                    overlapCount++;

                    // 把上線格子陣列的值依序放到一個 LNSNBingo 物件裡面
                    tempBingoWayList[tempBingoWayList.Count - 1].screenidx.AddRange(tempBingoWayCopy[j].screenidx);

                    // 把每條賠率線的倍率相加
                    tempBingoWayList[tempBingoWayList.Count - 1].score += tempBingoWayCopy[j].score;
                }
                else
                {
                    break;
                }
            }

            // Deduplicates and sorts the cells of every group built so far. Because it runs after
            // each group, earlier groups are processed again.
            for (int k = 0; k < tempBingoWayList.Count; k++)
            {
                // screenidx 去除重複的 key
                for (int n = 0; n < tempBingoWayList[k].screenidx.Count; n++)
                {
                    for (int j = tempBingoWayList[k].screenidx.Count - 1; j > n; j--)
                    {
                        if (tempBingoWayList[k].screenidx[n] == tempBingoWayList[k].screenidx[j])
                        {
                            tempBingoWayList[k].screenidx.RemoveAt(j);
                        }
                    }
                }

                tempBingoWayList[k].screenidx.Sort();

            }
        }

        // Groups are ordered by their smallest cell, so every group must hold at least one cell.
        // An empty input returns an empty list.
        tempBingoWayList = tempBingoWayList.OrderBy(x => x.screenidx[0]).ToList();

        return tempBingoWayList;
    }

    /// <summary> 每輪輪軸依序停止 </summary>
    protected virtual IEnumerator DelayStopAllSpin()
    {
        if (!CheckSlotList())
        {
            yield break;
        }

        var answerAry = new List<List<int>>();
        var screenSymbolCount = spinResponse.getScreensymbol().Count;
        var _screenSymbol = spinResponse.getScreensymbol().ToArray();

        for (int i = 0; i < screenSymbolCount; i++)
        {
            // Every fifth symbol opens a new reel list, so symbol 7 goes to reel 1, cell 2.
            int j = i / 5;
            if (i % 5 == 0)
            {
                answerAry.Add(new List<int>());
            }
            answerAry[j].Add(_screenSymbol[i]);
        }

        float intervalTime = 0f;
       
        // For auto play with all-stop and no dragon, waits about 0.4 seconds, counted down by
        // frame time, then stops every reel in the same frame.
        if (m_gameData.AutoPlayData.IsAutoPlay && m_gameData.AutoPlayData.isAutoAllStop && !isDragon)
        {
            intervalTime = 0.4f;
            while (intervalTime > 0)
            {
                intervalTime -= Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            for (int i = 0; i < slotLen; i++)
            {
                var ans = answerAry[i].ToArray();
                slotList[i].StopSpin(i, ans, OnStopSpinFinished);
            }           
        }
        else
        {
            for (int i = 0; i < slotLen; i++)
            {
                var ans = answerAry[i].ToArray();
                // The wait is 1 second for a reel in listenList, 0.5 seconds for the first reel
                // and 0.1 seconds otherwise.
                intervalTime = listenList[i] ? 1f : i == 0 ? 0.5f : 0.1f;
                // Reel i waits until stopCount reaches i, that is, until the previous reel has
                // reported through OnStopSpinFinished. A stop request, or all-stop without a
                // dragon, skips the wait.
                while (i != stopCount)
                {
                    if (isStopSpin || (m_gameData.AutoPlayData.isAutoAllStop && !isDragon))
                    {
                        break;
                    }
                    yield return new WaitForEndOfFrame();
                }

                if (!isStopSpin)
                {
       
                    if (!m_gameData.AutoPlayData.isAutoAllStop || isDragon)
                    {
                        // The one-second interval identifies a listen reel, so the expect sound
                        // plays only for those reels during a normal stop. This comparison must
                        // change along with the interval values above.
                        if (intervalTime == 1)
                        {
                            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Expect);
                        }
                    }                 
                }

                // The same stop conditions as the wait above cut the countdown short.
                while (intervalTime > 0)
                {
                    if (isStopSpin || (m_gameData.AutoPlayData.isAutoAllStop && !isDragon))
                    {
                        break;
                    }

                    intervalTime -= Time.deltaTime;
                    yield return new WaitForEndOfFrame();

                }

                slotList[i].StopSpin(i, ans, OnStopSpinFinished);
            }
        }
       


        // Cleared once every reel has been told to stop, not when the reels finish, so StartSpin
        // accepts a new spin from this point.
        isStartSpin = false;
    }

    /// <summary>
    /// 每輪輪軸轉動結束
    /// </summary>
    protected virtual void OnStopSpinFinished()
    {

        // Per-reel stop sounds play only during a normal stop. A stop request or auto all-stop
        // plays one stop sound after the last reel instead.
        if (!isStopSpin && !m_gameData.AutoPlayData.isAutoAllStop)
        {
            if (expectSoundList[stopCount] != 0)
            {
                AudioManager.instance.EffectSound_Play((EffectSound)(70001 + expectSoundList[stopCount]));
            }
            else
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Stop);
            }   
        }
        // Incrementing releases DelayStopAllSpin's wait on the next reel.
        stopCount++;
        if (stopCount == slotLen)
        {
            if (isStopSpin || m_gameData.AutoPlayData.isAutoAllStop)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Stop);
            }
    
            // Reset before the result is shown, so the next spin counts from zero.
            stopCount = 0;
            lnsnUI.ChangeUIState(LNSN_Game_State.STOP_ALL_SLOT);
            _controller.StartCoroutine(ShowResult());
        }
    }

    protected virtual IEnumerator ShowResult()
    {
        // Waits for the end of the frame before handing control to the drama controller.
        yield return new WaitForEndOfFrame();

        // 戲劇控制-開始
        dramaController.OnDramaStart();
    }

    /// <summary> 戲劇結束呼叫 </summary>
    public abstract void AllDramaExecuteFinished();

    #region 自動領取
    /// <summary>
    /// Collects a positive score by starting the UI score animation, polling each frame until
    /// IsScoreUpdate, then zeroing Score and TempScore. After the optional delay, outside auto play
    /// the UI returns to NOT_STARTED and the callback is skipped. In auto play, the callback runs
    /// if one is given.
    /// </summary>
    public IEnumerator AutoGetScore(float delayTime, Action p_callback)
    {
        if (m_gameData.Score > 0)
        {
            lnsnUI.Score();
            // 等分數動畫完成
            while (!lnsnUI.IsScoreUpdate) yield return null;

            m_gameData.Score = 0;
            m_gameData.TempScore = 0;
        }

        // 如果還有delay就等delay
        if (delayTime > 0)
            yield return new WaitForSeconds(delayTime);

        // 如果沒有自動遊戲
        if (m_gameData.AutoPlayData.IsAutoPlay == false)
        {
            lnsnUI.ChangeUIState(LNSN_Game_State.NOT_STARTED);
            yield break;
        }

        if (p_callback == null) yield break;

        p_callback();
        yield break;
    }
    #endregion

    #region 刷新輪軸高度
    // 刷新輪軸高度並播放動畫
    public void ResizeSlotGrid(int[] gridSizeAry)
    {
        // Stores the given array itself as GridSizeAry, and applies its first slotLen sizes to the
        // reels in order.
        m_gameData.GridSizeAry = gridSizeAry;

        for (int i = 0; i < slotLen; i++)
        {
            slotList[i].SetGridSize(m_gameData.GridSizeAry[i]);
        }
    }
    #endregion

    #region 延遲做事情
    /// <summary> 延遲執行事件 </summary>
    protected IEnumerator DelayTimeBeforeNextAction(float delayTime, Action p_callback)
    {
        // A zero delay skips the wait, so the callback runs in the same frame the coroutine
        // starts.
        if (delayTime != 0) yield return new WaitForSeconds(delayTime);
        if (p_callback == null) yield break;

        p_callback();
    }

    protected IEnumerator DelayBeforeNextAction(IEnumerator p_ie, Action p_callback)
    {
        // Yielding the enumerator runs it as a nested coroutine to completion before the callback.
        if (p_ie != null) yield return p_ie;
        if (p_callback == null) yield break;

        p_callback();
    }
    #endregion

    /// <summary> 結束 </summary>
    public virtual void End()
    {
        // Ending a state resets the drama controller.
        dramaController.ResetSelf();
    }
}
