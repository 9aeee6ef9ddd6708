/*
 * Runs a two-seat mahjong table, one human player against an NPC, as a Unity UI component: Awake
 * finds its child objects, InitByInfo takes room and bet data, and RunLoop then resets the table,
 * deals and plays until someone wins or the game is drawn. Game decisions and server traffic come
 * from an AIBase component (m_FeederAI), whose coroutines fill one shared ChowPongResultInfo that
 * this class reads after each step to create, move, destroy and sort tile GameObjects. Six lists
 * hold each side's hand, melds and discards; the hand and discard lists own their tile objects,
 * which are destroyed on reset. Each step of Playing asks MGDH_RollBack whether a saved table is
 * being resumed, so finished steps can be skipped and values taken from rollbackParm. A click only
 * queues an auto-play switch, and the request goes to the server at fixed checkpoints in the loop.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MGDH_Controller : MonoBehaviour {
    /// <summary>
    /// Client-side action and meld types. Values start at 100, so they never overlap the
    /// ServerNameList codes. NONE marks an empty open-zone slot, and AddToMinPaiSet and
    /// GetOpenZoneCount test for it.
    /// </summary>
    public enum NameList {
        NONE = 100,
        ROUNDSTARTCHANGETILE,
        CHANGEALLTILE,
        Space,
        CHOW,
        PONG,
        KONG,
        READY,
        WIN,
        SHOTGUN,
        ADDKONG,
        HIDEKONG,
    }

    /// <summary>
    /// Meld type codes as they arrive in rollback data; setRollBackMinPai casts the integers to
    /// this enum and maps them onto NameList through MGDH_RollBack.ServerNamelistToClient.
    /// </summary>
    public enum ServerNameList {
        CHOW_SIDE = 1,
        CHOW_ONLY = 2,
        CHOW_SORT = 3,
        Pong = 4,
        HIDEKONG = 5,
        KONG = 6,
    }


    private MGDH_ButtonCB m_InputListener;
    private SelfDrawWinAnim m_selfDrawWinAnimInst;

    private GameObject m_BG;
    private GameObject m_GrandSlamBG;

    private GameObject m_PlayerSide;
    private GameObject m_PlayerAbandonZone;
    private GameObject m_PlayerOpenZone;
    private GameObject m_NPCSide;
    private GameObject m_NPCAbandonZone;
    private GameObject m_NPCOpenZone;
    private GameObject m_AutoPlayBtn;
    private GameObject m_AutoPlayBtn_Disable;
    private GameObject m_AutoPlayBtn_Normal;
    private GameObject m_BetInfo;
    private GameObject m_BaoTile;
    private RectTransform m_StartChangeAnimPos;
    private DondenAnim m_DondenAnim;
    private MGDH_Animation m_GirlAnim;
    private TileData m_PlayerHuTile;
    private TileData m_NPCHuTile;

    private TingPaiViewer m_TingPaiViewer = null;
    private MGDH_ShowSFX m_SFX;
    private MGDH_ResultBoard m_ResultBoard;
    private ChallengeBoard m_ChallengeBoard;

    private GameObject m_StartChangeAnimPrefab;
    private GameObject m_MahjongPrefab;

    private GameObject m_MoPaiTile;
    private GameObject m_EnterTile;
    private GameObject m_HaidiGrandSlam;

    /// <summary>
    /// These public references are set from outside Awake, unlike the private objects below that
    /// Awake finds by path.
    /// </summary>
    public GameObject changeTileTextInst;
    public LEDCounter counterInst;
    public MGDH_ChanceBoard chanceBoardInst;
    public RubTileBoard rubTileBoardInst;
    public ChangeAllTile m_ChangeAllTiles;
    /// <summary>
    /// One TileData per indicator slot; SetBaoTile fills them in order and hides the rest.
    /// </summary>
    public TileData[] baoTileInst;

    private Text m_RoomID;
    private Text m_BetMoney;
    private Text m_GrandSlamMoney;
    private EatPonBar m_ChowPongBar;
    private RichTingBar m_RichTingBar;
    private TingPaiDelayDiscard m_TingPaiDelayDiscard;


    /// <summary>
    /// Settings row picked by SetGameMode; Awake sets the Free row and InitByInfo replaces it from
    /// HallType.
    /// </summary>
    public MGDH_RowData config;

    // TileSize
    private int tileWidth = 93;
    /// <summary>
    /// Layout sizes in the parent's local units. A tile is 93 wide, discard rows step by
    /// tileHeight_Big, and InitMahjongTile copies all three values onto each TileData.
    /// </summary>
    private float tileHeight_Small = 46.7f;
    private int tileHeight_Big = 101;
    /// <summary>
    /// Hand anchors used by SortTile: the player's last tile sits at x = -206 and earlier tiles
    /// extend leftward, while the NPC's last tile sits at x = 113 and earlier tiles extend
    /// rightward.
    /// </summary>
    private int playerTileOffset = 206, NPCTileOffset = 113;
    /// <summary>
    /// Minimum seconds from the start of an NPC discard decision to the tile leaving the hand;
    /// Playing waits out whatever part of it the AI and effects did not use.
    /// </summary>
    private float m_npcThrowTime = 0.05f;

    // GameState
    private MGDHInfo m_initInfo = new MGDHInfo();
    /// <summary>
    /// Toggles for the draw tile, change-tile tile and haidi grand-slam objects found in Awake.
    /// </summary>
    public void SetMoPaiTileVisible(bool visible) {
        m_MoPaiTile.SetActive(visible);
    }
    public void SetEnterTileVisible(bool visible) {
        m_EnterTile.SetActive(visible);
    }
    public void SetHaidiGrandSlamVisible(bool visible) {
        m_HaidiGrandSlam.SetActive(visible);
    }
    /// <summary>
    /// True while InitMahjongPosition deals the player's starting hand; Playing clears it at its
    /// start. Read through IsInitChangeTile.
    /// </summary>
    private bool isInitChangeTile = false;
    /// <summary>
    /// Count of discards made this game. Each player or NPC discard adds one, and a rollback at
    /// Player_Draw_Ready replaces it from rollbackParm. It is passed to the AI's draw and take
    /// steps.
    /// </summary>
    private int curRound = 0;

    public bool IsInitChangeTile()
    {
        return isInitChangeTile;
    }

    public MGDHInfo InitInfo {
        get { return m_initInfo; }
    }

    // Mahjongs
    private List<GameObject> m_playerCurTiles = new List<GameObject>();
    /// <summary>
    /// The open-zone slots are built once in Awake, one per child of each zone, and are reused:
    /// ResetAll cleans them instead of removing them. The hand and abandon lists, by contrast, hold
    /// live tile objects that are destroyed and cleared.
    /// </summary>
    private List<OpenTileInfo> m_playerOpenTiles = new List<OpenTileInfo>();
    private List<GameObject> m_playerAbandonTiles = new List<GameObject>();
    private List<GameObject> m_npcCurTiles = new List<GameObject>();
    private List<OpenTileInfo> m_npcOpenTiles = new List<OpenTileInfo>();
    private List<GameObject> m_npcAbandonTiles = new List<GameObject>();

    /// <summary>
    /// These getters return the lists themselves, so a caller that adds or removes entries changes
    /// the state this class lays out.
    /// </summary>
    public List<GameObject> PlayerCurTiles {
        get { return m_playerCurTiles; }
    }
    public List<OpenTileInfo> PlayerOpenTiles {
        get { return m_playerOpenTiles; }
    }
    public List<GameObject> PlayerAbandonTiles {
        get { return m_playerAbandonTiles; }
    }
    public List<GameObject> NPCCurTiles {
        get { return m_npcCurTiles; }
    }
    public List<OpenTileInfo> NPCOpenTiles {
        get { return m_npcOpenTiles; }
    }
    public List<GameObject> NPCAbandonTiles {
        get { return m_npcAbandonTiles; }
    }
    public SelfDrawWinAnim GetSelfDrawWinAnim()
    {
        return m_selfDrawWinAnimInst;
    }

    /// <summary>
    /// The AI that drives every turn. InitByInfo sets it and m_NetworkAI from components on this
    /// object after it adds a NetworkAI.
    /// </summary>
    private AIBase m_FeederAI;
    private NetworkAI m_NetworkAI;
    /// <summary>
    /// True from the start of RunLoop until Playing leaves its loop.
    /// </summary>
    private bool isPlaying = false;
    /// <summary>
    /// Set when the auto-play button is clicked and cleared once the server accepts the switch.
    /// While it is set, the button is hidden and the loop sends the request at its next checkpoint.
    /// </summary>
    private bool isReadyToRestAutoPlay = false;

    public bool IsPlaying() 
    {
        return isPlaying;
    }

    public bool IsReadyToRestAutoPlay() {
        return isReadyToRestAutoPlay;
    }

    /// <summary>
    /// The auto-play state is stored only in which button child is active: on means the Normal
    /// child is inactive. The setter swaps the two children and has the change-all control update
    /// its button.
    /// </summary>
    public bool IsAutoPlay {
        get
        {
            return !m_AutoPlayBtn_Normal.activeSelf;
        }
        set
        {
            m_AutoPlayBtn_Normal.SetActive(!value);
            m_AutoPlayBtn_Disable.SetActive(value);
            m_ChangeAllTiles.AutoPlaySetEnableButton();
        }
    }

    /// <summary>
    /// Resolves every child by a fixed path, so a renamed child makes Find return null, and the
    /// following .gameObject or GetComponent call then throws.
    /// </summary>
    void Awake() {
        m_InputListener = GetComponent<MGDH_ButtonCB>();
        m_BG = transform.Find("BG").gameObject;
        m_GrandSlamBG = transform.Find("GrandSlamBG").gameObject;
        m_PlayerSide = transform.Find("PlayerSide").gameObject;
        m_PlayerAbandonZone = transform.Find("PlayerAbandonZone").gameObject;
        m_PlayerOpenZone = transform.Find("PlayerOpenZone").gameObject;
        m_NPCSide = transform.Find("NPCSide").gameObject;
        m_NPCAbandonZone = transform.Find("NPCAbandonZone").gameObject;
        m_NPCOpenZone = transform.Find("NPCOpenZone").gameObject;
        m_HaidiGrandSlam = transform.Find("HaidiGrandSlam").gameObject;
        m_MoPaiTile = transform.Find("PlayerSide_front/MoPaiTile").gameObject;
        m_EnterTile = transform.Find("PlayerSide_front/EnterTile").gameObject;
        m_PlayerHuTile = transform.Find("PlayerSide_front/PlayerHu").GetComponent<TileData>();
        m_NPCHuTile = transform.Find("NPCSide_front/NPCHu").GetComponent<TileData>();
        m_ChowPongBar = transform.Find("ChowPongBar").GetComponent<EatPonBar>();
        m_RoomID = transform.Find("BetInfo/RoomID").GetComponent<Text>();
        m_BetMoney = transform.Find("BetInfo/BetMoney").GetComponent<Text>();
        m_GrandSlamMoney = transform.Find("BetInfo/GrandSlamMoney").GetComponent<Text>();
        m_RichTingBar = transform.Find("RichTingBar").GetComponent<RichTingBar>();
        m_TingPaiDelayDiscard = transform.Find("TingPaiDelayDiscardBtn").GetComponent<TingPaiDelayDiscard>();
        m_selfDrawWinAnimInst = transform.Find("SelfDrawWinAnim").GetComponent<SelfDrawWinAnim>();
        m_AutoPlayBtn = transform.Find("AutoPlayBtn").gameObject;
        m_AutoPlayBtn_Disable = transform.Find("AutoPlayBtn/Disable").gameObject;
        m_AutoPlayBtn_Normal = transform.Find("AutoPlayBtn/Normal").gameObject;
        m_BetInfo = transform.Find("BetInfo").gameObject;
        m_BaoTile = transform.Find("BaoTile").gameObject;
        m_StartChangeAnimPos = transform.Find("StartChangeAnimPos").GetComponent<RectTransform>();
        m_DondenAnim = transform.Find("DondenAnim").GetComponent<DondenAnim>();
        m_GirlAnim = transform.Find("GirlAnimation").GetComponent<MGDH_Animation>();
        m_TingPaiViewer = transform.Find("TingPaiViewer").GetComponent<TingPaiViewer>();
        m_SFX = transform.Find("SFX").GetComponent<MGDH_ShowSFX>();
        m_ResultBoard = transform.Find("ResultBoard").GetComponent<MGDH_ResultBoard>();
        m_ChallengeBoard = transform.Find("ChallengeBoard").GetComponent<ChallengeBoard>();
        
        // Both prefabs come from the resource center. StartChangeAnim is instantiated once per
        // fresh game in InitMahjongPosition, and Mahjong_Player is instantiated for every tile by
        // CreateDisplayTile.
        m_StartChangeAnimPrefab = ResourceCenter.instance.getResource("StartChangeAnim", ".prefab", "Prefabs/GamePlayHall/MGDH/") as GameObject;
        m_MahjongPrefab = ResourceCenter.instance.getResource("Mahjong_Player", ".prefab", "Prefabs/GamePlayHall/MGDH/") as GameObject ;

        // Each open zone gets one OpenTileInfo per child, so the number of meld slots equals the
        // child count. DoDonden and AddToMinPaiSet index the first four of them.
        for (int i = 0; i < m_PlayerOpenZone.transform.childCount; i++) {
            OpenTileInfo info = new OpenTileInfo();
            info.main = this;
            info.transPos = m_PlayerOpenZone.transform.GetChild(i);
            info.isPlayerSide = true;
            m_playerOpenTiles.Add(info);
        }
        for (int i = 0; i < m_NPCOpenZone.transform.childCount; i++) {
            OpenTileInfo info = new OpenTileInfo();
            info.main = this;
            info.transPos = m_NPCOpenZone.transform.GetChild(i);
            info.isPlayerSide = false;
            m_npcOpenTiles.Add(info);
        }

        // Set eat/pong button event for any newbee..
        EventTriggerListener.Get(m_ChowPongBar.eatBtn).onClick += m_InputListener.OnEatButtonClick;
        ButtonEffectSoundListener.SetButtonSound(m_ChowPongBar.eatBtn, EffectSound.None, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ChowPongBar.pongBtn).onClick += m_InputListener.OnPongButtonClick;
        ButtonEffectSoundListener.SetButtonSound(m_ChowPongBar.pongBtn, EffectSound.None, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ChowPongBar.kongBtn).onClick += m_InputListener.OnKongButtonClick;
        ButtonEffectSoundListener.SetButtonSound(m_ChowPongBar.kongBtn, EffectSound.None, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ChowPongBar.readyBtn).onClick += m_InputListener.OnReadyButtonClick;
        ButtonEffectSoundListener.SetButtonSound(m_ChowPongBar.readyBtn, EffectSound.None, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ChowPongBar.winBtn).onClick += m_InputListener.OnWinButtonClick;
        ButtonEffectSoundListener.SetButtonSound(m_ChowPongBar.winBtn, EffectSound.None, EffectSound.UI_Choose);

        // Set MoPai Click event.
        EventTriggerListener.Get(m_MoPaiTile).onClick += m_InputListener.OnMoPaiBtnClick;
        EventTriggerListener.Get(m_EnterTile).onClick += m_InputListener.OnBeginChangeTileClick;

        // Set AutoPlay event
        EventTriggerListener.Get(m_AutoPlayBtn_Disable).onClick += OnAutoPlayBtnClick;
        ButtonEffectSoundListener.SetButtonSound(m_AutoPlayBtn_Disable, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_AutoPlayBtn_Normal).onClick += OnAutoPlayBtnClick;
        ButtonEffectSoundListener.SetButtonSound(m_AutoPlayBtn_Normal, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        // Default settings until InitByInfo applies the hall type.
        SetGameMode(0);

		HotKeyManager.CloseSystemHotKey = true;
    }

    /// <summary>
    /// Queues an auto-play switch instead of sending it. The click is ignored while a switch is
    /// already pending or once the network AI reports IsDropPai; otherwise both pending flags are
    /// set and the button is hidden. The loops in InitMahjongPosition and Playing later call
    /// SendSetAutoPlay. The A hotkey bound in InitByInfo calls this with a null object.
    /// </summary>
    public void OnAutoPlayBtnClick(GameObject go) {
        if (isReadyToRestAutoPlay == true) {
            //If have a sent-request, dont send again;
            return;
        } else if (m_NetworkAI.IsDropPai == true) {
            //Too late to send the request;
            return;
        }

        isReadyToRestAutoPlay = true;
        m_FeederAI.isReadyToRestAutoPlay = true;
        m_AutoPlayBtn.SetActive(false);

        MGDH_RollBack.Instance.DebugMessage("Ready AutoPlay to " + !IsAutoPlay);
    }

    /// <summary>
    /// Sends the opposite of the current auto-play state for this seat and waits for the matching
    /// reply. Only on a success code are the pending flags cleared, the button shown again and
    /// IsAutoPlay flipped. On failure the flags stay set, so the next checkpoint in the loop sends
    /// the request again.
    /// </summary>
    public IEnumerator SendSetAutoPlay() {
        CMGDHAutoPlayRequest request = new CMGDHAutoPlayRequest();
        request.setSeatId(InitInfo.seatID);
        // The request asks for !IsAutoPlay, and IsAutoPlay itself flips only after a successful
        // reply, so the request and the flip agree.
        request.setOpen(!IsAutoPlay);
        MessageHandler.instance.send(MessageTypeID.C_GAME_AUTO_PLAY, request);

        GameEventArgs iAmBack = new GameEventArgs(null, MessageTypeID.S_GAME_AUTO_PLAY_BACK);
        yield return StartCoroutine(MGDH_Utility.socketUtility.WaitingServer(iAmBack));
        SMGCHAutoPlayResponse backData = iAmBack.data as SMGCHAutoPlayResponse;

        //這邊做錯誤碼
        if (MessageErrorCodeManager.instance.CheckReturnSucess(backData.getErrorCode().ToString() ,MessageBoxPos.Msg)) {
            this.isReadyToRestAutoPlay = false;
            m_FeederAI.isReadyToRestAutoPlay = false;
            m_AutoPlayBtn.SetActive(true);
            this.IsAutoPlay = !this.IsAutoPlay;
            m_TingPaiDelayDiscard.ReSet();

            MGDH_RollBack.Instance.DebugMessage("Reset AutoPlay to " + this.IsAutoPlay);
        }
    }

    public void SetChowPonBarShow(bool isShow) {
        m_ChowPongBar.Show = isShow;
    }

    public void SetChowPonBarClickable(bool eat, bool pong, bool kong, bool ready, bool win) {
        m_ChowPongBar.SetButtonClickable(eat, pong, kong, ready, win);
    }

    /// <summary>
    /// Entry point for one game: it clears the previous game's objects, registers with the rollback
    /// helper, marks the bet menu, then deals and plays. Dealing reads from m_FeederAI, so
    /// InitByInfo must have run first.
    /// </summary>
    public IEnumerator RunLoop() {
        ResetAll();
        MGDH_RollBack.Instance.SetControlData(this);
        // The bet menu's dmg state stays FALSE while a game runs; Playing sets it to NULL when its
        // loop ends.
        UIManager.instance.GetUI<MGDH_UI>().MGDH_BET_MENU.DMGState = MGDH_BetMenu.dmg.FALSE;
        isPlaying = true;
        yield return StartCoroutine(InitMahjongPosition());
        yield return StartCoroutine(Playing());
        yield return null;
    }

    /// <summary>
    /// Stores the room data, applies its hall type and attaches a NetworkAI to this object.
    /// m_FeederAI is whichever AIBase GetComponent returns, which is the new NetworkAI when no
    /// other AIBase is attached. The normal or grand-slam background is chosen from isDaManGuan,
    /// and the A hotkey is bound to the auto-play toggle.
    /// </summary>
    public void InitByInfo(MGDHInfo inputInfo) {
        m_initInfo = inputInfo;

        SetGameMode(m_initInfo.HallType);

        AIBase AI = gameObject.AddComponent<NetworkAI>();
        AI.main = this;
        m_FeederAI = GetComponent<AIBase>();
        m_NetworkAI = GetComponent<NetworkAI>();
        m_RoomID.text = m_initInfo.RoomID.ToString();
        m_BetMoney.text = m_initInfo.BetMoney.ToString();
        m_GrandSlamMoney.text = m_initInfo.DaManGuanMoney.ToString();
        m_BG.SetActive(!m_initInfo.isDaManGuan);
        m_GrandSlamBG.SetActive(m_initInfo.isDaManGuan);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () => { OnAutoPlayBtnClick(null); };
    }

    /// <summary>
    /// Only S_MGDH_GAME_GOTO_NEXT is acted on, and it stops the LED counter; every other message
    /// type is ignored.
    /// </summary>
    public void HandleEvent(GameEventArgs evt) {
        MessageTypeID msgType = (MessageTypeID)evt.messageId;
        switch (msgType) {
            case MessageTypeID.S_MGDH_GAME_GOTO_NEXT:
                ForceTimerGotoZero();
                break;
        }
    }

    /// <summary>
    /// Applies the starting auto-play state and runs the AI's Init. The auto-play button stays
    /// hidden until InitMahjongPosition shows it after the deal.
    /// </summary>
    public IEnumerator WaitInitiate(bool isautoplay) 
    {
        IsAutoPlay = isautoplay;
        m_AutoPlayBtn.SetActive(false);

        yield return StartCoroutine(m_FeederAI.Init());
    }

    /// <summary>
    /// 0, 1 and 2 select the Free, Normal and Rich rows; any other value leaves config as it was.
    /// </summary>
    public void SetGameMode(int mode) {
        switch(mode) {
            case 0:
                config = MGDH_Utility.AMFConfig.Free;
                break;
            case 1:
                config = MGDH_Utility.AMFConfig.Normal;
                break;
            case 2:
                config = MGDH_Utility.AMFConfig.Rich;
                break;
        }
    }

    public void ForceTimerGotoZero() {
        counterInst.Stop();
    }

    /// <summary>
    /// Returns the table to empty: it destroys every hand and discard tile object, cleans the open
    /// slots in place, resets the discard count and hides both win tiles, the bet info and the tile
    /// areas.
    /// </summary>
    private void ResetAll() {
        HideResultBoard();
        m_ChangeAllTiles.Reset();
        m_PlayerHuTile.gameObject.SetActive(false);
        m_NPCHuTile.gameObject.SetActive(false);

        curRound = 0;

        MGDH_Utility.DestroyGameObjList(m_playerCurTiles);
        MGDH_Utility.DestroyGameObjList(m_npcCurTiles);
        MGDH_Utility.DestroyGameObjList(m_npcAbandonTiles);
        MGDH_Utility.DestroyGameObjList(m_playerAbandonTiles);

        foreach (OpenTileInfo t in m_npcOpenTiles) {
            t.Clean();
        }
        foreach (OpenTileInfo t in m_playerOpenTiles) {
            t.Clean();
        }

        m_BetInfo.SetActive(false);
        SetAllTileVisible(false);
    }

    /// <summary>
    /// Deals the opening hands and runs the change-tile phase. For a fresh game the start animation
    /// plays and the player's tiles are first shown upright, then laid down before the final
    /// reveal; a resumed game skips both animations. A manual player then waits in
    /// WaitPlayerChangeTile, while auto-play, or a game resumed past that state, only enables the
    /// change-all button.
    /// </summary>
    private IEnumerator InitMahjongPosition() {
        if (!User.instance.IsSlamMode) {
            AudioManager.instance.BGM_Change(BGM.BGM_InGame_List, 0.8f);
        } else {
            AudioManager.instance.BGM_Change(BGM.BGM_InGame_Bonus_List, 0.8f);
        }
        AudioManager.instance.AMB_Change(AMB.Casino_02);
        // -1 is treated as a fresh game, 0 or less as still inside the change-tile phase, and a
        // positive value as already past it.
        int rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_ChangePai); 
        if ( rollbackState == -1) {
            GameObject startChangeItem = GameObject.Instantiate(m_StartChangeAnimPrefab);
            startChangeItem.transform.SetParent(m_StartChangeAnimPos, false);
            startChangeItem.transform.localPosition = new Vector3(0, 0, 0);
            startChangeItem.transform.localScale = new Vector3(1, 1, 1);
            MGDHStartAnim startChangeAnimInst = startChangeItem.GetComponent<MGDHStartAnim>();
            yield return StartCoroutine(startChangeAnimInst.Play());
            GameObject.Destroy(startChangeAnimInst.gameObject);
        }

        m_BetInfo.SetActive(true);
        SetAllTileVisible(true);
        // An empty list hides every indicator slot until the real indicators are set after the
        // deal.
        SetBaoTile(new List<int>());

        // Generate NPC MahjongTiles.
        for (int i = 0; i < m_FeederAI.GetTileLengthFromNpcInit(); i++) {
            int id = m_FeederAI.GetTileFromNPCInit();
            NPCAddTile(id);
        }
        SortNPCTile(false);

        isInitChangeTile = true;
        //Generate player MahjongTiles 
        for (int i = 0; i < m_FeederAI.GetTileLengthFromPlayerInit(); i++) {
            int id = m_FeederAI.GetTileFromPlayerInit();
            float posX = i * -tileWidth - playerTileOffset;
            GameObject obj = PlayerAddTile(id);
            TileData temp = obj.GetComponent<TileData>();
            temp.Show(true);
            temp.CurState = TileData.TileState.NORMAL;
        }
        // For a fresh deal the player's hand is first only aligned in dealt order and then laid
        // down with a sound; the sorted reveal below runs on every path.
        if (rollbackState == -1) {
			SortPlayerTile(true);
			AudioManager.instance.EffectSound_Play(EffectSound.Play_Open);
			yield return new WaitForSeconds(0.6f);
			LieDownPlayerTile();
			AudioManager.instance.EffectSound_Play(EffectSound.Play_Cover);
			yield return new WaitForSeconds(0.35f);
		}

        // Indicators appear only after the deal; the hand is then sorted and turned to show.
        SetBaoTile(m_FeederAI.GetBaoPai());
        SortPlayerTile(false);
        ShowPlayerTile(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Open);

        m_AutoPlayBtn.SetActive(true);
        if (rollbackState <= 0) {
            // A queued switch is sent both before and after the change-tile step, so a click made
            // during the wait is picked up as well.
            if (isReadyToRestAutoPlay ) {
                // we ignore the res; 
                yield return StartCoroutine(SendSetAutoPlay());
            }
            if (!IsAutoPlay) {
                yield return StartCoroutine(m_FeederAI.WaitPlayerChangeTile());
            } else {
                m_ChangeAllTiles.EnableButtonTest(true);
            }
            if (isReadyToRestAutoPlay ) {
                yield return StartCoroutine(SendSetAutoPlay());
            }
        } else {
            // forece change
            m_FeederAI.main.m_ChangeAllTiles.EnableButtonTest(true);
            yield return null;
        }
        // The claim bar and the change-all control become active only after the deal and the
        // change-tile phase are done.
        m_ChowPongBar.gameObject.SetActive(true);
        m_ChangeAllTiles.gameObject.SetActive(true);
    }

    /// <summary>
    /// Removes the hand tile at TileIndex by moving the last tile into its slot, which reorders the
    /// hand; Playing calls SortPlayerTile after the discard to restore ID order. Example: with 14
    /// tiles and index 3, tile 13 moves to index 3 and the count becomes 13. The removed ID is then
    /// added as a new tile in the player's discard rows.
    /// </summary>
    public void PlayerDiscardTile(int TileIndex) {
        GameObject GOtoBreak = m_playerCurTiles[TileIndex];
        int ID = GOtoBreak.GetComponent<TileData>().TileID;
        GameObject.Destroy(GOtoBreak);

        m_playerCurTiles[TileIndex] = m_playerCurTiles[m_playerCurTiles.Count - 1];
        m_playerCurTiles.RemoveAt(m_playerCurTiles.Count - 1);

        TileData discarded = AddTileToPlayerAbandonZone(ID);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Discard);
    }

    /// <summary>
    /// Main turn loop. Each pass runs the player draw (repeated after every self kong), the player
    /// discard, the NPC's claim on that discard, a draw-game check, the NPC draw, the NPC discard,
    /// the player's claim and a second check. aiResult is one object reused by every AI call, so
    /// each step reads fields the previous AI call just wrote. needDrawTile turns false after a
    /// successful non-kong claim, so the claimer goes straight to discarding.
    /// </summary>
    private IEnumerator Playing() {
        isInitChangeTile = false;
        float tempotime = 0.2f;
        ChowPongResultInfo aiResult = new ChowPongResultInfo();
        bool needDrawTile = true;

        // Most steps below run when the rollback answer is 0 or below and take a saved value from
        // rollbackParm when it is exactly 0; each check has its own variant.
        int rollbackState = 0;
        object rollbackParm = new object();
        while (true) {
            // Player Draw Tile.
            if (needDrawTile == true) {
                bool someoneWin = false;
                // Repeats while the player's draw ends in a kong: a successful hidden or added
                // kong needs a replacement tile, so the loop draws again. A failed or declined
                // action breaks out to the discard, and a win ends the game.
                while (true) {
                    yield return new WaitForSeconds(tempotime);

                    // At Player_Draw_Ready any answer of 0 or above restores curRound from
                    // rollbackParm, but only an answer of 0 or below runs the draw request.
                    rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_Draw_Ready, ref rollbackParm);
                    if (rollbackState >= 0) {
                        curRound = (int)rollbackParm;
                    }
                    if (rollbackState <= 0) {
                        yield return StartCoroutine(m_FeederAI.PlayerDrawTile(aiResult));
                    }

                    // At Player_Draw_End an answer of 0 takes the drawn tile ID from rollbackParm
                    // instead of the AI. A positive answer skips the whole draw handling and goes
                    // on to discarding.
                    rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_Draw_End, ref rollbackParm);
                    if (rollbackState <= 0) {
                        if (rollbackState == 0) {
                            aiResult.moPaiID = (int)rollbackParm;
                        }
                        MGDH_RollBack.Instance.DebugMessage("     draw card id:" + aiResult.moPaiID);
                        int drawTileID = aiResult.moPaiID;
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_DrawCard);
                        // The drawn tile is appended at x = -93 and not sorted yet, so it stays
                        // last in the list; the ADDKONG case of ShowPostProcess removes the last
                        // hand tile and relies on that.
                        PlayerAddTile(drawTileID, -tileWidth);
                        PrintDebugString();
                        if (IsAutoPlay) {
                            yield return StartCoroutine(m_FeederAI.AutoPlayerDrawTilePostProcess(drawTileID, curRound, aiResult));
                        } else {
                            yield return StartCoroutine(m_FeederAI.PlayerDrawTilePostProcess(drawTileID, curRound, aiResult));
                            // A switch clicked during the manual wait is sent now, and the same
                            // draw is then run through the auto-play routine.
                            if (isReadyToRestAutoPlay) {
                                // we ignore the res; 
                                yield return StartCoroutine(SendSetAutoPlay());
                                yield return StartCoroutine(m_FeederAI.AutoPlayerDrawTilePostProcess(drawTileID, curRound, aiResult));
                            }
                        }

                        if (aiResult.isSuccess == true) {
							if(aiResult.tileType == NameList.WIN) {
                                someoneWin = true;
								yield return StartCoroutine(m_selfDrawWinAnimInst.Play(drawTileID));
                                aiResult.isSelfDrawWin = true;
                                yield return StartCoroutine(PlayEndProcess(aiResult));
                                break;
							}
							// After a kong the indicators are reloaded from the AI before the kong
							// is laid out.
							if(aiResult.tileType == NameList.HIDEKONG || aiResult.tileType == NameList.ADDKONG) {
								SetBaoTile(m_FeederAI.GetBaoPai());
							}

                            MGDH_RollBack.Instance.DebugMessage("Player kong hu End");
                            yield return new WaitForSeconds(tempotime);
                            yield return StartCoroutine(ShowPostProcess(aiResult, drawTileID, m_playerCurTiles, m_playerOpenTiles, null, true));
                            PrintDebugString();
                            // An added kong lets the NPC try to rob it with the same tile; if that
                            // returns WIN, the game ends here.
                            if (aiResult.tileType == NameList.ADDKONG) {
                                yield return StartCoroutine(m_FeederAI.NPCChanKongHu(drawTileID, aiResult));
                                if (aiResult.tileType == NameList.WIN) {
                                    someoneWin = true;
                                    yield return StartCoroutine(PlayEndProcess(aiResult));
                                    break;
                                }
                            }
                        } else {
                            break;
                        }
                    } else {
                        break;
                    }
                }
                if (someoneWin == true) {
                    break;
                }
            }

            // Stays -1 unless the discard below sets it or rollbackParm supplies it at
            // Npc_Take_Ready.
            int playerDiscardTileID = -1;
            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_Drop_Ready, ref rollbackParm);
            if (rollbackState <= 0) {
                //Player DisCard.
                if (IsAutoPlay) {
                    // Auto-play picks the index and discards here. On the manual path this block
                    // makes the discard only when a switch to auto-play was queued.
                    yield return StartCoroutine(m_FeederAI.AutoPlayerDiscardTileIndex(aiResult));
                    PlayerDiscardTile(aiResult.selectedTileIndex);
                } else {
                    yield return StartCoroutine(m_FeederAI.PlayerDiscardTileIndex(aiResult));
                    if (isReadyToRestAutoPlay) {
                        // we ignore the res; 
                        yield return StartCoroutine(SendSetAutoPlay());
                        yield return StartCoroutine(m_FeederAI.AutoPlayerDiscardTileIndex(aiResult));
                        PlayerDiscardTile(aiResult.selectedTileIndex);
                    }
                } 
                // Catches a click made after the manual discard, so the switch goes out before the
                // NPC's turn.
                if (isReadyToRestAutoPlay) {
                    // we ignore the res; 
                    yield return StartCoroutine(SendSetAutoPlay());
                }
                // Plays the effect for what the discard step reported, such as a READY
                // declaration.
                yield return StartCoroutine(ShowPostProcess(aiResult, 0, null, null, null, true));
                // The newest abandon entry is taken as the tile just discarded, and its ID is what
                // the NPC may claim.
                TileData playerDiscard = m_playerAbandonTiles[m_playerAbandonTiles.Count - 1].GetComponent<TileData>();
				playerDiscardTileID = playerDiscard.TileID;
                // A READY discard is tinted (1, 1, 0.5); DoDonden carries that colour across when
                // the discard piles swap.
                if (aiResult.tileType == NameList.READY) {
                    playerDiscard.SetColor(1.0f, 1.0f, 0.5f);
                }
                ++curRound;
                MGDH_RollBack.Instance.DebugMessage("Player DisCard End");
                yield return new WaitForSeconds(tempotime);
                // Restores ID order after the removal moved the last tile into the gap.
                SortPlayerTile(false);
                PrintDebugString();
                ShowTingPaiBar(aiResult);
                ShowmTingPaiDelayDiscardBtn(aiResult);
            }
            // NPC Response For Player Discard Tile
            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Npc_Take_Ready, ref rollbackParm);
            // On resume at this step, the discard to claim comes from rollbackParm because
            // playerDiscardTileID was not set above.
            if (rollbackState == 0) {
                playerDiscardTileID = (int)rollbackParm;
            }
            if (rollbackState <= 0) {
                // The NPC draws by default; only a successful non-kong claim below clears this.
                needDrawTile = true;
                yield return StartCoroutine(m_FeederAI.NPCTakePlayerTile(playerDiscardTileID, curRound, aiResult));

                if (aiResult.isSuccess == true) {
                    MGDH_RollBack.Instance.DebugMessage("NPC Take Player Tile End");
                    yield return new WaitForSeconds(tempotime);
                    // The claimed tile is the last entry of the player's discard list;
                    // ShowPostProcess destroys that object and puts the ID into the NPC's meld.
                    yield return StartCoroutine(ShowPostProcess(aiResult, playerDiscardTileID, m_npcCurTiles, m_npcOpenTiles, m_playerAbandonTiles, false));
                    yield return new WaitForSeconds(aiResult.animSec);
                    PrintDebugString();
                    if (aiResult.tileType == NameList.WIN) {
                        yield return StartCoroutine(PlayEndProcess(aiResult));
                        break;
                    } else if (aiResult.tileType != NameList.KONG && aiResult.tileType != NameList.ADDKONG) {
                        needDrawTile = false;
                    } else {
                        SetBaoTile(m_FeederAI.GetBaoPai());
                    }
                    MGDH_RollBack.Instance.DebugMessage("Npc eat pong kong End");
                }
            }
            // Haidi LaoYue
            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_Ready_HAIDILAOYUE);
            // The player has just discarded, so IsDrawGame(true) checks the NPC's discard pile for
            // 20 tiles. A 0 answer for Player_Ready_HAIDILAOYUE forces the same end on resume.
            if (IsDrawGame(true) || rollbackState == 0) {
                yield return StartCoroutine(DrawGame(aiResult));
                break;
            }

            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Npc_Take_End);

            // NPC Draw Tile
            if (needDrawTile) {
                bool someoneWin = false;
                while (true) {
                    // No pause before the NPC's draw while it is in rich ready.
                    if (!m_FeederAI.NPCIsInRichReady()) {
                        yield return new WaitForSeconds(tempotime);
                    }

                    rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Npc_Draw_Ready,ref rollbackParm);
                    if (rollbackState <= 0) {
                        yield return StartCoroutine(m_FeederAI.NPCDrawTile(aiResult));
                    }

                    rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Npc_Draw_End, ref rollbackParm);
                    // At Npc_Draw_End an answer of 1 leaves the NPC draw loop without drawing, 0
                    // takes the drawn ID from rollbackParm, and any other answer uses the AI's
                    // value.
                    if (rollbackState == 1 ) {
                        break;
                    } else if (rollbackState == 0 ) {
                        aiResult.moPaiID = (int)rollbackParm;
                    }
                    MGDH_RollBack.Instance.DebugMessage("     draw card id:" + aiResult.moPaiID);
                    int NPCDrawID = aiResult.moPaiID;
                    // isLieDown and isShow both follow PlayerIsInRichReady, so the drawn tile is
                    // hidden unless the player is in rich ready.
                    NPCAddTile(NPCDrawID, m_FeederAI.PlayerIsInRichReady(), m_FeederAI.PlayerIsInRichReady());
                    PrintDebugString();
                    yield return StartCoroutine(m_FeederAI.NPCDrawTilePostProcess(NPCDrawID, curRound, aiResult));

                    if (aiResult.isSuccess == true) {
                        if (aiResult.tileType == NameList.WIN) {
                            someoneWin = true;
                            yield return StartCoroutine(PlayEndProcess(aiResult));
                            break;
                        } else if (aiResult.tileType == NameList.HIDEKONG || aiResult.tileType == NameList.ADDKONG) {
                            SetBaoTile(m_FeederAI.GetBaoPai());
                        }

                        MGDH_RollBack.Instance.DebugMessage("Npc kong hu End");
                        yield return new WaitForSeconds(tempotime);
                        yield return StartCoroutine(ShowPostProcess(aiResult, NPCDrawID, m_npcCurTiles, m_npcOpenTiles, null, false));
                        yield return new WaitForSeconds(aiResult.animSec);
                        PrintDebugString();
                        if (aiResult.tileType == NameList.ADDKONG) {
                            // The player may rob the NPC's added kong; a WIN ends the game.
                            yield return StartCoroutine(m_FeederAI.PlayerChanKongHu(NPCDrawID, aiResult));
                            if (aiResult.tileType == NameList.WIN) {
                                someoneWin = true;
                                yield return StartCoroutine(PlayEndProcess(aiResult));
                                break;
                            }
                        }
                    } else {
                        break;
                    }
                }
                if (someoneWin == true) {
                    break;
                }
            }

            MGDH_RollBack.Instance.DebugMessage("NPC Npc discard ready");
            // NPC Discard Tile
            int NPCDiscardID = -1;
            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Npc_Drop_Ready, ref rollbackParm);
            if (rollbackState <= 0) {
                // Timestamp for the minimum throw time. Example: if the AI and effects take 0.02
                // s, 0.05 - 0.02 = 0.03 s more is waited before the tile moves.
                DateTime startTime = DateTime.Now;
                yield return StartCoroutine(m_FeederAI.NPCDiscardTileIndex(aiResult));

                yield return StartCoroutine(ShowPostProcess(aiResult, 0, null, null, null, false));
                double differenceSeconds = m_npcThrowTime - (DateTime.Now - startTime).TotalSeconds;
                if (differenceSeconds > 0) {
                    yield return new WaitForSeconds((float)differenceSeconds);
                }
                // In this step the AI returns the hand index of the tile to discard in moPaiID,
                // not a tile ID.
                int NPCDiscardIndex = aiResult.moPaiID;
                GameObject tile = m_npcCurTiles[NPCDiscardIndex];
                NPCDiscardID = tile.GetComponent<TileData>().TileID;
                GameObject.Destroy(tile);
                // Same swap-with-last removal as PlayerDiscardTile; SortNPCTile below restores ID
                // order.
                m_npcCurTiles[NPCDiscardIndex] = m_npcCurTiles[m_npcCurTiles.Count - 1];
                m_npcCurTiles.RemoveAt(m_npcCurTiles.Count - 1);

                TileData npcDiscard = AddTileToNPCAbandonZone(NPCDiscardID);
                if (aiResult.tileType == NameList.READY) {
                    npcDiscard.SetColor(1.0f, 1.0f, 0.5f);
                }
                // mahjongSound is indexed by the tile ID, so every ID must fall inside that table.
                AudioManager.instance.EffectSound_Play(MGDH_Utility.mahjongSound[NPCDiscardID], false, 0f, 1f);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_Discard);

                ++curRound;
                MGDH_RollBack.Instance.DebugMessage("NPC Npc discard end");
                yield return new WaitForSeconds(tempotime);
                SortNPCTile(false);
                PrintDebugString();
                ShowTingPaiBar(aiResult);
                ShowmTingPaiDelayDiscardBtn(aiResult);
            }


            // On resume at this step, the NPC discard to claim comes from rollbackParm.
            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_Take_Ready, ref rollbackParm);
            if (rollbackState == 0) {
                NPCDiscardID = (int)rollbackParm;
            }

            if (rollbackState <= 0) {
                // Player Response For NPC Discard Tile.
                if (IsAutoPlay) {
                    yield return StartCoroutine(m_FeederAI.AutoPlayerTakeNPCTile(NPCDiscardID, curRound, aiResult));
                } else {
                    yield return StartCoroutine(m_FeederAI.PlayerTakeNPCTile(NPCDiscardID, curRound, aiResult));
                    if (isReadyToRestAutoPlay) {
                        // we ignore the res; 
                        yield return StartCoroutine(SendSetAutoPlay());
                        yield return StartCoroutine(m_FeederAI.AutoPlayerTakeNPCTile(NPCDiscardID, curRound, aiResult));
                    }
                }
                // Second checkpoint, for a switch clicked after the player's response.
                if (isReadyToRestAutoPlay) {
                    // we ignore the res; 
                    yield return StartCoroutine(SendSetAutoPlay());
                }
                // We still need draw when Take Chongtan.
                needDrawTile = true;
                if (aiResult.isSuccess == true) {
                    // Play Eat/Pong/Kong Effect
                    MGDH_RollBack.Instance.DebugMessage("Player Take NPC Tile Process");
                    yield return new WaitForSeconds(tempotime);
                    // The claimed tile is removed from the end of the NPC's discard list and
                    // inserted into the player's meld.
                    yield return StartCoroutine(ShowPostProcess(aiResult, NPCDiscardID, m_playerCurTiles, m_playerOpenTiles, m_npcAbandonTiles, true));
                    yield return new WaitForSeconds(aiResult.animSec);
                    PrintDebugString();
                    if (aiResult.tileType == NameList.WIN) {
                        yield return StartCoroutine(PlayEndProcess(aiResult));
                        break;
                    } else if (aiResult.tileType != NameList.KONG && aiResult.tileType != NameList.ADDKONG) {
                        needDrawTile = false;
                    } else {
                        SetBaoTile(m_FeederAI.GetBaoPai());
                    }
                    MGDH_RollBack.Instance.DebugMessage("Player eat pong kong End");
                }
            }

            rollbackState = MGDH_RollBack.Instance.isTheState(MGDH_RollBack.TableTurnState.Player_Ready_HAIDILAOYUE);
            // Haidi LaoYue
            if (IsDrawGame(false) || rollbackState == 0) {
                yield return StartCoroutine(DrawGame(aiResult));
                break;
            }

            // The NPC's pile already holds 20, so the check after the player's next discard will
            // end the game; the change-all button is disabled now.
            if (IsDrawGame(true)) {
                m_ChangeAllTiles.EnableButtonTest(false);
            }
        }

        // Reached only through a break on a win or a drawn game.
        isPlaying = false;

        UIManager.instance.GetUI<MGDH_UI>().MGDH_BET_MENU.DMGState = MGDH_BetMenu.dmg.NULL;
        
        yield return null;
    }

    /// <summary>
    /// Shows the waiting-tile list for two seconds. ShowPostProcess starts this without waiting on
    /// it and waits the same two seconds itself.
    /// </summary>
    private IEnumerator ShowTingPaiViewer(List<int> input) {
        m_TingPaiViewer.Show(input);
        yield return new WaitForSeconds(2.0f);
        m_TingPaiViewer.Hide();
    }

    /// <summary>
    /// Only a READY result refreshes the rich-ready bar from both sides' states; any other result
    /// leaves the bar as it is.
    /// </summary>
    private void ShowTingPaiBar(ChowPongResultInfo result) {
        switch (result.tileType) {
            case NameList.READY:
                m_RichTingBar.Show(m_FeederAI.PlayerIsInRichReady(), m_FeederAI.NPCIsInRichReady());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same rule as ShowTingPaiBar, applied to the delay-discard button.
    /// </summary>
    private void ShowmTingPaiDelayDiscardBtn(ChowPongResultInfo result) {
        switch (result.tileType) {
            case NameList.READY:
                m_TingPaiDelayDiscard.Show(m_FeederAI.PlayerIsInRichReady(), m_FeederAI.NPCIsInRichReady());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true on the player's turn when the NPC has 20
    /// or more discards, or on the NPC's turn when the player has 20 or more. Example: isPlayerTurn
    /// true with 19 NPC discards gives false; the twentieth NPC discard makes it true.
    /// </summary>
    public bool IsDrawGame(bool isPlayerTurn) {
        if (isPlayerTurn && m_npcAbandonTiles.Count >= 20 || !isPlayerTurn && m_playerAbandonTiles.Count >= 20)
            return true;
        return false;
    }

    /// <summary>
    /// Ends a game that reached the discard limit. The AI's DrawGame runs, every hand is shown,
    /// both ready states are announced for two seconds, and only a ready player goes on to
    /// FetchMoonFromSea. If that succeeds, the result is handled as a self-drawn win, so
    /// PlayEndProcess plays no win effect.
    /// </summary>
    IEnumerator DrawGame(ChowPongResultInfo aiResult) {
        yield return StartCoroutine(m_FeederAI.DrawGame(aiResult));

        m_ChangeAllTiles.EnableButtonTest(false);

        NPCTileLieDown(true);
        AllTileShow(true);
        PrintDebugString();

        bool isPlayerReady = m_FeederAI.PlayerIsReady();
        bool isNPCReady = m_FeederAI.NPCIsReady();
        m_SFX.ShowReadyOrNot(isPlayerReady, isNPCReady, 2f);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Fair);
        yield return new WaitForSeconds(2);
        if (isPlayerReady == false)
            yield break;
        HideCenterInfo();

        yield return StartCoroutine(m_FeederAI.FetchMoonFromSea(aiResult));
        if (aiResult.isSuccess) {
            aiResult.isSelfDrawWin = true;
            yield return StartCoroutine(PlayEndProcess(aiResult));
        }
    }

    /// <summary>
    /// Sets every tile in the player's hand to CLICKABLE, or back to NORMAL.
    /// </summary>
    public void EnableAllTileClick(bool enable) {
        foreach (GameObject tileObj in m_playerCurTiles) {
            TileData tile = tileObj.GetComponent<TileData>();
            if (enable) {
                tile.CurState = TileData.TileState.CLICKABLE;
            } else {
                tile.CurState = TileData.TileState.NORMAL;
            }
        }
    }
    public void AllTileLieDown(bool isLieDown) {
        PlayerTileLieDown(isLieDown);
        NPCTileLieDown(isLieDown);
        
    }
    public void PlayerTileLieDown(bool isLieDown) {
        foreach (GameObject tileObj in m_playerCurTiles) {
            TileData tile = tileObj.GetComponent<TileData>();
            tile.IsLieDown = isLieDown;
        }
    }
    public void NPCTileLieDown(bool isLieDown) {
        foreach (GameObject tileObj in m_npcCurTiles) {
            TileData tile = tileObj.GetComponent<TileData>();
            tile.IsLieDown = isLieDown;
        }

    }
    /// <summary>
    /// Shows or hides the hand areas, the discard areas, the indicator strip and each open-slot
    /// child; the open-zone parents themselves stay active.
    /// </summary>
    public void SetAllTileVisible(bool isShow) {
        m_BaoTile.SetActive(isShow);
        m_PlayerSide.SetActive(isShow);
        m_PlayerAbandonZone.SetActive(isShow);
        m_NPCSide.SetActive(isShow);
        m_NPCAbandonZone.SetActive(isShow);

        for (int i = 0; i < m_PlayerOpenZone.transform.childCount; i++) {
            m_PlayerOpenZone.transform.GetChild(i).gameObject.SetActive(isShow);
        }
        for (int i = 0; i < m_NPCOpenZone.transform.childCount; i++) {
            m_NPCOpenZone.transform.GetChild(i).gameObject.SetActive(isShow);
        }
    }
    public void AllTileShow(bool isShow) {
        ShowPlayerTile(isShow);
        foreach (GameObject tileObj in m_npcCurTiles) {
            TileData tile = tileObj.GetComponent<TileData>();
            tile.Show(isShow);
        }
    }

    public void ShowPlayerTile(bool isShow) {
        foreach (GameObject tileObj in m_playerCurTiles) {
            TileData tile = tileObj.GetComponent<TileData>();
            tile.Show(isShow);
        }
    }
    /// <summary>
    /// Switches each hand tile to the LIEDOWN type, unlike PlayerTileLieDown, which sets the
    /// IsLieDown flag.
    /// </summary>
    public void LieDownPlayerTile() {
        foreach (GameObject tileObj in m_playerCurTiles) {
            TileData tile = tileObj.GetComponent<TileData>();
            tile.SetType(TileType.LIEDOWN);
        }
    }

    /// <summary>
    /// Clears the middle of the table for the result and sea-draw views: bet info, indicators, both
    /// discard areas, the claim bar and the change-all control.
    /// </summary>
    public void HideCenterInfo() {
        m_BetInfo.SetActive(false);
        m_BaoTile.SetActive(false);

        m_PlayerAbandonZone.SetActive(false);
        m_NPCAbandonZone.SetActive(false);
        m_ChowPongBar.gameObject.SetActive(false);
        m_ChangeAllTiles.gameObject.SetActive(false);
    }

    public IEnumerator DoDondenAnim() {
        m_DondenAnim.gameObject.SetActive(true);
        yield return StartCoroutine(m_DondenAnim.Play());
        m_DondenAnim.gameObject.SetActive(false);
    }

    /// <summary>
    /// Swaps the two sides of the table. Open slots are exchanged pair by pair, hand IDs are
    /// rebuilt on the opposite side, and discard piles are rebuilt on the opposite side with their
    /// colours. A player hand whose count is 2 mod 3, such as 14 after a draw, holds one extra
    /// tile; that last tile is taken out first and appended again afterwards, so it stays with the
    /// player and is not swapped.
    /// </summary>
    public void DoDonden() {
        // Exchange the OpenZone tile info.
        for (int i = 0; i < 4; i++) {
            m_playerOpenTiles[i].Exchange(m_npcOpenTiles[i]);
        }

        // Set the player hand pai and npc hand pai id.
        List<int> playerTempHandPaiID = new List<int>();
        List<int> npcTempHandPaiID = new List<int>();
        List<Color> playerTempAbandonPaiColor = new List<Color>();
        List<Color> npcTempAbandonPaiColor = new List<Color>();

        GameObject lastTile = null;
        // Example: 14 % 3 == 2 sets the flag and keeps the drawn tile aside; 13 % 3 == 1 swaps the
        // whole hand.
        bool resetLastTile = (m_playerCurTiles.Count % 3 == 2);
        if (resetLastTile) {
            lastTile = m_playerCurTiles[m_playerCurTiles.Count - 1];
            m_playerCurTiles.RemoveAt(m_playerCurTiles.Count - 1);
        }
        // The temporary lists are named for their destination: playerTempHandPaiID collects the
        // NPC's IDs, which become the player's hand.
        for (int j = 0; j < m_npcCurTiles.Count; j++) {
            playerTempHandPaiID.Add(m_npcCurTiles[j].GetComponent<TileData>().TileID);
        }
        for (int j = 0; j < m_playerCurTiles.Count; j++) {
            npcTempHandPaiID.Add(m_playerCurTiles[j].GetComponent<TileData>().TileID);
        }

        SetNpcHandPai(npcTempHandPaiID);
        SetPlayerHandPai(playerTempHandPaiID);

        // Outside rich ready, every tile of the player's new hand is made clickable.
        if (!m_FeederAI.PlayerIsInRichReady()) {
            for (int i = 0; i < m_playerCurTiles.Count; i++) {
                m_playerCurTiles[i].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
            }
        }

        if (resetLastTile) {
            // The kept tile takes the next index and stands upright again after the rebuilt hand.
            lastTile.GetComponent<TileData>().index = m_playerCurTiles.Count;
            lastTile.GetComponent<TileData>().IsLieDown = false;
            m_playerCurTiles.Add(lastTile);
        }

        // Set the player abandon pai and npc abandon pai id.
        npcTempHandPaiID.Clear();
        MGDH_Utility.GenIDList(m_playerAbandonTiles, npcTempHandPaiID);
        MGDH_Utility.GenColorList(m_playerAbandonTiles, npcTempAbandonPaiColor);
        playerTempHandPaiID.Clear();
        MGDH_Utility.GenIDList(m_npcAbandonTiles, playerTempHandPaiID);
        MGDH_Utility.GenColorList(m_npcAbandonTiles, playerTempAbandonPaiColor);

        // The old objects are destroyed only after their IDs and colours have been copied.
        MGDH_Utility.DestroyGameObjList(m_playerAbandonTiles);
        MGDH_Utility.DestroyGameObjList(m_npcAbandonTiles);

        for (int i = 0; i < playerTempHandPaiID.Count; i++) {
            AddTileToPlayerAbandonZone(playerTempHandPaiID[i], playerTempAbandonPaiColor[i]);
        }
        for (int i = 0; i < npcTempHandPaiID.Count; i++) {
            AddTileToNPCAbandonZone(npcTempHandPaiID[i], npcTempAbandonPaiColor[i]);
        }

        m_RichTingBar.Change();
        m_TingPaiDelayDiscard.Change();

        PrintDebugString();
    }

    /// <summary>
    /// Logs each hand as ID(name) pairs followed by each open slot's debug text, one line per side.
    /// </summary>
    private void PrintDebugString() {
        string outString = string.Empty;
        for (int i = 0; i < m_playerCurTiles.Count; i++) {
            outString += m_playerCurTiles[i].GetComponent<TileData>().TileID.ToString() + "(";
            outString += MGDH_Utility.TileIDToName(m_playerCurTiles[i].GetComponent<TileData>().TileID) + ") ";
        }
        for (int i = 0; i < m_playerOpenTiles.Count; i++) {
            outString += m_playerOpenTiles[i].DebugString() + " ";
        }
        Debuger.Log("MGDH_Message Player " + outString);
        outString = string.Empty;
        for (int i = 0; i < m_npcCurTiles.Count; i++) {
            outString += m_npcCurTiles[i].GetComponent<TileData>().TileID.ToString() + "(";
            outString += MGDH_Utility.TileIDToName(m_npcCurTiles[i].GetComponent<TileData>().TileID) + ") ";
        }
        for (int i = 0; i < m_npcOpenTiles.Count; i++) {
            outString += m_npcOpenTiles[i].DebugString() + " ";
        }
        Debuger.Log("MGDH_Message NPC " + outString);
    }

    /// <summary>
    /// Starts the layout for an NPC claim without waiting for it, so the caller gets control back
    /// before the effect finishes.
    /// </summary>
    public void NpcTakePlayerTilePostProcess(ChowPongResultInfo result, int NPCDiscardID) {
        StartCoroutine(ShowPostProcess(result, NPCDiscardID, m_npcCurTiles, m_npcOpenTiles, m_playerAbandonTiles, false));
    }

    public void PlayerTakeNpcTilePostProcess(ChowPongResultInfo result, int NPCDiscardID) {
        StartCoroutine(ShowPostProcess(result, NPCDiscardID, m_playerCurTiles, m_playerOpenTiles, m_npcAbandonTiles, true));
    }

    /// <summary>
    /// Applies a claim or a self action to the tiles on screen. inputTileID is the tile taken from
    /// the other side or just drawn; curTiles and openZoneList belong to the acting side;
    /// abandonZone is the opponent's discard list for a claim, or null for an action on the actor's
    /// own tiles. The effect cases set result.animSec, and several callers in Playing wait that
    /// long afterwards. WIN changes nothing here.
    /// </summary>
    private IEnumerator ShowPostProcess(ChowPongResultInfo result, int inputTileID, List<GameObject> curTiles, List<OpenTileInfo> openZoneList, List<GameObject> abandonZone, bool isPlayer) {
        switch (result.tileType) {
            // An added kong upgrades the slot at addKongMinPaiSetIdx to KONG and adds the fourth
            // tile to it.
            case NameList.ADDKONG:

                    if (isPlayer) {
                        m_GirlAnim.SetPlayOnce(MGDH_Animation.AnimState.CHOW);
                    }


                result.animSec = m_SFX.ShowSFXAndSound(isPlayer, NameList.KONG);
                OpenTileInfo info = openZoneList[result.addKongMinPaiSetIdx];
                info.tileType = NameList.KONG;
                info.AddTile(inputTileID);
                info.Refresh();
                // The fourth tile is removed from the end of the opponent's pile when claimed,
                // otherwise from the end of the actor's hand, where the draw in Playing appended
                // it.
                if (abandonZone != null) {
                    GameObject.Destroy(abandonZone[abandonZone.Count - 1]);
                    abandonZone.RemoveAt(abandonZone.Count - 1);
                } else {
                    GameObject.Destroy(curTiles[curTiles.Count - 1]);
                    curTiles.RemoveAt(curTiles.Count - 1);
                }
                break;
            // READY shows the declaration, updates both rich-ready displays, waits out the effect
            // and switches the music. A player also sees the waiting tiles, and the two-second
            // wait here matches the viewer's own.
            case NameList.READY:

                if (isPlayer) {
                    m_GirlAnim.SetPlayOnce(MGDH_Animation.AnimState.READY);
                }


                result.animSec = m_SFX.ShowSFXAndSound(isPlayer, result.tileType);
                m_RichTingBar.Show(m_FeederAI.PlayerIsInRichReady(), m_FeederAI.NPCIsInRichReady());
                m_TingPaiDelayDiscard.Show(m_FeederAI.PlayerIsInRichReady(), m_FeederAI.NPCIsInRichReady());
                yield return new WaitForSeconds(result.animSec);
                AudioManager.instance.BGM_Change(BGM.BGM_InGame_Ready_List, 0.8f);
                if (isPlayer) {
                    StartCoroutine(ShowTingPaiViewer(result.tingPai));
                    yield return new WaitForSeconds(2.0f);
                }
                break;
            case NameList.WIN:
                break;
            // Melds built from hand tiles. result.values lists hand indices and may end early with
            // -1. The objects are collected first and removed by reference afterwards, because
            // removing by index one at a time would shift the later indices.
            case NameList.CHOW:
            case NameList.PONG:
            case NameList.KONG:
            case NameList.HIDEKONG:

                    if (isPlayer) {
                        m_GirlAnim.SetPlayOnce(MGDH_Animation.AnimState.CHOW);
                    }
                

                result.animSec = m_SFX.ShowSFXAndSound(isPlayer, result.tileType);
                // If abandonZone is null, It is self side play.
  
                List<int> tileIDs = new List<int>();
                Queue<GameObject> gameObjToRemove = new Queue<GameObject>();

                for (int i = 0; i < result.values.Count; i++) {
                    if (result.values[i] == -1) {
                        break;
                    }
                    GameObject obj = curTiles[result.values[i]];
                    gameObjToRemove.Enqueue(obj);
                    int TileID = obj.GetComponent<TileData>().TileID;
                    tileIDs.Add(TileID);
                }

                while (gameObjToRemove.Count != 0) {
                    GameObject obj = gameObjToRemove.Dequeue();
                    curTiles.Remove(obj);
                    GameObject.Destroy(obj);
                }

                // The hand is re-sorted after the removal so it is laid out without gaps.
                if (isPlayer) {
                    SortPlayerTile();
                } else {
                    SortNPCTile();
                }

                // A claimed discard is taken from the end of the opponent's pile and its ID is
                // inserted at position 1 of the meld. Example: hand IDs [3, 5] with a claimed 4
                // become [3, 4, 5].
                if (abandonZone != null) {
                    GameObject.Destroy(abandonZone[abandonZone.Count - 1]);
                    abandonZone.RemoveAt(abandonZone.Count - 1);
                    tileIDs.Insert(1, inputTileID);
                }
                // The meld goes into the first empty slot.
                AddToMinPaiSet(openZoneList, result.tileType, tileIDs);
                break;
        }
    }

    /// <summary>
    /// Creates a player tile under the hand area, indexed at the current count, wires pointer down,
    /// enter and exit to the input listener, and appends it. posX only places it until the next
    /// SortPlayerTile overwrites the position.
    /// </summary>
    public GameObject PlayerAddTile(int tileID, float posX = 0, float posY = 0, bool isLieDown = false) {
        GameObject newMahjong = CreateDisplayTile(m_PlayerSide.transform, tileID, posX, posY, m_playerCurTiles.Count, false, isLieDown);
        TileData tile = newMahjong.GetComponent<TileData>();
        EventTriggerListener.Get(tile.buttonObj).onDown += m_InputListener.OnPlayerTileClick;
        EventTriggerListener.Get(tile.buttonObj).onEnter += m_InputListener.OnPlayerTileEnter;
        EventTriggerListener.Get(tile.buttonObj).onExit += m_InputListener.OnPlayerTileExit;
        m_playerCurTiles.Add(newMahjong);
        return newMahjong;
    }

    /// <summary>
    /// NPC tiles are created hidden by default and receive no input events.
    /// </summary>
    public GameObject NPCAddTile(int tileID, bool isLieDown = false, bool isShow = false) {
        GameObject newMahjong = CreateDisplayTile(m_NPCSide.transform, tileID, 0, 0, m_npcCurTiles.Count, false, isLieDown);
        TileData tile = newMahjong.GetComponent<TileData>();
        tile.Show(isShow);
        m_npcCurTiles.Add(newMahjong);
        return newMahjong;
    }

    /// <summary>
    /// Fills the first of the first four slots whose type is NONE: it sets the meld type, adds the
    /// IDs in order and redraws the slot.
    /// </summary>
    private void AddToMinPaiSet(List<OpenTileInfo> infoList, NameList tileType, List<int> tileIDs) {
        OpenTileInfo tmpInfo = null;
        for (int i = 0; i < 4; i++) {
            if (infoList[i].tileType == NameList.NONE) {
                tmpInfo = infoList[i];
                break;
            }
        }

        tmpInfo.tileType = tileType;
        for (int i = 0; i < tileIDs.Count; i++) {
            tmpInfo.AddTile(tileIDs[i]);
        }
        tmpInfo.Refresh();
    }

    /// <summary>
    /// Lays the player's discards in rows of ten going down: x = (count % 10) * 93 and y = -(count
    /// / 10 + 1) * 101. Example: the fourteenth discard (count 13) lands at x = 279, y = -202.
    /// </summary>
    private TileData AddTileToPlayerAbandonZone(int id, Color tileColor = default(Color)) {
        float posX = (m_playerAbandonTiles.Count % 10) * tileWidth;
        float posY = (m_playerAbandonTiles.Count / 10 + 1) * -tileHeight_Big;

        GameObject obj = CreateDisplayTile(m_PlayerAbandonZone.transform, id, posX, posY, 0, false, true, tileColor);
        m_playerAbandonTiles.Add(obj);

        return obj.GetComponent<TileData>();
    }
    /// <summary>
    /// The NPC's discards run leftward from -93 in rows of ten going up: count 13 gives x = -(3 +
    /// 1) * 93 = -372 and y = 1 * 101 = 101. Each new tile becomes the first sibling, so it is
    /// drawn behind the tiles already placed.
    /// </summary>
    private TileData AddTileToNPCAbandonZone(int id, Color tileColor = default(Color)) {
        float posX = ((m_npcAbandonTiles.Count % 10) + 1) * -tileWidth;
        float posY = m_npcAbandonTiles.Count / 10 * tileHeight_Big;

        GameObject obj = CreateDisplayTile(m_NPCAbandonZone.transform, id, posX, posY, 0, false, true, tileColor);
        obj.GetComponent<RectTransform>().SetAsFirstSibling();
        m_npcAbandonTiles.Add(obj);

        return obj.GetComponent<TileData>();
    }

    /// <summary>
    /// Instantiates the tile prefab under attachParent, adds the ID to its name, sets its click
    /// state and optional tint, then hands off to InitMahjongTile. default(Color) is transparent
    /// black (0, 0, 0, 0) and means no tint, so a tint of exactly that value is never applied.
    /// </summary>
    public GameObject CreateDisplayTile(Transform attachParent, int tileID, float localX, float localY, int index = 0, bool isClickable = false, bool isLieDown = true, Color tileColor = default(Color)) {
        GameObject item = GameObject.Instantiate(m_MahjongPrefab);
        item.name = item.name + "_" + tileID;
        item.transform.SetParent(attachParent, false);
        TileData temp = item.GetComponent<TileData>();
        temp.CurState = isClickable ? TileData.TileState.CLICKABLE : TileData.TileState.NORMAL;
        if (tileColor != default(Color)) {
            temp.SetColor(tileColor.r, tileColor.g, tileColor.b);
        }
        InitMahjongTile(item, tileID, localX, localY, index, isLieDown);
        return item;
    }

    /// <summary>
    /// Writes the ID, list index, orientation and position, copies this class's size constants onto
    /// the tile, checks the tile against the AI's current indicators and shows it. The m_FeederAI
    /// call means tiles can be created only after InitByInfo has set it.
    /// </summary>
    public void InitMahjongTile(GameObject item, int tileID, float localX, float localY, int index = 0, bool isLieDown = true) {
        TileData itemModule = item.GetComponent<TileData>();
        itemModule.TileID = tileID;
        itemModule.index = index;
        itemModule.IsLieDown = isLieDown;
        itemModule.SetLocalPos(localX, localY);
        itemModule.tileWidth = tileWidth;
        itemModule.tileHeight_Small = tileHeight_Small;
        itemModule.tileHeight_Big = tileHeight_Big;
        itemModule.CheckBaoPai(m_FeederAI.GetBaoPai());
		itemModule.Show(true);
    }

    /// <summary>
    /// Fills indicator slots from tileIDs in order and hides the slots past its end; for example,
    /// with four slots and two IDs, slots 0 and 1 show and slots 2 and 3 are hidden. The player's
    /// hand is then checked against m_FeederAI.GetBaoPai(), not against tileIDs.
    /// </summary>
    public void SetBaoTile(List<int> tileIDs) {
        for (int i = 0; i < baoTileInst.Length; i++) {
            baoTileInst[i].IsLieDown = true;
            if (i < tileIDs.Count) {
                baoTileInst[i].TileID = tileIDs[i];
                baoTileInst[i].Show(true);
            } else {
                baoTileInst[i].Show(false);
            }
        }
        for (int i = 0; i < m_playerCurTiles.Count; i++) {
            m_playerCurTiles[i].GetComponent<TileData>().CheckBaoPai(m_FeederAI.GetBaoPai());
        }
    }

    /// <summary>
    /// Finishes a won game. It refreshes the indicators, plays the win or shotgun effect unless the
    /// win was self-drawn, then shows the winning tile on the winner's side, reveals every hand and
    /// shows the result board. A player win may go on to the jackpot display and, outside auto-play
    /// and jackpot wins, to the challenge board, which this coroutine waits on.
    /// </summary>
    public IEnumerator PlayEndProcess(ChowPongResultInfo handleTileResult) {
        SetBaoTile(m_FeederAI.GetBaoPai());
        if (handleTileResult.isPlayerWin) {
            m_GirlAnim.SetPlayOnce(MGDH_Animation.AnimState.WIN);
        }
        
        // Self-drawn wins get no effect here; the wait below still uses whatever animSec the
        // result already holds.
        if (!handleTileResult.isSelfDrawWin) {
            if (handleTileResult.isShotGun) {
                handleTileResult.animSec = m_SFX.ShowSFXAndSound(handleTileResult.isPlayerWin, NameList.SHOTGUN);
            } else {
                handleTileResult.animSec = m_SFX.ShowSFXAndSound(handleTileResult.isPlayerWin, NameList.WIN);
            }
        }

        yield return new WaitForSeconds(handleTileResult.animSec);
        if (handleTileResult.isPlayerWin == true) {

            m_PlayerHuTile.gameObject.SetActive(true);
            m_PlayerHuTile.TileID = handleTileResult.huTileID;
            m_PlayerHuTile.IsLieDown = true;
            m_PlayerHuTile.Show(true);
            // A player win lays both hands down; an NPC win lays down only the NPC's hand.
            AllTileLieDown(true);
        } else {

            m_NPCHuTile.gameObject.SetActive(true);
            m_NPCHuTile.TileID = handleTileResult.huTileID;
            m_NPCHuTile.IsLieDown = true;
            m_NPCHuTile.Show(true);
            NPCTileLieDown(true);
        }

        m_ChangeAllTiles.EnableButtonTest(false);

        AllTileShow(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Win);
        AudioManager.instance.Close_BGM_And_AMB_Sound();
        yield return StartCoroutine(ShowResultBoard(handleTileResult));
        if (handleTileResult.isPlayerWin == true) {
            if (handleTileResult.isJP == true) {
                // huMoney is read with float.Parse, which throws on text it cannot parse, and is
                // then truncated to int; for example, "1250.7" becomes 1250.
                JPWinUI JPwin = JPWinUI.ShowWin(WinType.Jackpot, (int)float.Parse(handleTileResult.huMoney), null);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_JP);
                // Polls the jackpot display once a second until it stops updating.
                while (JPwin.IsUpdating == true)
                {
                    yield return new WaitForSeconds(1f);
                }
                // Continue wait a moment, Let the UI display.
                yield return new WaitForSeconds(1f);

                if (!JPwin.IsHide()) {
                    JPwin.hideUI();
                }
                
            }
            if (IsAutoPlay == false && handleTileResult.isJP == false) {
                m_ChallengeBoard.gameObject.SetActive(true);
                yield return StartCoroutine(m_ChallengeBoard.WaitingPlayer(m_initInfo, handleTileResult));
            }
        }
    }

    IEnumerator ShowResultBoard(ChowPongResultInfo info) {
        HideCenterInfo();
        float lHuMoney = 0;
        // TryParse leaves lHuMoney at 0 when huMoney is empty or cannot be parsed.
        if(!string.IsNullOrEmpty(info.huMoney)) {
            float.TryParse(info.huMoney, out lHuMoney);
        }
        // Both indicator lists go to the result board together with the parsed win amount.
        m_ResultBoard.Init(info.isPlayerWin, m_FeederAI.GetBaoPai(), m_FeederAI.GetBaoPai_Inside(), lHuMoney);
        // Set Fanlist Data.
        m_ResultBoard.SetFangInfoList(info.fanid, info.fancount);
        yield return StartCoroutine(m_ResultBoard.Show());
    }

    void HideResultBoard() {
        m_ResultBoard.Hide();
    }

    /// <summary>
    /// Replaces the NPC hand with the given IDs, shown and laid down only when the player is in
    /// rich ready, writes them to the rollback log and sorts the hand.
    /// </summary>
    public void SetNpcHandPai(List<int> handPai) {
        string message = string.Empty;
        MGDH_Utility.DestroyGameObjList(m_npcCurTiles);
        message += "MGDH_Message set NPC HandPai:{ \n\n";
        for (int i = 0; i < handPai.Count; i++) {
            message += handPai[i] + ",\n\n";
            NPCAddTile(handPai[i], m_FeederAI.PlayerIsInRichReady(), m_FeederAI.PlayerIsInRichReady());
        }
        DebugLog.Instance.AddRollBackLog(message + "}");
        SortNPCTile();
    }
    /// <summary>
    /// Does the same for the player's hand; InitMahjongTile shows each new tile.
    /// </summary>
    public void SetPlayerHandPai(List<int> handPai) {
        string message = string.Empty;
        MGDH_Utility.DestroyGameObjList(m_playerCurTiles);
        message += "MGDH_Message set PLAYER HandPai:{ \n\n";
        for (int i = 0; i < handPai.Count; i++) {
            message += handPai[i] + ",\n\n";
            PlayerAddTile(handPai[i]);
        }
        DebugLog.Instance.AddRollBackLog(message+"}");
        SortPlayerTile();
    }
    /// <summary>
    /// Fills hidden hand tiles with new IDs. Each shown tile's ID is removed once from a copy of
    /// newHandPai, which leaves the unplaced IDs; if their count equals changeIndexList's, the i-th
    /// listed tile gets the i-th remaining ID. Example: new hand [1, 2, 3, 5] with tiles 1, 2, 3
    /// shown and a hidden tile at index 3 gives diffList [5], so tile 3 becomes 5. Indices past the
    /// hand, and tiles already shown, are skipped.
    /// </summary>
    public void SetDiffPlayerHandPai(List<int> newHandPai, List<int> changeIndexList) {
        List<int> diffList = new List<int>(newHandPai);

        for (int i = 0; i < m_playerCurTiles.Count; i++) {
            TileData data = m_playerCurTiles[i].GetComponent<TileData>();
            if (data.IsShow == true) {
                diffList.Remove(data.TileID);
            }
        }
        if (changeIndexList.Count == diffList.Count) {
            for (int i = 0; i < changeIndexList.Count; i++) {
                int tileIndex = changeIndexList[i];
                if (m_playerCurTiles.Count > tileIndex) {
                    if (m_playerCurTiles[tileIndex].GetComponent<TileData>().IsShow == false) {
                        m_playerCurTiles[tileIndex].GetComponent<TileData>().IsShow = true;
                        m_playerCurTiles[tileIndex].GetComponent<TileData>().TileID = diffList[i];
                    }
                }
            }
        } else {
            Debuger.LogError("SetDiffPlayerHandPai ====> ChangeHandPai Count Different");
        }
    }
    /// <summary>
    /// Player hand: the last tile sits at x = -206 and each earlier one 93 further left, so the
    /// lowest ID is leftmost. Example: with 14 tiles, index 0 is at 13 * -93 - 206 = -1415.
    /// </summary>
    public void SortPlayerTile(bool alignOnly = false) {
        SortTile(m_playerCurTiles, -tileWidth, -playerTileOffset, alignOnly);
    }

    /// <summary>
    /// The NPC hand mirrors this from x = 113 rightward: with 14 tiles, index 0 is at 13 * 93 + 113
    /// = 1322.
    /// </summary>
    public void SortNPCTile(bool alignOnly = false) {
        SortTile(m_npcCurTiles, tileWidth, NPCTileOffset, alignOnly);
    }
    /// <summary>
    /// alignOnly keeps the current order and only re-lays positions. Both paths renumber each
    /// TileData.index to its list position, so index matches the list slot.
    /// </summary>
    private void SortTile(List<GameObject> input, float width, float offset, bool alignOnly) {
        if (!alignOnly) {
            input.Sort(SortByTileID);
        }
        for (int i = 0; i < input.Count; i++) {
            float posX = (input.Count - 1 - i) * width + offset;
            GameObject obj = input[i];
            TileData tile = obj.GetComponent<TileData>();
            tile.SetLocalPos(posX, 0);
            tile.index = i;
        }
    }

    /// <summary>
    /// Orders by ascending TileID; equal IDs compare as 1, never 0.
    /// </summary>
    private int SortByTileID(GameObject x, GameObject y) {
        TileData tileX = x.GetComponent<TileData>();
        TileData tileY = y.GetComponent<TileData>();
        if (tileX.TileID < tileY.TileID) {
            return -1;
        } else {
            return 1;
        }
    }
    /// <summary>
    /// Counts the slots that hold a meld; a null list gives 0.
    /// </summary>
    private int GetOpenZoneCount(List<OpenTileInfo> value) {
        int count = 0;
        if (value != null) {
            for (int i = 0; i < value.Count; i++) {
                if (value[i].tileType != NameList.NONE) {
                    ++count;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Rebuilds both sides' discard piles and melds from a rollback reply and restores the player's
    /// remaining change-all count. Returns false, changing nothing, when either side's data is
    /// missing.
    /// </summary>
    public bool setRollBackData(SMGDHGameRollBackResponse sRollBackData) {
        MGDHGameRollBackData rollPlayerData = sRollBackData.getPlayer();
        MGDHGameRollBackData rollRobotData = sRollBackData.getRobot();
        if(rollPlayerData == null || rollRobotData == null) {
            Debuger.Log("RollBack_No Player or Robot");
            return false;
        }
        setRollBackMinPai(PlayerOpenTiles, rollPlayerData);
        setRollBackMinPai(NPCOpenTiles, rollRobotData);
        m_ChangeAllTiles.SetRemain(rollPlayerData.getDonden());
        return true;
    }
    /// <summary>
    /// The side is chosen by comparing infoList with PlayerOpenTiles by reference, so only that
    /// exact list sends discards to the player's pile. Melds come from two parallel lists: the i-th
    /// type code goes with the i-th tile list, so meldList needs at least as many entries as
    /// dataList, and each code is mapped to NameList before placing.
    /// </summary>
    private void setRollBackMinPai(List<OpenTileInfo> infoList, MGDHGameRollBackData rolldata) {
        if(rolldata == null) {
            return;
        }

        List<int> dataList = rolldata.getDropai();
        if(dataList != null) {
            for(int i = 0; i < dataList.Count; i++) {
                if(infoList == PlayerOpenTiles) {
                    AddTileToPlayerAbandonZone(dataList[i]);
                }
                else {
                    AddTileToNPCAbandonZone(dataList[i]);
                }
            }
        }

        
        dataList = rolldata.getChibonguntype();
        List<List<int>> meldList = rolldata.getChibongun();
        if(dataList != null && meldList != null) {
            for (int i = 0; i < dataList.Count; i++) {
                NameList name = MGDH_RollBack.ServerNamelistToClient((ServerNameList)dataList[i]);
                AddToMinPaiSet(infoList, name, meldList[i]);
            }
        }
    }
    /// <summary>
    /// On resume in ready, builds a READY result only to drive ShowTingPaiBar and the delay-discard
    /// button; false does nothing.
    /// </summary>
    public void SetRollBackTingState(bool isting) {
        if(isting) {
            ChowPongResultInfo temp = new ChowPongResultInfo();
            temp.tileType = NameList.READY;
            ShowTingPaiBar(temp);
            ShowmTingPaiDelayDiscardBtn(temp);
        }
    }
}
