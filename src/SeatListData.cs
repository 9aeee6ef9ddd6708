/*
 * Serializable per-game settings and seat cache for the lobby. Inspector fields hold the game's
 * message ids and string table ids, while seats, gameName and hall are set at run time. UpdateSeat
 * requests pages of machines and stores them in seats by page offset. StartListen adds broadcast
 * handlers that copy seat status and history updates into the cached entries by machine id, and
 * StopListen removes them. DoSeat records the chosen seat on the user's current seat data and then
 * branches on gameName to that game's entry flow. Each flow sends its own request and opens its
 * own UI or scene once the reply passes the error check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


[Serializable]
public class SeatListData
{

    public static List<SimpleKeepData> keepSeats;
    public Sprite seatSprite; // 機台類型顯示圖片

    /// <summary>
    /// Each game sets its own message ids here; they are cast to MessageTypeID where they are used.
    /// </summary>
    public int SDM_GameName_HALL_MACHINEDATA;
    public int SDM_GameName_SEATSTATUPDATE;
    public int SDM_GameName_ASYNC_HISTORYDATA;
    public int SDM_GAMENAME_DOSEAT_BACK;
    /// <summary>
    /// Indexed by absolute seat position across all pages. Entries stay null until their page has
    /// been loaded.
    /// </summary>
    [HideInInspector] public ISeatInfo[] seats; // 可在搜尋區提取資料的清單
    [HideInInspector] public string gameName; // 分類紀錄
    [HideInInspector] public string hall; // 分類紀錄
    public int stringTable_未進全盤轉數; // 未進全盤轉數 ＋以上要用這個方式處理中文化
    public int stringTable_歷史轉數; // 歷史轉數 ＋以上要用這個方式處理中文化
    public int stringTable_轉; // 轉 ＋以上要用這個方式處理中文化
    public string gameNameUI; // 遊戲名稱的翻譯表
    public bool halloweenLight; // 是否按燈點亮時，會點亮遊戲的火把
    public bool is3DGame;

    /// <summary>
    /// Starts at int.MaxValue until the first page reply sets the real count.
    /// </summary>
    private int m_totalSeat = int.MaxValue;
    public int totalSeat { get { return m_totalSeat; } set { m_totalSeat = value; } }

    public static void GetMyKeepSeats(Action<List<SimpleKeepData>> onRecv)
    {
        MessageHandler.instance.send(MessageTypeID.C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST, MessageTypeID.S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE, null, (o) =>
        {
            var sr = (o as SPlayerCheckOfflineKeepDataResponse);
            // onRecv runs only on a successful reply; on failure the caller never hears back.
            if (MessageErrorCodeManager.instance.CheckReturnSucess(sr.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                onRecv(sr.getData());
            }
        }, null, true);
    }
    #region 資料源
    public void StartListen(Action callback = null)
    {
        // Each broadcast first copies the update into seats and then invokes the callback, so the
        // callback sees the new values.
        MessageHandler.instance.AddBoradcastListener((MessageTypeID)SDM_GameName_SEATSTATUPDATE, (o) =>
        {
            OnRecvSeatsUpdate(o);
            callback?.Invoke();
        });
        MessageHandler.instance.AddBoradcastListener((MessageTypeID)SDM_GameName_ASYNC_HISTORYDATA, (o) =>
        {
            OnRecvSeatsHistoryUpdate(o);
            callback?.Invoke();
        });
    }
    public void StopListen()
    {
        MessageHandler.instance.RemoveBoradcastListener((MessageTypeID)SDM_GameName_SEATSTATUPDATE);
        MessageHandler.instance.RemoveBoradcastListener((MessageTypeID)SDM_GameName_ASYNC_HISTORYDATA);
    }

    /// <summary>
    /// Loads server pages pageFrom..pageTo of this hall into seats, then calls back with the page seats,
    /// the gain rates, the total seat count and the list's gain rate id.
    /// </summary>
    public void UpdateSeat(int pageFrom, int pageTo, Action<IList, List<SGainRateData>, int, int> onRecv)
    {
        CLobbyHallMachinedataRequest req = new CLobbyHallMachinedataRequest();
        req.setGamename(gameName);
        req.setHalltype(hall);
        req.setPageFrom(pageFrom);
        req.setPageTo(pageTo);
        // The reply is expected under this game's own hall message id rather than a shared one.
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST, (MessageTypeID)SDM_GameName_HALL_MACHINEDATA, req, (o) =>
        {
            // On a failed error code, neither seats nor the caller's callback is touched.
            if (!MessageErrorCodeManager.instance.CheckReturnSucess(((IErrorCode)o).getErrorCode().ToString(), MessageBoxPos.Msg)) return;
            IList list = ((IGetList)o).GetList();
            // pageFrom decides where in seats this reply's entries are written.
            SetSeats(list, ((ITotalSeat)o).getTotalseat(), pageFrom);
            // Only a reply of this type carries gain rates. Any other reply passes null rates and
            // a gain rate id of -1.
            SSlotDMMachineListResponse rates = o as SSlotDMMachineListResponse;
            onRecv(list, rates == null ? null : rates.getGainRateDatas(), totalSeat, rates == null ? -1 : rates.getGainRateID());
        }, null, true);
    }

    private void OnRecvSeatsUpdate(object seatUpdata)
    {
        if (seatUpdata == null) return;
        // Updates that arrive before any page is loaded, or after OnDisable cleared the cache, are
        // dropped.
        if(seats == null) return;
        foreach (ISeatInfo msg in (seatUpdata as IGetList).GetList())
        {
            var id = msg.getMachineid();
            ISeatInfo resTarget = null;
            // A linear scan over all seats. If two cached seats share a machine id, the last one
            // wins.
            foreach (var seat in seats)
            {
                if (seat == null) continue;
                if (seat.getMachineid() != id) continue;
                resTarget = seat;
            }
            if (resTarget == null)
            {
                Debuger.LogError($"No this machine for {id}");
                continue;
            }
            // Copies into the existing object rather than replacing it, so references held by list
            // cells and the seat panel see the new values.
            resTarget.Copy(msg);

        }

    }

    private void OnRecvSeatsHistoryUpdate(object seatUpdata)
    {
        if (seatUpdata == null) return;
        if (seats == null) return;
        foreach (ISeatInfoHistory msg in (seatUpdata as IGetList).GetList())
        {
            var id = msg.getMachineid();
            ISeatInfo resTarget = null;
            foreach (var seat in seats)
            {
                if (seat == null) continue;
                if (seat.getMachineid() != id) continue;
                resTarget = seat;
            }
            if (resTarget == null)
            {
                Debuger.LogError($"No this machine for {id}");
                continue;
            }
            ((ISeatInfoHistory)resTarget).Copy(msg);

        }

    }

    private void SetSeats(IList seatListInfo, int totalSeat, int startPage)
    {
        // The total is taken from the reply even when the list is null.
        this.totalSeat = totalSeat;
        if (seatListInfo == null)
        {
            return;
        }
        if (seats == null)
            seats = new ISeatInfo[totalSeat];
        // A larger total replaces the array. Growing from 60 to 90 seats yields a new empty array,
        // so pages loaded earlier must be fetched again.
        if (seats.Length < totalSeat)
        {
            seats = new ISeatInfo[totalSeat];
        }
        for (int i = 0; i < seatListInfo.Count; i++)
        {
            // 遍歷座位清單(seatListInfo)
            ISeatInfo seatInfo = (ISeatInfo)seatListInfo[i];
            // Position is page offset plus index. startPage 2 and i = 5 give 30 * 1 + 5 = 35.
            seats[SeatList.seatCountOfPage * (startPage - 1) + i] = seatInfo;
        }
    } 
    #endregion
    #region 流程
    private void MGDHRollback(object obj)
    {
        SMGDHGameRollBackResponse sRollBackData = obj as SMGDHGameRollBackResponse;
        // The as cast yields null for any other reply type, so getErrorCode is reached only with
        // this response type.
        int error = sRollBackData.getErrorCode();
        // The rollback enters the game only when the error check succeeds.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(error.ToString(), MessageBoxPos.Msg))
            return;

        RollBackResponse(sRollBackData);
    }
    void RollBackResponse(SMGDHGameRollBackResponse sRollBackData)
    {
        Dictionary<string, string> outPara = new Dictionary<string, string>();
        // The hall string is turned into the index that the table game expects.
        int HallType = new LobbyToGameMGDH().GetHallIndex(hall);
        outPara["HallType"] = HallType.ToString();
        // The room and seat come from the current seat data that DoSeat filled before sending the
        // rollback request.
        outPara["RoomID"] = User.instance.seatData.CurrentSeatData.getMachineid().ToString();
        outPara["SeatID"] = User.instance.seatData.CurrentSeatData.getSeatId().ToString();
        UIManager.instance.SetWaitingUIshow(false);
        UIManager.instance.HideUI<SeatListUI>();
        // Once the game UI has loaded, the main stage is moved to the first sibling, which draws
        // it behind the others.
        UIManager.instance.AsyShowUI<MGDH_UI>((a) =>
{//狀態機通信部分
    UIManager.instance.GetUIGameObjece(typeof(MainStageUI)).GetComponent<RectTransform>().SetAsFirstSibling();
}, true, outPara, sRollBackData);
    }
    /// <summary>
    /// Sits at seatId of this list (null: any free seat), by the game's own seat flow.
    /// </summary>
    public void DoSeat(string seatId, bool keep)
    {
        // The current seat data is shared on User and changed in place, so the entry flows below
        // read these values back.
        UniformSeatData current = User.instance.seatData.CurrentSeatData;
        current.setSeatId(seatId);
        current.setHalltype(hall);
        int gainRateID = -1;
        if (seats != null)
        {
            // Machine id and gain rate come from the cached seat with this id.
            foreach (var seat in seats)
            {
                if (seat != null && seat.getSeatid() == seatId)
                {
                    current.setMachineid(seat.getMachineid());
                    gainRateID = seat.getGainRateID();
                }
            }
        }
        if (User.instance.seatData.KeepSeatList != null)
        {
            // The kept list is checked after the cache, so a kept entry with the same seat id
            // overrides the cached values.
            foreach (var k in User.instance.seatData.KeepSeatList)
            {
                if (k.seatid == seatId)
                {
                    current.setMachineid(k.machineid);
                    gainRateID = k.gainRateID;
                }
            }
        }
        MessageTypeID back = (MessageTypeID)SDM_GAMENAME_DOSEAT_BACK;
        DoSeatManager dsm = InstanceMaker<DoSeatManager>.Instance;
        // A game name that matches no case sends nothing.
        switch (gameName)
        {
            case "SGJS": DoSeat中獎金色裝飾(current.getMachineid(), keep); break;
            // These three flows get null callbacks because their reply handlers open the game
            // themselves.
            case "HALLOWEEN": Do小瑪莉(null); break;
            case "FRUIT": Do水果拉霸(null); break;
            case "LNSN": DoLNSN(null); break;
            // DOGGY goes through DoSeatManager with its own back id and request types, and opens
            // its scene via Do狗狗彩金.
            case "DOGGY": dsm.StartDoSeat(back, typeof(SDMDoSeatRequest), gainRateID, seatId, Do狗狗彩金, typeof(SlotGameDoSeatVerifyRequest)); break;
            case "MGDH":
                // The rollback request names the seat; its reply is what MGDHRollback resumes (nothing, between hands).
                CMGDHGameRollbackRequest rollback = new CMGDHGameRollbackRequest();
                rollback.setSeatId(seatId);
                MessageHandler.instance.send(MessageTypeID.C_MGDH_GAME_ROLL_BACK, MessageTypeID.S_MGDH_GAME_ROLL_BACK, rollback, MGDHRollback, null, true);
                break;
            // The 3D game sits down by the DM seat flow of its own ids (SDM_PACHISLOT_DOSEAT_BACK answers
            // C_SLOT_DM_DOSEAT); its scene reads the seat verify reply.
            case "PACHISLOT":
                dsm.StartDoSeat(back, typeof(SDMDoSeatRequest), gainRateID, seatId, (o) =>
                {
                    GlobalManager.m_ServerResponse = o;
                    PreloadManager.LoadSceneToSceneGame(gameName);
                }, typeof(SlotGameDoSeatVerifyRequest));
                break;
            // The remaining games share DoSeatManager's generic flow, each with its own UI type.
            case "BOXING": dsm.DoSeat<BoxingUI, object>(back, gainRateID, seatId); break;
            case "BALL": dsm.DoSeat<BallUI, object>(back, gainRateID, seatId); break;
            case "YZWZ": dsm.DoSeat<YzwzUI, object>(back, gainRateID, seatId); break;
            case "MAGIC": dsm.DoSeat<MagicUI, object>(back, gainRateID, seatId); break;
            case "HUNTER": dsm.DoSeat<HunterUI, object>(back, gainRateID, seatId); break;
            case "MINER": dsm.DoSeat<MinerUI, object>(back, gainRateID, seatId); break;
            case "ELF": dsm.DoSeat<ElfUI, object>(back, gainRateID, seatId); break;
            case "HOLMES": dsm.DoSeat<HolmesUI, object>(back, gainRateID, seatId); break;
            case "MONSTER": dsm.DoSeat<MonsterUI, object>(back, gainRateID, seatId); break;
            case "XMAS": dsm.DoSeat<XmasUI, object>(back, gainRateID, seatId); break;
            case "WUKONG": dsm.DoSeat<WukongUI, object>(back, gainRateID, seatId); break;
            case "FARM": dsm.DoSeat<FarmUI, object>(back, gainRateID, seatId); break;
            case "KOWC": dsm.DoSeat<XiangUI, object>(back, gainRateID, seatId); break;
            case "ZCJB": dsm.DoSeat<ZcjbUI, object>(back, gainRateID, seatId); break;
            case "WARSHIP": dsm.DoSeat<WarshipUI, object>(back, gainRateID, seatId); break;
        }
    }
    /// <summary>
    /// 流程控制：渲染類型分類(BIG GAME)
    /// </summary>
    public void DoSeat(Action<object> onRecv)
    {
        //  進入房間 封包 
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_GAMELOBBY_DO_SEAT, MessageTypeID.GAME_GAMELOBBY_SEAT_DO_SEAT, null, (o) =>
        {
            // The reply is passed on without an error check; the caller must check it.
            onRecv.Invoke(o);
        }, null, true);
    }
    /// <summary>
    /// 跳轉至3D 
    /// </summary>
    public void Do3DSeat(Action<object> onRecv)
    {
        //  進入房間 封包 
        MessageHandler.instance.send(MessageTypeID.C_Common_DM_DO_SEAT, MessageTypeID.S_Common_DM_DO_SEAT, null, (o) =>
        {
            onRecv.Invoke(o);
        }, null, true);
    }
    public void DoSeat中獎金色裝飾(int seatid, bool begin)
    {
        // SeatRequest fills the hall and seat id from the current seat data, and the next line
        // replaces the seat id with the argument.
        CSgjsGameSeatVerifyRequest data = SeatRequest<CSgjsGameSeatVerifyRequest>();
        data.setSeatid(seatid.ToString());
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_GAMELOBBY_DO_SEAT, MessageTypeID.GAME_GAMELOBBY_SEAT_DO_SEAT, data, (o) =>
        {
            SSgjsGameSeatVerifyResult res = o as SSgjsGameSeatVerifyResult;

            if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                UIManager.instance.HideUI<SeatListUI>();
                GameManager.instance.SetSpinRollItemListener(true);

                if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
                {
                    GameManager.instance.SetSpinRollItemListener(true);
                    MainStageUI msUI = UIManager.instance.GetUI<MainStageUI>();
                    // The lobby info plays its leave animation over 1 second, then the game UI
                    // loads. The waiting overlay hides only after that load finishes.
                    msUI.GameInfoLeave(() =>
                    {
                        UIManager.instance.AsyShowUI<newSangoUI>((_newSangoUI) =>
                        {
                            UIManager.instance.SetWaitingUIshow(false);
                            // The main stage is re-entered only if it still exists after the new
                            // UI loads.
                            if (UIManager.instance.IsUIExist<MainStageUI>())
                            {
                                UIManager.instance.GetUI<MainStageUI>().GameInfoEnter(null, 0.5f);
                            }
                        }, false, res);
                    }, 1f);

                }


            }
        }, null, true);
    }
    /// <summary>
    /// 進入三國遊戲遊戲封包
    /// </summary>
    private void Do三國砍伐(Action<object> onRecv)
    {
        // The request body is null, and onRecv runs only after a successful error check.
        MessageHandler.instance.send(MessageTypeID.C_SLOT_ITEM_BOX_DO_SEAT,
        MessageTypeID.GAME_SLOT_ITEM_BOX_DO_SEAT,
        null,
            (o) =>
            {
                SSgjsGameSeatVerifyResult res = o as SSgjsGameSeatVerifyResult;
                if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
                {
                    GameManager.instance.SetSpinRollItemListener(true);
                    onRecv.Invoke(o);
                }
            },
            null, true);
    }
    private void Do小瑪莉(Action<object> onRecv)
    {
        //進入遊戲 封包 
        MessageHandler.instance.send(MessageTypeID.C_SLOT_SYM3X3HALLOWEEN_DO_SEAT,
            MessageTypeID.GAME_SLOT_SYM3X3HALLOWEEN_DO_SEAT,
            SeatRequest<CSlot3X3HalloweenSeatVerifyRequest>(),
            (o) =>
        {
            SSlot3X3HalloweenSeatVerifyResponse res = o as SSlot3X3HalloweenSeatVerifyResponse;
            if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                UIManager.instance.HideUI<SeatListUI>();
                GameManager.instance.SetSpinRollItemListener(true);
                MainStageUI msUI = UIManager.instance.GetUI<MainStageUI>();

                // Same order as the other entry flows: hide the seat list, leave the lobby info,
                // load the game UI, then hide the overlay.
                msUI.GameInfoLeave(() =>
                {
                    UIManager.instance.AsyShowUI<newHalloweenUI>((_newHalloweenUI) =>
                        {
                            UIManager.instance.SetWaitingUIshow(false);
                            if (UIManager.instance.IsUIExist<MainStageUI>())
                            {
                                UIManager.instance.GetUI<MainStageUI>().GameInfoEnter(null, 1f);
                            }
                        }, false, res);


                }, 1f);
            }
        }, null, true);
    }
    private void Do水果拉霸(Action<object> onRecv)
    {
        //進入遊戲 封包 
        MessageHandler.instance.send(MessageTypeID.C_SLOT_FRUIT_DO_SEAT,
            MessageTypeID.GAME_SLOT_FRUIT_DO_SEAT,
            SeatRequest<CFruitSeatVerifyRequest>(),
            (o) =>
            {
                SFruitDoSeatVerifyResponse res = o as SFruitDoSeatVerifyResponse;
                if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
                {
                    UIManager.instance.HideUI<SeatListUI>();
                    UIManager.instance.SetWaitingUIshow(false);
                    // The fruit game is opened straight from the reply fields. The last callback
                    // then restores the item buff the reply names.
                    FruitTrayUI.ShowGame(
                    User.instance.seatData.CurrentSeatData.getMachineid(),
                    res.getUnfull(),
                    res.getBellline(),
                    res.getCherryline(),
                    res.getMachineJp(),
                    res.getSymbol().ToArray(),
                    () =>
                    {
                        ItemBoxController.Instance.SetNowBuffType(res.getUseItemId());
                    } );
                }
            }, null, true);
    }
    private void DoLNSN(Action<object> onRecv)
    {
        //進入遊戲 封包 
        MessageHandler.instance.send(MessageTypeID.C_SLOT_LNSN_DO_SEAT,
            MessageTypeID.GAME_SLOT_LNSN_DO_SEAT,
            SeatRequest<SlotGameDoSeatVerifyRequest>(),
            (o) =>
            {
                SLNSNDoSeatVerifyResponse res = o as SLNSNDoSeatVerifyResponse;
                if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
                {
                    UIManager.instance.HideUI<SeatListUI>();
                    UIManager.instance.SetWaitingUIshow(false);

                    // The same pattern for LNSN, with its own reply fields.
                    LnsnUI.ShowGame(
                    User.instance.seatData.CurrentSeatData.getMachineid(),
                    res.getUnfull(),
                    res.getSymbol().ToArray(),
                    res.getDragon(),
                    () =>
                    {
                        ItemBoxController.Instance.SetNowBuffType(res.getUseItemId());
                    });
                }
            }, null, true);
    }

    /// <summary>
    /// The seat the player chose (hall and seat), for a game's own message that enters it.
    /// </summary>
    private static T SeatRequest<T>() where T : SlotBasicGameMessageRequest, new()
    {
        T request = new T();
        // The hall type comes from the user's game type, not from this list's hall string.
        request.setHalltype(User.instance.GameType);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        return request;
    }

    /// <summary>
    /// Opens DOGGY's scene with the seat verify reply, which DoggyUI reads.
    /// </summary>
    private void Do狗狗彩金(object verify)
    {
        // The verify reply passes through to the prefab scene unchanged.
        PreloadManager.LoadSceneToPrefabGame("DoggyUI", verify);
    }
    #endregion
}
