/*
 * Runs a three-reel pachislot machine in Unity: it spins the reels, takes stop presses from the
 * player or from auto play, talks to the server each round and shows the wins. A round starts in
 * SpinAll, which picks SpinToServer, SpecBonusSpin or a local StartSpin. The server reply sets the
 * result through SetServerResult, and StopSpin steers each reel to its target index. When the last
 * reel stops, its callback either shows wins directly (local mode) or sends the screen to the
 * server for checking and then calls ShowWinFlash. The GAME_STATE field gates what is allowed, and
 * StartAuto polls it to press spin and stop during auto play or after a spin timeout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Fields such as m_NowScene, m_NextScene, m_IsAutoPlay, m_RewardType and m_WinSymbol are inherited
/// from PachinSlotRules. Start registers this object in GlobalManager.itemCard so the item card
/// system can query isCanUse and isMoneyEnough.
/// </summary>
public class PachinSlotGameController : PachinSlotRules, ItemCard3DInterface
{
    /// <summary>
    /// 控制方式
    /// </summary>
    public enum emControlMode
    {
        Mode1,
        Mode2,
        Mode3,
    }

    /// <summary>
    /// 目前停輪狀態
    /// </summary>
    enum GAME_STATE
    {
        /// <summary>
        /// Wait and Get are the only states SpinAll accepts. Read covers the server request, Spin
        /// lasts until the last reel's callback, Check marks a win being presented, and None is set
        /// while a bonus pick resolves.
        /// </summary>
        Wait,
        Read,
        Spin,
        Stop,
        Check,
        Get,
        None,
    }

    /// <summary>
    /// 中獎類型
    /// </summary>
    [System.Flags]
    public enum emRewardType
    {
        /// <summary>
        /// These are bit flags, so one result can combine lines: 上三連 | 中三連 = 3. 無獎 is zero, which
        /// is what ShowWinFlash compares m_RewardType against to take the no-win path.
        /// </summary>
        無獎 = 0,
        上三連 = 1,
        中三連 = 2,
        下三連 = 4,
        上三斜 = 8,
        下三斜 = 16,
        特殊一連 = 32,
        特殊二連 = 64,
        高確率 = 1024,
    }
    private emControlMode mMode;
    [SerializeField] private UnityEngine.UI.Text m_RewardResult;
    public UnityEngine.UI.Text m_MsgText;

    [SerializeField] private Image m_WarningDot;

    [SerializeField] private GameObject[] m_ElementTemplates;
    public SpinRotation[] m_SpinSet;
    [SerializeField] private float m_SuddenStopAngle = 15.0f;
    [SerializeField] private float m_SuddenStopMaxSpeed = 1.25f;
    [SerializeField] private float m_SpeedUpFactor = 0.15f;
    /// <summary>
    /// Every StartSpin call in this class passes this value to SpinForever.
    /// </summary>
    [SerializeField] private float m_SpinSpeed = -380;
    
    [SerializeField] private UIPachinSlotRBB m_PachinSlotRBB;
    [SerializeField] private Material m_OriginalMaterial;
    [SerializeField] private UIPachinSlot m_UI;
    [SerializeField] private PachinSlotAnimController m_AnimControl;

    /// <summary>
    /// Reset to three -1 entries at the start of every spin.
    /// </summary>
    private int[] mResultPattern = new int[3] { -1, -1, -1 };
    private List<Renderer> mRewardSymbol = new List<Renderer>();
    /// <summary>
    /// Holds the symbols flashing from the last win. ShowWinEffect fills it, and StopFlash stops
    /// each one and clears the list at the next StartSpin.
    /// </summary>
    private List<UIPachinSlotSymbol> m_SlotSymbol = new List<UIPachinSlotSymbol>();
    /// <summary>
    /// Holds the reel order a bet-way bonus requires, filled by SetBonusWay. StopSpin compares the
    /// reel pressed at each press position with the matching entry.
    /// </summary>
    private int[] m_BonusWayData = new int[3];
    [HideInInspector] public bool m_IsSpin = false;
    [HideInInspector] public bool m_IsStoping = false;
    /// <summary>
    /// Starts at 3 and is replaced by the seat response's bet count in SeatToMachine. It is sent
    /// with every spin request and published to MainStage.m_GameBet in Start.
    /// </summary>
    private int m_BetCount = 3;
    /// <summary>
    /// While reels spin, FixedUpdate adds to this and StartSpin resets it to 0. Reaching
    /// m_SpinTimeout (30 s) forces the remaining stops.
    /// </summary>
    private float m_SpinStartTime = -1;
    private float m_SpinTimeout = 30f;
    /// <summary>
    /// Set by the response coroutines. Their callers test it right after yielding and abandon the
    /// round when it is true.
    /// </summary>
    private bool m_IsResponseEerror;
    private float mNextFlashTime = 0f;
    private bool mSymbolFlashNow = false;
    private bool m_IsBonusPick = false;
    [HideInInspector] public int m_NowBonusIdx = 0;
    private int m_BonusWay = 0;
    private int m_StartBonus = 2; //2秒開始小九搖
    /// <summary>
    /// Taken from the bingo-key response. StopSpin applies it as the result as soon as a reel is
    /// pressed out of the required order.
    /// </summary>
    private string m_FailBingoKey;
    private bool m_IsFirstBonus;
    private bool m_IsFinalBonus;
    private bool m_IsYGLian;
    /// <summary>
    /// Sent to the server as the inverse in setBetWaySuccess. ResetSpinValue clears it, but the
    /// special bet-way path keeps it alive across the mid-round request.
    /// </summary>
    private bool m_IsFailPress;
    private int m_GetTotalInSpin = 0;
    GAME_STATE m_GameState;
    /// <summary>
    /// Counts stop presses this round, including presses on already stopped reels that are only
    /// counted after a timeout. StartAuto uses it as the column into m_TestAuto and stops pressing
    /// at 3.
    /// </summary>
    private int m_StopCount = 0;
    //用來確認小九瑤搖中將暫停狀態解除
    private int m_BonusState = 0; //0沒有bonus 1 bonuspick 2 小九搖
    /// <summary>
    /// Set by StopAutoInRoundEnd when a round is mid-flight, so ShowWinFlash ends auto play once
    /// the round finishes.
    /// </summary>
    [HideInInspector] public bool m_StopAutoInEnd = false;
    /// <summary>
    /// True while the extra bonus popup shows. FixedUpdate skips refreshing coins during that time,
    /// and StartAuto waits an extra 5 s.
    /// </summary>
    [HideInInspector] public bool m_IsExtraBonus = false;

    /// <summary>
    /// Chosen from 0 to 2 when a bonus pick starts during auto play. StartAuto waits until the
    /// animation's pick index equals it before confirming with SpinAll.
    /// </summary>
    private int m_AutoBonusIdx = 0;

    //외부에서 로컬로 체험하기 전용으로 사용
    [HideInInspector]
    public bool m_IsLocalModel = false;

    /// <summary>
    /// Cleared before each spin request and filled in ShowSpin. VerifyToServer waits until it is
    /// non-empty so the screen check refers to the current order.
    /// </summary>
    private string m_OrderID;
    private SPACHISLOTSpinResponse m_SpinResponse;
    private SPACHISLOTBonusBingoKeyResponse m_BingoKeyResponse;
    /// <summary>
    /// Comes from the seat response or from the previous spin response's bonus. A null value or
    /// empty rounds means no bonus session is running.
    /// </summary>
    private PACHISLOTBonusData m_BonusData;
    [HideInInspector]
    public bool m_IsSpinTimeUp = false;
    private bool m_NeedStopAudio = false;


    //伺服器停輪位置
    int m_StopRandomIdx;
    int m_TestStopIdx = 0;
    /// <summary>
    /// 小九搖用，指定中線
    /// </summary>
    int[] m_TestServerScene = { 0, 0x9C40, 0x0, 0x0 };
    /// <summary>
    /// 小九搖用，指定中線只有三聯
    /// </summary>
    int[] m_TestServerShow = { 0x3FF, 0x4, 0x0, 0x0 };
    /// <summary>
    /// 0 = top, 1 = mid, 2 = bottom
    /// </summary>
    int[,] m_TestAuto = { { 0, 1, 2 }, { 0, 2, 1 }, { 1, 0, 2 }, { 1, 2, 0 }, { 2, 0, 1}, { 2, 1, 0 }};

    /// <summary>
    /// Awake runs before Start and sets m_IsLocalModel to false here. To take the local path, the
    /// flag must therefore be set true after Awake and before Start reads it.
    /// </summary>
    private void Awake()
    {
        m_UI.m_GameControl = this;
        m_IsLocalModel = false;

        //關主大廳的BGM
        AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true);
    }
    // Use this for initialization
    void Start()
    {
        // Runs the PachinSlotRules start logic before this class reads any of the rule state.
        base.Start();

        User.instance.GameName = "PACHISLOT";
        GlobalManager.itemCard = this;
        if (!m_IsLocalModel)
            UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(true, true);
        //반투명으로 Drng 해도 가능하도록 Mathf.max로 해결

        int currentDrag = UnityEngine.EventSystems.EventSystem.current.pixelDragThreshold;
        // Scales the drag threshold by dpi/160 but never lowers it. For example, 10 px at 480 dpi
        // becomes 30 px, while at 120 dpi Max keeps 10.
        UnityEngine.EventSystems.EventSystem.current.pixelDragThreshold = Mathf.Max(currentDrag, (int)(currentDrag * Screen.dpi / 160f));

        // Online play rebuilds the reels and scene from the seat verification response. Local play
        // builds the default layout, with no centring on a symbol.
        if (!m_IsLocalModel)
        {
            SeatToMachine();
        }
        else
        {
            InitSymbolData(null);
        }
        Input.multiTouchEnabled = false;

        // The bet is published here so other stages can read it; OnDestroy sets it to -1.
        MainStage.m_GameBet = m_BetCount;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()
    {
        // The timeout only runs for manual play. Inside FixedUpdate, Time.deltaTime is the fixed
        // step, so the counter is in game seconds. Once it passes 30 s, StartAuto presses the
        // stops that remain.
        if (m_IsAutoPlay == false && m_IsSpinTimeUp == false)
        {
            if (m_IsSpin)
            {
                m_SpinStartTime += Time.deltaTime;
                if (m_SpinStartTime >= m_SpinTimeout)
                {
                    m_IsSpinTimeUp = true;
                    // Zeroed so StartAuto walks m_TestAuto from its first column. Example: reel 0
                    // was stopped by hand and reels 1 and 2 still spin. Pressing reel 0 only
                    // counts (count 1), reel 1 stops for real (count 2), and reel 2 is the last
                    // stop (count 3).
                    m_StopCount = 0;
                    m_UI.DisableAllButton();
                    StartCoroutine(StartAuto());
                    m_SpinStartTime = 0;
                }
            }
        }

        // Refreshes the coin display only while idle in manual play with no extra bonus popup
        // open.
        if (m_IsAutoPlay == false && !GlobalManager.m_IsGamePlaying)
        {
            if (m_GameState == GAME_STATE.Wait && m_IsExtraBonus == false)
            {
                m_UI.ShowNowCoin();
            }
        }
    }

    void OnDestroy()
    {
        // Clears the shared bet and playing flags so the lobby does not see a game in progress
        // after this scene closes.
        MainStage.m_GameBet = -1;

        GlobalManager.m_IsGamePlaying = false;
        m_AnimControl.StopAllAudio();
        m_AnimControl.StopAllBGM();

        if (UIManager.instance.IsUIExist<MainStageUI>() == true)
            UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(false, true);
    }

    public void SpinAll()
    {
        // Spin is accepted only when idle (Wait) or after a win was paid (Get). This blocks double
        // presses while a request or spin is running.
        if (m_GameState != GAME_STATE.Wait && m_GameState != GAME_STATE.Get)
            return;

        if (m_GameState == GAME_STATE.Read)
            return;

        // Replays do not require coins. Otherwise, too few coins opens the register prompt and
        // ends auto play, and the round does not start.
        if (m_UI.GetOwnCoins() < m_BetCount && !IsReplay())
        {
            MainStageUI ui = UIManager.instance.GetUI<MainStageUI>(true);
            ui.IfNoMoney_Call_RegisterUI(null);

            GlobalManager.m_IsGamePlaying = false;
            if (m_IsAutoPlay)
            {
                StopAutoPlay();
                m_UI.ShowAutoPlay(false);
            }
            return;
        }

        // During a bonus pick, the spin press is ignored unless m_NowSpineName is "797".
        if (m_IsBonusPick && GlobalManager.m_NowSpineName != "797")
            return;

        // Read is set before any request goes out, so a second SpinAll returns at the state check.
        m_GameState = GAME_STATE.Read;
        // The scene the last response announced becomes the current scene for this round.
        m_NowScene = m_NextScene;
        m_UI.DisableAllStopBtn();

        // Pressing spin during a pick confirms the pick. SelectBonusPick clears m_IsBonusPick,
        // which lets the BonusPickAnim loop exit and send the bonus spin.
        if (m_IsBonusPick)
        {
            SelectBonusPick();
        }
        else
        {
            m_UI.SetSpinButtonLight(false);
            GlobalManager.m_IsGamePlaying = true;
            if (m_IsLocalModel)
            {
                StartSpin(m_SpinSpeed);
            }
            else
            {
                // After the final bonus round was shown, the bonus data is dropped so this spin
                // runs as a normal one.
                if (m_IsFinalBonus)
                {
                    m_BonusData = null;
                    m_IsFinalBonus = false;
                }

                // Non-empty rounds mean a bonus session is active, so the server's bet way sets
                // the required stop order for this round.
                if (m_BonusData != null && m_BonusData.getRounds() != string.Empty)
                {
                    SetBonusWay(m_BonusData.getBetWay());
                    m_IsBonusRound = true;
                }
                else
                {
                    m_IsBonusRound = false;
                }

                // A bet way above 0 in a scene from SCENE_BIG_SEVEN to SCENE_BIG_GRANDPA takes the
                // bingo-key path (SpecBonusSpin). Every other online spin takes SpinToServer.
                if (m_BonusData != null && m_BonusData.getBetWay() > 0 && m_NowScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN && m_NowScene <= PACHISLOTDisplayData.SCENE_BIG_GRANDPA)
                {
                    StartCoroutine(SpecBonusSpin());
                }
                else
                {
                    StartCoroutine(SpinToServer());
                }
            }
        }
    }

    void ResetSpinValue()
    {
        // Resets the per-round stop count, the fail flag and the game score before a new request.
        m_StopCount = 0;
        m_IsFailPress = false;
        MainStage.ResetGameScore();
        m_UI.ShowSpinCoins();
    }

    IEnumerator ServerSpinResponse()
    {
        // In the special bet-way path this request runs mid-round, from the second stop.
        // ServerBingoKeyResponse already reset at round start. Resetting again here would clear
        // m_IsFailPress before SendSpin reports it as setBetWaySuccess.
        if (!(m_BonusData != null && m_BonusData.getBetWay() > 0 && m_NowScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN && m_NowScene <= PACHISLOTDisplayData.SCENE_BIG_GRANDPA))
        {
            ResetSpinValue();
        }

        // Clearing the response and order id makes the wait below block until this request's own
        // reply arrives. It also keeps VerifyToServer from using the old order.
        m_SpinResponse = null;
        m_IsResponseEerror = false;
        m_OrderID = string.Empty;

        SendSpin((object r) =>
        {
            m_SpinResponse = (SPACHISLOTSpinResponse)r;
        });

        // Suspends the coroutine each frame until the send callback assigns the reply.
        WaitWhile wait = new WaitWhile(() => { return m_SpinResponse == null; });
        //wait commend
        yield return wait;

        // Any failing code marks the round as an error so the caller returns before showing it.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(((int)m_SpinResponse.getErrorCode()).ToString()))
        {
            m_IsResponseEerror = true;

            if (m_SpinResponse.getErrorCode() == 70009) // 假如是額度不足
            {
                GlobalManager.m_IsGamePlaying = false; // 把遊戲狀態關掉
                m_UI.SetSpinButtonLight(true); // 旋鈕跳回剛進遊戲場景亮的狀態
                m_GameState = GAME_STATE.Wait;
            }


            yield return null;
        }
    }

    /// <summary>
    /// isBetWay is true only for the mid-round request from BonusSpinToServer. In that case the
    /// reels are already spinning and the animation is already running.
    /// </summary>
    IEnumerator ShowSpin(bool isBetWay)
    {
        if (m_NeedStopAudio)
        {
            m_NeedStopAudio = false;
        }
        // The order id and next scene are taken before anything else so the later verify step and
        // the scene logic see this round's values.
        string bingo = m_SpinResponse.getBingoKey();
        m_OrderID = m_SpinResponse.getOrderID();
        SetNextScene(m_SpinResponse.getNextScene());
        //沒中獎
        if (bingo == "0x0")
        {
            //基本盤面，不要中獎，顯示中線三聯
            if (m_SpinResponse.getCurrentScene() == PACHISLOTDisplayData.SCENE_NORMAL &&
                (m_SpinResponse.getCurrentShow() == 3013 || 
                m_SpinResponse.getCurrentShow() == 1025 ||
                m_SpinResponse.getCurrentShow() == 1031 ||
                m_SpinResponse.getCurrentShow() == 1037 ||
                m_SpinResponse.getCurrentShow() == 1043 ||
                m_SpinResponse.getCurrentShow() == 1049 ||
                (m_SpinResponse.getCurrentShow() >= 2281 && m_SpinResponse.getCurrentShow() <=2296) ||
                (m_SpinResponse.getCurrentShow() >= 2381 && m_SpinResponse.getCurrentShow() <= 2396)) 
                ||
                m_SpinResponse.getCurrentScene() == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY &&
                m_SpinResponse.getCurrentShow() == 5000)
            {
                // StopSpin uses m_AssignIndex instead of PlayerPressStop while m_IsAssignSymbol is
                // set. Here that index comes from GetListenBingo's layout.
                AssignSymbol(GetListenBingo());
                m_RewardType = emRewardType.無獎; // 防止鎖轉輪功能再外面跳動問題 
            }
        }

        // The bingo key is always applied as the target result, after any forced layout above.
        SetServerResult(bingo);
        m_AnimControl.StopAllAudio();

        // For a bet-way reply the reels are not restarted, because the player is still stopping
        // them.
        if (!isBetWay)
        {
            StartSpin(m_SpinSpeed);
        }
        
        m_GameState = GAME_STATE.Spin;
        if (!m_IsLocalModel)
        {
            if (!m_UI.m_IsReplay && !isBetWay)
                AudioManager.instance.EffectSound_Play(220002, 0.8f, false);

            // In a bonus session, the running total is passed except on the first bonus spin,
            // where -1 is passed. The final-round and 一G連 flags come from the new response's
            // bonus.
            if (m_BonusData != null && m_BonusData.getRounds() != string.Empty)
            {
                m_UI.SetWinCoins(m_SpinResponse.getScore(), m_IsFirstBonus ? -1 : m_BonusData.getTotalGain(), !isBetWay);
                m_IsFinalBonus = m_SpinResponse.getBonus().getisFinalRound();
                m_IsYGLian = m_SpinResponse.getBonus().getisYiGLian();
            }
            else
            {
                m_UI.SetWinCoins(m_SpinResponse.getScore(), -1, true);
            }
            m_UI.m_IsReplay = IsReplay();
            
            // Shows the raw bingo key, show, scene and next scene as text.
            m_MsgText.text = m_SpinResponse.getBingoKey() + "\n" +
                m_SpinResponse.getCurrentShow() + "\n" +
                m_SpinResponse.getCurrentScene() + "\n" +
                m_SpinResponse.getNextScene();

            // Scene animations are set only for a fresh spin, not for the bet-way reply that
            // arrives while the reels are stopping.
            if (!isBetWay)
            {
                //當連線數為0時
                if (m_BonusData == null)
                {
                    // Without bonus data the plain scene animation plays and m_BonusWay is
                    // cleared, so StopSpin's order check is skipped.
                    m_AnimControl.ServerSetData(m_SpinResponse.getCurrentShow(), m_SpinResponse.getCurrentScene(),
                        m_SpinResponse.getNextScene());
                    m_AnimControl.ShowSpinAnim();
                    m_BonusWay = 0;
                }
                //當連線數大於0時
                else if (m_BonusData != null && m_BonusData.getBetWay() == 0 && m_BonusData.getRounds() != string.Empty)
                {
                    m_AnimControl.SetBonusData(m_BonusData, m_SpinResponse.getCurrentScene(),
                        m_SpinResponse.getNextScene(), 0, m_IsFirstBonus, m_IsFinalBonus, m_IsYGLian, m_SpinResponse.getBonus().getTotalGain());
                    m_AnimControl.ShowSpinAnim();
                }
            }

            // Replaced only after the checks above, so they saw the previous spin's bonus state.
            // From here on, m_BonusData describes the bonus for the next spin.
            m_BonusData = m_SpinResponse.getBonus();
        }
        yield return null;
    }

    IEnumerator SpinToServer()
    {
        // Holds the request until the animation controller allows a new spin, so a reply never
        // arrives mid-animation.
        WaitWhile wait = new WaitWhile(() =>
        {
            return !m_AnimControl.CanSpinNext();
        });
        yield return wait;

        yield return ServerSpinResponse();
        if (m_IsResponseEerror)
            yield break;

        yield return ShowSpin(false);
    }

    IEnumerator ServerBingoKeyResponse()
    {
        // The special bonus round starts here, so the per-round values are reset at this point and
        // not in the later ServerSpinResponse.
        ResetSpinValue();

        m_BingoKeyResponse = null;
        m_IsResponseEerror = false;

        SlotBasicGameMessageRequest request = new SlotBasicGameMessageRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);

        MessageHandler.instance.send(
            MessageTypeID.C_PACHISLOT_BONUS_BINGO_KEY_REQUEST,
            MessageTypeID.S_PACHISLOT_BONUS_BINGO_KEY_RESPONSE,
            request,
            (object r) =>
            {
                m_BingoKeyResponse = (SPACHISLOTBonusBingoKeyResponse)r;
            }
        );

        // Waits until the send callback assigns the reply.
        WaitWhile wait = new WaitWhile(() =>
        {
            return m_BingoKeyResponse == null;
        });
        yield return wait;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(((int)m_BingoKeyResponse.getErrorCode()).ToString()))
        {
            m_IsResponseEerror = true;
            yield return null;
        }
    }

    IEnumerator ShowSpecSpin()
    {
        if (m_NeedStopAudio)
        {
            m_NeedStopAudio = false;
        }
        // The success key becomes the target result now. The fail key is kept so StopSpin can swap
        // it in on a wrong press.
        string successBingo = m_BingoKeyResponse.getSuccessBingoKey();
        m_FailBingoKey = m_BingoKeyResponse.getFailBingoKey();
        SetServerResult(successBingo);
        // After the first bonus spin, the accumulated bonus total is passed to DirectCostCoin
        // before the reels start.
        if (!m_IsFirstBonus)
        {
            m_UI.DirectCostCoin(m_BonusData.getTotalGain());
        }
        StartSpin(m_SpinSpeed);
        m_GameState = GAME_STATE.Spin;
        if (!m_IsLocalModel)
        {
            if (!m_UI.m_IsReplay)
                AudioManager.instance.EffectSound_Play(220002, 0.8f, false);

            m_MsgText.text = m_BingoKeyResponse.getSuccessBingoKey() + "\n" + m_BingoKeyResponse.getFailBingoKey();

            // The final-round flag is passed as false and the gain as 0. The real values arrive
            // with the mid-round spin response.
            m_AnimControl.SetBonusData(m_BonusData, m_NowScene, m_NextScene, 0, m_IsFirstBonus, false, m_BonusData.getisYiGLian(),0);
            m_AnimControl.ShowSpinAnim();
        }
        yield return null;
    }

    
    /// <summary>
    /// 小九搖
    /// </summary>
    /// <returns></returns>
    IEnumerator SpecBonusSpin()
    {
        // Waits for the animation controller, the same way SpinToServer does, before asking for
        // the bingo keys.
        WaitWhile wait = new WaitWhile(() =>
        {
            return !m_AnimControl.CanSpinNext();
        });
        yield return wait;

        yield return ServerBingoKeyResponse();
        if (m_IsResponseEerror)
            yield break;

        yield return ShowSpecSpin();
    }

    /// <summary>
    /// 大九搖
    /// </summary>
    /// <returns></returns>
    IEnumerator BonusSpinToServer()
    {
        // There is no wait on CanSpinNext here. The request is made from StopSpin while the last
        // reel is still spinning, and its reply is applied with isBetWay true.
        yield return ServerSpinResponse();
        if (m_IsResponseEerror)
            yield break;

        yield return ShowSpin(true);
    }

    private void StartSpin(float _speed)
    {
        m_IsSpin = true;

        m_SpinStartTime = 0;

        // Each reel starts spinning and its done callback is set to null, so the last round's stop
        // handler cannot run for this spin.
        for (var i = 0; i < m_SpinSet.Length; i++)
        {
            m_SpinSet[i].SpinForever(_speed);
            m_SpinSet[i].DoneCallback(null);
        }
        mSymbolFlashNow = false;

        mResultPattern = new int[3] { -1, -1, -1 };
        m_SpinStartTime = 0;
        StopFlash();
        // The stop buttons appear 0.3 s after the reels start.
        m_UI.DelayShowStopBtn(0.3f);
        // Local mode makes the result with TestSpin and passes it straight to the UI, with no
        // server round-trip.
        if (m_IsLocalModel)
        {
            if(!m_UI.m_IsReplay)
                AudioManager.instance.EffectSound_Play(220002, 0.8f, false);

            //결과
            m_UI.SetWinCoinsLocal(TestSpin());

            m_UI.m_IsReplay = IsReplay();
        }

        // Shows the winning symbol and count as text.
        m_RewardResult.text = m_WinSymbol + " " + m_WinCnt;

        m_UI.SetSpinButtonLight(false);
    }

    public void StopSpin(int _setID)
    {
        var targetSet = m_SpinSet[_setID];
        // After a timeout, a press on a reel that already stopped is only counted. This lets
        // StartAuto step through its fixed order even when the player stopped some reels.
        if (m_SpinSet[_setID].State != SpinRotation.emSpinState.Spinning && m_IsSpinTimeUp == true)
        {
            m_StopCount++;
            return;
        }

        AudioManager.instance.EffectSound_Play(220001, 0.8f, false);

        // The count includes the reel being pressed, so it is 3 on the first press and 1 on the
        // last.
        int rollingSet = 0;
        for (int i = 0; i < m_SpinSet.Length; ++i)
        {
            if (m_SpinSet[i].State == SpinRotation.emSpinState.Spinning)
                rollingSet++;
        }

        //當第一伺服器下指令開始時
        if (m_IsFirstBonus && rollingSet == 1)
        {
            //中獎線開始本鎖回位的動態
            m_AnimControl.BonusFirstStop(m_NowBonusIdx);
            // Cleared after the last stop so later rounds are no longer treated as the first bonus
            // spin.
            m_IsFirstBonus = false;
        }

        //中獎線是否轉到正確位置
        if (m_BonusWay > 0)
        {
            // Converts the spinning count into the press position: the first press gives 0, the
            // second 1, the third 2. Example: with way 2 the order is {2,1,0}. Pressing reel 0
            // first mismatches, so the fail key becomes the result and m_IsFailPress is set.
            int idx = 3 - rollingSet;
            if (m_BonusWayData[idx] != _setID)
            {
                SetServerResult(m_FailBingoKey);
                m_IsFailPress = true;
            }

            // On the second press the next spin request goes out while the last reel still spins.
            // It carries whether the presses so far followed the order.
            if (rollingSet == 2)
            {
                StartCoroutine(BonusSpinToServer());
            }
        }

        // stopIdx is the symbol index the reel must stop on, and speedMul comes back from
        // PlayerPressStop to shape the slowdown.
        int stopIdx = 0;
        int speedMul = 0;
        //掌握到目前轉輪停在哪一個位置 ， 分別使用speedUp在設定stop傳入目標位置的參數

        if (m_IsAssignSymbol)
        {
            stopIdx = m_AssignIndex[_setID];
        }
        else
        {
            // PlayerPressStop gets the current Z angle of all three reels and the spinning count,
            // and returns the target index for this reel.
            stopIdx = PlayerPressStop(
                _setID,
                new float[]
                {
                    m_SpinSet[0].m_RotItem.localRotation.eulerAngles.z,
                    m_SpinSet[1].m_RotItem.localRotation.eulerAngles.z,
                    m_SpinSet[2].m_RotItem.localRotation.eulerAngles.z
                },
                rollingSet,
                out speedMul
            );
        }

        //用該轉輪類別中的speedUpStop 並計算是否會轉輪一圈在停止 以外面穿進去的參數做運算 決定緩速快速轉動狀態 再調整目標停在哪一個位置
        targetSet.SpeedUpStop(stopIdx, speedMul, 45f, 6f);

        //記錄轉到目標位置時 會做什事情在Callback
        if (rollingSet == 1) // 比數字，決定正在轉動的轉輪最後一個index值轉到目標位置後做的是
        {
            // Only the last reel gets the end-of-round callback. Setting m_IsSpin false here stops
            // the timeout counter.
            if (m_IsLocalModel)
            {
                //最後一個轉輪停止時進入計算
                targetSet.DoneCallback((int a, GameObject b) =>
                {
                    ShowWinFlash();
                    
                });
            }
            else
            {
                //最後一個轉輪停止時回傳server
                targetSet.DoneCallback((int a, GameObject b) =>
                {
                    SendResultToServer();
                });
            }
            m_IsSpin = false;
        }
        else
        {
            // m_IsStoping stays true until this reel reaches its target. StartAuto waits on it so
            // automatic presses do not overlap.
            m_IsStoping = true;
            targetSet.DoneCallback((int a, GameObject b) =>
            {
                OnScrollStop();
            });
        }

        // The stop is counted and the stop animation is driven by how many reels were spinning.
        m_StopCount++;
        m_AnimControl.ShowStopAnim(rollingSet);

        m_NeedStopAudio = true;
    }

    void OnScrollStop()
    {
        m_IsStoping = false;
    }

    void SendResultToServer()
    {
        // Verification runs as a coroutine because it must wait for the spin reply and then for
        // the verify reply.
        StartCoroutine(VerifyToServer());
    }

    IEnumerator VerifyToServer()
    {
        SPACHISLOTScreenVerifyResponse response = null;
        m_IsResponseEerror = false;

        // The reel angles are read at once, at the moment the last reel stopped, before the waits
        // below.
        List<int> screen = GetScreenToList(new float[]
     {
         m_SpinSet[0].m_RotItem.localRotation.eulerAngles.z,
        m_SpinSet[1].m_RotItem.localRotation.eulerAngles.z,
        m_SpinSet[2].m_RotItem.localRotation.eulerAngles.z
     });
        // The spin reply can still be pending, for example the bet-way request sent at the second
        // press. This waits until both the reply and its order id exist.
        WaitWhile waitSR = new WaitWhile(() =>
        {
            return m_SpinResponse == null || m_OrderID == string.Empty;
        });
        yield return waitSR;
        SendResult(screen, (object r) =>
        {
            response = (SPACHISLOTScreenVerifyResponse)r;
        });

        WaitWhile wait = new WaitWhile(() =>
        {
            return response == null;
        });
        yield return wait;

        // When verification fails, ShowWinFlash is not called, so no win is shown and the state
        // set by ShowWinFlash is not reached.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(((int)response.getErrorCode()).ToString()))
        {
            yield break;
        }
        ShowWinFlash();
        yield return null;
    }

    private void ShowWinFlash()
    {
        if (m_SpinResponse != null)
        {
            // The server decides the cost of the next spin, and the RBB panel gets this round's
            // bonus data.
            m_UI.m_SpinCost = m_SpinResponse.getNextSpinBetCount();

            m_PachinSlotRBB.SetBonusRoundData(m_SpinResponse);
        }

        // && binds tighter than ||, so this reads: (auto play and an end condition or a deferred
        // stop) or a timeout. A timed-out round always ends auto mode.
        if (m_IsAutoPlay && (m_UI.CheckStopAutoInEnd(m_NextScene) || m_StopAutoInEnd) || m_IsSpinTimeUp)
        {
            StopAutoPlay();
        }

        ExtraBonus();
        // Cleared so the next round's stops use PlayerPressStop unless a new layout is assigned.
        m_IsAssignSymbol = false;

        // Without a win the round returns straight to Wait. With a win it goes to Check, and
        // AddWinAndOwn's callback later moves it to Get.
        if (m_RewardType == emRewardType.無獎)
        {
            bool hasWin = FinalCheckNoWin(new float[]
            {
               m_SpinSet[0].m_RotItem.localRotation.eulerAngles.z,
                m_SpinSet[1].m_RotItem.localRotation.eulerAngles.z,
                m_SpinSet[2].m_RotItem.localRotation.eulerAngles.z
            }, true);

            m_GameState = GAME_STATE.Wait;
            ShowSpinBntLight();
            ShowBonusData();
            if (m_IsAutoPlay == false)
                GlobalManager.m_IsGamePlaying = false;
        }
        else
        {
            StartCoroutine(ShowWinEffect());
            m_GameState = GAME_STATE.Check;
        }
    }

    IEnumerator ShowWinEffect()
    {
        // Replays and bonus rounds play a light chase across the reels before the winning symbols
        // flash.
        if (IsReplay() || m_IsBonusRound == true)
        {
            AudioManager.instance.EffectSound_Play(220006, 0.8f, false);
            if (m_IsBonusRound == true)
            {
                // In a bonus round the coins are added before the chase. Otherwise they are added
                // after the flash below.
                AddWinAndOwn();
            }

            List<int> rf = WinReplayPos(new float[]
            {
                m_SpinSet[0].m_RotItem.localRotation.eulerAngles.z,
                m_SpinSet[1].m_RotItem.localRotation.eulerAngles.z,
                m_SpinSet[2].m_RotItem.localRotation.eulerAngles.z
            });

            int set = 0;
            int pos = 0;
            for (int i = 0; i < rf.Count; ++i)
            {
                // The previous light is turned off before the next one lights, and the last one is
                // turned off after the loop.
                if (i != 0)
                    m_SpinSet[set].GetSlotSymbol(pos).TrunLight(false);

                // Each entry packs reel and position as reel*100+pos. For example, 213 lights reel
                // 2, position 13.
                set = rf[i] / 100;
                pos = rf[i] % 100;

                m_SpinSet[set].GetSlotSymbol(pos).TrunLight(true);
                yield return Yielders.GetWaitForSeconds(0.05f);
            }
            m_SpinSet[set].GetSlotSymbol(pos).TrunLight(false);

            yield return null;
            //重播時才有亮則停
        }
        else
        {
            AudioManager.instance.EffectSound_Play(220003, 0.8f, false);
        }

        // Gives one symbol index per reel. A negative value means that reel has no winning symbol.
        int[] flash = CheckWinResult(new float[]
        {
            m_SpinSet[0].m_RotItem.localRotation.eulerAngles.z,
            m_SpinSet[1].m_RotItem.localRotation.eulerAngles.z,
            m_SpinSet[2].m_RotItem.localRotation.eulerAngles.z
        });

        for (int i = 0; i < m_SpinSet.Length; ++i)
        {
            if (flash[i] >= 0)
            {
                UIPachinSlotSymbol found = m_SpinSet[i].GetSlotSymbol(flash[i]);
                m_SlotSymbol.Add(found);
                found.ShowFlash();
            }
        }

        //Account Balance Amount Update
        if (!m_IsBonusRound)
        {
            AddWinAndOwn();
        }
        
        // Player attributes are refreshed from MainStage for any win symbol but 7. A 7 refreshes
        // them only inside an active bonus session.
        if (m_WinSymbol != 7 || m_BonusData != null && m_BonusData.getRounds() != string.Empty)
        {
            yield return ((MainStage)StageManager.instance.getStageByType(StageType.STAGE_MAIN)).UpdatePlayerAttribute();
        }

        if (m_IsBonusPick)
            ShowBonusPick();

        yield return null;
    }

    void AddWinAndOwn()
    {
        // The body runs as a callback once the UI finishes adding the win, so the Get state and
        // the spin light come only after the coin count-up.
        m_UI.AddWinAndOwn(()=>
        {
            m_GameState = GAME_STATE.Get;
            ShowSpinBntLight();

            if (m_BonusData != null)
            {
                // The bonus total is shown during bonus rounds outside a pick, and on the final
                // round when the scene is SCENE_BONUS_MAN.
                if (m_BonusData.getRounds() != string.Empty
                    || (m_IsFinalBonus && m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
                    )
                {
                    if ((!m_IsFinalBonus && !m_IsBonusPick)
                        || (m_IsFinalBonus && m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_MAN)
                        )
                    {
                        m_UI.ShowNumber(m_BonusData.getTotalGain(), 1);
                    }
                }
            }

            if (m_IsAutoPlay == false && IsReplay() == false)
                GlobalManager.m_IsGamePlaying = false;
            ShowBonusData();
        });
        
    }

    void StopFlash()
    {
        //자신이 선택한 위치 이외에 다른 ash가 남으니 강제 stop
        for (int i = 0; i < m_SlotSymbol.Count; ++i)
        {
            m_SlotSymbol[i].StopFlash();
        }
        m_SlotSymbol.Clear();
    }

    private void ShowSpinBntLight()
    {
        StartCoroutine(CheckSpinBtn());
    }
    /// <summary>
    /// The spin button lights only once the animation controller is ready and no bonus pick is
    /// open.
    /// </summary>
    IEnumerator CheckSpinBtn()
    {
        WaitWhile wait = new WaitWhile(() =>
        {
            return !m_AnimControl.CanSpinNext() || m_IsBonusPick;
        });
        yield return wait;

        m_UI.SetSpinButtonLight(true);
    }

    /// <summary>
    /// 초기화 시작 (여기서 심벌 중앙에 멈춰있도록 설정한다.)
    /// </summary>
    /// <param name="symbol"></param>
    private void InitSymbolData(List<int> symbol)
    {
        // Rows are reels and columns are the symbol slots of one reel.
        int rows = m_ScrollData.GetLength(0);
        int cols = m_ScrollData.GetLength(1);

        //심볼 가운데 찾기
        int[] centerIdx = { -1, -1, -1 };

        //라인 세로 배열에 값을 채워 나간다. 세로라인 만큼
        for (int i = 0; i < rows; ++i)
        {
            List<Transform> elements = new List<Transform>();

            //create wheel element
            for (int j = 0; j < cols; ++j)
            {
                // Each m_ScrollData value is an index into m_ElementTemplates, so the reel strip
                // is built from those prefabs.
                var item = Instantiate(m_ElementTemplates[m_ScrollData[i, j]]);
                item.SetActive(true);

                //휠 엘리멘트 하나에 심볼이 담긴다. (colums 객체에서 라인에 담을 원본 심볼 객체 prefab
                elements.Add(item.transform);
                

                // symbol holds three entries per reel, for top, middle and bottom. The search
                // finds the first column whose previous, own and next entries match, wrapping at
                // the ends. With 20 columns, j = 0 compares columns 19, 0 and 1.
                if (symbol != null && centerIdx[i] == -1)
                {
                    //모두 심볼이 null이 아니고 가운데 데이터가 -1이다
                    if (m_ScrollData[i, (j - 1) < 0 ? cols - 1 : (j - 1)] == symbol[(i * 3)]
                        && m_ScrollData[i, j] == symbol[(i * 3) + 1] && m_ScrollData[i, (j + 1) >= cols ? 0 : (j + 1)] == symbol[(i * 3) + 2])
                    {
                        centerIdx[i] = j;
                    }
                }
            }
            m_SpinSet[i].ReplaceElements(elements, false);
        }

        if (symbol != null)
        {
            // Each slot covers 360/cols degrees. With 20 columns that is 18°, so centre index 5
            // rotates the reel to 90°.
            float angle = 360f / cols;
            for (int i = 0; i < m_SpinSet.Length; ++i)
            {
                //셋(휠)에 센터인덱스에 angle만큼의 각도를 주어 정중앙(측) 에 멈추게 한다.
                m_SpinSet[i].m_RotItem.localEulerAngles = new Vector3(0, 0, centerIdx[i] * angle);
                m_SpinSet[i].ElementFace();
            }
        }
    }

    private void SetNextScene(int scene)
    {
        m_NextScene = scene;
        // Entering the pick scene opens the pick. In auto play a random pick 0 to 2 is chosen in
        // advance for StartAuto to wait for.
        if (m_NextScene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
        {
            m_IsBonusPick = true;

            if (m_IsAutoPlay)
            {
                m_AutoBonusIdx = UnityEngine.Random.Range(0, 300) % 3;
            }
        }

        // Auto play ends early when the UI reports the current scene as a stop-in-spin scene.
        if (m_IsAutoPlay && m_UI.CheckStopAutoInSpin(m_NowScene))
        {
            StopAutoPlay();
        }
    }

    private void SetNowScene(int scene, int show, PACHISLOTBonusData bd)
    {
        // On resume, current and next scene are the same, because no response has announced a next
        // scene yet.
        m_NowScene = scene;
        m_NextScene = scene;
        m_AnimControl.InitGame(scene, show, bd);

        // Resuming inside a pick scene reopens the pick straight away.
        if (m_NowScene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
        {
            m_IsBonusPick = true;
            ShowBonusPick();
        }
    }

    private bool CheckBigBonus()
    {
        return m_NowScene >= PACHISLOTDisplayData.SCENE_BIG_SEVEN;
    }

    private void ShowBonusPick()
    {
        SBriraTraData briratra = null;
        if (m_SpinResponse != null)
        {
            briratra = m_SpinResponse.getBriratra();
        }

        // State 1 makes StartAuto and StopAutoPlay treat the game as waiting on a pick.
        m_BonusState = 1;
        StartCoroutine(BonusPickAnim());
    }

    private IEnumerator BonusPickAnim()
    {
        m_UI.SetSpinButtonLight(true);

        // Loops until SelectBonusPick clears m_IsBonusPick. Local mode cycles the pick every 3 s
        // (0→1→2→0), and online it just waits each frame.
        while (m_IsBonusPick)
        {
            if (m_IsLocalModel)
            {
                //하나 선택했는데 기다려야할 시간이 있어야 하니 임시
                yield return Yielders.GetWaitForSeconds(3.0f);
                m_NowBonusIdx = m_NowBonusIdx + 1 > 2 ? 0 : m_NowBonusIdx + 1;

            }
            else
            {
                yield return Yielders.EndOfFrame;
            }
        }

        m_UI.SetSpinButtonLight(false);

        // The pick comes from the animation controller at the moment the player confirmed.
        m_NowBonusIdx = m_AnimControl.GetPickBonusIdx();

        // m_IsFirstBonus makes ShowSpin pass -1 as the bonus total and makes StopSpin's last press
        // trigger BonusFirstStop.
        m_IsFirstBonus = true;
        m_BonusState = 2;
        m_AnimControl.BonusFirstSpin(m_NowBonusIdx);
        //小九搖一開始大約兩秒的的伺服器傳輸時間，設計由動畫來cover住不會有不自然的感覺

        yield return ServerSpinResponse();
        // On a server error the coroutine ends before the reels start.
        if (m_IsResponseEerror)
            yield break;

        // Waits 2 s after the reply so the opening animation finishes before the reels start.
        yield return Yielders.GetWaitForSeconds(2f);

        m_UI.ShowBonusPointLight(true, false);
        yield return ShowSpin(false);

        yield return Yielders.GetWaitForSeconds(0.3f);
        // The short delay keeps m_BonusState at 2 while ShowSpin's work begins.
        m_BonusState = 0;
    }

    private void SelectBonusPick()
    {
        m_IsBonusPick = false;
        m_UI.SetSpinButtonLight(false);
        // None makes SpinAll return until ShowSpin sets Spin.
        m_GameState = GAME_STATE.None;
    }

    public void ShowBonusData()
    {
        // Non-empty rounds text is shown as the bonus counter. Otherwise the counter is cleared.
        if (m_BonusData != null && m_BonusData.getRounds() != string.Empty)
        {
            m_UI.SetBonusTimes(m_BonusData.getRounds());
        }
        else
        {
            m_UI.SetBonusTimes(string.Empty);
        }
    }

    private void SetBonusWay(int way)
    {
        // Way 1 requires stopping reels left to right and way 2 right to left. Any other value
        // keeps the previous order array but still stores the way.
        if (way == 1)
        {
            //top
            m_BonusWayData = new int[] { 0, 1, 2 };
 
        }
        else if (way == 2)
        {
            //bottom
            m_BonusWayData = new int[] { 2, 1, 0 };
        }
        m_BonusWay = way;
    }

    private void SendSpin(System.Action<object> onRecv)
    {
        CPACHISLOTSpinRequest request = new CPACHISLOTSpinRequest();
        request.setBetcount(m_BetCount);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);
        request.setOption(null);
        // Sends the chosen pick and whether the bet-way presses followed the required order.
        request.setSelectBonusType(m_NowBonusIdx);
        request.setBetWaySuccess(!m_IsFailPress);
        // When a game card is in use, its serial number goes with the request.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);
            ItemBoxController.Instance.CloseCancelGameCardBtn(true, true);
        }

        MessageHandler.instance.send(
            MessageTypeID.C_PACHISLOT_SLOT_SPIN,
            MessageTypeID.S_PACHISLOT_SLOT_SPIN,
            request,
            (object r) =>
            {
                onRecv(r);
            }
        );
    }

    private void SendResult(List<int> screen, System.Action<object> onRecv)
    {
        CPACHISLOTScreenVerifyRequest request = new CPACHISLOTScreenVerifyRequest();
        // The order id from the spin reply ties this screen check to that spin.
        request.setOrderID(m_OrderID);
        request.setScreen(screen);
        request.setHalltype(User.instance.GameType);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        MessageHandler.instance.send(
            MessageTypeID.C_PACHISLOT_SCREEN_VERIFY,
            MessageTypeID.S_PACHISLOT_SCREEN_VERIFY,
            request,
            (object r) =>
            {
                onRecv(r);
            }
        );
    }

    private void SeatToMachine()
    {
        // Only a seat verification response restores state. Anything else builds the reels with no
        // position.
        if (GlobalManager.m_ServerResponse is SPACHISLOTDoSeatVerifyResponse)
        {
            SPACHISLOTDoSeatVerifyResponse response = (SPACHISLOTDoSeatVerifyResponse)GlobalManager.m_ServerResponse;
            m_PachinSlotRBB.SetRBBHistory(response.getRbHistory());
            m_BonusData = response.getBonusData();
            if (m_BonusData != null && m_BonusData.getRounds() != string.Empty)
            {
                // Restores the bonus type as the current pick when the bonus session has rounds
                // left.
                m_NowBonusIdx = m_BonusData.getBonusType();
            }
            SetNowScene(response.getCurrentScene(), response.getLastShow(), response.getBonusData());
            m_BetCount = response.getBetCount();
            m_UI.m_SpinCost = m_BetCount;
            // The last scene is set before InitSymbolData so the reels come back on the server's
            // last symbols.
            m_AnimControl.SetLastScene(response.getCurrentScene());
            InitSymbolData(response.getSymbol());
        }
        else
        {
            InitSymbolData(null);
        }
    }
    public void AutoPlay()
    {
        // The button toggles: a second press stops auto play.
        if (m_IsAutoPlay)
        {
            StopAutoPlay();
            return;
        }
        m_IsAutoPlay = true;
        m_UI.ShowAutoPlay(m_IsAutoPlay);
        StartCoroutine(StartAuto());
    }
    public void StopAutoPlay()
    {
        if (m_IsAutoPlay == false && m_IsSpinTimeUp == false)
            return;

        // StartAuto's loop condition reads these flags, so clearing them ends that loop at its
        // next check.
        m_IsAutoPlay = false;
        m_StopAutoInEnd = false;
        m_IsSpinTimeUp = false;

        if (IsReplay() == false)
            GlobalManager.m_IsGamePlaying = false;

        StopCoroutine(StartAuto());
        m_UI.ShowAutoPlay(m_IsAutoPlay);
        m_UI.EnableAllButton();
        // Restores the spin button when idle or in a pick. It restores the stop buttons of reels
        // still spinning when mid-spin outside a bonus.
        if (m_GameState == GAME_STATE.Wait || m_BonusState == 1)
        {
            m_UI.SetSpinButton(true);
        }
        else if (m_GameState == GAME_STATE.Spin && m_BonusState == 0)
        {
            for (int i = 0; i < m_SpinSet.Length; ++i)
            {
                if (m_SpinSet[i].State == SpinRotation.emSpinState.Spinning)
                {
                    m_UI.SetStopButton(i, true);
                }
            }
        }
    }

    IEnumerator StartAuto()
    {
        // The loop also runs after a spin timeout, to finish the stops for the player.
        while (m_IsAutoPlay || (m_IsSpinTimeUp == true))
        {
            if (m_GameState == GAME_STATE.Wait || m_BonusState == 1)
            {
                // AutoCheckCanSpin returns true while the animation controller is busy, so this
                // waits until a new spin is allowed.
                WaitWhile wait = new WaitWhile(() =>
                {
                    return AutoCheckCanSpin();
                });
                yield return wait;

                if (m_IsExtraBonus)
                    yield return Yielders.GetWaitForSeconds(5.0f);

                if (m_BonusState == 1)
                {
                    yield return Yielders.GetWaitForSeconds(2.0f);
                }
                else if (m_UI.IsFastStop())
                {
                    yield return Yielders.GetWaitForSeconds(0.2f);
                }
                else
                {
                    yield return Yielders.GetWaitForSeconds(0.2f);
                }

                if (m_IsAutoPlay || m_IsSpinTimeUp)
                {
                    // In a pick, it waits until the animation's pick index reaches the random
                    // index chosen in SetNextScene, then confirms it.
                    if (m_IsBonusPick == true)
                    {
                        wait = new WaitWhile(() =>
                        {
                            return m_AnimControl.GetPickBonusIdx() != m_AutoBonusIdx;
                        });
                        yield return wait;
                    }

                    SpinAll();
                }

                if (m_BonusState == 1)
                {
                    yield return Yielders.GetWaitForSeconds(6.0f);
                }
                else if (m_UI.IsFastStop() || m_IsSpinTimeUp)
                {
                    yield return Yielders.GetWaitForSeconds(0.3f);
                }
                else
                {
                    yield return Yielders.GetWaitForSeconds(0.6f);
                }
            }
            else if (m_GameState == GAME_STATE.Spin && m_BonusState == 0 && m_IsStoping == false)
            {
                // Row 0 of m_TestAuto stops reels 0,1,2 and row 5 stops 2,1,0. Row 5 matches
                // SetBonusWay's order for way 2, so automatic presses follow the required order.
                if (m_StopCount < 3)
                {
                    if (m_BonusWay == 2 || (m_BonusData != null && m_BonusData.getRounds() == "3 29"))
                    {
                        m_StopRandomIdx = 5;
                    }
                    else
                    {
                        m_StopRandomIdx = 0;
                    }
                    int pos = m_TestAuto[m_StopRandomIdx, m_StopCount];

                    StopSpin(pos);
                }

                // Gives the win line time to draw before the loop goes on.
                if (m_StopCount == 3 && m_RewardType != emRewardType.無獎)
                {
                    //Win Line 그려질 시간을 주어야한다.
                    yield return Yielders.GetWaitForSeconds(1.2f);
                }
            }
            else if (m_GameState == GAME_STATE.Get)
            {
                // Get is turned back into Wait so the next iteration can spin.
                m_GameState = GAME_STATE.Wait;
            }

            if (m_UI.IsFastStop() || m_IsSpinTimeUp)
            {
                yield return Yielders.GetWaitForSeconds(0.3f);
            }
            else
            {
                yield return Yielders.GetWaitForSeconds(0.5f);
            }
        }
    }

    private bool AutoCheckCanSpin()
    {
        //小九瑤搖特別行為，有分進入時有倍率跟沒有倍率
        if (!m_AnimControl.CanSpinNext() && m_IsBonusPick && GlobalManager.m_NowSpineName == "797")
            return false;

        // Returning true means keep waiting.
        return !m_AnimControl.CanSpinNext();
    }

    public void StopAutoInRoundEnd()
    {
        // When idle, paid out or showing a win, auto play stops at once. During Read, Spin or None
        // the stop is deferred to ShowWinFlash.
        if (m_GameState == GAME_STATE.Wait || m_GameState == GAME_STATE.Get)
        {
            StopAutoPlay();
        }
        else if (m_GameState == GAME_STATE.Check)
        {
            StopAutoPlay();
        }
        else
        {
            m_StopAutoInEnd = true;
        }
        m_UI.ShowAutoPlay(false);
    }

    public bool IsGameSpin()
    {
        return m_GameState == GAME_STATE.Spin;
    }

    private void ExtraBonus()
    {
        SBriraTraData briratra = null;
        if (m_SpinResponse != null)
        {
            briratra = m_SpinResponse.getBriratra();
        }

        // A winning extra bonus disables spin and shows the popup for 3 s. Its close callback
        // re-enables spin and refreshes coins.
        if (briratra != null && briratra.getBingo() == true)
        {
            m_UI.SetSpinEnable(false);
            m_IsExtraBonus = true;
            ExtraBonusPopup.Show((int)briratra.getBriratraScore(), m_UI.transform, 3f, () =>
            {
                m_UI.SetSpinEnable(true);
                m_UI.ShowNowCoin();
                m_IsExtraBonus = false;
            }, true);
        }
        
    }

    #region ItemCard3DInterface methods
    public bool isCanUse
    {
        get
        {
            // 기본 게임만 아이템 카드 사용
            return GlobalManager.m_NowSpineName == "1" && IsReplay() == false;
        }
    }

    public bool isMoneyEnough
    {
        get
        {
            // Uses a strict comparison, so coins equal to the bet count report false here, while
            // SpinAll still lets that amount spin.
            return (m_UI.GetOwnCoins() > m_BetCount);
        }
    }
    #endregion
}
