/// <summary>
/// Plays a two-seat mahjong round, the player against an NPC, by relaying every step to a game
/// server. Draws, discards, claims, wins, hand swaps and the end-of-wall chance each send a request
/// through MessageHandler and wait in a coroutine for the matching reply. The reply then drives the
/// table UI and fills the ChowPongResultInfo the caller reads. Player turns wait for clicks or
/// hotkeys under a counter, while NPC and auto-play turns act on what the server decided. Steps
/// hand state to each other through cached replies: the draw reply is read by post-processing, and
/// the discard or ready reply is read by the opponent's take step. Ready and discard-index flags
/// set after a draw are used up by the next discard, and rollback setters rebuild these caches so a
/// resumed round can go on from the same step.
/// </summary>
public class NetworkAI : AIBase
{
  /// <summary>
  /// Reply to the tile-change request. It also carries the first draw of the round, which
  /// PlayerDrawTile copies into m_moPaiResponse once and then sets to null, so only later draws go
  /// to the server.
  /// </summary>
  private SMGDHGameChangePaiResponse m_changePaiResponse;
  /// <summary>
  /// Latest draw reply for whichever side just drew. The post-process steps read its kong, ready
  /// and win flags, and the discard steps set it back to null, so in PlayerDiscardTileIndex a
  /// non-null value means a draw happened this turn.
  /// </summary>
  private SMGDHGameMoPaiResponse m_moPaiResponse;
  /// <summary>
  /// Latest ordinary discard reply, read by the opponent's take step for claim blends and the win
  /// flag. It and m_dropTingPaiToAnother set each other to null on their success paths, so a take
  /// step can branch on which of the two is set.
  /// </summary>
  private SMGDHGameDropPaiResponse m_dropPaiToAnother;
  /// <summary>
  /// Reply to a ready declaration made together with a discard. While it is non-null, the take
  /// steps read claims and win from it instead of m_dropPaiToAnother.
  /// </summary>
  private SMGDHGameTingPaiResponse m_dropTingPaiToAnother;
  /// <summary>
  /// Kong reply whose getChinggunHu flag was set. The chan-kong steps send blend[0] from it as the
  /// winning tile; null means no such win is on offer.
  /// </summary>
  private SMGDHGameChiBonGunResponse m_chanKongHu;
  /// <summary>
  /// Player's starting tile ids, shuffled in Init or rebuilt by setRollBackData, and handed out in
  /// order by GetTileFromPlayerInit.
  /// </summary>
  private System.Collections.Generic.List<int> m_playerInitTileIDs;
  /// <summary>
  /// Bo pai list taken from the start, kong and win replies. GetBaoPai returns it and
  /// WaitPlayerChangeTile passes it to SetBaoTile.
  /// </summary>
  private System.Collections.Generic.List<int> m_boPai;
  /// <summary>
  /// Second bo pai list. Win replies fill it from their dark list, while m_boPai takes the light
  /// list.
  /// </summary>
  private System.Collections.Generic.List<int> m_boPai_Inside = new System.Collections.Generic.List<int>();
  /// <summary>
  /// Each hand tile id minus the suit offset of the tile being claimed, or -1 when the tile is
  /// outside that suit. PlayerTakeNPCTile fills it, and the chow search in ProcessHoverMap reads
  /// it.
  /// </summary>
  private System.Collections.Generic.List<int> m_normalizedIDs = new System.Collections.Generic.List<int>();
  /// <summary>
  /// Scratch list of tile ids by hand position. Most steps refill it through GenIDList from the
  /// side they act on, so an index into it is a hand index as of that refill.
  /// </summary>
  private System.Collections.Generic.List<int> m_tileIDList = new System.Collections.Generic.List<int>();
  /// <summary>
  /// Read position in m_playerInitTileIDs, advanced by one on each GetTileFromPlayerInit call.
  /// </summary>
  private int m_playerInitPoolIdx;
  /// <summary>
  /// Set when the player picks ready after a draw. The next PlayerDiscardTileIndex or
  /// AutoPlayerDiscardTileIndex clears it and sends the ready request together with the discard.
  /// </summary>
  private bool m_playerIsPressReadyBtn;
  /// <summary>
  /// NPC counterpart of the ready flag: set in NPCDrawTilePostProcess and cleared in
  /// NPCDiscardTileIndex, which sends the ready request.
  /// </summary>
  private bool m_npcIsPressReadyBtn;
  /// <summary>
  /// Wait used after any failed reply. WaitForSeconds(float.MaxValue) does not end in play, so the
  /// coroutine stays parked there and never reads fields of the failed reply.
  /// </summary>
  private float m_youShallNotPass = float.MaxValue;
  /// <summary>
  /// Hand index picked during PlayerDrawTilePostProcess. PlayerDiscardTileIndex uses it when it is
  /// 0 or more and resets it to -1, so a choice already made is not asked for again; -1 means
  /// nothing is stored.
  /// </summary>
  private int m_playerDiscardTileIdx = -1;
  /// <summary>
  /// True from the start of PlayerDiscardTileIndex until Droppaiwait sets it back to false two
  /// seconds later.
  /// </summary>
  public bool IsDropPai;
  public System.DateTime DropDateTime;
  /// <summary>
  /// Number of NPC tiles dealt. It is 13 unless setRollBackData replaces it with the count worked
  /// out from the rollback robot data.
  /// </summary>
  private int m_npcInitLength = 13;
  /// <summary>
  /// Pause, in seconds, at the start of each auto-play step before it talks to the server.
  /// </summary>
  private float m_AutoPlayWaitTime = 0.2f;
  
  /// <summary>
  /// Pause before the automatic discard while the player is in ready mode: 0.75 s when
  /// TingPaiDelayDiscard.IsDelay is set, otherwise 0.5 s.
  /// </summary>
  private float m_tingPaiAutoDiscardTime
  {
    get
    {
      if (TingPaiDelayDiscard.IsDelay)
      {
        return 0.75f;
      }
      else
      {
        return 0.5f;
      }
    }
  }
  
  /// <summary>
  /// Starts the round on the server and stores the player's hand and the bo pai. It yields until
  /// the start reply arrives, so the caller must wait for this coroutine before dealing.
  /// </summary>
  public override System.Collections.IEnumerator Init()
  {
    // The rollback helper must know this instance first. When a rollback is pending, the start
    // request is skipped and the hand and bo pai come from setRollBackData instead.
    MGDH_RollBack.Instance.SetAiData(this);
    if (MGDH_RollBack.Instance.IsNeedRollBack)
    {
      yield break;
    }
    CMGDHGameStartRequest req = new CMGDHGameStartRequest();
    req.setBet(main.InitInfo.betCount);
    req.setSeatId(main.InitInfo.seatID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_MGDH_START, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    GameEventArgs res = new GameEventArgs(null, MessageTypeID.S_GAME_MGDH_START);
    // WaitingServer fills res.data with the reply of the given message type; every server step
    // below uses the same send-then-wait pattern.
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(res));
    SMGDHGameStartResponse startRes = res.data as SMGDHGameStartResponse;
    MGDH_RollBack.Instance.DebugMessage("==================S_GAME_MGDH_START==================", false);
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message Get S_GAME_MGDH_START " + MGDH_Utility.SerializeObject(startRes), false);
    // Each server step checks the error code the same way: on failure the error helper runs and
    // the coroutine then waits m_youShallNotPass.
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(startRes.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_MGDH_START, startRes.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    this.m_playerInitTileIDs = startRes.getHandPai();
    // Shuffles the player's hand list in place, so tiles are dealt in a different order from the
    // one the server listed. The set of ids stays the same.
    IlistExtension.Shuffle<int>(this.m_playerInitTileIDs);
    this.m_boPai = startRes.getBoPai();
    yield return null;
  }
  
  public override System.Collections.Generic.List<int> GetBaoPai()
  {
    return this.m_boPai;
  }
  
  public override System.Collections.Generic.List<int> GetBaoPai_Inside()
  {
    return this.m_boPai_Inside;
  }
  
  /// <summary>
  /// Lets the player mark tiles to swap, sends the marked tiles' indexes, and then shows the hand
  /// from the reply. In isDaManGuan mode the click phase is skipped, and the list is built from
  /// whatever IsShow state the tiles already have.
  /// </summary>
  public override System.Collections.IEnumerator WaitPlayerChangeTile()
  {
    if (!main.InitInfo.isDaManGuan)
    {
      main.SetEnterTileVisible(true);
      main.changeTileTextInst.SetActive(true);
      main.EnableAllTileClick(true);
      ResetClickValue();
      hotkeyAvailable.Reset();
      hotkeyAvailable.Space = true;
      StartCounter(main.config.maxSwitchPaiWaittime);
      // The loop ends on timeout, on an auto-play reset, or on input 103. Any other click is a
      // hand index whose tile gets its IsShow toggled.
      while (!IsTimeOut())
      {
        if (isReadyToRestAutoPlay)
        {
          break;
        }
        if (IsClicked())
        {
          if (clickInput == 103)
          {
            break;
          }
          TileData curTile = main.PlayerCurTiles[clickInput].GetComponent<TileData>();
          // A tile with IsShow false is one the player wants changed; a second click on it undoes
          // the mark.
          curTile.Show(!curTile.IsShow);
          ResetClickValue();
        }
        yield return null;
      }
      EndCounter();
      hotkeyAvailable.Reset();
      main.SetEnterTileVisible(false);
      main.changeTileTextInst.SetActive(false);
      main.EnableAllTileClick(false);
    }
    System.Collections.Generic.List<int> forChangeList = new System.Collections.Generic.List<int>();
    // Walks the hand from the end, so indexes go into the request in descending hand order. It
    // sends each tile's own index field, not its position in PlayerCurTiles.
    for (int i = main.PlayerCurTiles.Count - 1; i >= 0; i--)
    {
      TileData curTile = main.PlayerCurTiles[i].GetComponent<TileData>();
      if (!curTile.IsShow)
      {
        Debuger.Log("MGDH BeginChange " + curTile.TileID);
        forChangeList.Add(curTile.index);
      }
    }
    CMGDHGameChangePaiRequest req = new CMGDHGameChangePaiRequest();
    req.setChangeindex(forChangeList);
    req.setSeatId(main.InitInfo.seatID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_MGDH_CHANGEPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    Debuger.Log("MGDH_Message send C_GAME_MGDH_CHANGEPAI " + MGDH_Utility.SerializeObject(req));
    GameEventArgs res = new GameEventArgs(null, MessageTypeID.S_GAME_MGDH_CHANGEPAI);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(res));
    this.m_changePaiResponse = res.data as SMGDHGameChangePaiResponse;
    Debuger.Log("MGDH_Message Get S_GAME_MGDH_CHANGEPAI " + MGDH_Utility.SerializeObject(this.m_changePaiResponse));
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(this.m_changePaiResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_MGDH_CHANGEPAI, this.m_changePaiResponse.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    System.Collections.Generic.List<int> handPai = this.m_changePaiResponse.getHandPai();
    // The lie-down and open animation, with its cover and open sounds, plays only when at least
    // one tile was sent for change.
    if (!main.InitInfo.isDaManGuan && forChangeList.Count > 0)
    {
      // Shows the new tiles in the changed slots and lays out the bo pai, then waits one second
      // before the tiles lie down.
      main.SetDiffPlayerHandPai(handPai, forChangeList);
      main.SetBaoTile(this.GetBaoPai());
      yield return new UnityEngine.WaitForSeconds(1f);
      main.LieDownPlayerTile();
      (AudioManager.instance).EffectSound_Play(EffectSound.Play_Cover, false, 0f, 0.8f);
      yield return new UnityEngine.WaitForSeconds(0.5f);
    }
    // Runs in every case, so the displayed hand matches the server's hand even when nothing was
    // changed.
    main.SetPlayerHandPai(handPai);
    if (!main.InitInfo.isDaManGuan && forChangeList.Count > 0)
    {
      main.ShowPlayerTile(true);
      (AudioManager.instance).EffectSound_Play(EffectSound.Play_Open, false, 0f, 0.8f);
    }
    // Enables the change-all button once the change phase is over.
    main.m_ChangeAllTiles.EnableButtonTest(true);
    yield return null;
  }
  
  public override int GetTileLengthFromPlayerInit()
  {
    return this.m_playerInitTileIDs.Count;
  }
  
  /// <summary>
  /// Returns the next starting tile; the first call returns element 0. The caller must make at most
  /// GetTileLengthFromPlayerInit calls, because one more would index past the list.
  /// </summary>
  public override int GetTileFromPlayerInit()
  {
    return this.m_playerInitTileIDs[this.m_playerInitPoolIdx++];
  }
  
  public override int GetTileLengthFromNpcInit()
  {
    return m_npcInitLength;
  }
  
  /// <summary>
  /// Every NPC tile starts with id 0, because the client gets no NPC ids at the deal. That is why
  /// later steps relabel NPC slots or call SetNpcHandPai from server replies.
  /// </summary>
  public override int GetTileFromNPCInit()
  {
    return 0;
  }
  
  /// <summary>
  /// Gets the player's next tile into resOutput.moPaiID. The first draw after the change phase is
  /// built from m_changePaiResponse without a network call; later draws send the draw request and
  /// accept either a draw reply or a twist reply.
  /// </summary>
  public override System.Collections.IEnumerator PlayerDrawTile(ChowPongResultInfo resOutput)
  {
    if (this.m_changePaiResponse != null)
    {
      // Copies the draw fields of the change reply into a draw reply, so PlayerDrawTilePostProcess
      // reads the same shape as after a live draw.
      this.m_moPaiResponse = new SMGDHGameMoPaiResponse();
      this.m_moPaiResponse.setPaiID(this.m_changePaiResponse.getMopaiID());
      this.m_moPaiResponse.setTing(this.m_changePaiResponse.getTing());
      this.m_moPaiResponse.setRich(this.m_changePaiResponse.getRich());
      this.m_moPaiResponse.setHu(this.m_changePaiResponse.getHu());
      this.m_moPaiResponse.setHasGun(this.m_changePaiResponse.isHasGun());
      this.m_moPaiResponse.setGunId(this.m_changePaiResponse.getGunId());
      // Truner 0 marks a player draw, the value the live reply is checked against further down.
      this.m_moPaiResponse.setTruner(0);
      resOutput.moPaiID = this.m_changePaiResponse.getMopaiID();
      // Cleared so that only the first draw is served from the change reply.
      this.m_changePaiResponse = null;
    }
    else
    {
      (MessageHandler.instance).send(MessageTypeID.C_GAME_MGDH_MOPAI, main.InitInfo.seatID, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message Player send C_GAME_MGDH_MOPAI " + main.InitInfo.seatID);
      GameEventArgs res = new GameEventArgs(null);
      System.Collections.Generic.List<int> messageIDs = new System.Collections.Generic.List<int>();
      // Waits for whichever of these two message ids arrives first. Data for 217041 is treated as
      // a twist reply; any other data is treated as a draw reply.
      messageIDs.Add(217018);
      messageIDs.Add(217041);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingOneOfMultiMessage(res, messageIDs));
      if (res.messageId == 217041)
      {
        // Twist path: the rub board shows the server's remaining set, and the player's pick
        // becomes the draw. The pick is sent back as a twist request, and the draw reply that
        // follows replaces res, so the code after this branch handles it like a normal draw.
        SMGDHGameTwistResponse twistRes = res.data as SMGDHGameTwistResponse;
        Debuger.Log("MGDH_Message Player Get S_GAME_TWISTPAI_BACK " + MGDH_Utility.SerializeObject(twistRes));
        RubTileBoard rubBoard = main.rubTileBoardInst;
        // The change-all button stays disabled while the rub board is open and is enabled again
        // after the pick.
        main.m_ChangeAllTiles.EnableButtonTest(false);
        rubBoard.gameObject.SetActive(true);
        rubBoard.SetAvailableSet(twistRes.getRemain());
        (AudioManager.instance).EffectSound_Play(EffectSound.Vo_SwitchCard_A, false, 0f, 0.8f);
        yield return base.StartCoroutine(rubBoard.WaitingPlayer(main.counterInst));
        resOutput.moPaiID = rubBoard.resultTileID;
        // isRubTile tells PlayerDrawTilePostProcess that the tile was picked on the rub board, so
        // a winning pick is claimed without a prompt.
        resOutput.isRubTile = true;
        rubBoard.gameObject.SetActive(false);
        main.m_ChangeAllTiles.EnableButtonTest(true);
        CMGDHGameTwistPaiRequest twistPaiReq = new CMGDHGameTwistPaiRequest();
        twistPaiReq.setSeatId(main.InitInfo.seatID);
        twistPaiReq.setTwistPaiId((int) rubBoard.resultTileID);
        (MessageHandler.instance).send(MessageTypeID.C_GAME_TWISTPAI, MessageTypeID.S_GAME_MGDH_MOPAI, twistPaiReq, null, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
        Debuger.Log("MGDH_Message Player send C_GAME_TWISTPAI " + MGDH_Utility.SerializeObject(twistPaiReq));
        res = new GameEventArgs(null, MessageTypeID.S_GAME_MGDH_MOPAI);
        yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(res));
        (MessageHandler.instance).RemoveTimeoutCallbackBySendID(MessageTypeID.C_GAME_TWISTPAI);
      }
      this.m_moPaiResponse = res.data as SMGDHGameMoPaiResponse;
      MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player Get S_GAME_MGDH_MOPAI " + MGDH_Utility.SerializeObject(this.m_moPaiResponse), false);
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(this.m_moPaiResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_MGDH_MOPAI, this.m_moPaiResponse.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      // A player draw is expected to carry truner 0. A mismatch is only logged, and the tile id is
      // still used.
      if (this.m_moPaiResponse.getTruner() != 0)
      {
        Debuger.LogError("MGDH Player Mo NPC's Pai");
      }
      resOutput.moPaiID = this.m_moPaiResponse.getPaiID();
      yield return null;
    }
    yield break;
  }
  
  /// <summary>
  /// Gets the NPC's next tile. It uses the same draw request as the player, but waits only for a
  /// draw reply and expects truner 1 on it.
  /// </summary>
  public override System.Collections.IEnumerator NPCDrawTile(ChowPongResultInfo resOutput)
  {
    (MessageHandler.instance).send(MessageTypeID.C_GAME_MGDH_MOPAI, main.InitInfo.seatID, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    Debuger.Log("MGDH_Message NPC send C_GAME_MGDH_MOPAI " + main.InitInfo.seatID);
    GameEventArgs res = new GameEventArgs(null, MessageTypeID.S_GAME_MGDH_MOPAI);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(res));
    this.m_moPaiResponse = res.data as SMGDHGameMoPaiResponse;
    Debuger.Log("MGDH_Message NPC Get S_GAME_MGDH_MOPAI " + MGDH_Utility.SerializeObject(this.m_moPaiResponse));
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(this.m_moPaiResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_MGDH_MOPAI, this.m_moPaiResponse.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    if (this.m_moPaiResponse.getTruner() != 1)
    {
      Debuger.LogError("MGDH NPC Mo Player's Pai");
    }
    // Only the drawn id goes back to the caller; the full reply stays in m_moPaiResponse for
    // NPCDrawTilePostProcess.
    resOutput.moPaiID = this.m_moPaiResponse.getPaiID();
    yield return null;
  }
  
  /// <summary>
  /// Decides what the NPC does with the player's discard, from the server flags cached by the
  /// player's discard step. A win comes first; otherwise the NPC claims when a blend was listed.
  /// The claim request carries only the seat id, and the reply's type says what was claimed.
  /// </summary>
  public override System.Collections.IEnumerator NPCTakePlayerTile(int playerDiscardTileID, int round, ChowPongResultInfo res)
  {
    res.Reset();
    // Fills m_tileIDList with NPC ids, which the Check calls below search for the meld tiles.
    MGDH_Utility.GenIDList(main.NPCCurTiles, m_tileIDList);
    System.Collections.Generic.List<int> chowPonInfo = null;
    bool isHu = false;
    // After a ready declaration, getChibongun returns a single blend. After an ordinary discard it
    // returns a list of blends, and only the first is used here.
    if (this.m_dropTingPaiToAnother != null)
    {
      chowPonInfo = this.m_dropTingPaiToAnother.getChibongun();
      isHu = this.m_dropTingPaiToAnother.getHu();
    }
    else
    {
      System.Collections.Generic.List<System.Collections.Generic.List<int>> getChibongun = this.m_dropPaiToAnother.getChibongun();
      if (getChibongun != null && getChibongun.Count != 0)
      {
        chowPonInfo = getChibongun[0];
      }
      isHu = this.m_dropPaiToAnother.getHu();
    }
    if (isHu)
    {
      CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
      req.setSeatId(main.InitInfo.seatID);
      req.setPaiId(playerDiscardTileID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message NPC send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga2 = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga2));
      SMGDHGameHuPaiResponse hupaiRes = ga2.data as SMGDHGameHuPaiResponse;
      Debuger.Log("MGDH_Message NPC Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes));
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      // The win reply reveals the NPC hand and both bo pai lists before the result fields are
      // filled.
      main.SetNpcHandPai(hupaiRes.getAihandPai());
      this.m_boPai = hupaiRes.getLightbopaiList();
      this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
      res.tileType = MGDH_Controller.NameList.WIN;
      res.fanid = hupaiRes.getFanType();
      res.fancount = hupaiRes.getFan();
      res.huMoney = hupaiRes.getTotalmoney();
      res.isPlayerWin = false;
      // isShotGun true marks a win on the opponent's discard; the self-drawn win paths set it
      // false.
      res.isShotGun = true;
      res.huTileID = hupaiRes.getHupaiId();
      res.isSuccess = true;
      res.SetPkHistory(hupaiRes.getPkhistory());
    }
    else if (chowPonInfo != null && main.PlayerAbandonTiles.Count != 20)
    {
      CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message NPC send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
      Debuger.Log("MGDH_Message NPC Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult));
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      // Logs the cached discard reply when a blend was expected but the claim reply has none; this
      // only records the case for diagnosis.
      if (chowPonInfo != null && chowponkongResult.getBlend() == null)
      {
        (DebugLog.Instance).AddErrorLog("chowPonInfo from dropPaiToAnother" + MGDH_Utility.SerializeObject(this.m_dropPaiToAnother));
      }
      // Type codes match ChowPongKongToInt: 3 is chow, 4 is pong and 6 is exposed kong. Any other
      // type leaves res untouched except isSuccess.
      switch (chowponkongResult.getType())
      {
        case 3:
          // Copies the blend and removes the first tile equal to the discard, leaving the two NPC
          // tiles of the chow; for example, blend [3,4,5] with discard 4 leaves [3,5].
          System.Collections.Generic.List<int> tmpBlend = new System.Collections.Generic.List<int>(chowponkongResult.getBlend());
          tmpBlend.Remove(playerDiscardTileID);
          // When CheckTileIDIndex returns false, the last two NPC slots are relabelled with the
          // needed ids and used as the meld indexes. NPC slots begin with id 0, so the needed ids
          // need not be present.
          if (!MGDH_Utility.CheckTileIDIndex(this.m_tileIDList, tmpBlend, res))
          {
            res.tileType = MGDH_Controller.NameList.CHOW;
            res.values[0] = main.NPCCurTiles.Count - 1;
            res.values[1] = main.NPCCurTiles.Count - 2;
            main.NPCCurTiles[main.NPCCurTiles.Count - 1].GetComponent<TileData>().TileID = tmpBlend[0];
            main.NPCCurTiles[main.NPCCurTiles.Count - 2].GetComponent<TileData>().TileID = tmpBlend[1];
          }
          break;
        case 4:
          // Same relabelling for a pong: the last two NPC slots take the discarded id when
          // CheckPong returns false.
          if (!MGDH_Utility.CheckPong(this.m_tileIDList, playerDiscardTileID, res))
          {
            res.tileType = MGDH_Controller.NameList.PONG;
            res.values[0] = main.NPCCurTiles.Count - 1;
            res.values[1] = main.NPCCurTiles.Count - 2;
            main.NPCCurTiles[main.NPCCurTiles.Count - 1].GetComponent<TileData>().TileID = playerDiscardTileID;
            main.NPCCurTiles[main.NPCCurTiles.Count - 2].GetComponent<TileData>().TileID = playerDiscardTileID;
          }
          break;
        case 6:
          // CheckKong sets res.tileType. If it is neither KONG nor ADDKONG, the last three NPC
          // slots are relabelled, because the fourth tile of the kong is the discard itself.
          MGDH_Utility.CheckKong(this.m_tileIDList, main.NPCOpenTiles, playerDiscardTileID, false, res);
          if (res.tileType != MGDH_Controller.NameList.KONG && res.tileType != MGDH_Controller.NameList.ADDKONG)
          {
            res.tileType = MGDH_Controller.NameList.KONG;
            res.values[0] = main.NPCCurTiles.Count - 1;
            res.values[1] = main.NPCCurTiles.Count - 2;
            res.values[2] = main.NPCCurTiles.Count - 3;
            main.NPCCurTiles[main.NPCCurTiles.Count - 1].GetComponent<TileData>().TileID = playerDiscardTileID;
            main.NPCCurTiles[main.NPCCurTiles.Count - 2].GetComponent<TileData>().TileID = playerDiscardTileID;
            main.NPCCurTiles[main.NPCCurTiles.Count - 3].GetComponent<TileData>().TileID = playerDiscardTileID;
          }
          // A kong changes the bo pai, so the list is replaced from the claim reply.
          this.m_boPai = chowponkongResult.getBopai();
          break;
      }
      // Marked successful for any reply type that reached this point, including one the switch
      // does not handle.
      res.isSuccess = true;
    }
    yield return null;
  }
  
  /// <summary>
  /// Offers the player the claims the server allows on the NPC's discard, waits for a choice, and
  /// sends it. The outcome goes into res; on timeout or an unknown choice res stays as reset.
  /// </summary>
  public override System.Collections.IEnumerator PlayerTakeNPCTile(int discardTileID, int round, ChowPongResultInfo res)
  {
    res.Reset();
    // Suit and normalized ids are prepared here because HandlePlayerChow searches m_normalizedIDs
    // and m_tileIDList for neighbours of the discard.
    NetworkAI.Suit tileType = CheckSuit(discardTileID);
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    NormalizeIDList(m_tileIDList, m_normalizedIDs, (int) tileType);
    bool canChow = false;
    bool canPong = false;
    bool canKong = false;
    // canReady is never set on this path, so the ready button stays disabled when claiming a
    // discard.
    bool canReady = false;
    bool canWin = false;
    System.Collections.Generic.List<System.Collections.Generic.List<int>> getChibongun = null;
    if (this.m_dropTingPaiToAnother != null)
    {
      getChibongun = this.m_dropTingPaiToAnother.getBlend();
      canWin = this.m_dropTingPaiToAnother.getHu();
    }
    else
    {
      getChibongun = this.m_dropPaiToAnother.getChibongun();
      canWin = this.m_dropPaiToAnother.getHu();
    }
    // Claims are offered only outside ready mode and outside a draw game. Each listed blend is
    // classified by its tiles, and an NPC discard pile of exactly 20 tiles blocks all three claim
    // types.
    if (getChibongun != null && !playerIsInReadyMode && !main.IsDrawGame(false))
    {
      foreach (System.Collections.Generic.List<int> blend in getChibongun)
      {
        MGDH_Controller.NameList blendType = MGDH_Utility.CheckChowPongKongType2(blend);
        if (blendType == MGDH_Controller.NameList.CHOW && main.NPCAbandonTiles.Count != 20)
        {
          canChow = true;
        }
        else if (blendType == MGDH_Controller.NameList.PONG && main.NPCAbandonTiles.Count != 20)
        {
          canPong = true;
        }
        else if (blendType == MGDH_Controller.NameList.KONG && main.NPCAbandonTiles.Count != 20)
        {
          canKong = true;
        }
      }
    }
    // If the change-all button was already clicked, the hands are swapped at once and no claim is
    // offered.
    if (main.m_ChangeAllTiles.IsClicked && main.NPCAbandonTiles.Count != 20)
    {
      yield return base.StartCoroutine(this.DoDonden(res, null));
    }
    else if (canChow || canPong || canKong || canReady || canWin)
    {
      main.SetChowPonBarClickable(canChow, canPong, canKong, canReady, canWin);
      main.SetChowPonBarShow(true);
      main.SetMoPaiTileVisible(true);
      hotkeyAvailable.Reset();
      // Hotkeys alpha1 to alpha5 follow the five bar buttons, so only the allowed choices react to
      // keys.
      hotkeyAvailable.alpha1 = canChow;
      hotkeyAvailable.alpha2 = canPong;
      hotkeyAvailable.alpha3 = canKong;
      hotkeyAvailable.alpha4 = canReady;
      hotkeyAvailable.alpha5 = canWin;
      hotkeyAvailable.Space = true;
      MGDH_RollBack.Instance.DebugMessage("Take a shot at PlayerTakeNPCTile", true);
      yield return base.StartCoroutine(WaitPlayerClick(main.config.maxBlendWaittime));
      main.SetChowPonBarShow(false);
      main.SetMoPaiTileVisible(false);
      hotkeyAvailable.Reset();
      // An auto-play reset ends the step here, with res still as reset.
      if (isReadyToRestAutoPlay) yield break;
      // A timeout counts as 103, which matches no branch below, so the discard goes unclaimed.
      int playerChoice = IsTimeOut() ? 103 : clickInput;
      if (playerChoice == 102)
      {
        yield return base.StartCoroutine(this.DoDonden(res, null));
      }
      else if (playerChoice == 104)
      {
        main.m_ChangeAllTiles.EnableButtonTest(false);
        // HandlePlayerChow puts two hand indexes into res.values. These are turned into ids, and
        // the discard is added to form the three-tile blend; for example, indexes of ids 3 and 5
        // plus discard 4 give [3,5,4].
        yield return base.StartCoroutine(this.HandlePlayerChow(res, discardTileID, tileType));
        // IndexListToTileIDList skips negative entries, so unused result slots add no tiles.
        System.Collections.Generic.List<int> blend = IndexListToTileIDList(m_tileIDList, res.values);
        blend.Add((int) discardTileID);
        int blendType = ChowPongKongToInt(MGDH_Controller.NameList.CHOW);
        CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
        req.setSeatId(main.InitInfo.seatID);
        req.setBlendid((int) discardTileID);
        req.setBlend(blend);
        req.setType(blendType);
        (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req), false);
        GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
        yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
        SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult), false);
        if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
          this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
          yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
        }
        res.tileType = MGDH_Controller.NameList.CHOW;
        // Indexes are put in ascending order after the claim is confirmed, before the caller uses
        // them.
        res.values = SortResultValue(res.values);
        res.isSuccess = true;
      }
      else if (playerChoice == 105)
      {
        // CheckPong fills res.values with the matching hand indexes. Its return value is not used
        // here, and those indexes build the blend.
        MGDH_Utility.CheckPong(m_tileIDList, discardTileID, res);
        int blendType = ChowPongKongToInt(MGDH_Controller.NameList.PONG);
        System.Collections.Generic.List<int> blend = IndexListToTileIDList(m_tileIDList, res.values);
        blend.Add((int) discardTileID);
        CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
        req.setSeatId(main.InitInfo.seatID);
        req.setBlendid((int) discardTileID);
        req.setBlend(blend);
        req.setType(blendType);
        (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req), false);
        GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
        yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
        SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult), false);
        if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
          this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
          yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
        }
        // Disabled after a pong, as it is before a chow.
        main.m_ChangeAllTiles.EnableButtonTest(false);
        res.isSuccess = true;
      }
      else if (playerChoice == 106)
      {
        // CheckKong classifies the kong and fills res. The blend sent is the discarded id four
        // times.
        MGDH_Utility.CheckKong(m_tileIDList, main.PlayerOpenTiles, discardTileID, false, res);
        System.Collections.Generic.List<int> blend = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 4; i++)
        {
          blend.Add((int) discardTileID);
        }
        int blendType = ChowPongKongToInt(MGDH_Controller.NameList.KONG);
        CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
        req.setSeatId(main.InitInfo.seatID);
        req.setBlendid((int) discardTileID);
        req.setBlend(blend);
        req.setType(blendType);
        (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req), false);
        GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
        yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
        SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult), false);
        if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
          this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
          yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
        }
        // A kong changes the bo pai, so the list is replaced from the claim reply.
        this.m_boPai = chowponkongResult.getBopai();
        res.isSuccess = true;
      }
      else if (playerChoice == 108)
      {
        CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
        req.setSeatId(main.InitInfo.seatID);
        req.setPaiId(discardTileID);
        (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req), false);
        GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
        yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
        SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes), false);
        if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
          this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
          yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
        }
        main.SetNpcHandPai(hupaiRes.getAihandPai());
        this.m_boPai = hupaiRes.getLightbopaiList();
        this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
        res.tileType = MGDH_Controller.NameList.WIN;
        res.fanid = hupaiRes.getFanType();
        res.fancount = hupaiRes.getFan();
        res.SetPkHistory(hupaiRes.getPkhistory());
        res.huMoney = hupaiRes.getTotalmoney();
        res.isPlayerWin = true;
        res.isShotGun = true;
        res.huTileID = hupaiRes.getHupaiId();
        res.isSuccess = true;
        // isJP is read only on player wins; the NPC win paths leave it as reset.
        res.isJP = hupaiRes.getJP();
      }
    }
  }
  
  /// <summary>
  /// Builds a new list in which each value is appended when it is larger than the entry at i-1,
  /// inserted before that entry otherwise, and -1 is always appended. Example [5,3,-1,-1]: start
  /// [5]; 3 is not above 5, so it is inserted at 0, giving [3,5]; the two -1 values are appended,
  /// giving [3,5,-1,-1]. The input must hold at least one value.
  /// </summary>
  public System.Collections.Generic.List<int> SortResultValue(System.Collections.Generic.List<int> value)
  {
    System.Collections.Generic.List<int> retValue = new System.Collections.Generic.List<int>();
    int tmp = 0;
    retValue.Add(value[0]);
    for (int i = 1; i < value.Count; i++)
    {
      tmp = value[i];
      if (tmp == -1)
      {
        retValue.Add(-1);
      }
      else if (tmp > retValue[i - 1])
      {
        retValue.Add(tmp);
      }
      else
      {
        retValue.Insert((i - 1), tmp);
      }
    }
    return retValue;
  }
  
  /// <summary>
  /// Acts on the NPC's draw reply in the order win, ready, kong, so at most one of them runs.
  /// </summary>
  public override System.Collections.IEnumerator NPCDrawTilePostProcess(int drawTileID, int round, ChowPongResultInfo res)
  {
    res.Reset();
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    bool isKong = this.m_moPaiResponse.isHasGun();
    bool isHu = this.m_moPaiResponse.getHu();
    bool isReady = this.m_moPaiResponse.getAiRichTing();
    if (isHu)
    {
      CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message NPC send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
      Debuger.Log("MGDH_Message NPC Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes));
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      main.SetNpcHandPai(hupaiRes.getAihandPai());
      this.m_boPai = hupaiRes.getLightbopaiList();
      this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
      res.tileType = MGDH_Controller.NameList.WIN;
      res.fanid = hupaiRes.getFanType();
      res.fancount = hupaiRes.getFan();
      res.huMoney = hupaiRes.getTotalmoney();
      res.isPlayerWin = false;
      res.isShotGun = false;
      res.huTileID = hupaiRes.getHupaiId();
      res.isSuccess = true;
      res.SetPkHistory(hupaiRes.getPkhistory());
    }
    else if (isReady)
    {
      // Ready only raises a flag here; NPCDiscardTileIndex sends the ready request together with
      // the NPC's next discard.
      this.m_npcIsPressReadyBtn = true;
    }
    else if (isKong)
    {
      // The kong request carries only the seat id; the server picks the kong and returns it in the
      // reply.
      CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message NPC send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
      Debuger.Log("MGDH_Message NPC Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult));
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      // Kept so that PlayerChanKongHu can offer the player a win on this kong.
      if (chowponkongResult.getChinggunHu())
      {
        this.m_chanKongHu = chowponkongResult;
      }
      System.Collections.Generic.List<int> blend_FC = new System.Collections.Generic.List<int>(chowponkongResult.getBlend());
      // Type 5 is a concealed kong. When CheckKong does not report HIDEKONG, the last four NPC
      // slots are relabelled from the blend, and the type is set to HIDEKONG either way.
      if (chowponkongResult.getType() == 5)
      {
        MGDH_Utility.CheckKong(this.m_tileIDList, main.NPCOpenTiles, blend_FC[0], true, res);
        if (res.tileType != MGDH_Controller.NameList.HIDEKONG)
        {
          res.values[0] = main.NPCCurTiles.Count - 1;
          res.values[1] = main.NPCCurTiles.Count - 2;
          res.values[2] = main.NPCCurTiles.Count - 3;
          res.values[3] = main.NPCCurTiles.Count - 4;
          main.NPCCurTiles[main.NPCCurTiles.Count - 1].GetComponent<TileData>().TileID = blend_FC[0];
          main.NPCCurTiles[main.NPCCurTiles.Count - 2].GetComponent<TileData>().TileID = blend_FC[1];
          main.NPCCurTiles[main.NPCCurTiles.Count - 3].GetComponent<TileData>().TileID = blend_FC[2];
          main.NPCCurTiles[main.NPCCurTiles.Count - 4].GetComponent<TileData>().TileID = blend_FC[3];
        }
        res.tileType = MGDH_Controller.NameList.HIDEKONG;
      }
      else if (chowponkongResult.getType() == 6)
      {
        // Type 6 adds the drawn tile to an existing open set, which CheckMingPaiKongInfo finds by
        // the drawn id.
        MGDH_Utility.CheckMingPaiKongInfo(drawTileID, main.NPCOpenTiles, res);
      }
      this.m_boPai = chowponkongResult.getBopai();
      res.isSuccess = true;
    }
    yield return null;
  }
  
  /// <summary>
  /// Handles the player's options after a draw: win, kong, ready, swapping hands, or choosing the
  /// tile to discard. The loop repeats only after a hand swap, because the swap changes which
  /// options exist; every other choice breaks out. A discard choice is stored in
  /// m_playerDiscardTileIdx for PlayerDiscardTileIndex.
  /// </summary>
  public override System.Collections.IEnumerator PlayerDrawTilePostProcess(int drawTileID, int round, ChowPongResultInfo res)
  {
    res.Reset();
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    bool canKong = this.m_moPaiResponse.isHasGun();
    // Ready is offered only when both the ting and rich flags are set and the player is not
    // already in ready mode.
    bool canReady = this.m_moPaiResponse.getTing() && this.m_moPaiResponse.getRich() && !playerIsInReadyMode;
    bool canWin = this.m_moPaiResponse.getHu();
    while (true)
    {
      bool showChowPongBar = canKong || canReady || canWin;
      // In ready mode with nothing to offer, the step pauses briefly and keeps the default 103,
      // which discards the last slot.
      if (playerIsInReadyMode && !showChowPongBar)
      {
        yield return new UnityEngine.WaitForSeconds(m_tingPaiAutoDiscardTime);
      }
      int playerChoice = 103;
      if (main.m_ChangeAllTiles.IsClicked)
      {
        // A click already made on the change-all button becomes a hand swap without a prompt.
        playerChoice = 102;
      }
      else 
      {
        // A winning tile picked on the rub board wins at once without showing the bar.
        if (canWin && res.isRubTile)
        {
          yield return base.StartCoroutine(this.HuPaiProcess(drawTileID, res));
          break;
        }
        if (playerIsInReadyMode == false || showChowPongBar)
        {
          main.SetChowPonBarClickable( false, false, canKong, canReady, canWin);
          main.SetChowPonBarShow(showChowPongBar);
          // In ready mode only the last hand slot is clickable, so the player can discard just
          // that tile or use the bar.
          if (playerIsInReadyMode)
          {
            TileData tlieData = main.PlayerCurTiles[main.PlayerCurTiles.Count-1].GetComponent<TileData>();
            tlieData.CurState = TileData.TileState.CLICKABLE;
          }
          else
          {
            main.EnableAllTileClick(true);
          }
          hotkeyAvailable.Reset();
          hotkeyAvailable.alpha3 = canKong;
          hotkeyAvailable.alpha4 = canReady;
          hotkeyAvailable.alpha5 = canWin;
          hotkeyAvailable.Space = true;
          yield return base.StartCoroutine(WaitPlayerClick(main.config.maxBlendWaittime));
          main.SetChowPonBarShow(false);
          main.EnableAllTileClick(false);
          hotkeyAvailable.Reset();
          if (isReadyToRestAutoPlay)
          {
            yield break;
          }
          // On timeout the default 103 is kept; otherwise the click, either a bar code or a hand
          // index, becomes the choice.
          playerChoice = IsTimeOut() ? playerChoice : clickInput;
        }
      }
      // Cleared so that a second pass after a swap prompts normally.
      res.isRubTile = false;
      MGDH_RollBack.Instance.DebugMessage("PlayerChoice CBG:" + playerChoice, false);
      if (playerChoice == 102)
      {
        // The swap reports the new hand's kong, ready and win options through tmpParm for the next
        // pass.
        MGDH_TempParms tmpParm = new MGDH_TempParms();
        yield return base.StartCoroutine(this.DoDonden(res, tmpParm));
        canKong = tmpParm.parm1;
        canReady = tmpParm.parm2;
        canWin = tmpParm.parm3;
        // The new flags are written back into the draw reply, so later reads of m_moPaiResponse
        // see the swapped hand's options.
        if (m_moPaiResponse != null)
        {
          this.m_moPaiResponse.setHasGun(canKong);
          this.m_moPaiResponse.setRich(canReady);
          this.m_moPaiResponse.setHu(canWin);
        }
      }
      else if (playerChoice == 106)
      {
        // HandlePlayerKong picks the kong and fills res. The type sent is 5 for HIDEKONG and 6 for
        // KONG or ADDKONG, and the blend is kongID four times.
        yield return base.StartCoroutine(this.HandlePlayerKong(res));
        System.Collections.Generic.List<int> blend = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 4; i++)
        {
          blend.Add(res.kongID);
        }
        CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
        req.setSeatId(main.InitInfo.seatID);
        req.setBlendid(res.kongID);
        req.setBlend(blend);
        req.setType(ChowPongKongToInt(res.tileType));
        (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req), false);
        GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
        yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
        SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
        MGDH_RollBack.Instance.DebugMessage("MGDH_Message Player Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult), false);
        if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
          this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
          yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
        }
        if (chowponkongResult.getChinggunHu())
        {
          this.m_chanKongHu = chowponkongResult;
        }
        this.m_boPai = chowponkongResult.getBopai();
        res.isSuccess = true;
        break;
      }
      else if (playerChoice == 107)
      {
        // The ready request is sent later with the discard, through m_playerIsPressReadyBtn.
        this.m_playerIsPressReadyBtn = true;
        main.m_ChangeAllTiles.EnableButtonTest(false);
        break;
      }
      else if (playerChoice == 108)
      {
        yield return base.StartCoroutine(this.HuPaiProcess(drawTileID, res));
        break;
      }
      else if (playerChoice == 103)
      {
        // With the default choice the last hand slot is discarded.
        this.m_playerDiscardTileIdx = main.PlayerCurTiles.Count - 1;
        break;
      }
      else
      {
        // Any other value is the hand index the player clicked, saved for PlayerDiscardTileIndex.
        this.m_playerDiscardTileIdx = playerChoice;
        break;
      }
    }
  }
  
  /// <summary>
  /// Claims a self-drawn win for the player with the drawn id and copies the reply into res;
  /// isShotGun is false and isPlayerWin true.
  /// </summary>
  private System.Collections.IEnumerator HuPaiProcess(int drawTileID, ChowPongResultInfo res)
  {
    CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
    req.setSeatId(main.InitInfo.seatID);
    req.setPaiId(drawTileID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    Debuger.Log("MGDH_Message Player send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req));
    GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
    SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
    Debuger.Log("MGDH_Message Player Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes));
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    main.SetNpcHandPai(hupaiRes.getAihandPai());
    this.m_boPai = hupaiRes.getLightbopaiList();
    this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
    res.tileType = MGDH_Controller.NameList.WIN;
    res.fanid = hupaiRes.getFanType();
    res.fancount = hupaiRes.getFan();
    res.SetPkHistory(hupaiRes.getPkhistory());
    res.huMoney = hupaiRes.getTotalmoney();
    res.isPlayerWin = true;
    res.isShotGun = false;
    res.huTileID = hupaiRes.getHupaiId();
    res.isSuccess = true;
    res.isJP = hupaiRes.getJP();
    yield break;
  }
  
  /// <summary>
  /// Offers the player only the win button on the kong stored in m_chanKongHu. On choice 108 the
  /// player wins with blend[0]; any other choice or a timeout declines. m_chanKongHu is cleared in
  /// every case once the prompt has run, so the chance is offered once.
  /// </summary>
  public override System.Collections.IEnumerator PlayerChanKongHu(int drawTileID, ChowPongResultInfo res)
  {
    res.Reset();
    if (this.m_chanKongHu == null)
    {
      yield break;
    }
    main.SetChowPonBarClickable(false, false, false, false, true);
    main.SetChowPonBarShow(true);
    main.SetEnterTileVisible(true);
    hotkeyAvailable.Reset();
    hotkeyAvailable.alpha5 = true;
    hotkeyAvailable.Space = true;
    yield return base.StartCoroutine(WaitPlayerClick(main.config.maxBlendWaittime));
    main.SetChowPonBarShow(false);
    main.SetEnterTileVisible(false);
    hotkeyAvailable.Reset();
    int playerChoice = IsTimeOut() ? 103 : clickInput;
    if (playerChoice == 108)
    {
      System.Collections.Generic.List<int> blend = this.m_chanKongHu.getBlend();
      CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
      req.setSeatId(main.InitInfo.seatID);
      req.setPaiId(blend[0]);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message Player send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
      Debuger.Log("MGDH_Message Player Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes));
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      main.SetNpcHandPai(hupaiRes.getAihandPai());
      this.m_boPai = hupaiRes.getLightbopaiList();
      this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
      res.tileType = MGDH_Controller.NameList.WIN;
      res.fanid = hupaiRes.getFanType();
      res.fancount = hupaiRes.getFan();
      res.SetPkHistory(hupaiRes.getPkhistory());
      res.huMoney = hupaiRes.getTotalmoney();
      res.isPlayerWin = true;
      res.isShotGun = false;
      res.huTileID = hupaiRes.getHupaiId();
      res.isSuccess = true;
      res.isJP = hupaiRes.getJP();
    }
    this.m_chanKongHu = null;
    yield return null;
  }
  
  /// <summary>
  /// NPC side of the kong win: when m_chanKongHu is set, the NPC claims without a prompt, using
  /// blend[0] as the tile, and the result is recorded as an NPC win on a discard.
  /// </summary>
  public override System.Collections.IEnumerator NPCChanKongHu(int drawTileID, ChowPongResultInfo res)
  {
    res.Reset();
    if (this.m_chanKongHu == null)
    {
      yield break;
    }
    System.Collections.Generic.List<int> blend = this.m_chanKongHu.getBlend();
    CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
    req.setSeatId(main.InitInfo.seatID);
    req.setPaiId(blend[0]);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    Debuger.Log("MGDH_Message NPC send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req));
    GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
    SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
    Debuger.Log("MGDH_Message NPC Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes));
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    main.SetNpcHandPai(hupaiRes.getAihandPai());
    this.m_boPai = hupaiRes.getLightbopaiList();
    this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
    res.SetPkHistory(hupaiRes.getPkhistory());
    res.tileType = MGDH_Controller.NameList.WIN;
    res.fanid = hupaiRes.getFanType();
    res.fancount = hupaiRes.getFan();
    res.huMoney = hupaiRes.getTotalmoney();
    res.isPlayerWin = false;
    res.isShotGun = true;
    res.huTileID = hupaiRes.getHupaiId();
    res.isSuccess = true;
    yield return null;
  }
  
  /// <summary>
  /// Runs the end-of-wall chance: it asks the server for the tile list and win info, shows the
  /// chance board, and sends a win request if the player wins there. What happens after the board
  /// depends on the reply's hupai type.
  /// </summary>
  public override System.Collections.IEnumerator FetchMoonFromSea(ChowPongResultInfo res)
  {
    res.Reset();
    MGDH_ChanceBoard chanceBoardInst = main.chanceBoardInst;
    CMGDHGameHaiDiLaoYueResquest req = new CMGDHGameHaiDiLaoYueResquest();
    req.setSeatId(main.InitInfo.seatID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_HAIDILAOYUE, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    Debuger.Log("MGDH_Message send C_GAME_HAIDILAOYUE " + MGDH_Utility.SerializeObject(req));
    GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HAIDILAOYUE_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
    SMGDHGameHaiDiLaoYueResponse haiDiLaoYueRes = ga.data as SMGDHGameHaiDiLaoYueResponse;
    Debuger.Log("MGDH_Message Get S_GAME_HAIDILAOYUE_BACK " + MGDH_Utility.SerializeObject(haiDiLaoYueRes));
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(haiDiLaoYueRes.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HAIDILAOYUE_BACK, haiDiLaoYueRes.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    (chanceBoardInst).SetFetchMoonTileIDList(haiDiLaoYueRes.getHaidaiList());
    (chanceBoardInst).SetHuInfo(haiDiLaoYueRes.getHupaiType(), haiDiLaoYueRes.getHupai(), haiDiLaoYueRes.getHupaiIndex());
    (chanceBoardInst).Reset();
    (chanceBoardInst).Show(true);
    yield return base.StartCoroutine((chanceBoardInst).WaitingPlayer());
    if ((chanceBoardInst).isHu)
    {
      CMGDHGameHuPaiRequest req2 = new CMGDHGameHuPaiRequest();
      req2.setSeatId(main.InitInfo.seatID);
      // The win uses the tile id the board reports, not one from the haidilaoyue reply.
      req2.setPaiId((chanceBoardInst).huTileID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req2, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message Player send C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req2));
      GameEventArgs ga2 = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga2));
      SMGDHGameHuPaiResponse hupaiRes = ga2.data as SMGDHGameHuPaiResponse;
      Debuger.Log("MGDH_Message Player Get S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes));
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      this.m_boPai = hupaiRes.getLightbopaiList();
      this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
      res.tileType = MGDH_Controller.NameList.WIN;
      res.fanid = hupaiRes.getFanType();
      res.fancount = hupaiRes.getFan();
      res.huMoney = hupaiRes.getTotalmoney();
      res.isPlayerWin = true;
      res.isShotGun = false;
      res.huTileID = hupaiRes.getHupaiId();
      res.isSuccess = true;
      res.isJP = hupaiRes.getJP();
      res.SetPkHistory(hupaiRes.getPkhistory());
      System.Collections.Generic.List<int> huPaiIDList = hupaiRes.getHupaiIdList();
      // With type 2 and three winning ids, the glow is turned off when all three ids are equal and
      // on otherwise.
      if (huPaiIDList.Count == 3 && haiDiLaoYueRes.getHupaiType() == 2)
      {
        if (huPaiIDList[0] == huPaiIDList[1] && huPaiIDList[1] == huPaiIDList[2])
        {
          (chanceBoardInst).ShowHaiDiGlowBG(false);
        }
        else
        {
          (chanceBoardInst).ShowHaiDiGlowBG(true);
        }
      }
      // Type 1 hides the board and plays the self-draw win animation on the winning tile.
      if (haiDiLaoYueRes.getHupaiType() == 1)
      {
        (chanceBoardInst).Show(false);
        yield return base.StartCoroutine(main.GetSelfDrawWinAnim().Play(res.huTileID));
      }
    }
    // Type 3 hides the board and shows the grand slam effect for three seconds, whether or not the
    // player won. Other types except 1 keep the board up for three seconds and then hide it.
    if (haiDiLaoYueRes.getHupaiType() == 3)
    {
      (chanceBoardInst).Show(false);
      main.SetHaidiGrandSlamVisible(true);
      yield return new UnityEngine.WaitForSeconds(3f);
      main.SetHaidiGrandSlamVisible(false);
    }
    else if (haiDiLaoYueRes.getHupaiType() != 1)
    {
      yield return new UnityEngine.WaitForSeconds(3f);
      (chanceBoardInst).Show(false);
    }
    yield break;
  }
  
  /// <summary>
  /// Ends the round as a draw: it reveals the NPC hand and sets both sides' ready flags from the
  /// reply.
  /// </summary>
  public override System.Collections.IEnumerator DrawGame(ChowPongResultInfo res)
  {
    res.Reset();
    CMGDHGameDrawRequest req = new CMGDHGameDrawRequest();
    req.setSeatId(main.InitInfo.seatID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_DRAW, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message send C_GAME_DRAW " + MGDH_Utility.SerializeObject(req), false);
    GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_DRAW_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
    SMGDHGameDrawResponse drawRes = ga.data as SMGDHGameDrawResponse;
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message Get S_GAME_DRAW_BACK " + MGDH_Utility.SerializeObject(drawRes), false);
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(drawRes.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_DRAW_BACK, drawRes.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    main.SetNpcHandPai(drawRes.getAihandPai());
    this.npcIsReady = drawRes.getAITing();
    this.playerIsReady = drawRes.getPlayerTine();
    yield return null;
  }

  /// <summary>
  /// Lets the player choose which two hand tiles form the chow and writes their indexes to
  /// result.values[0] and [1]. m_tileIDList and m_normalizedIDs must already hold the player's hand
  /// for the discard's suit, as PlayerTakeNPCTile sets them. With one option it is taken directly;
  /// with several the player hovers and clicks, and on timeout the first dictionary entry is used.
  /// </summary>
  private System.Collections.IEnumerator HandlePlayerChow(ChowPongResultInfo result, int discardTileID, NetworkAI.Suit tileType)
  {
    System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> hoverMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
    int normalizedID = discardTileID - (int) tileType;
    // Example: hand ids [3,4,6,7] and discard 5 give the pairs (3,4), (6,7) and (4,6), so
    // eatTypeCount is 3 and the player must choose.
    int eatTypeCount = this.ProcessHoverMap(discardTileID, tileType, hoverMap);
    if (eatTypeCount > 1)
    {
      // Gathers every index that belongs to any pair; only those tiles become clickable, and all
      // others are set inactive.
      System.Collections.Generic.Dictionary<int, int> fakeStdSet = new System.Collections.Generic.Dictionary<int, int>();
      foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
      {
        foreach (int idx in kvPair.Value)
        {
          fakeStdSet[idx] = 0;
        }
      }
      SetTileStateByTileID(-1, TileData.TileState.NOACTIVE);
      foreach (System.Collections.Generic.KeyValuePair<int, int> kvPair in  fakeStdSet)
      {
        main.PlayerCurTiles[kvPair.Key].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
      }
      int preHoverTile1 = -1;
      int preHoverTile2 = -1;
      int preHoverTile = -1;
      StartCounter(main.config.maxBlendWaittime);
      ResetClickValue();
      while (!IsClicked() && !IsTimeOut())
      {
        // Does work only when the hover index changes. The previous pair goes back to CLICKABLE,
        // and the pair of the newly hovered index is forced to the hover look.
        if (hoverInput == preHoverTile)
        {
          yield return null;
        }
        else
        {
          preHoverTile = hoverInput;
          if (preHoverTile1 != -1 && preHoverTile2 != -1)
          {
            main.PlayerCurTiles[preHoverTile1].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
            main.PlayerCurTiles[preHoverTile2].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
            preHoverTile1 = -1;
            preHoverTile2 = -1;
          }
          if (hoverInput >= 0 && hoverMap.ContainsKey(hoverInput))
          {
            System.Collections.Generic.List<int> idxPair = hoverMap[hoverInput];
            main.PlayerCurTiles[idxPair[0]].GetComponent<TileData>().CurState = TileData.TileState.FORCEHOVER;
            main.PlayerCurTiles[idxPair[1]].GetComponent<TileData>().CurState = TileData.TileState.FORCEHOVER;
            preHoverTile1 = idxPair[0];
            preHoverTile2 = idxPair[1];
          }
          yield return null;
        }
      }
      EndCounter();
      SetTileStateByTileID(-1, TileData.TileState.NORMAL);
      // Here clickInput is a hand index, which is also the key type of hoverMap.
      int userSelectTileID = clickInput;
      if (IsTimeOut())
      {
        foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
        {
          userSelectTileID = kvPair.Key;
          break;
        }
      }
      Debuger.Log("MGDH HandlePlayerChow userSelectTileID : " + userSelectTileID);
      // Each stored pair is [second neighbour, first neighbour], so values[0] holds the
      // higher-positioned neighbour of the pair as built in ProcessHoverMap.
      result.values[0] = hoverMap[userSelectTileID][0];
      result.values[1] = hoverMap[userSelectTileID][1];
    }
    else
    {
      int tileId = -1;
      foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
      {
        tileId = kvPair.Key;
        break;
      }
      result.values[0] = hoverMap[tileId][0];
      result.values[1] = hoverMap[tileId][1];
    }
    result.tileType = MGDH_Controller.NameList.CHOW;
  }
  
  /// <summary>
  /// Lets the player choose which kong to make and lets CheckKong fill res from the chosen tile id.
  /// Candidates come from ProcessKongHoverMap; with one candidate it is used directly, with several
  /// the player hovers and clicks, and on timeout the first dictionary entry wins.
  /// </summary>
  private System.Collections.IEnumerator HandlePlayerKong(ChowPongResultInfo res)
  {
    // Refills the id list, because the player's hand may have changed since the caller last filled
    // it.
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> hoverMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
    int prevHoverState = ProcessKongHoverMap(m_tileIDList, main.PlayerOpenTiles, hoverMap);
    if (prevHoverState > 1)
    {
      SetTileStateByTileID(-1, TileData.TileState.NOACTIVE);
      for (int i = 0; i < m_tileIDList.Count; ++i)
      {
        int tileId = main.PlayerCurTiles[i].GetComponent<TileData>().TileID;
        if (hoverMap.ContainsKey(tileId))
        {
          main.PlayerCurTiles[i].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
        }
      }
      int preHoverTileID = -1;
      System.Collections.Generic.List<int> preHoverIndexList = null;
      StartCounter(main.config.maxBlendWaittime);
      ResetClickValue();
      while (!IsClicked() && !IsTimeOut())
      {
        // Hover is tracked by tile id, so hovering any tile of a group highlights every index
        // stored for that id.
        int curHoverTileID = hoverInput >= 0 ? main.PlayerCurTiles[hoverInput].GetComponent<TileData>().TileID : -1;
        if (curHoverTileID == preHoverTileID)
        {
          yield return null;
        }
        else
        {
          preHoverTileID = curHoverTileID;
          if (preHoverIndexList != null)
          {
            for (int i = 0; i < preHoverIndexList.Count; ++i)
            {
              main.PlayerCurTiles[preHoverIndexList[i]].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
            }
            preHoverIndexList = null;
          }
          if (hoverMap.ContainsKey(curHoverTileID))
          {
            preHoverIndexList = hoverMap[curHoverTileID];
            for (int i = 0; i < preHoverIndexList.Count; ++i)
            {
              main.PlayerCurTiles[preHoverIndexList[i]].GetComponent<TileData>().CurState = TileData.TileState.FORCEHOVER;
            }
          }
          yield return null;
        }
      }
      EndCounter();
      SetTileStateByTileID(-1, TileData.TileState.NORMAL);
      int userSelectTileID = -1;
      if (IsTimeOut())
      {
        foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
        {
          userSelectTileID = kvPair.Key;
          break;
        }
      }
      else
      {
        // The clicked hand index is turned into a tile id, because hoverMap is keyed by id here.
        userSelectTileID = main.PlayerCurTiles[clickInput].GetComponent<TileData>().TileID;
      }
      Debuger.Log("MGDH HandlePlayerChow userSelectTileID : " + userSelectTileID);
      // CheckKong fills res, and the caller then sends res.kongID and res.tileType.
      MGDH_Utility.CheckKong(m_tileIDList, main.PlayerOpenTiles, userSelectTileID, true, res);
    }
    else
    {
      int tileId = -1;
      foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
      {
        tileId = kvPair.Key;
        break;
      }
      MGDH_Utility.CheckKong(m_tileIDList, main.PlayerOpenTiles, tileId, true, res);
    }
  }
  
  private System.Collections.IEnumerator HandlePlayerReadyTile(ChowPongResultInfo result)
  {
    this.SetTileStateByTileID(-1, TileData.TileState.CLICKABLE);
    hotkeyAvailable.Reset();
    yield return base.StartCoroutine(WaitPlayerClick(main.config.maxBlendWaittime));
    this.SetTileStateByTileID(-1, TileData.TileState.NORMAL);
    result.selectedTileIndex = IsTimeOut() ? main.PlayerCurTiles.Count - 1 : clickInput;
  }
  
  /// <summary>
  /// Maps each kong candidate id to the hand indexes involved and returns the number of candidates.
  /// An id held four times maps to all four indexes. An id held once maps to its one index when
  /// some open set reports CanKong for it. Example: ids [7,7,7,7,12] with an open set that can take
  /// 12 give 7 → [0,1,2,3] and 12 → [4], returning 2; ids held two or three times are ignored.
  /// </summary>
  private int ProcessKongHoverMap(System.Collections.Generic.List<int> inputIDs, System.Collections.Generic.List<OpenTileInfo> mingPaiSet, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> hoverMap)
  {
    System.Collections.Generic.Dictionary<int, int> fakeStdMap = new System.Collections.Generic.Dictionary<int, int>();
    foreach (int tileId in inputIDs)
    {
      int curVal;
      if (fakeStdMap.TryGetValue(tileId, out curVal))
      {
        fakeStdMap[tileId] = curVal + 1;
      }
      else
      {
        fakeStdMap.Add(tileId, 1);
      }
    }
    for (int i = 0; i < inputIDs.Count; ++i)
    {
      int tileId = inputIDs[i];
      if (fakeStdMap[tileId] == 1)
      {
        for (int j = 0; j < mingPaiSet.Count; ++j)
        {
          OpenTileInfo mingPaiInfo = mingPaiSet[j];
          if (mingPaiInfo.CanKong(tileId))
          {
            System.Collections.Generic.List<int> indexList = new System.Collections.Generic.List<int>();
            indexList.Add(i);
            hoverMap[tileId] = indexList;
            break;
          }
        }
      }
      else if (fakeStdMap[tileId] == 4)
      {
        if (!hoverMap.ContainsKey(tileId))
        {
          hoverMap[tileId] = new System.Collections.Generic.List<int>();
        }
        hoverMap[tileId].Add(i);
      }
    }
    return hoverMap.Count;
  }
  
  /// <summary>
  /// Finds the chow pairs for the discard among the player's tiles and maps each pair tile's hand
  /// index to the pair [idx2, idx1]. It returns how many of the three shapes fit: two below, two
  /// above, or one on each side. An index in more than one pair keeps the last pair written; for
  /// example, hand [3,4,6,7] with discard 5 ends with 0 → [1,0], 1 and 2 → [2,1], and 3 → [3,2].
  /// </summary>
  private int ProcessHoverMap(int discardTileID, NetworkAI.Suit tileType, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> hoverMap)
  {
    int normalizedID =discardTileID - (int) tileType;
    int eatTypeCount = 0;
    // Honor tiles never form a chow, so nothing is found and the method returns 0.
    if (tileType != NetworkAI.Suit.ISHONOR)
    {
      if (this.IsExistByNormalizedID(normalizedID - 2) && this.IsExistByNormalizedID(normalizedID - 1))
      {
        // FindValusIndex returns the first matching position, so with duplicate ids the leftmost
        // copy is used.
        int idx1 = this.FindValusIndex(this.m_tileIDList, discardTileID - 2);
        int idx2 = this.FindValusIndex(this.m_tileIDList, discardTileID - 1);
        System.Collections.Generic.List<int> idxPair = new System.Collections.Generic.List<int>();
        idxPair.Add(idx2);
        idxPair.Add(idx1);
        hoverMap[idx1] = idxPair;
        hoverMap[idx2] = idxPair;
        eatTypeCount++;
      }
      if (this.IsExistByNormalizedID(normalizedID + 1) && this.IsExistByNormalizedID(normalizedID + 2))
      {
        int idx1 = this.FindValusIndex(this.m_tileIDList, discardTileID + 1);
        int idx2 = this.FindValusIndex(this.m_tileIDList, discardTileID + 2);
        System.Collections.Generic.List<int> idxPair = new System.Collections.Generic.List<int>();
        idxPair.Add(idx2);
        idxPair.Add(idx1);
        hoverMap[idx1] = idxPair;
        hoverMap[idx2] = idxPair;
        eatTypeCount++;
      }
      if (this.IsExistByNormalizedID(normalizedID - 1) && this.IsExistByNormalizedID(normalizedID + 1))
      {
        int idx1 = this.FindValusIndex(this.m_tileIDList, discardTileID - 1);
        int idx2 = this.FindValusIndex(this.m_tileIDList, discardTileID + 1);
        System.Collections.Generic.List<int> idxPair = new System.Collections.Generic.List<int>();
        idxPair.Add(idx2);
        idxPair.Add(idx1);
        hoverMap[idx1] = idxPair;
        hoverMap[idx2] = idxPair;
        eatTypeCount++;
      }
    }
    return eatTypeCount;
  }
  
  private System.Collections.IEnumerator HandleReadyTileForChowPong(ChowPongResultInfo result, int discardTileID, NetworkAI.Suit tileType)
  {
    System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> hoverMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();
    int normalizedID =discardTileID - (int) tileType;
    int eatTypeCount = this.ProcessHoverMap(discardTileID, tileType, hoverMap);
    int tileCount = this.GetCount(this.m_tileIDList, discardTileID);
    if (tileCount == 2)
    {
      int id1 = this.FindValusIndex(this.m_tileIDList, discardTileID);
      System.Collections.Generic.List<int> idxPair = new System.Collections.Generic.List<int>();
      idxPair.Add(id1 + 1);
      idxPair.Add(id1);
      hoverMap[id1] = idxPair;
      hoverMap[id1 + 1] = idxPair;
      eatTypeCount++;
    }
    if (eatTypeCount > 1)
    {
      System.Collections.Generic.Dictionary<int, int> fakeStdSet = new System.Collections.Generic.Dictionary<int, int>();
      foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
      {
        foreach (int idx in kvPair.Value)
        {
          fakeStdSet[idx] = 0;
        }
      }
      SetTileStateByTileID(-1, TileData.TileState.NOACTIVE);
      foreach (System.Collections.Generic.KeyValuePair<int, int> kvPair in  fakeStdSet)
      {
        main.PlayerCurTiles[kvPair.Key].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
      }
      int preHoverTile1 = -1;
      int preHoverTile2 = -1;
      int preHoverTile = -1;
      StartCounter(main.config.maxBlendWaittime);
      ResetClickValue();
      while (!IsClicked() && !IsTimeOut())
      {
        if (hoverInput == preHoverTile)
        {
          yield return null;
        }
        else
        {
          preHoverTile = hoverInput;
          if (preHoverTile1 != -1 && preHoverTile2 != -1)
          {
            main.PlayerCurTiles[preHoverTile1].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
            main.PlayerCurTiles[preHoverTile2].GetComponent<TileData>().CurState = TileData.TileState.CLICKABLE;
            preHoverTile1 = -1;
            preHoverTile2 = -1;
          }
          if (hoverInput >= 0 && hoverMap.ContainsKey(hoverInput))
          {
            System.Collections.Generic.List<int> idxPair = hoverMap[hoverInput];
            main.PlayerCurTiles[idxPair[0]].GetComponent<TileData>().CurState = TileData.TileState.FORCEHOVER;
            main.PlayerCurTiles[idxPair[1]].GetComponent<TileData>().CurState = TileData.TileState.FORCEHOVER;
            preHoverTile1 = idxPair[0];
            preHoverTile2 = idxPair[1];
          }
          yield return null;
        }
      }
      EndCounter();
      SetTileStateByTileID(-1, TileData.TileState.NORMAL);
      int userSelectTileID = clickInput;
      if (IsTimeOut())
      {
        foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
        {
          userSelectTileID = kvPair.Key;
          break;
        }
      }
      Debuger.Log("MGDH HandlePlayerChow userSelectTileID : " + userSelectTileID);
      result.values[0] = hoverMap[userSelectTileID][0];
      result.values[1] = hoverMap[userSelectTileID][1];
    }
    else
    {
      int tileId = -1;
      foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>> kvPair in hoverMap)
      {
        tileId = kvPair.Key;
        break;
      }
      result.values[0] = hoverMap[tileId][0];
      result.values[1] = hoverMap[tileId][1];
    }
    if (this.m_tileIDList[result.values[0]] != this.m_tileIDList[result.values[1]])
    {
      result.tileType = MGDH_Controller.NameList.CHOW;
    }
    else
    {
      result.tileType = MGDH_Controller.NameList.PONG;
    }
  }
  
  public override System.Collections.IEnumerator NPCDiscardTileIndex(ChowPongResultInfo res)
  {
    res.Reset();
    MGDH_Utility.GenIDList(main.NPCCurTiles, m_tileIDList);
    this.m_moPaiResponse = null;
    bool tileInList = false;
    if (this.m_npcIsPressReadyBtn && !npcIsInReadyMode)
    {
      CMGDHGameTingPaiResquest req = new CMGDHGameTingPaiResquest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_TINGPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message NPC send C_GAME_TINGPAI " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_TINGPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      this.m_dropTingPaiToAnother = ga.data as SMGDHGameTingPaiResponse;
      Debuger.Log("MGDH_Message NPC Get S_GAME_TINGPAI_BACK " + MGDH_Utility.SerializeObject(this.m_dropTingPaiToAnother));
      tileInList = false;
      for (int i = 0; i < m_tileIDList.Count; ++i)
      {
        if (m_tileIDList[i] == this.m_dropTingPaiToAnother.getDropId())
        {
          res.moPaiID = i;
          tileInList = true;
        }
      }
      if (!tileInList)
      {
        main.NPCCurTiles[main.NPCCurTiles.Count - 1].GetComponent<TileData>().TileID = this.m_dropTingPaiToAnother.getDropId();
        res.moPaiID = main.NPCCurTiles.Count - 1;
      }
      this.m_dropPaiToAnother = null;
      npcIsInReadyMode = true;
      res.tileType = MGDH_Controller.NameList.READY;
      this.m_npcIsPressReadyBtn = false;
      yield break;
    }
    this.m_npcIsPressReadyBtn = false;
    CMGDHGameDropPaiRequest reqDrop = new CMGDHGameDropPaiRequest();
    reqDrop.setSeatId(main.InitInfo.seatID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_DROP_PAI, reqDrop, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message NPC send C_GAME_DROP_PAI " + MGDH_Utility.SerializeObject(reqDrop), false);
    GameEventArgs resCB = new GameEventArgs(null, MessageTypeID.S_GAME_DROP_PAI_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(resCB));
    this.m_dropPaiToAnother = resCB.data as SMGDHGameDropPaiResponse;
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message NPC Get S_GAME_DROP_PAI_BACK " + MGDH_Utility.SerializeObject(this.m_dropPaiToAnother), false);
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(this.m_dropPaiToAnother.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_DROP_PAI_BACK, this.m_dropPaiToAnother.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    if (this.m_dropPaiToAnother.getTruner() != 0)
    {
      Debuger.LogError("MGDH NPC drop Player's Pai");
    }
    tileInList = false;
    for (int i = 0; i < m_tileIDList.Count; ++i)
    {
      if (m_tileIDList[i] == this.m_dropPaiToAnother.getPaiId())
      {
        res.moPaiID = i;
        tileInList = true;
      }
    }
    if (!tileInList)
    {
      main.NPCCurTiles[main.NPCCurTiles.Count - 1].GetComponent<TileData>().TileID = this.m_dropPaiToAnother.getPaiId();
      res.moPaiID = main.NPCCurTiles.Count - 1;
    }
    this.m_dropTingPaiToAnother = null;
    yield return null;
  }
  
  public override System.Collections.IEnumerator PlayerDiscardTileIndex(ChowPongResultInfo res)
  {
    this.IsDropPai = true;
    this.StartCoroutine(this.Droppaiwait());
    res.Reset();
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    bool isMoPai = (this.m_moPaiResponse != null);
    this.m_moPaiResponse = null;
    if (this.m_playerDiscardTileIdx >= 0)
    {
      res.selectedTileIndex = this.m_playerDiscardTileIdx;
      this.m_playerDiscardTileIdx = -1;
    }
    else if (playerIsInReadyMode)
    {
      res.selectedTileIndex = main.PlayerCurTiles.Count - 1;
    }
    else
    {
      hotkeyAvailable.Reset();
      hotkeyAvailable.Space = true;
      main.EnableAllTileClick(true);
      yield return base.StartCoroutine(WaitPlayerClick(main.config.maxBlendWaittime));
      int playerChoice = IsTimeOut() ? 103 : clickInput;
      if (playerChoice == 103)
      {
        playerChoice = main.PlayerCurTiles.Count - 1;
      }
      hotkeyAvailable.Reset();
      main.EnableAllTileClick(false);
      main.m_ChangeAllTiles.EnableButtonTest(true);
      if (isReadyToRestAutoPlay)
      {
        yield break;
      }
      res.selectedTileIndex = playerChoice;
    }
    main.PlayerDiscardTile(res.selectedTileIndex);
    // 听牌
    if (this.m_playerIsPressReadyBtn)
    {
      this.m_playerIsPressReadyBtn = false;
      CMGDHGameTingPaiResquest req = new CMGDHGameTingPaiResquest();
      req.setSeatId(main.InitInfo.seatID);
      req.setDropid(m_tileIDList[res.selectedTileIndex]);
      req.settouchting(true);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_TINGPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      Debuger.Log("MGDH_Message Player send C_GAME_TINGPAI " + MGDH_Utility.SerializeObject(req));
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_TINGPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      this.m_dropTingPaiToAnother = ga.data as SMGDHGameTingPaiResponse;
      Debuger.Log("MGDH_Message Player Get S_GAME_TINGPAI_BACK " + MGDH_Utility.SerializeObject(this.m_dropTingPaiToAnother));
      bool isSuccess = this.m_dropTingPaiToAnother.isSuccess() || this.m_dropTingPaiToAnother.getErrorCode() == 17031;
      if (isSuccess)
      {
        this.m_dropPaiToAnother = null;
        playerIsInReadyMode = true;
        res.tileType = MGDH_Controller.NameList.READY;
        res.tingPai = new System.Collections.Generic.List<int>(this.m_dropTingPaiToAnother.getTingPai());
        res.tingPai.Sort();
        System.Collections.Generic.List<int> tiles = this.m_dropTingPaiToAnother.getHandpai();
        main.SetNpcHandPai(tiles);
        main.NPCTileLieDown(true);
        main.AllTileShow(true);
        yield break;
      }
    }
    int dropIdx = res.selectedTileIndex;
    if (isMoPai && res.selectedTileIndex == main.PlayerCurTiles.Count)
    {
      dropIdx = 888;
    }
    CMGDHGameDropPaiRequest req_FC = new CMGDHGameDropPaiRequest();
    req_FC.setSeatId(main.InitInfo.seatID);
    req_FC.setDropId(m_tileIDList[res.selectedTileIndex]);
    req_FC.setDropIndex(dropIdx);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_DROP_PAI, req_FC, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    Debuger.Log("MGDH_Message Player send C_GAME_DROP_PAI " + MGDH_Utility.SerializeObject(req_FC));
    GameEventArgs resCB = new GameEventArgs(null, MessageTypeID.S_GAME_DROP_PAI_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(resCB));
    this.m_dropPaiToAnother = resCB.data as SMGDHGameDropPaiResponse;
    Debuger.Log("MGDH_Message Player Get S_GAME_DROP_PAI_BACK " + MGDH_Utility.SerializeObject(this.m_dropPaiToAnother));
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(this.m_dropPaiToAnother.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_DROP_PAI_BACK, this.m_dropPaiToAnother.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    if (this.m_dropPaiToAnother.getTruner() != 1)
    {
      Debuger.LogError("MGDH Player drop NPC's Pai");
    }
    this.m_dropTingPaiToAnother = null;
    yield return null;
  }
  
  public System.Collections.IEnumerator DoDonden(ChowPongResultInfo res, MGDH_TempParms tmpparms = null)
  {
    (AudioManager.instance).EffectSound_Play(EffectSound.Vo_DonDen_A, false, 0f, 0.8f);
    CMGDHGameDondenResquest req = new CMGDHGameDondenResquest();
    req.setSeatId(main.InitInfo.seatID);
    (MessageHandler.instance).send(MessageTypeID.C_GAME_DONDEN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message send C_GAME_DONDEN " + MGDH_Utility.SerializeObject(req), false);
    GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_DONDEN_BACK);
    yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
    SMGDHGameDondenResponse dondenRes = ga.data as SMGDHGameDondenResponse;
    MGDH_RollBack.Instance.DebugMessage("MGDH_Message Get S_GAME_DONDEN_BACK " + MGDH_Utility.SerializeObject(dondenRes), false);
    if (!(MessageErrorCodeManager.instance).CheckReturnSucess(dondenRes.getErrorCode().ToString(), MessageBoxPos.Msg))
    {
      this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_DONDEN_BACK, dondenRes.getErrorCode().ToString());
      yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
    }
    System.Collections.Generic.List<int> npcFinalTileIDs = dondenRes.getHandPai();
    main.SetNpcHandPai(npcFinalTileIDs);
    System.Collections.Generic.List<int> chibonguntype = dondenRes.getChibonguntype();
    System.Collections.Generic.List<System.Collections.Generic.List<int>> chibongun = dondenRes.getChibongun();
    for (int i = 0; i < main.NPCOpenTiles.Count; ++i)
    {
      OpenTileInfo openTileData = main.NPCOpenTiles[i];
      openTileData.Clean();
      if (i < chibongun.Count)
      {
        openTileData.tileType = IntToChowPongKong(chibonguntype[i]);
        openTileData.AddBatch(chibongun[i]);
      }
    }
    bool temp = npcIsInReadyMode;
    npcIsInReadyMode = playerIsInReadyMode;
    playerIsInReadyMode = temp;
    main.SetAllTileVisible(false);
    yield return base.StartCoroutine(main.DoDondenAnim());
    main.SetAllTileVisible(true);
    main.m_ChangeAllTiles.DoDonden();
    main.m_ChangeAllTiles.SetRemain(dondenRes.getDonden());
    if (tmpparms != null)
    {
      tmpparms.parm1 = dondenRes.isHasGun();
      tmpparms.parm2 = dondenRes.getTing();
      tmpparms.parm3 = dondenRes.getHu();
    }
    yield return null;
  }
  
  /// <summary>
  /// Writes to outputID each id minus offset, or -1 when the result falls outside 0 to 8. Example
  /// with offset 9, for the dot suit: [3,10,27] gives -6 → -1, 1, and 18 → -1, that is [-1,1,-1].
  /// Tiles of other suits therefore never match a neighbour search.
  /// </summary>
  private void NormalizeIDList(System.Collections.Generic.List<int> oriID, System.Collections.Generic.List<int> outputID, int offset)
  {
    outputID.Clear();
    for (int i = 0; i < oriID.Count; ++i)
    {
      int normalizedID = oriID[i] - offset;
      if (normalizedID > 8 || normalizedID < 0)
      {
        normalizedID = -1;
      }
      outputID.Add(normalizedID);
    }
  }
  
  /// <summary>
  /// Passing -1 sets the state of every hand tile; any other value sets it only on tiles with that
  /// id. All callers here pass -1.
  /// </summary>
  private void SetTileStateByTileID(int iTileID, TileData.TileState state)
  {
    for (int i = 0; i < main.PlayerCurTiles.Count; ++i)
    {
      if (iTileID == -1)
      {
        main.PlayerCurTiles[i].GetComponent<TileData>().CurState = state;
      }
      else
      {
        if (main.PlayerCurTiles[i].GetComponent<TileData>().TileID == iTileID)
        {
          main.PlayerCurTiles[i].GetComponent<TileData>().CurState = state;
        }
      }
    }
  }
  
  /// <summary>
  /// The range check comes first, so a search below 0 or above 8 fails even if the list holds a
  /// matching value; for example, discard 0 cannot look for -1 or -2. This keeps a chow inside one
  /// suit.
  /// </summary>
  private bool IsExistByNormalizedID(int input)
  {
    if (input < 0 || input > 8)
    {
      return false;
    }
    if (this.FindValusIndex(m_normalizedIDs, input) < 0)
    {
      return false;
    }
    return true;
  }
  
  /// <summary>
  /// Linear search that returns the first position holding input, or -1 when there is none.
  /// </summary>
  private int FindValusIndex(System.Collections.Generic.List<int> list, int input)
  {
    for (int i = 0; i < list.Count; ++i)
    {
      if (list[i] == input)
      {
        return i;
      }
    }
    return -1;
  }
  
  /// <summary>
  /// Maps an id to its suit by fixed ranges: 0–8, 9–17, 18–26 and 27–33. Any id outside 0–33 falls
  /// back to ISCHARACTER, whose offset is 0.
  /// </summary>
  private NetworkAI.Suit CheckSuit(int iTileID)
  {
    if (iTileID <= 8 && iTileID >= 0)
    {
      return NetworkAI.Suit.ISCHARACTER;
    }
    else if (iTileID <= 17 && iTileID >= 9)
    {
      return NetworkAI.Suit.ISDOT;
    }
    else if (iTileID <= 26 && iTileID >= 18)
    {
      return NetworkAI.Suit.ISBAMBOO;
    }
    else if (iTileID <= 33 && iTileID >= 27)
    {
      return NetworkAI.Suit.ISHONOR;
    }
    return NetworkAI.Suit.ISCHARACTER;
  }
  
  /// <summary>
  /// Turns hand indexes into tile ids and skips negative indexes; for example, values [4,2,-1] give
  /// [ids[4], ids[2]].
  /// </summary>
  private System.Collections.Generic.List<int> IndexListToTileIDList(System.Collections.Generic.List<int> idList, System.Collections.Generic.List<int> input)
  {
    System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>();
    foreach (int idx in input)
    {
      if (idx < 0) continue;
      ret.Add(idList[idx]);
    }
    return ret;
  }
  
  /// <summary>
  /// Server claim codes: CHOW 3, PONG 4, HIDEKONG 5, and 6 for both KONG and ADDKONG; anything else
  /// gives 0.
  /// </summary>
  private int ChowPongKongToInt(MGDH_Controller.NameList input)
  {
    if (input == MGDH_Controller.NameList.CHOW)
    {
      return 3;
    }
    else if (input == MGDH_Controller.NameList.PONG)
    {
      return 4;
    }
    else if (input == MGDH_Controller.NameList.HIDEKONG)
    {
      return 5;
    }
    else if (input == MGDH_Controller.NameList.KONG)
    {
      return 6;
    }
    else if (input == MGDH_Controller.NameList.ADDKONG)
    {
      return 6;
    }
    return 0;
  }
  
  /// <summary>
  /// Reverse of ChowPongKongToInt, except that 6 always maps to KONG, so ADDKONG does not survive
  /// the round trip. Unknown codes give NONE.
  /// </summary>
  private MGDH_Controller.NameList IntToChowPongKong(int input)
  {
    if (input == 3)
    {
      return MGDH_Controller.NameList.CHOW;
    }
    else if (input == 4)
    {
      return MGDH_Controller.NameList.PONG;
    }
    else if (input == 5)
    {
      return MGDH_Controller.NameList.HIDEKONG;
    }
    else if (input == 6)
    {
      return MGDH_Controller.NameList.KONG;
    }
    return MGDH_Controller.NameList.NONE;
  }
  
  private int GetCount(System.Collections.Generic.List<int> input, int id)
  {
    int cnt = 0;
    foreach (int tid in input)
    {
      if (tid == id)
      {
        cnt++;
      }
    }
    return cnt;
  }
  
  /// <summary>
  /// Each value is the first tile id of its suit, so an id minus its suit value gives its 0–8
  /// position within the suit.
  /// </summary>
  private enum Suit
  {
    ISCHARACTER = 0,
    ISDOT = 9,
    ISBAMBOO = 18,
    ISHONOR = 27
  }
  #region RollBack
  /// <summary>
  /// Rebuilds the starting state for a resumed round: the bo pai, the player's starting ids, and
  /// the NPC hand length. Player ids below 0 are logged and dropped instead of being dealt.
  /// </summary>
  public void setRollBackData(SMGDHGameRollBackResponse sRollBackData)
  {
    m_boPai = sRollBackData.getBopai();
    MGDHGameRollBackData rollBackData_Player = sRollBackData.getPlayer();
    System.Collections.Generic.List<int> orignal_player_Handpai =  rollBackData_Player.getHandpai();
    // The list is created on first use and cleared otherwise, so an earlier round's tiles do not
    // remain.
    if (m_playerInitTileIDs == null)
    {
      m_playerInitTileIDs = new System.Collections.Generic.List<int>();
    }
    else
    {
      m_playerInitTileIDs.Clear();
    }
    for (int i = 0; i < orignal_player_Handpai.Count; ++i)
    {
      int tile_idx = orignal_player_Handpai[i];
      if (tile_idx >= 0)
      {
        m_playerInitTileIDs.Add(tile_idx);
      }
      else
      {
        MGDH_RollBack.Instance.DebugMessage("player Handpai error < 0", false);
      }
    }
    MGDHGameRollBackData rollBackData_NPC = sRollBackData.getRobot();
    m_npcInitLength = MGDH_RollBack.Instance.GetHandPaiByCBG(rollBackData_NPC);
  }
    
  /// <summary>
  /// Restores both ready modes and returns true when either side is in ready mode. When the player
  /// is in ready mode, the NPC hand is revealed and laid down, as after a successful ready
  /// declaration.
  /// </summary>
  public bool SetRollBackTingState(SMGDHGameRollBackResponse sRollBackData)
  {
    MGDHGameRollBackData rollBackData_Player = sRollBackData.getPlayer();
    this.playerIsInReadyMode = rollBackData_Player.isHasRichTing();
    MGDHGameRollBackData rollBackData_NPC = sRollBackData.getRobot();
    this.npcIsInReadyMode = rollBackData_NPC.isHasRichTing();
    if (this.playerIsInReadyMode)
    {
      main.SetNpcHandPai(rollBackData_NPC.getHandpai());
      main.NPCTileLieDown(true);
      main.AllTileShow(true);
    }
    return this.playerIsInReadyMode || this.npcIsInReadyMode;
  }
  #region RollBack_Player
  /// <summary>
  /// Rebuilds the player's draw reply, so PlayerDrawTilePostProcess can run as if the draw had just
  /// come from the server. Both ting and rich come from the same rollback flag, and kong is allowed
  /// when any kong kind is listed; truner is 0 for a player draw.
  /// </summary>
  public void setRollBackData_PlayerDrawEnd(SMGDHGameRollBackResponse sRollBackData)
  {
    this.m_moPaiResponse = new SMGDHGameMoPaiResponse();
    this.m_moPaiResponse.setPaiID(sRollBackData.getUsePaiID());
    this.m_moPaiResponse.setTing(sRollBackData.GetisRichting());
    this.m_moPaiResponse.setRich(sRollBackData.GetisRichting());
    this.m_moPaiResponse.setHu(sRollBackData.GetisHu());
    System.Collections.Generic.List<MGDH_Controller.NameList> chiBonGunKinds = MGDH_RollBack.GetChiBonGunKind(sRollBackData.getDoChibonguntype());
    bool isGun = false;
    if (chiBonGunKinds != null)
    {
      isGun = (chiBonGunKinds.Contains(MGDH_Controller.NameList.KONG) || chiBonGunKinds.Contains(MGDH_Controller.NameList.HIDEKONG) || chiBonGunKinds.Contains(MGDH_Controller.NameList.ADDKONG));
    }
    this.m_moPaiResponse.setHasGun(isGun);
    this.m_moPaiResponse.setTruner(0);
  }
  /// <summary>
  /// Rebuilds the NPC's discard reply for the player's take step, with truner 0 and the claim
  /// blends from the rollback data.
  /// </summary>
  public void setRollBackData_PlayTakeReady(SMGDHGameRollBackResponse sRollBackData)
  {
    this.m_dropPaiToAnother =new SMGDHGameDropPaiResponse();
    this.m_dropPaiToAnother.setPaiId(sRollBackData.getUsePaiID());
    this.m_dropPaiToAnother.setTing(sRollBackData.GetisRichting());
    this.m_dropPaiToAnother.setHu(sRollBackData.GetisHu());
    this.m_dropPaiToAnother.setChibongun(sRollBackData.getDoChibongun());
    this.m_dropPaiToAnother.setTruner(0);
  }
  #endregion
  #region RollBack_NPC
  /// <summary>
  /// Rebuilds the NPC's draw reply for NPCDrawTilePostProcess. Ready is stored through
  /// setAiRichTing because that is the flag the NPC step reads; truner is 1 for an NPC draw.
  /// </summary>
  public void setRollBackData_NpcDrawEnd(SMGDHGameRollBackResponse sRollBackData)
  {
    this.m_moPaiResponse = new SMGDHGameMoPaiResponse();
    this.m_moPaiResponse.setPaiID(sRollBackData.getUsePaiID());
    this.m_moPaiResponse.setAiRichTing(sRollBackData.GetisRichting());
    this.m_moPaiResponse.setHu(sRollBackData.GetisHu());
    System.Collections.Generic.List<MGDH_Controller.NameList> chiBonGunKinds = MGDH_RollBack.GetChiBonGunKind(sRollBackData.getDoChibonguntype());
    bool isGun = false;
    if (chiBonGunKinds != null)
    {
        isGun = (chiBonGunKinds.Contains(MGDH_Controller.NameList.KONG) || chiBonGunKinds.Contains(MGDH_Controller.NameList.HIDEKONG) || chiBonGunKinds.Contains(MGDH_Controller.NameList.ADDKONG));
    }
    this.m_moPaiResponse.setHasGun(isGun);
    this.m_moPaiResponse.setTruner(1);
  }
  /// <summary>
  /// Rebuilds the player's discard reply for the NPC's take step, with truner 1.
  /// </summary>
  public void setRollBackData_NpcTakeReady(SMGDHGameRollBackResponse sRollBackData)
  {
    this.m_dropPaiToAnother = new SMGDHGameDropPaiResponse();
    this.m_dropPaiToAnother.setPaiId(sRollBackData.getUsePaiID());
    this.m_dropPaiToAnother.setTing(sRollBackData.GetisRichting());
    this.m_dropPaiToAnother.setHu(sRollBackData.GetisHu());
    this.m_dropPaiToAnother.setChibongun(sRollBackData.getDoChibongun());
    this.m_dropPaiToAnother.setTruner(1);
  }
  #endregion
  #endregion
  /// <summary>
  /// Auto-play version of the player's post-draw step. It acts on the draw reply in the order win,
  /// ready, kong, like the NPC, and asks the server instead of the player.
  /// </summary>
  public override System.Collections.IEnumerator AutoPlayerDrawTilePostProcess(int drawTileID, int round, ChowPongResultInfo res)
  {
    yield return new UnityEngine.WaitForSeconds(m_AutoPlayWaitTime);
    res.Reset();
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    bool isKong = this.m_moPaiResponse.isHasGun();
    bool isHu = this.m_moPaiResponse.getHu();
    // Only the rich flag is read here, without the ting flag or the ready-mode check that the
    // manual step uses.
    bool isReady = this.m_moPaiResponse.getRich();
    if (isHu)
    {
      CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      MGDH_RollBack.Instance.DebugMessage("AutoPlay C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req), false);
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
      MGDH_RollBack.Instance.DebugMessage("AutoPlay S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes), false);
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      main.SetNpcHandPai(hupaiRes.getAihandPai());
      this.m_boPai = hupaiRes.getLightbopaiList();
      this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
      res.tileType = MGDH_Controller.NameList.WIN;
      res.fanid = hupaiRes.getFanType();
      res.fancount = hupaiRes.getFan();
      res.huMoney = hupaiRes.getTotalmoney();
      res.isPlayerWin = true;
      res.isShotGun = false;
      res.huTileID = hupaiRes.getHupaiId();
      res.isSuccess = true;
      res.isJP = hupaiRes.getJP();
      res.SetPkHistory(hupaiRes.getPkhistory());
    }
    else if (isReady)
    {
      // As in the manual step, the ready request is deferred to AutoPlayerDiscardTileIndex, and
      // the change-all button is disabled.
      this.m_playerIsPressReadyBtn = true;
      main.m_ChangeAllTiles.EnableButtonTest(false);
    }
    else if (isKong)
    {
      CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      MGDH_RollBack.Instance.DebugMessage("AutoPlay C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req), false);
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
      MGDH_RollBack.Instance.DebugMessage("AutoPlay S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult), false);
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      if (chowponkongResult.getChinggunHu())
      {
        this.m_chanKongHu = chowponkongResult;
      }
      // Type 5 relabels the last four player slots from the blend when CheckKong does not report
      // HIDEKONG. Type 6 adds to an existing open set. res.isSuccess is set only for these two
      // types.
      if (chowponkongResult.getType() == 5)
      {
        System.Collections.Generic.List<int> blend_FC = new System.Collections.Generic.List<int>(chowponkongResult.getBlend());
        MGDH_Utility.CheckKong(this.m_tileIDList, main.PlayerOpenTiles, blend_FC[0], true, res);
        if (res.tileType != MGDH_Controller.NameList.HIDEKONG)
        {
          res.values[0] = main.PlayerCurTiles.Count - 1;
          res.values[1] = main.PlayerCurTiles.Count - 2;
          res.values[2] = main.PlayerCurTiles.Count - 3;
          res.values[3] = main.PlayerCurTiles.Count - 4;
          main.PlayerCurTiles[main.PlayerCurTiles.Count - 1].GetComponent<TileData>().TileID = blend_FC[0];
          main.PlayerCurTiles[main.PlayerCurTiles.Count - 2].GetComponent<TileData>().TileID = blend_FC[1];
          main.PlayerCurTiles[main.PlayerCurTiles.Count - 3].GetComponent<TileData>().TileID = blend_FC[2];
          main.PlayerCurTiles[main.PlayerCurTiles.Count - 4].GetComponent<TileData>().TileID = blend_FC[3];
        }
        res.tileType = MGDH_Controller.NameList.HIDEKONG;
        res.isSuccess = true;
      }
      else if (chowponkongResult.getType() == 6)
      {
        MGDH_Utility.CheckMingPaiKongInfo(drawTileID, main.PlayerOpenTiles, res);
        res.isSuccess = true;
      }
      this.m_boPai = chowponkongResult.getBopai();
    }
    MGDH_RollBack.Instance.DebugMessage("Take a shot at AutoPlayerDrawTilePostProcess", true);
    yield return null;
  }
  
  /// <summary>
  /// Auto-play discard. The server picks the tile, and this step finds its hand index. When the
  /// ready flag is set, a ready request is sent instead of an ordinary drop.
  /// </summary>
  public override System.Collections.IEnumerator AutoPlayerDiscardTileIndex(ChowPongResultInfo res)
  {
    yield return new UnityEngine.WaitForSeconds(m_AutoPlayWaitTime);
    res.Reset();
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    this.m_moPaiResponse = null;
    bool tileInList = false;
    if (this.m_playerIsPressReadyBtn && !playerIsInReadyMode)
    {
      this.m_playerIsPressReadyBtn = false;
      CMGDHGameTingPaiResquest req = new CMGDHGameTingPaiResquest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_TINGPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      MGDH_RollBack.Instance.DebugMessage("AutoPlay C_GAME_TINGPAI " + MGDH_Utility.SerializeObject(req), false);
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_TINGPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      this.m_dropTingPaiToAnother = ga.data as SMGDHGameTingPaiResponse;
      MGDH_RollBack.Instance.DebugMessage("AutoPlay S_GAME_TINGPAI_BACK " + MGDH_Utility.SerializeObject(this.m_dropTingPaiToAnother), false);
      tileInList = false;
      // Finds the hand index of the server's chosen id. The loop does not stop at a match, so with
      // duplicates the last matching index is used; when there is no match, the last slot is
      // relabelled with that id and chosen.
      for (int i = 0; i < m_tileIDList.Count; ++i)
      {
        if (m_tileIDList[i] == this.m_dropTingPaiToAnother.getDropId())
        {
          res.selectedTileIndex = i;
          tileInList = true;
        }
      }
      if (!tileInList)
      {
        main.PlayerCurTiles[main.PlayerCurTiles.Count - 1].GetComponent<TileData>().TileID = this.m_dropTingPaiToAnother.getDropId();
        res.selectedTileIndex = main.PlayerCurTiles.Count - 1;
      }
      // Error code 17031 counts as success for the ready request, just as in
      // PlayerDiscardTileIndex.
      bool isSuccess = this.m_dropTingPaiToAnother.isSuccess() || this.m_dropTingPaiToAnother.getErrorCode() == 17031;
      if (isSuccess)
      {
        this.m_dropPaiToAnother = null;
        playerIsInReadyMode = true;
        res.tileType = MGDH_Controller.NameList.READY;
        res.tingPai = new System.Collections.Generic.List<int>(this.m_dropTingPaiToAnother.getTingPai());
        res.tingPai.Sort();
        System.Collections.Generic.List<int> tiles = this.m_dropTingPaiToAnother.getHandpai();
        main.SetNpcHandPai(tiles);
        main.NPCTileLieDown(true);
        main.AllTileShow(true);
      }
    }
    else
    {
      this.m_playerIsPressReadyBtn = false;
      CMGDHGameDropPaiRequest req = new CMGDHGameDropPaiRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_DROP_PAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      MGDH_RollBack.Instance.DebugMessage("AutoPlayDrop C_GAME_DROP_PAI " + MGDH_Utility.SerializeObject(req), false);
      GameEventArgs resCB = new GameEventArgs(null, MessageTypeID.S_GAME_DROP_PAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(resCB));
      this.m_dropPaiToAnother = resCB.data as SMGDHGameDropPaiResponse;
      MGDH_RollBack.Instance.DebugMessage("AutoPlayDrop S_GAME_DROP_PAI_BACK " + MGDH_Utility.SerializeObject(this.m_dropPaiToAnother), false);
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(this.m_dropPaiToAnother.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_DROP_PAI_BACK, this.m_dropPaiToAnother.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      // A player discard is expected to carry truner 1. A mismatch is written to the error log,
      // and play continues.
      if (this.m_dropPaiToAnother.getTruner() != 1)
      {
        (DebugLog.Instance).AddErrorLog("AutoPlay NPC drop AutoPlayer's Pai");
      }
      tileInList = false;
      for (int i = 0; i < m_tileIDList.Count; ++i)
      {
        if (m_tileIDList[i] == this.m_dropPaiToAnother.getPaiId())
        {
          res.selectedTileIndex = i;
          tileInList = true;
        }
      }
      if (!tileInList)
      {
        main.PlayerCurTiles[main.PlayerCurTiles.Count - 1].GetComponent<TileData>().TileID = this.m_dropPaiToAnother.getPaiId();
        res.selectedTileIndex = main.PlayerCurTiles.Count - 1;
      }
      this.m_dropTingPaiToAnother = null;
    }
    MGDH_RollBack.Instance.DebugMessage("Take a shot at AutoPlayerDiscardTileIndex", true);
    // The change-all button is enabled again after the automatic discard.
    main.m_ChangeAllTiles.EnableButtonTest(true);
    yield return null;
  }
  
  /// <summary>
  /// Auto-play version of the player claiming the NPC's discard. It follows NPCTakePlayerTile but
  /// works on the player's hand: a win first, then the single listed blend unless the player's
  /// discard pile holds exactly 20 tiles.
  /// </summary>
  public override System.Collections.IEnumerator AutoPlayerTakeNPCTile(int NpcDiscardTileID, int round, ChowPongResultInfo res)
  {
    yield return new UnityEngine.WaitForSeconds(m_AutoPlayWaitTime);
    res.Reset();
    MGDH_Utility.GenIDList(main.PlayerCurTiles, m_tileIDList);
    System.Collections.Generic.List<int> chowPonInfo = null;
    bool isHu = false;
    if (this.m_dropTingPaiToAnother != null)
    {
      chowPonInfo = this.m_dropTingPaiToAnother.getChibongun();
      isHu = this.m_dropTingPaiToAnother.getHu();
    }
    else
    {
      System.Collections.Generic.List<System.Collections.Generic.List<int>> getChibongun = this.m_dropPaiToAnother.getChibongun();
      if (getChibongun != null && getChibongun.Count != 0)
      {
        chowPonInfo = getChibongun[0];
      }
      isHu = this.m_dropPaiToAnother.getHu();
    }
    if (isHu)
    {
      CMGDHGameHuPaiRequest req = new CMGDHGameHuPaiRequest();
      req.setSeatId(main.InitInfo.seatID);
      req.setPaiId(NpcDiscardTileID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_HUPAI, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      MGDH_RollBack.Instance.DebugMessage("AutoPlay C_GAME_HUPAI " + MGDH_Utility.SerializeObject(req), false);
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_HUPAI_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameHuPaiResponse hupaiRes = ga.data as SMGDHGameHuPaiResponse;
      MGDH_RollBack.Instance.DebugMessage("AutoPlay S_GAME_HUPAI_BACK " + MGDH_Utility.SerializeObject(hupaiRes), false);
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(hupaiRes.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_HUPAI_BACK, hupaiRes.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      main.SetNpcHandPai(hupaiRes.getAihandPai());
      this.m_boPai = hupaiRes.getLightbopaiList();
      this.m_boPai_Inside = hupaiRes.getDarkbopaiList();
      res.tileType = MGDH_Controller.NameList.WIN;
      res.fanid = hupaiRes.getFanType();
      res.fancount = hupaiRes.getFan();
      res.huMoney = hupaiRes.getTotalmoney();
      res.isPlayerWin = true;
      res.isShotGun = true;
      res.huTileID = hupaiRes.getHupaiId();
      res.isSuccess = true;
      res.isJP = hupaiRes.getJP();
      res.SetPkHistory(hupaiRes.getPkhistory());
    }
    else if (chowPonInfo != null && main.PlayerAbandonTiles.Count != 20)
    {
      CMGDHGameChiBonGunRequest req = new CMGDHGameChiBonGunRequest();
      req.setSeatId(main.InitInfo.seatID);
      (MessageHandler.instance).send(MessageTypeID.C_GAME_CHIBONGUN, req, new VoidDelegate(this.MGDHTimeout), false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 0f);
      MGDH_RollBack.Instance.DebugMessage("AutoPlay send C_GAME_CHIBONGUN " + MGDH_Utility.SerializeObject(req), false);
      GameEventArgs ga = new GameEventArgs(null, MessageTypeID.S_GAME_CHIBONGUN_BACK);
      yield return base.StartCoroutine((MGDH_Utility.socketUtility).WaitingServer(ga));
      SMGDHGameChiBonGunResponse chowponkongResult = ga.data as SMGDHGameChiBonGunResponse;
      MGDH_RollBack.Instance.DebugMessage("AutoPlay Get S_GAME_CHIBONGUN_BACK " + MGDH_Utility.SerializeObject(chowponkongResult), false);
      if (!(MessageErrorCodeManager.instance).CheckReturnSucess(chowponkongResult.getErrorCode().ToString(), MessageBoxPos.Msg))
      {
        this.ShowErrorMessageReturnToLogin(MessageTypeID.S_GAME_CHIBONGUN_BACK, chowponkongResult.getErrorCode().ToString());
        yield return new UnityEngine.WaitForSeconds(m_youShallNotPass);
      }
      switch (chowponkongResult.getType())
      {
        // Chow: the change-all button is disabled, the two hand tiles are found or the last two
        // slots relabelled, and the indexes are then put in order with SortResultValue.
        case 3:
          main.m_ChangeAllTiles.EnableButtonTest(false);
          System.Collections.Generic.List<int> tmpBlend = new System.Collections.Generic.List<int>(chowponkongResult.getBlend());
          tmpBlend.Remove(NpcDiscardTileID);
          if (!MGDH_Utility.CheckTileIDIndex(this.m_tileIDList, tmpBlend, res))
          {
            res.tileType = MGDH_Controller.NameList.CHOW;
            res.values[0] = main.PlayerCurTiles.Count - 1;
            res.values[1] = main.PlayerCurTiles.Count - 2;
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 1].GetComponent<TileData>().TileID = tmpBlend[0];
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 2].GetComponent<TileData>().TileID = tmpBlend[1];
          }
          res.values = SortResultValue(res.values);
          res.isSuccess = true;
          break;
        
        case 4:
          // Pong: when CheckPong returns false, the last two player slots take the discarded id
          // and become the meld indexes.
          if (!MGDH_Utility.CheckPong(this.m_tileIDList, NpcDiscardTileID, res))
          {
            res.tileType = MGDH_Controller.NameList.PONG;
            res.values[0] = main.PlayerCurTiles.Count - 1;
            res.values[1] = main.PlayerCurTiles.Count - 2;
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 1].GetComponent<TileData>().TileID = NpcDiscardTileID;
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 2].GetComponent<TileData>().TileID = NpcDiscardTileID;
          }
          main.m_ChangeAllTiles.EnableButtonTest(false);
          res.isSuccess = true;
          break;
        
        case 6:
          // Kong: if CheckKong reports neither KONG nor ADDKONG, the last three player slots take
          // the discarded id, and the bo pai is refreshed from the reply.
          MGDH_Utility.CheckKong(this.m_tileIDList, main.PlayerOpenTiles, NpcDiscardTileID, false, res);
          if (res.tileType != MGDH_Controller.NameList.KONG && res.tileType != MGDH_Controller.NameList.ADDKONG)
          {
            res.tileType = MGDH_Controller.NameList.KONG;
            res.values[0] = main.PlayerCurTiles.Count - 1;
            res.values[1] = main.PlayerCurTiles.Count - 2;
            res.values[2] = main.PlayerCurTiles.Count - 3;
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 1].GetComponent<TileData>().TileID = NpcDiscardTileID;
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 2].GetComponent<TileData>().TileID = NpcDiscardTileID;
            main.PlayerCurTiles[main.PlayerCurTiles.Count - 3].GetComponent<TileData>().TileID = NpcDiscardTileID;
          }
          this.m_boPai = chowponkongResult.getBopai();
          res.isSuccess = true;
          break;
        
        default:
          break;
      }
    }
    MGDH_RollBack.Instance.DebugMessage("Take a shot at AutoPlayerTakeNPCTile", true);
    yield return null;
  }
  
  private void ShowErrorMessageReturnToLogin(MessageTypeID msgTypeID, string sErrorCode)
  {
  }
  
  private void MGDHTimeout(object obj)
  {
  }
  
  /// <summary>
  /// Clears IsDropPai two seconds after PlayerDiscardTileIndex started this coroutine.
  /// </summary>
  private System.Collections.IEnumerator Droppaiwait()
  {
    yield return new UnityEngine.WaitForSeconds(2f);
    this.IsDropPai = false;
    yield break;
  }
}
