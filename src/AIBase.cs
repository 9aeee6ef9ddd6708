/*
 * AIBase is an abstract MonoBehaviour for a two-seat tile game. Subclasses supply the draw,
 * discard, take and end-of-game steps as coroutines that report into a shared ChowPongResultInfo.
 * The base class handles waiting for player input: WaitPlayerClick starts the controller's
 * counter, clears old input, then polls once per frame. It stops when a tile click, hotkey or
 * change-all-tiles button arrives, when the counter runs out, or when isReadyToRestAutoPlay is
 * set. Subclasses enable hotkeys through the MGDH_HotkeyAvailable flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public abstract class AIBase : MonoBehaviour
{
    public MGDH_Controller main;
    /// <summary>
    /// -1 means no choice yet. Tile clicks store the tile's index, and buttons and hotkeys store
    /// fixed codes from 102 to 108; IsClicked treats any value of 0 or more as a click.
    /// </summary>
    public int clickInput = -1;
    public int hoverInput = -1;
    /// <summary>
    /// While true, WaitPlayerClick returns at once, even with no click and no timeout.
    /// </summary>
    public bool isReadyToRestAutoPlay;
    /// <summary>
    /// All flags start false, so KeyBoardHandle ignores every key until a subclass turns some on.
    /// </summary>
    protected MGDH_HotkeyAvailable hotkeyAvailable = new MGDH_HotkeyAvailable();
    protected bool playerIsReady = false;
    protected bool npcIsReady = false;
    protected bool playerIsInReadyMode = false;
    protected bool npcIsInReadyMode = false;

    public abstract List<int> GetBaoPai();
    public abstract List<int> GetBaoPai_Inside();
    public abstract IEnumerator WaitPlayerChangeTile();
    public abstract int GetTileFromPlayerInit();
    public abstract int GetTileFromNPCInit();
    public abstract IEnumerator PlayerDrawTile(ChowPongResultInfo res);
    public abstract IEnumerator NPCDrawTile(ChowPongResultInfo res);
    public abstract IEnumerator PlayerDrawTilePostProcess(int drawTileID, int round, ChowPongResultInfo res);
    public abstract IEnumerator NPCDrawTilePostProcess(int drawTileID, int round, ChowPongResultInfo res);
    public abstract IEnumerator PlayerChanKongHu(int drawTileID, ChowPongResultInfo res);
    public abstract IEnumerator NPCChanKongHu(int drawTileID, ChowPongResultInfo res);
    public abstract IEnumerator PlayerDiscardTileIndex(ChowPongResultInfo res);
    public abstract IEnumerator NPCDiscardTileIndex(ChowPongResultInfo res);
    public abstract IEnumerator PlayerTakeNPCTile(int discardTileID, int round, ChowPongResultInfo res);
    public abstract IEnumerator NPCTakePlayerTile(int discardTileID, int round, ChowPongResultInfo res);
    public abstract IEnumerator DrawGame(ChowPongResultInfo res);
    public abstract IEnumerator FetchMoonFromSea(ChowPongResultInfo res);

    public virtual IEnumerator Init()
    {
        yield return null;
    }
    public virtual bool PlayerIsReady() => playerIsReady;
    public virtual bool NPCIsReady() => npcIsReady;
    public virtual bool PlayerIsInRichReady() => playerIsInReadyMode;
    public virtual bool NPCIsInRichReady() => npcIsInReadyMode;

    /// <summary>
    /// Subclasses that do not override these report a length of zero.
    /// </summary>
    public virtual int GetTileLengthFromPlayerInit() => 0;
    public virtual int GetTileLengthFromNpcInit() => 0;

    /// <summary>
    /// These default auto-play hooks do nothing and finish after one frame.
    /// </summary>
    public virtual IEnumerator AutoPlayerDrawTilePostProcess(int drawTileID, int round, ChowPongResultInfo res)
    {
        yield return null;
    }
    public virtual IEnumerator AutoPlayerDiscardTileIndex(ChowPongResultInfo res)
    {
        yield return null;
    }
    public virtual IEnumerator AutoPlayerTakeNPCTile(int discardTileID, int round, ChowPongResultInfo res)
    {
        yield return null;
    }
    
    /// <summary>
    /// Input is cleared after the counter starts so an old click cannot end the wait early.
    /// EndCounter runs on every exit. Afterwards, a clickInput of -1 means a timeout or an
    /// auto-play stop.
    /// </summary>
    public IEnumerator WaitPlayerClick(int time)
    {
        StartCounter(time);
        ResetClickValue();
        while (!IsClicked() && !IsTimeOut() && !isReadyToRestAutoPlay)
            yield return null;
        EndCounter();
    }
    public void ResetClickValue()
    {
        clickInput = -1;
        hoverInput = -1;
    }
    public void SetClickValue(int input)
    {
        clickInput = input;
    }
    /// <summary>
    /// Each call also polls the keyboard and the button. It must run every frame, because GetKeyUp
    /// is true only on the frame of release. The button check comes last, so in the same frame it
    /// overrides any key.
    /// </summary>
    public bool IsClicked()
    {
        KeyBoardHandle();
        if (main.m_ChangeAllTiles.IsClicked)
            clickInput = 102;

        return clickInput >= 0;
    }
    public void StartCounter(int time)
    {
        main.counterInst.StartCounter(time);
    }
    public void EndCounter()
    {
        main.counterInst.Stop();
    }
    public bool IsTimeOut()
    {
        return main.counterInst.OnTime();
    }
    public void OnClickTile(GameObject go)
    {
        // The clicked object is expected to be a child of the object that holds TileData.
        var tileData = go.transform.parent.GetComponent<TileData>();
        SetClickValue(tileData.index);
    }
    public void OnMouseEnterTile(GameObject go)
    {
        var tileData = go.transform.parent.GetComponent<TileData>();
        hoverInput = tileData.index;
    }
    public void OnMouseExitTile(GameObject go)
    {
        var tileData = go.transform.parent.GetComponent<TileData>();
        // Hover is cleared only when it still belongs to the exiting tile, so entering a new tile
        // before the old tile's exit keeps the new hover.
        if (hoverInput == tileData.index)
            hoverInput = -1;
    }
    protected void KeyBoardHandle()
    {
        // The last matching check wins; releasing Alpha1 and Alpha3 in one frame gives 106.
        if (hotkeyAvailable.alpha1 && Input.GetKeyUp(KeyCode.Alpha1))
            SetClickValue(104);
        if (hotkeyAvailable.alpha2 && Input.GetKeyUp(KeyCode.Alpha2))
            SetClickValue(105);
        if (hotkeyAvailable.alpha3 && Input.GetKeyUp(KeyCode.Alpha3))
            SetClickValue(106);
        if (hotkeyAvailable.alpha4 && Input.GetKeyUp(KeyCode.Alpha4))
            SetClickValue(107);
        if (hotkeyAvailable.alpha5 && Input.GetKeyUp(KeyCode.Alpha5))
            SetClickValue(108);

        // The Space flag gates Enter and Return, not the space bar.
        if (hotkeyAvailable.Space && (Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return)))
            SetClickValue(103);
    }
}
public class ChowPongResultInfo
{
    public bool isShotGun;
    public bool isRubTile; //搶扛
    public bool isSelfDrawWin;//自摸
    public bool isJP; //搶劍聽
    public bool isSuccess; //碰槓吃 | 和
    public float animSec; //動作需要的時間

    public MGDH_Controller.NameList tileType = MGDH_Controller.NameList.NONE;
    public List<int> values = new List<int>();


    public List<int> fanid = new List<int>();
    public List<int> fancount = new List<int>();
    public List<int> pkHistory = new List<int>();
    public List<int> tingPai = new List<int>();
    public bool isPlayerWin = true;
    public string huMoney = string.Empty; //over 2,147,483,647

    public int huTileID = -1;
    public int kongID = -1;
    public int moPaiID = -1;
    public int selectedTileIndex = -1;
    public int addKongMinPaiSetIdx = -1;
    /// <summary>
    /// values always holds four slots, with -1 meaning empty, and Reset writes indexes 0 to 3 by
    /// position.
    /// </summary>
    public ChowPongResultInfo()
    {
        for (int i = 0; i < 4; i++)
            values.Add(-1);

        Reset();
    }
  
    /// <summary>
    /// isRubTile, isSelfDrawWin, isJP, huMoney and addKongMinPaiSetIdx keep their current values
    /// across Reset.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < 4; i++)
            values[i] = -1;
        tileType = MGDH_Controller.NameList.NONE;
        fanid.Clear();
        fancount.Clear();
        pkHistory.Clear();
        tingPai.Clear();
        isPlayerWin = true;
        isShotGun = false;
        huTileID = -1;
        kongID = -1;
        moPaiID = -1;
        selectedTileIndex = -1;
        isSuccess = false;
        animSec = 0;
    }
    /// <summary>
    /// Entries are appended and the whole list is then reversed; paiIDs 3, 7, 9 added to an empty
    /// list give 9, 7, 3.
    /// </summary>
    public void SetPkHistory(List<MGDHHistoryPK> pkhistoryInput)
    {
        if (pkhistoryInput == null) return;

        for (int i = 0; i < pkhistoryInput.Count; i++)
        {
            pkHistory.Add(pkhistoryInput[i].paiID);
        }
        pkHistory.Reverse();
    }
}
public class MGDH_HotkeyAvailable
{
    public bool alpha1;
    public bool alpha2;
    public bool alpha3;
    public bool alpha4;
    public bool alpha5;
    public bool Space;

    /// <summary>
    /// Turns off every hotkey that KeyBoardHandle checks.
    /// </summary>
    public void Reset()
    {
        alpha1 = false;
        alpha2 = false;
        alpha3 = false;
        alpha4 = false;
        alpha5 = false;
        Space = false;
    }
}
public class MGDH_TempParms
{
    public bool parm1;
    public bool parm2;
    public bool parm3;
    public void Reset()
    {
        parm1 = false;
        parm2 = false;
        parm3 = false;
    }
}
