/*
 * Keeps references to the slot machine's control buttons and switches them between fixed layouts,
 * one per phase of play. One of the two initializers must run first. SetInitialization reads the
 * Buttons from GameObjects assigned in the inspector. InitPathToCatchObj looks them up by child
 * path under a parent. Both store the Buttons in m_ButtonS and route the board button's click to
 * OnBoardClick. Each public On... method then sets the interactable state of all nine buttons and
 * the board's visibility, so a layout never depends on the one before it; Record and Introduction
 * stay interactable in every layout.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MachineButtonControl
{
    //GameButton

    public GameObject m_ButtonObj_Introduction;
    public GameObject m_ButtonObj_Record;
    public GameObject m_ButtonObj_AutoPlay;
    public GameObject m_ButtonObj_AutoPlayStop;
    public GameObject m_ButtonObj_Bet;
    public GameObject m_ButtonObj_MaxBet;
    public GameObject m_ButtonObj_Score;
    public GameObject m_ButtonObj_Start;
    public GameObject m_ButtonObj_AllStop;
    public GameObject m_ButtonObj_BoardBtn;

    private S_GameControlButton m_ButtonS;
    /// <summary>
    /// S_GameControlButton is a struct, so this getter returns a copy. Callers can change the
    /// Buttons it holds, but assigning a field of the returned value leaves m_ButtonS unchanged.
    /// </summary>
    public S_GameControlButton ButtonS {
        get {        return m_ButtonS;   }
    }

    #region Enum

    /// <summary>
    /// Numbered explicitly from 0 to 7, so a stored value keeps its meaning even if members are
    /// reordered.
    /// </summary>
    public enum GamePlayStatus
    {
        onFirstGame = 0,//剛進來遊戲時畫面的狀態

        onPrepareGame = 1,//剛進來遊戲準備給玩家操作時畫面的狀態

        onStartGame = 2,//玩家按下旋轉按鈕下去後轉動時的畫面狀態

        onStartGame_CanStop = 3,//玩家PushRect為滿級狀態，並且未User已扣pushScore時，畫面的狀態
        onStartGame_CanScore = 4,//玩家PushRect為已經扣pushScore狀態，此時可以玩家History.Score，按全轉也會自動衝Score，畫面的狀態

        onAutoPlay = 5,//開啟AutoPlay時的畫面狀態

        onBonusGame = 6,//進入BonusGame時的畫面狀態

        onShowGetScore = 7,//秀出利潤狀態
    }

    #endregion Enum

    #region Struct

    public struct S_GameControlButton
    {
        public Button Introduction;
        public Button Record;
        public Button AutoPlay;
        public Button AutoPlayStop;
        public Button Bet;
        public Button MaxBet;
        public Button Score;
        public Button Start;
        public Button AllStop;
        public Button BoardBtn;
        /// <summary>
        /// Starts every reference at null. A button that is never found stays null, and
        /// SetButtonOpenClose then skips it.
        /// </summary>
        public S_GameControlButton(bool swi)
        {
            Introduction = null;
            Record = null;
            AutoPlay = null;
            AutoPlayStop = null;
            Bet = null;
            MaxBet = null;
            Score = null;
            Start = null;
            AllStop = null;
            BoardBtn = null;
        }
    }

    #endregion Struct

    #region Method

    /// <summary>
    /// Builds a fresh set from the inspector-assigned objects. A null object, or one without a
    /// Button component, leaves that entry null instead of throwing.
    /// </summary>
    public void SetInitialization()
    {
        m_ButtonS = new S_GameControlButton(true);

        m_ButtonS.Introduction = GetObjButton(m_ButtonObj_Introduction);
        m_ButtonS.Record = GetObjButton(m_ButtonObj_Record);
        m_ButtonS.AutoPlay = GetObjButton(m_ButtonObj_AutoPlay);
        m_ButtonS.AutoPlayStop = GetObjButton(m_ButtonObj_AutoPlayStop);
        m_ButtonS.Bet = GetObjButton(m_ButtonObj_Bet);
        m_ButtonS.MaxBet = GetObjButton(m_ButtonObj_MaxBet);
        m_ButtonS.Score = GetObjButton(m_ButtonObj_Score);
        m_ButtonS.Start = GetObjButton(m_ButtonObj_Start);
        m_ButtonS.AllStop = GetObjButton(m_ButtonObj_AllStop);
        m_ButtonS.BoardBtn = GetObjButton(m_ButtonObj_BoardBtn);
        // The board is optional here; when present, its click goes to OnBoardClick. Calling an
        // initializer again adds another listener to the same Button, and each click then fires
        // OnBoardClick once per listener.
        if (m_ButtonS.BoardBtn != null)
        {
            m_ButtonS.BoardBtn.onClick.AddListener(OnBoardClick);
        }

        Check_InitFinish = true;
    }

    /// <summary>
    /// Looks each button up under parentObj by relative path: AutoPlay and AutoPlayStop sit under
    /// StateBtnAutoPlay, and Score, Start and AllStop under StateBtnSpin. Every path must resolve
    /// to an existing child, because .gameObject is read straight from the Find result; only a
    /// missing Button component is tolerated.
    /// </summary>
    public void InitPathToCatchObj(GameObject parentObj)
    {
        m_ButtonS = new S_GameControlButton(true);

        m_ButtonS.Introduction = GetObjButton(parentObj.transform.Find("BtnIntroduction").gameObject);
        m_ButtonS.Record = GetObjButton(parentObj.transform.Find("BtnRecord").gameObject);
        m_ButtonS.AutoPlay = GetObjButton(parentObj.transform.Find("StateBtnAutoPlay/BtnAutoPlay").gameObject);
        m_ButtonS.AutoPlayStop = GetObjButton(parentObj.transform.Find("StateBtnAutoPlay/BtnAutoPlayStop").gameObject);
        m_ButtonS.Bet = GetObjButton(parentObj.transform.Find("BtnBet").gameObject);
        m_ButtonS.MaxBet = GetObjButton(parentObj.transform.Find("BtnBetMax").gameObject);
        m_ButtonS.Score = GetObjButton(parentObj.transform.Find("StateBtnSpin/BtnScore").gameObject);
        m_ButtonS.Start = GetObjButton(parentObj.transform.Find("StateBtnSpin/BtnStart").gameObject);
        m_ButtonS.AllStop = GetObjButton(parentObj.transform.Find("StateBtnSpin/BtnAllStop").gameObject);
        m_ButtonS.BoardBtn = GetObjButton(parentObj.transform.Find("BoardBtn").gameObject);
        if (m_ButtonS.BoardBtn != null)
        {
            m_ButtonS.BoardBtn.onClick.AddListener(OnBoardClick);
        }
        Check_InitFinish = true;
    }

    /// <summary>
    /// First-entry layout: only Bet, MaxBet, Record and Introduction accept input and the board is
    /// hidden, so no spin can start yet.
    /// </summary>
    public void OnFirstEnterGame()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);
        SetButtonOpenClose(m_ButtonS.AllStop, false);
        SetButtonOpenClose(m_ButtonS.Score, false);
        SetButtonOpenClose(m_ButtonS.MaxBet, true);
        SetButtonOpenClose(m_ButtonS.Bet, true);
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, false);
        SetButtonOpenClose(m_ButtonS.Record, true);
        SetButtonOpenClose(m_ButtonS.Introduction, true);
        // The board is shown or hidden rather than made non-interactable. It is dereferenced
        // directly, so every layout method needs BoardBtn to have been found.
        m_ButtonS.BoardBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Ready-to-play layout, and the only one where Start, Bet, MaxBet and AutoPlay are all
    /// interactable; the board is shown.
    /// </summary>
    public void OnGamePrepareFinish()
    {
        SetButtonOpenClose(m_ButtonS.Start, true);//開啟Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, false);
        SetButtonOpenClose(m_ButtonS.Score, false);
        SetButtonOpenClose(m_ButtonS.MaxBet, true);//開啟MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, true);//開啟Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, true);//開啟Autoplay鈕(視情況決定開啟狀態，有時候AutoPlay會不給開啟)
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, false);
        SetButtonOpenClose(m_ButtonS.Record, true);
        SetButtonOpenClose(m_ButtonS.Introduction, true);
        m_ButtonS.BoardBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// While the reels turn, every play control is off, leaving only Record and Introduction, and
    /// the board is hidden.
    /// </summary>
    public void OnGameStart()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);//關閉Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, false);//關閉AllStop鈕
        SetButtonOpenClose(m_ButtonS.Score, false);//關閉Score鈕
        SetButtonOpenClose(m_ButtonS.MaxBet, false);//關閉MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, false);//關閉Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);//關閉Autoplay鈕(有可能停在按下去的畫面上)
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, false);
        SetButtonOpenClose(m_ButtonS.Record, true);//開啟Record鈕，這邊開是因為VIP玩家可以開，MG玩家按下去依然沒反應
        SetButtonOpenClose(m_ButtonS.Introduction, true);//開啟Introduction鈕
        m_ButtonS.BoardBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as OnGameStart, except AllStop becomes interactable and the board is shown. The board
    /// is visible in exactly three layouts: this one, OnGamePrepareFinish and OnGameStart_Score,
    /// which are the ones where Start, AllStop or Score is interactable.
    /// </summary>
    public void OnGameStart_AllStop()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);//關閉Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, true);//開啟AllStop鈕
        SetButtonOpenClose(m_ButtonS.Score, false);//關閉Score鈕
        SetButtonOpenClose(m_ButtonS.MaxBet, false);//關閉MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, false);//關閉Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);//關閉Autoplay鈕(有可能停在按下去的畫面上)
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, false);
        SetButtonOpenClose(m_ButtonS.Record, true);//開啟Record鈕，這邊開是因為VIP玩家可以開，MG玩家按下去依然沒反應
        SetButtonOpenClose(m_ButtonS.Introduction, true);//開啟Introduction鈕
        m_ButtonS.BoardBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Spinning layout with Score as the only play control and the board shown.
    /// </summary>
    public void OnGameStart_Score()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);//關閉Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, false);//關閉AllStop鈕
        SetButtonOpenClose(m_ButtonS.Score, true);//開啟Score鈕
        SetButtonOpenClose(m_ButtonS.MaxBet, false);//關閉MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, false);//關閉Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);//關閉Autoplay鈕(有可能停在按下去的畫面上)
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, false);
        SetButtonOpenClose(m_ButtonS.Record, true);//開啟Record鈕，這邊開是因為VIP玩家可以開，MG玩家按下去依然沒反應
        SetButtonOpenClose(m_ButtonS.Introduction, true);//開啟Introduction鈕
        m_ButtonS.BoardBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// During auto play, AutoPlayStop is the only play control offered. The board stays hidden, so
    /// it cannot trigger the Space hotkey action.
    /// </summary>
    public void OnAutoPlayMode()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);//關閉Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, false);//關閉AllStop鈕
        SetButtonOpenClose(m_ButtonS.Score, false);//關閉Score鈕
        SetButtonOpenClose(m_ButtonS.MaxBet, false);//關閉MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, false);//關閉Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);//關閉Autoplay鈕
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, true);
        SetButtonOpenClose(m_ButtonS.Record, true);//開啟Record鈕，這邊開是因為VIP玩家可以開，MG玩家按下去依然沒反應
        SetButtonOpenClose(m_ButtonS.Introduction, true);//開啟Introduction鈕
        m_ButtonS.BoardBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Bonus layout: every play control is off, AutoPlayStop included, and the board is hidden.
    /// </summary>
    public void OnBonusGameMode()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);//關閉Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, false);//關閉AllStop鈕
        SetButtonOpenClose(m_ButtonS.Score, false);//關閉Score鈕
        SetButtonOpenClose(m_ButtonS.MaxBet, false);//關閉MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, false);//關閉Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);//關閉Autoplay鈕(有可能停在按下去的畫面上)
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, false);//關閉AutoPlayStop按鈕
        SetButtonOpenClose(m_ButtonS.Record, true);//開啟Record鈕，這邊開是因為VIP玩家可以開，MG玩家按下去依然沒反應
        SetButtonOpenClose(m_ButtonS.Introduction, true);//開啟Introduction鈕
        m_ButtonS.BoardBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same buttons as OnAutoPlayMode: AutoPlayStop stays interactable while the win is shown.
    /// </summary>
    public void OnShowGetScore()
    {
        SetButtonOpenClose(m_ButtonS.Start, false);//關閉Start鈕
        SetButtonOpenClose(m_ButtonS.AllStop, false);//關閉AllStop鈕
        SetButtonOpenClose(m_ButtonS.Score, false);//關閉Score鈕
        SetButtonOpenClose(m_ButtonS.MaxBet, false);//關閉MaxBet鈕
        SetButtonOpenClose(m_ButtonS.Bet, false);//關閉Bet鈕
        SetButtonOpenClose(m_ButtonS.AutoPlay, false);//關閉Autoplay鈕(有可能停在按下去的畫面上)
        SetButtonOpenClose(m_ButtonS.AutoPlayStop, true);
        SetButtonOpenClose(m_ButtonS.Record, true);//開啟Record鈕
        SetButtonOpenClose(m_ButtonS.Introduction, true);//開啟Introduction鈕
        m_ButtonS.BoardBtn.gameObject.SetActive(false);
    }

    #endregion Method

    #region FunctionTools

    /// <summary>
    /// Returns the Button on obj, or null when obj is null or has no Button. The null is stored,
    /// and the layout helper skips it later.
    /// </summary>
    private Button GetObjButton(GameObject obj)
    {
        Button SetButton = null;
        if (obj != null)
        {
            SetButton = obj.GetComponent<Button>();
        }
        return SetButton;
    }

    //設定按鈕開啟或關閉
    private void SetButtonOpenClose(Button buttonObj, bool swi)
    {
        // Only interactable changes: a disabled button stays visible but ignores clicks.
        if (buttonObj != null)
        {
            buttonObj.interactable = swi;
        }
    }

    /// <summary>
    /// Visibility counterpart of SetButtonOpenClose, with the same null skip.
    /// </summary>
    private void SetObjActive(GameObject obj, bool swi)
    {
        if (obj != null)
        {
            obj.SetActive(swi);
        }
    }

    #endregion FunctionTools

    #region OnClickFunction

    /// <summary>
    /// Board clicks run whatever action is registered for the Space hotkey in
    /// HotKeyManager.GameHotKey, so the board and the key do the same thing.
    /// </summary>
    public void OnBoardClick()
    {
        // An unregistered entry holds null, so it is checked before being invoked.
        if (HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] != null)
        {
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space]();
        }
    }

    #endregion OnClickFunction

    #region FlowControl

    /// <summary>
    /// Set to true at the end of both initializers.
    /// </summary>
    private bool Check_InitFinish;

    #endregion
}
