/*
 * Drives the whole reel set. It finds the child LNSNSlot reels, sizes each from a fixed grid-size
 * table and looks up shared UI pieces by scene object name when they are not assigned, then hands
 * everything to the current LNSNStateBase. Init must run before Update, since Update reads the
 * current state. SetState swaps states, passing game data on and ending the old state before the
 * new one begins. CheckCanStartSpin checks coins and the auto-play count before passing the bet to
 * the state, and the auto-play checks decide when auto-play ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LNSNSlotMachine : MonoBehaviour
{
    #region Event
    public Action<LNSN_Game_State> Update_LNSN_UI;
    #endregion
    /// <summary>
    /// UI的控制
    /// </summary>
    private LnsnUI lnsnUI;
    //Gamedata
    public LNSNGameData gameData;
    //遊戲狀態
    public LNSNStateBase currentState;
    [Header("組")]
    public RectTransform slotMachineGroup;
    [Header("每一格的背景")]
    public RectTransform[] slotAryBG_RectTransform;
    public Image[] slotAryBG_Image;
    public Sprite[] slotAryBG_Sprite;
    [Header("Wild 區域")]
    public GameObject[] wildAry;
    public RectTransform[] jasperBreakSymbol_RectTransformAry;
    public RectTransform[] wildBreakSymbol_RectTransformAry;
    public RectTransform[] dragonBreakSymbol_RectTransformAry;
    [Header("額外效果UI")]
    public LNSNSprite extraSprite;
    public Text scoreText;
    public RectTransform scoreText_RectTransform;
    [Header("Slot List")]
    [SerializeField]
    private LNSNSlot[] slotList;
    /// <summary>
    /// Count of slots found by InitSlotList; the loops here use it instead of slotList.Length.
    /// </summary>
    private int slotLen;
    [HideInInspector]
    public SLNSNSpinResponse spinResponse;
    private int stopCount;
    [Header("特區的龍神")]
    [SerializeField]
    private LNSNSprite[] dragonSpriteAry;
    /// <summary>
    /// DramaController
    /// </summary>
    private DramaController dramaController;
    [Header("待最後Bonus")]
    public GameObject waitingBonusObj;
    public Image waitingImage;
    public Sprite[] waitingSprite;
    [Header("旺來特區")]
    public RectTransform bonusComboGroup;
    public RectTransform bonusComboImage;
    public Text bonusComboIndexText;
    public Text bonusComboScoreText;
    public RectTransform bonusGameEnd_Transparent;
    public RectTransform bonusGameEdn_Word;
    public Text bonusGameEnd_Text;
    public Animator dragonGod;      //bonus 龍神
    public Animator bonusGameStart;
    public Animator bonusGameStart_Word;

    /// <summary>
    /// 格子大小設定
    /// </summary>
    private int[] gridSizeAry = new int[] { 3, 4, 5, 4, 3 };
    public LNSNServerTest serverTest;
    #region Property
    /// <summary>
    /// Builds and initialises the slot list on first access if it is still null.
    /// </summary>
    public LNSNSlot[] SlotList
    {
        get
        {
            if (slotList == null)
            {
                InitSlotList();
            }

            return slotList;
        }
    }
    #endregion

    #region Function
    /// <summary>
    /// Works only while GameData marks a bonus as waiting. In the bonus state a held left mouse
    /// button resets the auto-play data, clears the wait and hides the waiting object.
    /// </summary>
    private void Update()
    {
        //等待旺來特區
        if (!currentState.GameData.isWaitingBonus)
        {
            return;
        }

        //如果是旺來特區則讓玩家點擊來執行
        if (currentState is LNSNBonusState && Input.GetMouseButton(0))
        {
            currentState.GameData.AutoPlayData = new LNSNAutoPlayData();
            currentState.GameData.isWaitingBonus = false;
            currentState.waitingBonusObj.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(LnsnUI p_parent, int[] p_answer, List<LNSNDragonInfo> dragon)
    {
        lnsnUI = p_parent;
        //Slot 的初始化
        InitSlotList();

        //BG拉伸格子數
        InitBGRectTransform();

        //顯示combo倍率
        InitWayScoreText();

        //龍神
        InitSwimDragonRectTransform();

        //驗證積寶
        InitJasperRectTransform();

        //WILD特效
        InitWildRectTransform();
        //初始化drama控制器
        InitDramaController();

        //最初為正常遊戲模式

        SetState(new LNSNNormalState(this, p_parent), p_answer, dragon);
    }

    /// <summary>
    /// Slot 的init
    /// </summary>
    private void InitSlotList()
    {
        // Reels are indexed in hierarchy order, and that index goes to LNSNSlot.Init, where slots
        // 0 and 4 use a different random range.
        slotList = gameObject.GetComponentsInChildren<LNSNSlot>();

        slotLen = slotList.Length;
        for (int i = 0; i < slotLen; i++)
        {
            slotList[i].Init(i);
        }
    }

    /// <summary>
    /// 得到slotMachine 中的Slot
    /// </summary>
    /// <returns></returns>
    public LNSNSlot[] GetSlotList()
    {
        return slotList;
    }

    /// <summary>
    /// 初始化BG
    /// </summary>
    private void InitBGRectTransform()
    {
        if (slotAryBG_RectTransform == null || slotAryBG_RectTransform.Length == 0)
        {
            // GetComponentsInChildren lists the parent's own RectTransform first, so it is dropped
            // to leave one background per slot.
            slotAryBG_RectTransform = GameObject.Find("SlotFrameBase").GetComponentsInChildren<RectTransform>();
            List<RectTransform> bgTempList = new List<RectTransform>(slotAryBG_RectTransform);
            bgTempList.RemoveAt(0);     //第一個SlotFrameBase 不需拉伸
            slotAryBG_RectTransform = bgTempList.ToArray();
        }

        // gridSizeAry makes the reels 3, 4, 5, 4 and 3 rows; the loop needs as many background
        // rects and grid sizes as there are slots.
        for (int i = 0; i < slotLen; i++)
        {
            slotList[i].bgRectTransform = slotAryBG_RectTransform[i];
            slotList[i].SetGridSize(gridSizeAry[i]);
        }
    }
    /// <summary>
    /// 顯示格子combo倍率
    /// </summary>
    private void InitWayScoreText()
    {
        if (scoreText == null)
        {
            scoreText = GameObject.Find("WayScore (0)").GetComponent<Text>();
        }
    }
    /// <summary>
    /// 驗證倍率
    /// </summary>
    private void InitJasperRectTransform()
    {
        if (jasperBreakSymbol_RectTransformAry == null || jasperBreakSymbol_RectTransformAry.Length == 0)
        {
            jasperBreakSymbol_RectTransformAry = GameObject.Find("JasperBreakSymbol_Group").GetComponentsInChildren<RectTransform>();
            List<RectTransform> jasperTempList = new List<RectTransform>(jasperBreakSymbol_RectTransformAry);
            jasperTempList.RemoveAt(0); //第一個Group 不需移動
            jasperBreakSymbol_RectTransformAry = jasperTempList.ToArray();
        }
    }
    /// <summary>
    /// 初始化Wild
    /// </summary>
    private void InitWildRectTransform()
    {
        if (wildBreakSymbol_RectTransformAry == null || wildBreakSymbol_RectTransformAry.Length == 0)
        {
            wildBreakSymbol_RectTransformAry = GameObject.Find("WildBreakSymbol_Group").GetComponentsInChildren<RectTransform>();
            List<RectTransform> WildTempList = new List<RectTransform>(wildBreakSymbol_RectTransformAry);
            WildTempList.RemoveAt(0); //第一個Group 不需移動
            wildBreakSymbol_RectTransformAry = WildTempList.ToArray();
        }
    }

    public RectTransform[] GetBGRectTransform()
    {
        return slotAryBG_RectTransform;
    }

    /// <summary>
    /// Logs and returns false when the slots were never found or none exist.
    /// </summary>
    private bool CheckSlotList()
    {
        if (slotList == null || slotLen == 0)
        {
            Debuger.LogError("LnsnSlotMahine slotList is null.");
            return false;
        }

        return true;
    }
    /// <summary>
    /// 初始化SwimDragonRectTransform
    /// </summary>
    private void InitSwimDragonRectTransform()
    {
        if (dragonSpriteAry == null || dragonSpriteAry.Length == 0)
        {
            dragonSpriteAry = GameObject.Find("DragonGod_Group").GetComponentsInChildren<LNSNSprite>();
        }
    }

    private void InitDramaController()
    {
        if (dramaController == null)
        {
            dramaController = gameObject.GetComponent<DramaController>();
        }
    }

    public void SetState(LNSNStateBase state, int[] initAnswer, List<LNSNDragonInfo> initDragonList, SLNSNSpinResponse response = null)
    {
        bool _isBonus = false;

        // An existing state passes its GameData on and is ended before the new one begins; only
        // the first state takes this machine's gameData.
        if (currentState != null)
        {
            _isBonus = currentState is LNSNBonusState ? true : false;
            state.GameData = currentState.GameData;
            currentState.End();
            currentState = null;
        }
        else
        {
            state.GameData = gameData;
        }

        #region 塞初始變數
        // Read from this machine's gameData field, not from the GameData just given to the state.
        state.isNeedTestResult = gameData.isNeedTestResult;

        state.SlotList = slotList;
        state.SlotAryBG_RectTransform = slotAryBG_RectTransform;
        state.SlotAryBG_Image = slotAryBG_Image;
        state.SlotAryBG_Sprite = slotAryBG_Sprite;

        state.DragonSpriteAry = dragonSpriteAry;

        //驗證用的積寶
        state.JasperBreakSymbol_RectTransformAry = new List<RectTransform>(jasperBreakSymbol_RectTransformAry);

        //wild的積寶
        state.WildBreakSymbol_RectTransformAry = new List<RectTransform>(wildBreakSymbol_RectTransformAry);

        // Each break-symbol array is copied into a new List, so changes a state makes to its list
        // do not reach the machine's arrays.
        state.DragonBreakSymbol_RectTransformAry = new List<RectTransform>(dragonBreakSymbol_RectTransformAry);

        state.extraSprite = extraSprite;
        state.WayScoreText = scoreText;
        state.WayScore_RectTransform = scoreText_RectTransform;

        state.SpinResponse = response;
        state.DramaController = dramaController;
        // Rebinds the drama callback to the new state, so the old state no longer receives the
        // finished signal.
        state.DramaController.OnAllDramaExecuteFinished = state.AllDramaExecuteFinished;

        state.SlotMachineGroup = slotMachineGroup;
        state.waitingBonusObj = waitingBonusObj;
        state.waitingImage = waitingImage;
        state.waitingSprite = waitingSprite;
        state.BonusComboGroup = bonusComboGroup;
        state.BonusComboImage = bonusComboImage;
        state.BonusComboIndexText = bonusComboIndexText;
        state.BonusComboScoreText = bonusComboScoreText;
        state.BonusGameEnd_Transparent = bonusGameEnd_Transparent;
        state.BonusGameEnd_Word = bonusGameEdn_Word;
        state.BonusGameEnd_Text = bonusGameEnd_Text;
        state.dragonGod = dragonGod;
        state.BonusGameStart = bonusGameStart;
        state.BonusGameStart_Word = bonusGameStart_Word;
        #endregion

        currentState = state;
        currentState.Begin(initAnswer, initDragonList);

        // Leaving the bonus state calls BonusCallback on the new state, which must then be an
        // LNSNNormalState.
        if (_isBonus)
        {
            (currentState as LNSNNormalState).BonusCallback();
        }
    }

    public bool CheckBet()
    {
        // True for any non-zero bet count.
        return gameData.BetCount == 0 ? false : true;
    }

    public void CheckCanStartSpin()
    {
        // Too few coins stops auto-play and returns the UI to NOT_STARTED without spinning.
        if (!lnsnUI.CheckPlayerCoinEnough())
        {
            gameData.AutoPlayData.IsAutoPlay = false;
            lnsnUI.ChangeUIState(LNSN_Game_State.NOT_STARTED);
            return;
        }

        //檢查是否為autoPlay，
        if (gameData.AutoPlayData.IsAutoPlay == true)
        {
            // Counts down before spinning: playcount 3 allows spins at 2, 1 and 0, and the call
            // that reaches -1 ends auto-play.
            gameData.AutoPlayData.playcount--;
            if (gameData.AutoPlayData.playcount < 0)
            {
                gameData.AutoPlayData.IsAutoPlay = false;
                lnsnUI.ChangeUIState(LNSN_Game_State.NOT_STARTED);
                UIManager.instance.GetUI<MessageLineUI>(true).AutopPlayMessage(false);
                return;
            }

            lnsnUI.autoPlayCount = gameData.AutoPlayData.playcount;
        }

        //下注型態
        currentState.StartSpin(gameData.BetCount);
    }

    public bool CheckAutoPlayStopCondition()
    {
        // Looks one spin ahead: playcount 0 means the next CheckCanStartSpin would end auto-play;
        // the coin limits are checked against this spin's score.
        if ((gameData.AutoPlayData.IsAutoPlay == true && (gameData.AutoPlayData.playcount - 1) < 0) || CheckAutoPlayCoin() == true)
        {
            UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(false);
            return true;
        }
        return false;
    }

    private bool CheckAutoPlayCoin()
    {
        // Adds this spin's score, parsed from the response text, to the player's coins and
        // compares the sum with the over and under limits; the third check uses the score alone.
        // It needs the state's SpinResponse to be set, and int.Parse throws if the score text is
        // not an integer.
        if (gameData.AutoPlayData.isCoinOver && (User.instance.userData.CurrentGainRateCoins + int.Parse(currentState.SpinResponse.getScore()) > gameData.AutoPlayData.valueCoinOver))
        {
            return true;
        }

        if (gameData.AutoPlayData.isCoinLess && (User.instance.userData.CurrentGainRateCoins + int.Parse(currentState.SpinResponse.getScore()) < gameData.AutoPlayData.valueCoinLess))
        {
            return true;
        }

        if (gameData.AutoPlayData.isScoreover && (int.Parse(currentState.SpinResponse.getScore()) > gameData.AutoPlayData.valueScoreover))
        {
            return true;
        }
        return false;
    }
    #endregion
}
