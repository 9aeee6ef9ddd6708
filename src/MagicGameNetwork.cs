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
            MagicRecord.SetOneData((SMAGICSpinResponse)r, ref UIManager.instance.GetUI<MagicUI>().mMagicGameManager.mOneRecordData);
            setResponse(new Response((SMAGICSpinResponse)r));
        });
    }
}
