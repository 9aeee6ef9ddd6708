/*
 * Tracks through Waiting whether a server reply is pending; the controller checks it before a spin
 * and clears it when a reply or the UI setup completes. Sends the history request with the
 * caller's callback, and a spin timeout resets autoplay on the controller singleton.
 */
using UnityEngine;
/// <summary>
/// 授理遊戲裡所有訊息的呼叫與回傳行為, 並且將訊息送去各Controller處理
/// </summary>
public class HalloweenMessageProcess
{
    //不讓用戶重複點擊, 直到回傳完成
    public bool Waiting = false;

    public HalloweenMessageProcess()
    {
    }

    //玩家按下轉輪
    public void Spin(int betData, VoidDelegate serverReturnCallback, HWAutoPlayData autoPlayData = null) {

        if (Waiting) {
            Debuger.Log("HalloweenMessageProcess.Spin");
            return;
        }
    }

    public void RecordRequest(VoidDelegate RecordCB) {
        // Identifies the request by the user's game type and current seat id; the reply reaches
        // RecordCB.
        CSlot3X3HalloweenHistoryRecrodRequest req = new CSlot3X3HalloweenHistoryRecrodRequest();

        req.setHalltype(User.instance.GameType);
        req.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());

        MessageHandler.instance.send(MessageTypeID.C_HALLOWEEN_HISTORYRECORD, MessageTypeID.S_HALLOWEEN_HISTORYRECORD_BACK,
          req, RecordCB, null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0);
    }

    private void SpinTimeout(object obj) {
        HalloweenController.Instance.AutoPlay_Reset();
    }
}
