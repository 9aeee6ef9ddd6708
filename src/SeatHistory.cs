/*
 * Panel with the details of one seat, filled by Open from a history record that must also be an
 * ISeatInfo. The cast keeps that record as seatData, which the click handlers later read for the
 * seat id. From here the player can sit down through the owning SeatList's data, request the
 * seated player's profile, or switch to the bonus history panel, which hides this one. Enabling
 * the panel registers Esc with the hot-key manager and disabling removes it, so Escape closes the
 * panel only while it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using BasicSetting_BRITEREXConfig = BasicSetting_AMFConfig;

public class SeatHistory : MonoBehaviour
{
    #region Inspector List
    public GearsGameObject stateButton; // 狀態按鈕式物件.
    public GameObject bonusButton; // bonus歷史記錄按紐
    public BonusHistory bonusHistory; // 個別機台BonusHistory
    public GearsSprite machineIcon; // 機台類別.
    public Text machineNun; // 機號.
    public Text unbonusCountString; // UI文字：離下一場大獎.
    public Text historyCountString; // UI文字：歷史紀錄.
    public Text unbonusCount; // 離下場大獎.
    public Text[] historyCounts; // 歷史紀錄.
    public SeatList seatList; // 座位屬性
    public PlayerInfoWindow playerInfo; // 玩家資訊
    public List<Image> lights; // 狀態故障偵測燈號.
    public PachinSlotHistory pachinSlotHistory; // 小鋼珠用
    public GameObject groupHistory;
    public Text MGDHHistory;
    #endregion

    #region Fields
    private ISeatInfo seatData; // 座位屬性設定
    #endregion

    #region Functional Methods
    /// <summary>
    /// Shows one seat: machine, state, the spins since the last big prize and the past counts.
    /// </summary>
    public void Open(ISeatInfoHistory history, bool openKeep = false)
    {
        // The cast throws if the record does not also implement ISeatInfo. seatData must be set
        // here before OnClick, OnPlayerInfoClick or OpenBonusHistory read it.
        seatData = (ISeatInfo)history;
        SeatListData list = seatList.seatListData;
        // Activating the panel triggers OnEnable, which registers Esc.
        gameObject.SetActive(true);
        machineNun.text = seatData.getMachineid().ToString();
        // The seat's stat value picks which state visual the button object shows.
        stateButton.index = seatData.getStat();
        unbonusCountString.text = StringTable_AMFConfig.instance.GetString(list.stringTable_未進全盤轉數);
        historyCountString.text = StringTable_AMFConfig.instance.GetString(list.stringTable_歷史轉數);
        unbonusCount.text = history.GetUnbonusCount().ToString();
        List<int> counts = history.GetHistorysCount();
        for (int i = 0; i < historyCounts.Length; i++)
        {
            // Each label gets the matching count followed by the localized suffix. Labels past the
            // end of the list are blanked: three labels and two counts leave the third empty.
            // Counts beyond the label count are not shown.
            historyCounts[i].text = i < counts.Count ? counts[i] + StringTable_AMFConfig.instance.GetString(list.stringTable_轉) : string.Empty;
        }
        // SeatList.KeepUpdate(true) also reshows the kept-seat area when the caller asks for it.
        if (openKeep) seatList.KeepUpdate(true);
    }
    /// <summary>
    /// 進入機台
    /// </summary>
    public void OnClick()
    {
        // The waiting overlay stays up until an entry flow in SeatListData hides it after a
        // successful reply.
        UIManager.instance.SetWaitingUIshow(true,9000155);
        seatList.seatListData.DoSeat(seatData.getSeatid(),false);
    }
    /// <summary>
    /// 點擊後顯示玩家資訊
    /// </summary>
    public void OnPlayerInfoClick()
    {
        StartCoroutine(playerInfoCoroutine());
    }
    private IEnumerator playerInfoCoroutine()
    {
        SlotBasicDMMessageRequest req = new SlotBasicDMMessageRequest();
        req.setHalltype(User.instance.GameType);
        req.setSeatid(seatData.getSeatid());

        // The module id used to route the request is looked up from the current game name.
        string sModuleID = BasicSetting_BRITEREXConfig.instance.GetModuleID(User.instance.GameName);
        var send =
            new MessageHandler.Send<ChatSearchResponse>
            (
                MessageTypeID.C_SLOT_COMMON_DM_SEAT_PLAYER_INFO_REQUEST,
                req,
                true,
                ModuleIDType.GAME_TYPE_ONLY,
                sModuleID,
                TimeoutState.TIMEOUT_NONE
            );

        // The coroutine waits here for the server reply; send.result is read only after it
        // arrives.
        yield return send;
        // When the error code fails the check, no profile window opens.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(send.result.errorCode.ToString(), MessageBoxPos.Msg))
        {
            // The relation is chosen in order: a name on the friend list, then on the list from
            // GetNameList(false), then the player's own nickname, otherwise none. The first match
            // wins.
            ChatMain.instance.PlayerInfo.Show(send.result.name,
                                              send.result.vip,
                                              send.result.level,
                                              CoinConversion.Parse(send.result.goldCoin),
                                              send.result.facePhoto,
                                              ChatMain.instance.Friend.GetNameList(true).Contains(send.result.name) ? PlayerInfoWindow.Relations.Friend
                                            : ChatMain.instance.Friend.GetNameList(false).Contains(send.result.name) ? PlayerInfoWindow.Relations.Blacklist
                                            : User.instance.userData.NickName == send.result.name ? PlayerInfoWindow.Relations.Self
                                            : PlayerInfoWindow.Relations.None);

            yield break;
        }

    }
    /// <summary>
    /// 進入Bonus，顯示該台Bonus動畫
    /// </summary>
    public void OpenBonusHistory()
    {
        // Passes this panel's object and the seat id to the bonus panel, then hides this one.
        // Hiding triggers OnDisable, which drops the Esc binding.
        bonusHistory.Open(gameObject, seatData.getSeatid());
        gameObject.SetActive(false);
    }

    public void Esc()
    {
        gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(Esc);
    }
    private void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(Esc);
    }
    private void OnEnable()
    {
        // Esc is added on each enable and removed on each disable, so the binding follows the
        // panel's visibility.
        HotKeyManager.Escmanger.Add(Esc);
    }
    #endregion
}
