using System;

/// <summary>
/// Mahjong: the hall is chosen first (GameLvUI), then a seat of that hall.
/// </summary>
public class LobbyToGameMGDH : LobbyToGameNormal
{
    public int GetHallIndex(string hall)
    {
        return MGDH_Utility.AMFConfig.GameTypeList.IndexOf(hall);
    }

    public override void In()
    {
        UIManager.instance.ShowUI<GameLvUI>((Action<string>)SelectHall);
    }

    /// <summary>
    /// A kept seat: its hall is the one the kept seat data names (ReturnGame sets it as the game type).
    /// </summary>
    public override void In(string seatId, int hall)
    {
        GetSeatListData().hall = User.instance.GameType;
        base.In(seatId, hall);
    }

    void SelectHall(string hall)
    {
        GetSeatListData().hall = hall;
        UIManager.instance.GetUI<SeatListUI>().Show(seatListData, false, GetHallIndex(hall));
    }
}
