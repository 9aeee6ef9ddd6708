/*
 * Holds the baccarat state shared by the lobby table list and the seated game, and runs the
 * message chains for joining and leaving a table. Joining starts at EnterGame, which checks
 * account rules and calls DoSetStart; each reply then sends the next request (SwitchZone,
 * LoginZone, DoSeatVerify), and a failed step calls LeaveUnseatedTable. Leaving runs LeaveZone,
 * switchLobby, LoginLobby and ReturnLobby, which can reload the table list. GetTableList fills
 * TableGameResult and, through SetIntorTable, TableList; UpdateTableList adds broadcast results
 * and ComputeWin redraws each table card. User.instance carries ModuleID, verifyCode and GameType
 * from step to step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/**
 * 百家樂遊戲狀態
 * */

public class Bacr_DataBase : InstanceMaker<Bacr_DataBase> 
{
    /// <summary>
    /// Values are explicit only up to STARTUP and the rest count on from it, so SHUFFLE_CARD is 3,
    /// PLAYER_BET 5 and CALCULATE_SCORE 9.
    /// </summary>
    public enum GamblingStep : int
    {
        WAIT_SERVER = 1,
        SERVER_IDLE = 0,
        /// <summary>
        /// 開始
        /// </summary>
        STARTUP = 2,
        /// <summary>
        /// 伺服器洗牌中
        /// </summary>
        SHUFFLE_CARD,
        /// <summary>
        /// 銷牌（初始化）
        /// </summary>
        DISCARD,
        /// <summary>
        /// 玩家下注
        /// </summary>
        PLAYER_BET,
        /// <summary>
        /// 發牌
        /// </summary>
        DEALT,
        /// <summary>
        /// 開牌 (撲克牌展示)
        /// </summary>
        OPEN_CARD,
        /// <summary>
        /// 補牌
        /// </summary>
        HITS,
        /// <summary>
        /// 計算分數
        /// </summary>
        CALCULATE_SCORE,
    }

    /// <summary>
    /// 玩家下注花色區域
    /// </summary>
    public enum PokerSuit : byte
    {
        // Note !!! Server dependence
        Diamonds = 2, //方塊2
        Spades = 4, //黑桃4
        Hearts = 3, //紅心3
        Clubs = 1, //梅花1
        Back_Card = 5,
        Red_Card = 6,
    }

    public static bool NeedRestTexture;
    
    public static float POKERTIME_DEAL_INTERVAL = 0.8f;
    public static float POKERTIME_VIEW_INTERVAL = 2.0f;

    public static bool isTrialTable;
    public static string Bacr_ModuleID;
    public static int FIRST_COMBO_SCORE;
    public static int FIRST_COMBO_NUM;

    public bool MessageIsRegister;
    public int nowPoint_P = 0;
    public int nowPoint_B = 0;
    public bool isRestBouns = false;
    public static bool offLine = false;
    public bool RedInShose;
    public List<BacrCard> playerCards = new List<BacrCard>();
    public List<BacrCard> bankerCards = new List<BacrCard>();
    private List<BacrGameResult> BacrGameResult_Data;
    private bool isBackMain;
    public decimal[] Odds = new decimal[] { 1, 11, 11, 0.95m, 8 };
    public BacrBetAreaInfo[] calculatePos = new BacrBetAreaInfo[]{
        new BacrBetAreaInfo() {x = -20,  y = -44},
        new BacrBetAreaInfo() {x = -5,   y = -47},
        new BacrBetAreaInfo() {x = 4,    y = -46},
        new BacrBetAreaInfo() {x = 18,   y = -45},
        new BacrBetAreaInfo() {x = -4,   y = -45},
    };
    public BacrBetAreaInfo[] FlyInPos = new BacrBetAreaInfo[]{
        new BacrBetAreaInfo() { x = 105, y = 253 },
        new BacrBetAreaInfo() { x = 73,  y = 362 },
        new BacrBetAreaInfo() { x = -61, y = 357 },
        new BacrBetAreaInfo() { x = -77, y = 260 },
        new BacrBetAreaInfo() { x = 0,  y = 225 },
    };
    public float[] RandomColor = new float[] { 100.0f, 80.0f, 55.0f, 30.0f, 10.0f };
    public float[] RandomNum = new float[] { 20.0f, 30.0f, 25.0f, 15.0f, 10.0f, 10.0f, 5.0f, 5.0f, 5.0f, 5.0f };

    public List<BacrGameResult> BacrGameResult
    {
        get { return BacrGameResult_Data; }
        set { BacrGameResult_Data = value; }
    }

    // 取得勝利的方塊顏色
    public Bacr_RoadMapRule.ScoreType GetWinner(byte win)
    {
        // Winner code 0 maps to Player, 3 to Banker and 4 to Tie; every other code falls through
        // to none.
        Bacr_RoadMapRule.ScoreType winner = Bacr_RoadMapRule.ScoreType.none;
        switch (win)
        {
            case 0:
                return Bacr_RoadMapRule.ScoreType.Player;
            case 3:
                return Bacr_RoadMapRule.ScoreType.Banker;
            case 4:
                return Bacr_RoadMapRule.ScoreType.Tie;
        }

        return winner;
    }

    /// <summary>
    /// Converts a second winner coding into the one GetWinner reads: 1 becomes 0 (Player), 2
    /// becomes 3 (Banker) and 3 becomes 4 (Tie). Any other value becomes 0, so GetWinner then
    /// reports Player rather than none.
    /// </summary>
    public byte SetBigGetWinner(byte win)
    {
        switch (win)
        {
            case 1:
                return 0;
            case 2:
                return 3;
            case 3:
                return 4;
        }
        return 0;
    }

    /// <summary>
    /// All five areas start at 0, so areas missing from the list still read zero. Each entry
    /// overwrites rather than adds, so when a betType repeats only its last value remains, and a
    /// betType outside the five areas adds a new key.
    /// </summary>
    public Dictionary<Bacr_Table.TableArea, int> TableDataConvert(List<BacrBetInfo> list)
    {
        Dictionary<Bacr_Table.TableArea, int> tableInfo = new Dictionary<Bacr_Table.TableArea, int>();

		tableInfo.Add(Bacr_Table.TableArea.BankerPair, 0);
        tableInfo.Add(Bacr_Table.TableArea.PlayerPair, 0);
        tableInfo.Add(Bacr_Table.TableArea.Tie, 0);
        tableInfo.Add(Bacr_Table.TableArea.Player, 0);
        tableInfo.Add(Bacr_Table.TableArea.Banker, 0);

        for (int i = 0; i < list.Count; i++)
        {
			tableInfo[(Bacr_Table.TableArea)list[i].betType] = list[i].betValue;
        }
        return tableInfo;
    }

	// 開始遊戲
    public void DoSetStart(string targetName)
    {
        UIUtility.SavePlayHistory("BACR");
		// 上下View 顯示設定		
		if (UIManager.instance.IsUIExist<MainStageUI>())
			UIManager.instance.GetUI<MainStageUI>(true).UpBannerGoldLineControl(false);

        // The seat request is sent only after the game's audio has loaded. The table's message
        // hooks are registered and its screen shown right after sending, before any reply, so each
        // failed seating step undoes both through LeaveUnseatedTable.
        AudioDataControler.Instance.LoadAudio("BACR", () =>
        {
            SDMDoSeatRequest dmSeatReq = new SDMDoSeatRequest();
            dmSeatReq.setGamename(User.instance.GameName);
            dmSeatReq.setQuickEnterSeat(false);
            dmSeatReq.setSeatid(targetName); // 房間號碼
            // The same table name is sent as both seat id and hall type, and it is kept in
            // GameType for the later verify and leave requests.
            dmSeatReq.setHalltype(targetName);
            User.instance.GameType = targetName;
            MessageHandler.instance.send(
                MessageTypeID.C_SLOT_DM_DOSEAT, MessageTypeID.S_BACR_DOORMAN_DOSEAT_BACK,
                dmSeatReq, SwitchZone, null, false, ModuleIDType.GAME_TYPE_ONLY, BasicSetting_AMFConfig.instance.GetModuleID(User.instance.GameName), TimeoutState.NONE, 0f);

            UIManager.instance.GetUI<BacrUI>(true).RegisterMessage();
            UIManager.instance.GetUI<BacrUI>(true).ShowUI();
        });        
    }
	// Sent 入座
	public void SwitchZone(object obj)
    {
        // The reply to the seat request has arrived, so its timeout watch is cleared.
        MessageHandler.instance.RemoveTimeoutCallbackBySendID(MessageTypeID.C_SLOT_DM_DOSEAT);

        SBacrDoSeatResponse sdmSeatResp = obj as SBacrDoSeatResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(sdmSeatResp.errorCode.ToString()))
        {
            CPlayerSwitchZoneRequest cplayerSwitchZone = new CPlayerSwitchZoneRequest();
            cplayerSwitchZone.setTargetZoneId(sdmSeatResp.targeModuleID);
            // ModuleID must be stored here, because LoginZone and DoSeatVerify address their
            // requests to it and LeaveZone later sends it as the seat id.
            User.instance.ModuleID = sdmSeatResp.targeModuleID;
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST,
                                                  MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE
                                                , cplayerSwitchZone, LoginZone, null, true, ModuleIDType.LOBBY, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);

        }
        else
        {
            LeaveUnseatedTable();
        }
    }
    public void LoginZone(object obj)
    {
        SPlayerSwitchZoneResponse changeZoneResp = obj as SPlayerSwitchZoneResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(changeZoneResp.getErrorCode().ToString()))
        {
            // The verify code from the zone switch is kept on User and sent with the guid to log
            // in to that zone; DoSeatVerify handles the result.
            User.instance.verifyCode = changeZoneResp.getVerifyCode();
            CPlayerLoginZoneRequest loginZone = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);

            MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, loginZone, DoSeatVerify, null, true, ModuleIDType.GAME_TYPE_ONLY, User.instance.ModuleID, TimeoutState.TIMEOUT_NONE, 0f);
        }
        else
        {
            LeaveUnseatedTable();
        }
    }
    public void DoSeatVerify(object obj)
    {
        SPlayerLoginZoneResult loginZoneResult = obj as SPlayerLoginZoneResult;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(loginZoneResult.getResult().ToString()))
        {
            // Server time from the zone login becomes the game time.
            User.instance.GameTime = loginZoneResult.getServerTime();
            SlotGameDoSeatVerifyRequest doSeatReq = new SlotGameDoSeatVerifyRequest();
            doSeatReq.setHalltype(User.instance.GameType);
            MessageHandler.instance.send(MessageTypeID.C_SLOT_DOSEAT_VERIFY, MessageTypeID.S_BACR_DOSEATVERIFY, doSeatReq
                , delegate (object o)
                 {
                     MessageHandler.instance.RemoveTimeoutCallbackBySendID(MessageTypeID.C_SLOT_DOSEAT_VERIFY);
                     SBacrDoSeatVerify bacrJsonOBJ = o as SBacrDoSeatVerify;
                     // Here an errorCode of 1 means success; the other steps ask
                     // MessageErrorCodeManager instead.
                     if (bacrJsonOBJ.errorCode != 1)
                     {
                         Debuger.LogError("入座失敗  錯誤碼:" + bacrJsonOBJ.errorCode);
                         LeaveUnseatedTable();
                     }
                     else if (bacrJsonOBJ.errorCode == 1)
                     {
                         UIManager.instance.GetUI<HallChoiceUI>(true).hideUI();
                         // Lobby table-result broadcasts stop once the player is seated;
                         // GetTableList adds this listener again the next time the list loads.
                         MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_DOORMAN_TABLE_GAME_RESULT_UPDATE);
                         UIManager.instance.SetWaitingUIshow(false);
                         MainStageUI.GameInterface = UIManager.instance.GetUI<BacrUI>(true);
                     }
                 }
                , null, true, ModuleIDType.GAME_TYPE_ONLY, User.instance.ModuleID, TimeoutState.NONE, 0f);
        }
        else
        {
            LeaveUnseatedTable();
        }
    }

    /// <summary>
    /// A seating step failed: the message hooks that DoSetStart registered are removed and the
    /// table's screen is hidden.
    /// </summary>
    private void LeaveUnseatedTable()
    {
        UIManager.instance.GetUI<BacrUI>(true).RemoveMessage();
        UIManager.instance.GetUI<BacrUI>(true).hideUI();
    }

	// 離座
	public void LeaveZone()
    {
        SlotGameLeaveRequest leaveReq = new SlotGameLeaveRequest();
        // Leaves without keeping the seat. The hall is named by GameType and the seat by the game
        // module joined in SwitchZone, and switchLobby handles the reply.
        leaveReq.setIskeep(false);
        leaveReq.setHalltype(User.instance.GameType);
        leaveReq.setSeatid(User.instance.ModuleID);
        MessageHandler.instance.send(MessageTypeID.C_SLOT_GAMELEAVE, MessageTypeID.S_SLOT_GAMELEAVEBACK, leaveReq, switchLobby
                                                                    , null, true, ModuleIDType.GAME_TYPE_ONLY, User.instance.ModuleID, TimeoutState.TIMEOUT_NONE, 0f);
    }
    public void switchLobby(object o)
    {
        SlotGameLeaveResponse obj = o as SlotGameLeaveResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(obj.getErrorCode().ToString()))
        {
            // A successful leave switches back to the lobby module; a failed one writes only a log
            // line and changes nothing else.
            CPlayerSwitchZoneRequest cplayerSwitchZone = new CPlayerSwitchZoneRequest(User.instance.LobbyModuleID);
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST,
                                                  MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE
                                                , cplayerSwitchZone, LoginLobby, null, false, ModuleIDType.GAME_TYPE_ONLY, User.instance.ModuleID, TimeoutState.TIMEOUT_NONE, 0f);
        }
        else
        {
            Debuger.Log("離座失敗");
        }
    }
    public void LoginLobby(object o)
    {
        SPlayerSwitchZoneResponse obj = o as SPlayerSwitchZoneResponse;
        // This is the same zone login as in LoginZone, aimed at the lobby; a failure has no else
        // branch, so the chain stops here.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(obj.getErrorCode().ToString()))
        {
            User.instance.verifyCode = obj.getVerifyCode();
            CPlayerLoginZoneRequest loginZone = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, loginZone, ReturnLobby, null, false
                                                                                                , ModuleIDType.LOBBY, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
        }
    }
    public void ReturnLobby(object o)
    {
        SPlayerLoginZoneResult loginZoneResult = o as SPlayerLoginZoneResult;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(loginZoneResult.getResult().ToString()))
        {
            // ModuleID goes back to the lobby only after the lobby login succeeds, so later
            // requests no longer target the game module.
            User.instance.ModuleID = User.instance.LobbyModuleID;
            User.instance.GameTime = loginZoneResult.getServerTime();
            UIManager.instance.SetWaitingUIshow(false);
            UIManager.instance.GetUI<BacrUI>(true).hideUI();
            MainStageUI main = UIManager.instance.GetUI<MainStageUI>(true);
            GameManager.instance.CheckSGNotifyNeedUpdate();
            // When m_DirectReturnLobby is set, the hall choice screen is skipped and the flag is
            // reset for the next exit. Otherwise the hall choice screen returns and the table list
            // is requested again, so its cards show current results.
            if (main.m_DirectReturnLobby)
            {
                UIManager.instance.GetUI<HallChoiceUI>(true).hideUI();
                main.ReturnLobbyProcess();
                main.m_DirectReturnLobby = false;
            }
            else
            {
                HallChoiceUI hallChocieUI = UIManager.instance.GetUI<HallChoiceUI>(true);
                hallChocieUI.showUI();

                if (UIManager.instance.m_BlurBG != null)
                    UIManager.instance.m_BlurBG.OnBounsUIShow(hallChocieUI.UIGameObject);

                GetTableList(true);
            }
        }
    }

    //請求桌面資訊設定
    public void GetTableList(bool reflesh =false)
    {
        CLobbyHallMachinedataRequest hallData = new CLobbyHallMachinedataRequest();
        // Asks for page 1 only of the tables for the current game; the reply is handled inline
        // below.
        hallData.setPageFrom(1);
        hallData.setPageTo(1);
        hallData.setGamename(User.instance.GameName);
     
        
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST, MessageTypeID.S_BACR_DOORMAN_TABLE_LIST, hallData, delegate (object o) {
                                SBarcHallListResponse res = o as SBarcHallListResponse;
                                if (MessageErrorCodeManager.instance.CheckReturnSucess(res.errorCode.ToString()))
                                {
                                    MessageHandler.instance.RemoveTimeoutCallbackBySendID(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST);
                                    // Live result updates go to UpdateTableList only after a good
                                    // list has arrived; DoSeatVerify removes this listener when
                                    // the player is seated.
                                    MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_DOORMAN_TABLE_GAME_RESULT_UPDATE, UpdateTableList);

									// The reply's own dictionary is kept, so UpdateTableList
									// changes the same lists this response carried.
									TableGameResult = res.gameResult;

                                    // BacrUI is loaded so the table cards can be built, then
                                    // hidden at once. HallChoiceUI.Init builds cards for the table
                                    // ids in the results, and its return value is the lookup that
                                    // SetIntorTable reads by hall type.
                                    UIManager.instance.AsyShowUI<BacrUI>((loadedUI) =>
                                    {
                                        UIManager.instance.GetUI<BacrUI>(true).hideUI();
                                        SetIntorTable(res.tables, res.gameResult, 
											res.tableUserCount, res.minBetValueMap,
                                            UIManager.instance.GetUI<HallChoiceUI>(true).Init<Bacr_IntroTable>(TableGameResult.Keys.ToList()));
                                    });                                    
                                }
                                else
                                {
                                    // On failure, ModuleID reverts to the lobby and the lobby view
                                    // is shown again.
                                    User.instance.ModuleID = User.instance.LobbyModuleID;
                                    UIManager.instance.GetUI<MainStageUI>(true).SetLobbyUIVisible(true);
                                }
                            }
                            , null, false, ModuleIDType.LOBBY, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
    }

    //處理桌面資訊 (更新)
    public void UpdateTableList(object obj)
    {
		SBacrDoormanTableGameResultUpdate evt = obj as SBacrDoormanTableGameResultUpdate;
        // Clearing happens before appending, so an update that both clears and carries a result
        // leaves only that result; updates for a table not in TableGameResult are ignored.
        if (evt.clearHistory && TableGameResult.ContainsKey(evt.tableId))
        {
			TableGameResult[evt.tableId].Clear();
        }

        if(evt.result!= null && TableGameResult.ContainsKey(evt.tableId))
        {
			TableGameResult[evt.tableId].Add(evt.result);
            // TableList must also hold this table id, because it is read without a check;
            // ComputeWin then redraws that card from the full list.
            ComputeWin(TableGameResult[evt.tableId], TableList[evt.tableId]);
            BacrUI.BacrLog("更新桌面資料:" + evt.tableId + "刷新");
        }
    }

    //更新桌面資訊地圖資料
    public Dictionary<string, Bacr_IntroTable> TableList = new Dictionary<string, Bacr_IntroTable>();
	/// <summary>
	/// Past results for each table id; each successful GetTableList replaces it and UpdateTableList
	/// adds to it.
	/// </summary>
	private Dictionary<string, List<BacrGameResult>> TableGameResult = new Dictionary<string, List<BacrGameResult>>();
    public void SetIntorTable(List<BacrTableOption> list, Dictionary<string, List<BacrGameResult>> gameRes, Dictionary<string, int> Playercount, Dictionary<string, int> minBet, Dictionary<string, object> gameObj)
    {
        // TableList is rebuilt from scratch, so tables missing from the new list drop out. Every
        // table's hall type must be a key in gameObj, Playercount, minBet and gameRes, since each
        // is read by indexer.
        TableList = new Dictionary<string, Bacr_IntroTable>();
        for (int i = 0; i < list.Count; i++)
        {
            var intro2 = gameObj[list[i].halltype] as Bacr_IntroTable;
            intro2.index = intro2.gameObject.name;
            intro2.isTrail = list[i].isTrial;
			// For example, 12 players at a table with maxUser 100 read 人數:12/100.
			intro2.PlayerNum.text = "人數:" + Playercount[list[i].halltype].ToString() + "/" + list[i].maxUser.ToString();
            intro2.TrailIcon.gameObject.SetActive(intro2.isTrail);
            intro2.NomralIcon.gameObject.SetActive(!intro2.isTrail);
            intro2.Bet.enabled = !intro2.isTrail;
			// Integer division drops the remainder: a minimum bet of 2500 shows as 2K, while 999
			// shows as 999.
			if (minBet[list[i].halltype] >= 1000)
			{
				intro2.Bet.text = (minBet[list[i].halltype] / 1000).ToString() + "K";
			}
			else
			{
				intro2.Bet.text = minBet[list[i].halltype].ToString();
			}
            TableList.Add(list[i].halltype, intro2);

            // The name is copied for each table because the loop variable i is shared across
            // iterations; without the copy, the click handler would read i's final value.
            string name = list[i].halltype;
            // Old listeners are removed first, so reloading the list does not stack several
            // EnterGame calls on one click.
            intro2.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
            intro2.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(() => {
                EnterGame(name);
            })); 
            ComputeWin(gameRes[list[i].halltype], (Bacr_IntroTable)gameObj[list[i].halltype]);
        }        
    }

    public void EnterGame(string name)
    {
		MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>(true);
        // Trial tables refuse players who are neither trial accounts nor level 0. Other tables
        // refuse trial accounts and players whose VIP and level are both 0. A refusal only shows a
        // message and stops.
        if (TableList[name].isTrail)
        {
			// 試玩玩家
            if (!User.instance.trialAccount && User.instance.userData.Level != 0)
            {
                ui.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(7006018), MessageBoxType.BOX_OK);
                return;
            }
				
		}
        else
        {
			// 非試玩玩家
			if (User.instance.trialAccount || (User.instance.userData.VIP == 0 && User.instance.userData.Level == 0))
			{
                ui.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(7006010), MessageBoxType.BOX_OK);
				return;
			}
		}        
        ui.hideUI();
        // TableID and isTrialTable are static, so they stay set for the seated game after this
        // call.
        TableID = name;
        isTrialTable = TableList[name].isTrail;
        InstanceMaker<Bacr_DataBase>.Instance.DoSetStart(name);
    }

    /// <summary>
    /// Counts the Banker, Player and Tie results for the card's labels and turns the whole history
    /// into the card's board.
    /// </summary>
    private void ComputeWin(List<BacrGameResult> gameR, Bacr_IntroTable table)
    {
		if( table == null ) return;
		byte win_index = 0;
		byte num1 = 0;
		byte num2 = 0;
        Bacr_RoadMapRule.ScoreType winner;
		List<byte> temp_winList = new List<byte>() {  };
        for (int i=0; i<gameR.Count; i++)
        {
            winner = InstanceMaker<Bacr_DataBase>.Instance.GetWinner(gameR[i].Winner);
            // Each score type is stored as its byte value; the drawer treats 0 as an empty cell
            // and uses other values minus one as texture tiles.
            temp_winList.Add((byte)winner);
            if (winner == Bacr_RoadMapRule.ScoreType.Banker)
            {
                num1++;
            }
            else if( winner == Bacr_RoadMapRule.ScoreType.Player)
            {
                win_index++;
            }
            else if (winner == Bacr_RoadMapRule.ScoreType.Tie)
            {               
                num2++;
            }
        }
        //result
        table.Banker.text = num1.ToString();
        table.Tie.text = num2.ToString();
        table.Player.text = win_index.ToString();
        // board
        table.Draw.data.heigh_num = Bacr_RoadMapRule.ROW_NUM; 
        // The board has ROW_NUM rows and as many columns as the results need, rounded up, and the
        // array is padded with zeros, which draw nothing. For example, 14 results with ROW_NUM 6
        // give 3 columns and an 18-cell array whose last 4 cells are 0.
        table.Draw.data.width_num = (int)System.Math.Ceiling(((double)temp_winList.Count / (double)Bacr_RoadMapRule.ROW_NUM));
        // An index beyond any board keeps ModifyMesh from emptying a cell.
        table.Draw.Final_count = 99999;
        byte[] wins = temp_winList.ToArray();
        System.Array.Resize(ref wins, table.Draw.data.width_num * table.Draw.data.heigh_num);
        table.Draw.data.Board_list = wins;
        // Turning the Image off and on marks the graphic dirty, so its mesh is rebuilt and
        // ModifyMesh draws the new board.
        table.Draw.GetComponent<UnityEngine.UI.Image>().enabled = false;
        table.Draw.GetComponent<UnityEngine.UI.Image>().enabled = true;
    }

    public static string TableID = "TRIAL_01";

}
