using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the MAGIC spin and hands the reply back as a Response (its day's record to the game's history, as the
/// other slot games do); offline it answers with a random losing screen.
/// </summary>
public class MagicGameNetwork : MonoBehaviour
{
    public bool isOffLine;
    private List<int> m_screen = new List<int>();
    private int m_unfullCount;

    public void SendSpin(Action<Response> setResponse, int betcount, MAGICOption option)
    {
        if (isOffLine)
        {
            var offline = new SMAGICSpinResponse();
            var screen = new List<int>();
            for (int i = 0; i < 15; i++)
            {
                screen.Add(UnityEngine.Random.Range(1, 10));
            }
            offline.setScreensymbol(screen);
            offline.setScore("0");
            setResponse(new Response(offline));
            return;
        }
        var request = new CMAGICSpinRequest();
        request.setBetcount(betcount);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);
        request.setOption(option);
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        MessageHandler.instance.send(MessageTypeID.C_MAGIC_SLOT_SPIN, MessageTypeID.S_MAGIC_SLOT_SPIN, request, r =>
        {
            SMAGICSpinResponse reply = (SMAGICSpinResponse)r;
            if (!MessageErrorCodeManager.instance.CheckReturnSucess(reply.getErrorCode().ToString()))
            {
                // A refused spin (MONEY_NOT_ENOUGH...) shows its message and stops the reels on the last screen, winning nothing.
                reply.setScreensymbol(m_screen);
                reply.setUnfullCount(m_unfullCount);
                reply.setLine(new MAGICLineResult { lines = new List<MAGICBingoLine>() });
                reply.setScore("0");
            }
            else
            {
                m_screen = reply.getScreensymbol();
                m_unfullCount = reply.getUnfullCount();
                MagicRecord.SetOneData(reply, ref UIManager.instance.GetUI<MagicUI>().mMagicGameManager.mOneRecordData);
            }
            setResponse(new Response(reply));
        });
    }
}
