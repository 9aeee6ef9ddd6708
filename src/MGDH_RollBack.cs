/*
 * Rebuilds a game in progress from a server rollback response. SetRollBackData turns the server's
 * current and previous state codes, plus whose turn it is, into one TableTurnState resume point,
 * then starts the bet menu's Begin coroutine. The bet menu, controller and AI register through
 * SetBetMenuData, SetControlData and SetAiData. Once the bet menu info exists, these forward the
 * stored response and arm the rollback flag. The AI then polls isTheState at each turn step until
 * the matching step applies the data and clears it. Helpers count meld tiles, map server meld
 * codes to client ones and log malformed meld sizes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MGDH_RollBack : MonoBehaviour
{
    private static MGDH_RollBack _instance = null;

    /// <summary>
    /// Lazily creates the single component. It attaches to the scene object named "MGDH_UI" when
    /// one exists, and otherwise to the UI object the UIManager returns. Unity's overloaded null
    /// check also treats a destroyed component as null, so a new one is added after the old one is
    /// destroyed.
    /// </summary>
    public static MGDH_RollBack Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject ui_gameObject = GameObject.Find("MGDH_UI");
                if (ui_gameObject == null)
                {
                    MGDH_UI ui = UIManager.instance.GetUI<MGDH_UI>();
                    _instance = ui.AddMGDH_RollBack();
                }
                else
                {
                    _instance = ui_gameObject.AddComponent<MGDH_RollBack>();
                }

                _instance.initialization();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Names and numbers here must match the server's state codes, because SetRollBackData parses
    /// the state strings with Enum.Parse, which accepts either the name or the numeric text.
    /// </summary>
    public enum EServerState
    {
        STAT_Error = 0,
        STAT_START = 1,
        STAT_CHECKDROPPAI = 2,
        STAT_CHIBONGUN = 3,
        STAT_HUPAI = 4,
        STAT_MOPAI = 5,          // 摸牌
        STAT_FINISH = 6,
        STAT_DROPPAI = 7,        // 弃牌  
        STAT_CHECKHU = 8,
        STAT_PK = 9,
        STAT_HAIDILAOYUE = 10,   // 海底撈月
        STAT_PLAYHAIDILAOYUE = 11,
        CHANGE_PAI = 12,
        STAT_MONEY = 13,
        STAT_END = 14,
        STAT_TWISTPAI = 15,      // 扭牌
        STAT_TWISTPAIEND = 16,   // 扭牌結束
        STAT_TINGPAI = 17,       // 聽牌
        STAT_MGSTARTFRAME = 18,  // 起手攤聽
    };

    /// <summary>
    /// The step in the turn flow where a restored game resumes; isTheState compares each step the
    /// AI reaches against the chosen value.
    /// </summary>
    public enum TableTurnState
    {
        none = 0,
        Player_ChangePai = 1,
        Player_Draw_Ready = 2,
        Player_Draw_End = 3,
        Player_Drop_Ready = 4,
        Npc_Take_Ready = 5,
        Npc_Take_End = 6,
        Npc_Draw_Ready = 7,
        Npc_Draw_End = 8,
        Npc_Drop_Ready = 9,
        Player_Take_Ready = 10,
        Player_Take_End = 11,
        Player_Ready_HAIDILAOYUE = 12,
        Player_PK = 13,
        State_End = 14,
        State_MgStart = 15,
        Player_Ting = 16,
    }
    #region [ data ]
    private MGDH_BetMenu betMenu = null;
    private MGDH_Controller control = null;
    private NetworkAI ai = null;
    private MGDHInfo initInfo = null;
    #endregion
    /// <summary>
    /// Resume point chosen by SetRollBackData; none means no branch matched, and State_End drops
    /// the rollback at once.
    /// </summary>
    private TableTurnState RollBackTurn = TableTurnState.none;
    /// <summary>
    /// Tile id taken from the response and handed back through isTheState's result at draw-end and
    /// take-ready steps.
    /// </summary>
    private int nowUsePaiId = -1;
    private int nowTurnCount = 0;
    /// <summary>
    /// Armed only by CanRollBack and cleared by ClearRollBack; while false, isTheState returns -1
    /// and the normal flow runs.
    /// </summary>
    private bool _mIsNeedRollBack = false;
    public bool IsNeedRollBack
    {
        get
        {
            return _mIsNeedRollBack;
        }
    }
    public SMGDHGameRollBackResponse sRollBackData = null;

    /// <summary>
    /// Drops the pending rollback; after this, CanRollBack fails until a new response is stored.
    /// </summary>
    private void ClearRollBack()
    {
        _mIsNeedRollBack = false;
        sRollBackData = null;
    }
    #region [ Roll Back ]
    /// <summary>
    /// Ignores any response whose error code is not 1 and leaves earlier state untouched. Otherwise
    /// it replaces all rollback state and derives the resume point. For example, nowstat
    /// "STAT_MOPAI" with prestat "STAT_CHIBONGUN", turner 1 and a non-null do-chibongun entry gives
    /// Npc_Take_Ready.
    /// </summary>
    public void SetRollBackData(MGDH_BetMenu value1, SMGDHGameRollBackResponse value2)
    {
        int errorCode = value2.getErrorCode();
        if (errorCode != 1)
        {
            return;
        }
        DebugMessage("Roll Back Data" + MGDH_Utility.SerializeObject(value2));
        ClearRollBack();
        betMenu = value1;
        sRollBackData = value2;
        nowTurnCount = 0;
        EServerState nowState = EServerState.STAT_Error;
        EServerState preState = EServerState.STAT_Error;
        // isEnd comes from the response's IsMG flag and is passed to Begin; the MGSTARTFRAME case
        // forces it to true.
        bool isEnd = sRollBackData.IsMG();
        nowUsePaiId = sRollBackData.getUsePaiID();
        RollBackTurn = TableTurnState.none;
        #region [ 狀態判定 ]
        string nowstat = sRollBackData.getNowstat();     //當前狀態碼
        string prestat = sRollBackData.getPrevstat();    //前一狀態碼
        sRollBackData.getPlayer().ResetChibongun();
        sRollBackData.getRobot().ResetChibongun();

        // A prestat that fails to parse is only logged; preState stays STAT_Error, so every branch
        // that checks the previous state falls through to its logging else.
        if (prestat != null)
        {
            try
            {
                preState = (EServerState)Enum.Parse(typeof(EServerState), prestat);

            }
            catch
            {
                DebugMessage("server prestate error!!!");
            }

        }
        // When nowstat is null no case runs, RollBackTurn stays none, and the Begin coroutine
        // still starts below.
        if (nowstat != null)
        {
            try
            {
                nowState = (EServerState)Enum.Parse(typeof(EServerState), nowstat);
            }
            catch
            {
                // An unparsable current state closes the game UI and returns before Begin, leaving
                // the data stored but the flag unarmed.
                DebugMessage("server nowstate error!!!");
                nowState = EServerState.STAT_Error;
                UIManager.instance.HideUI<MGDH_UI>();//出錯了,關閉視窗
                return;
            }
            // A turner of 0 selects the player variant of each state, and any other value selects
            // the NPC variant.
            int trun = sRollBackData.getTruner();
            switch (nowState)
            {
            case EServerState.CHANGE_PAI:
                {//換牌
                    RollBackTurn = TableTurnState.Player_ChangePai;
                    break;
                }
            case EServerState.STAT_DROPPAI:
                {//棄牌
                    if (preState == EServerState.CHANGE_PAI)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Draw_End : TableTurnState.Npc_Draw_End;
                    }
                    else if (preState == EServerState.STAT_DROPPAI)
                    {
                        DebugMessage("棄牌 after 棄牌, doesn't happen");
                    }
                    else if (preState == EServerState.STAT_CHIBONGUN)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Drop_Ready : TableTurnState.Npc_Drop_Ready;
                    }
                    else
                    {
                        DebugMessage("棄牌 do nothing:" + preState);
                    }
                    break;
                }
            case EServerState.STAT_CHIBONGUN:
                {//吃碰槓
                    if (preState == EServerState.STAT_MOPAI || preState == EServerState.STAT_TWISTPAIEND || preState == EServerState.CHANGE_PAI)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Draw_End : TableTurnState.Npc_Draw_End;
                    }
                    else if (preState == EServerState.STAT_DROPPAI)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Take_Ready : TableTurnState.Npc_Take_Ready;
                    }
                    else if (preState == EServerState.STAT_TINGPAI)
                    {//聽牌
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Take_Ready : TableTurnState.Npc_Take_Ready;
                    }
                    else
                    {
                        DebugMessage(" 吃碰槓 do nothing:" + preState);
                    }
                    break;
                }
            case EServerState.STAT_PLAYHAIDILAOYUE:
                {//海底撈月（玩家）
                    RollBackTurn = TableTurnState.Player_Ready_HAIDILAOYUE;
                    break;
                }
            case EServerState.STAT_MOPAI:
                {//摸牌
                    if (preState == EServerState.CHANGE_PAI)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Draw_End : TableTurnState.Npc_Draw_End;
                    }
                    else if (preState == EServerState.STAT_DROPPAI)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Take_Ready : TableTurnState.Npc_Take_Ready;
                    }
                    else if (preState == EServerState.STAT_CHIBONGUN)
                    {
                        // After a chi/pong/kong step, a pending meld action or a richting flag
                        // resumes at take-ready; otherwise it resumes at draw-ready.
                        if (CanCHIBONGUN())
                        {
                            RollBackTurn = (trun == 0) ? TableTurnState.Player_Take_Ready : TableTurnState.Npc_Take_Ready;
                        }
                        else
                        {
                            RollBackTurn = (trun == 0) ? TableTurnState.Player_Draw_Ready : TableTurnState.Npc_Draw_Ready;
                        }
                    }
                    else if (preState == EServerState.STAT_TWISTPAI)
                    {
                        RollBackTurn = (trun == 0) ? TableTurnState.Player_Draw_Ready : TableTurnState.Npc_Draw_Ready;
                    }
                    else
                    {
                        DebugMessage("摸牌 do nothing");
                    }
                    break;
                }
            case EServerState.STAT_TINGPAI:
                {//聽牌
                    RollBackTurn = TableTurnState.State_End;
                    DebugMessage("聽牌 do nothing");
                    break;
                }
            case EServerState.STAT_MGSTARTFRAME:
                {
                    RollBackTurn = TableTurnState.State_MgStart;
                    isEnd = true;//起手攤聽直接結束
                    break;
                }
            case EServerState.STAT_END:
                {//結束
                    RollBackTurn = TableTurnState.State_End;
                    // For a finished game the data goes straight to the bet menu, and the
                    // State_End check below clears the rollback.
                    betMenu.setRollBackData(sRollBackData);
                    break;
                }
            case EServerState.STAT_HUPAI:
                {//胡牌
                    // A win whose previous state is neither HAIDILAOYUE nor HUPAI leaves
                    // RollBackTurn at none.
                    if (preState == EServerState.STAT_HAIDILAOYUE || preState == EServerState.STAT_HUPAI)
                    {//海底
                        RollBackTurn = TableTurnState.Player_Ready_HAIDILAOYUE;
                    }
                    break;
                }
            default:
                {
                    DebugMessage("server狀態判定有問題:" + nowState);
                    RollBackTurn = TableTurnState.State_End;
                    break;
                }
            }
        }
        #endregion
        #region [ Server Data Error ]
        // Only logs oversized meld groups and never changes the resume decision.
        CheckServerProtocol();
        #endregion
        if (RollBackTurn == TableTurnState.State_End)
        {
            ClearRollBack();
        }
        else
        {
            StartCoroutine(betMenu.Begin(isEnd));
        }
    }
    #region [ RollBack Get Data ]
    /// <summary>
    /// SetControlData, SetBetMenuData and SetAiData each store their reference first and forward
    /// the response only when CanRollBack passes. Because that needs initInfo, calls made before
    /// SetBetMenuData just store the reference.
    /// </summary>
    public void SetControlData(MGDH_Controller value)
    {
        control = value;
        if (!CanRollBack())
        {
            return;
        }
        control.setRollBackData(sRollBackData);
    }
    public void SetBetMenuData(MGDHInfo value)
    {
        initInfo = value;
        if (!CanRollBack())
        {
            return;
        }
        betMenu.setRollBackData(sRollBackData);
    }
    public void SetAiData(NetworkAI value)
    {
        ai = value;
        if (!CanRollBack())
        {
            return;
        }
        ai.setRollBackData(sRollBackData);
    }
    #endregion
    #region [ start ]
    /// <summary>
    /// Returns true for a normal start with no rollback data. A start-frame rollback also returns
    /// true after handing its data to the bet menu and consuming it. Any other pending rollback
    /// returns false.
    /// </summary>
    public bool isMgStart()
    {
        if (sRollBackData == null)
        {
            return true;
        }
        if (RollBackTurn == TableTurnState.State_MgStart)
        {
            betMenu.setRollBackData(sRollBackData);
            ClearRollBack();
            return true;
        }
        return false;
    }
    #endregion
    #region [ NetWorkAI ]
    public int isTheState(TableTurnState value)
    {
        object result = null;
        return isTheState(value, ref result);
    }
    /// <summary>
    /// Returns -1 when no rollback is armed, 1 when value is not the resume point or has no
    /// handling here, and 0 after applying it. A 0 result also clears the rollback, so it is
    /// applied once. Player_Draw_Ready always copies the turn count and the AI's ting state to the
    /// controller before the match test, so ai and control must already be set.
    /// </summary>
    public int isTheState(TableTurnState value, ref object result)
    {
        DebugMessage("Enter the State " + value, true);
        if (!_mIsNeedRollBack)
        {
            return -1;
        }
        if (value == TableTurnState.Player_Draw_Ready)
        {
            // nowTurnCount is reset to 0 in SetRollBackData; the value is boxed into result.
            result = nowTurnCount;
            bool isPlayerTing = ai.SetRollBackTingState(sRollBackData);
            control.SetRollBackTingState(isPlayerTing);
        }
        if (RollBackTurn != value)
        {
            return 1;
        }
        switch (value)
        {
        case TableTurnState.Player_ChangePai:
        case TableTurnState.Player_Draw_Ready:
        case TableTurnState.Player_Drop_Ready:
        case TableTurnState.Npc_Drop_Ready:
        case TableTurnState.Player_Ready_HAIDILAOYUE:
            {
                break;
            }
        case TableTurnState.Player_Draw_End:
            {
                result = nowUsePaiId;
                ai.setRollBackData_PlayerDrawEnd(sRollBackData);
                break;
            }
        case TableTurnState.Npc_Take_Ready:
            {
                ai.setRollBackData_NpcTakeReady(sRollBackData);
                result = nowUsePaiId;
                break;
            }
        case TableTurnState.Npc_Draw_Ready:
            {
                break;
            }
        case TableTurnState.Npc_Draw_End:
            {
                result = nowUsePaiId;
                ai.setRollBackData_NpcDrawEnd(sRollBackData);
                break;
            }
        case TableTurnState.Player_Take_Ready:
            {
                ai.setRollBackData_PlayTakeReady(sRollBackData);
                result = nowUsePaiId;
                break;
            }
        // Steps such as Player_PK, Player_Ting or the take-end states return 1 without clearing,
        // so the rollback stays pending.
        default:
            {
                DebugMessage("狀態判定有問題:" + value);
                return 1;
            }
        }

        ClearRollBack();
        return 0;
    }
    #endregion
    #endregion
    #region [functiom]
    /// <summary>
    /// Besides the check, passing sets _mIsNeedRollBack to true; this is how the rollback gets
    /// armed.
    /// </summary>
    private bool CanRollBack()
    {
        if (initInfo == null)
        {
            return false;
        }
        if (sRollBackData == null)
        {
            return false;
        }
        _mIsNeedRollBack = true;
        return true;
    }
    #endregion
    #region [up]
    #region [SFX]

    #endregion
    /// <summary>
    /// Tiles left in hand: 13 minus 3 per meld group, so two groups give 13 - 6 = 7; null data or a
    /// null group list gives 13.
    /// </summary>
    public int GetHandPaiByCBG(MGDHGameRollBackData data)
    {
        if (data == null)
        {
            return 13;
        }
        if (data.getChibonguntype() == null)
        {
            return 13;
        }
        return 13 - (data.getChibonguntype().Count * 3);
    }

    /// <summary>
    /// Adds 3 tiles for CHOW or PONG and 4 for any other kind. For example, [CHOW, KONG] gives 7,
    /// and a null list gives 0. The ints are cast directly to client NameList values.
    /// </summary>
    public int chibongunCount(List<int> chibongunkind)
    {
        int count = 0;
        if (chibongunkind != null)
        {
            foreach (int name in chibongunkind)
            {
                MGDH_Controller.NameList paiName = (MGDH_Controller.NameList)name;
                if (paiName == MGDH_Controller.NameList.CHOW || paiName == MGDH_Controller.NameList.PONG)
                {
                    count = count + 3;
                }
                else
                {
                    count = count + 4;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Adds one to dropvalue for each CHOW, PONG or KONG; HIDEKONG and other kinds add nothing. For
    /// example, 5 with [PONG, HIDEKONG] gives 6.
    /// </summary>
    private int CountTurn(int dropvalue, List<int> chibongunkind)
    {
        int nowTurn = dropvalue;
        if (chibongunkind != null)
        {
            foreach (int name in chibongunkind)
            {
                MGDH_Controller.NameList paiName = (MGDH_Controller.NameList)name;
                if (paiName == MGDH_Controller.NameList.CHOW ||
                    paiName == MGDH_Controller.NameList.PONG ||
                    paiName == MGDH_Controller.NameList.KONG)
                {
                    nowTurn++;
                }
            }
        }

        return nowTurn;
    }

    /// <summary>
    /// True when the response holds a pending meld action, otherwise the richting flag decides.
    /// </summary>
    private bool CanCHIBONGUN()
    {
        if (sRollBackData.getDoChibongun() != null)
        {
            return true;
        }
        return sRollBackData.GetisRichting() || sRollBackData.GetisRichting();
    }

    /// <summary>
    /// Writes to the shared rollback log; takeshot has no effect here.
    /// </summary>
    public void DebugMessage(string msg, bool takeshot = false)
    {
        DebugLog.Instance.AddRollBackLog(msg);
    }

    void initialization()
    {}

    #region [ file read ]

    /// <summary>
    /// Removes the top-level files first because Directory.Delete without the recursive flag throws
    /// on a non-empty directory, so a subdirectory still makes it throw.
    /// </summary>
    void DelectDir(string value)
    {
        if (System.IO.Directory.Exists(value))
        {
            DelectDirFiles(value);
            System.IO.Directory.Delete(value);
        }
    }

    /// <summary>
    /// Deletes only files directly inside value; subdirectories and their contents stay.
    /// </summary>
    void DelectDirFiles(string value)
    {
        string[] files = System.IO.Directory.GetFiles(value);
        foreach (string file in files)
        {
            System.IO.File.Delete(file);
        }
    }
    #endregion
    #endregion

    #region [ Server protocol change ]
    /// <summary>
    /// A null list returns null rather than an empty list; each server id is converted through
    /// ServerNamelistToClient.
    /// </summary>
    public static List<MGDH_Controller.NameList> GetChiBonGunKind(List<int> cbgpaikind)
    {
        if (cbgpaikind == null)
        {
            return null;
        }
        List<MGDH_Controller.NameList> ret = new List<MGDH_Controller.NameList>();
        foreach (int id in cbgpaikind)
        {
            MGDH_Controller.ServerNameList type = (MGDH_Controller.ServerNameList)id;
            ret.Add(ServerNamelistToClient(type));
        }
        return ret;
    }
    /// <summary>
    /// All three chow variants collapse to CHOW; any unlisted server value becomes NONE.
    /// </summary>
    public static MGDH_Controller.NameList ServerNamelistToClient(MGDH_Controller.ServerNameList value)
    {
        switch (value)
        {
        case MGDH_Controller.ServerNameList.CHOW_SIDE:
        case MGDH_Controller.ServerNameList.CHOW_ONLY:
        case MGDH_Controller.ServerNameList.CHOW_SORT:
            return MGDH_Controller.NameList.CHOW;
        case MGDH_Controller.ServerNameList.Pong:
            return MGDH_Controller.NameList.PONG;
        case MGDH_Controller.ServerNameList.HIDEKONG:
            return MGDH_Controller.NameList.HIDEKONG;
        case MGDH_Controller.ServerNameList.KONG:
            return MGDH_Controller.NameList.KONG;
        default:
            return MGDH_Controller.NameList.NONE;
        }
    }
    #endregion

    #region [ Server Data Error ]

    /// <summary>
    /// Expects the player's group list to have an entry for each index of its type list. A kong or
    /// hidden kong may hold 4 tiles and any other group 3, and larger groups are only logged.
    /// </summary>
    private void CheckServerProtocol()
    {
        MGDHGameRollBackData player = sRollBackData.getPlayer();
        if (player == null)
        {
            Debuger.LogError("Rollback Server DataError - player null");
            return;
        }

        List<int> chibonguntype = player.getChibonguntype();
        List<List<int>> chibongun = player.getChibongun();
        if ((chibonguntype != null) && (chibongun != null))
        {
            for (int i = 0; i < chibonguntype.Count; i++)
            {
                MGDH_Controller.ServerNameList type = (MGDH_Controller.ServerNameList)chibonguntype[i];
                if ((type == MGDH_Controller.ServerNameList.KONG) || (type == MGDH_Controller.ServerNameList.HIDEKONG))
                {
                    if (chibongun[i].Count > 4)
                    {
                        Debuger.LogError("Rollback Server DataError - kong size error");
                    }
                }
                else
                {
                    if (chibongun[i].Count > 3)
                    {
                        Debuger.LogError("Rollback Server DataError - eaatpong size error");
                    }
                }
            }
        }
    }
    #endregion
}
