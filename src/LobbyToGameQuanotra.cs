/// <summary>
/// The card draw: its hall list (QuanotraHallUI) first; a hall's button sits down at a free table
/// of that hall (Quanotra_Gamehall.DoSeat).
/// </summary>
public class LobbyToGameQuanotra : LobbyToGame
{
    public override void In()
    {
        CLobbyHallMachinedataRequest request = new CLobbyHallMachinedataRequest();
        request.setPageFrom(1);
        request.setPageTo(1);
        request.setGamename(User.instance.GameName);
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST, MessageTypeID.S_QUANOTRA_DOORMAN_HALL_LIST, request, (o) =>
        {
            // The hall list's reply names no request, so its wait ends here (as for the baccarat tables).
            MessageHandler.instance.RemoveTimeoutCallbackBySendID(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST);
            SQuanotraHallListResponse response = (SQuanotraHallListResponse)o;
            if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                UIManager.instance.GetUI<MainStageUI>(true).SetLobbyUIVisible(true);
                return;
            }
            UIManager.instance.ShowUI<QuanotraHallUI>(response.getHallOptions());
        }, null, false);
    }

    public override void In(string seatId, int hall)
    {
        InstanceMaker<DoSeatManager>.Instance.DoSeat<QuanotraUI, SDMFNBODoSeatResponse>(MessageTypeID.SDM_QUANOTRA_DOSEAT_BACK, -1, seatId);
    }
}
